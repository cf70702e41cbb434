using System.Diagnostics.CodeAnalysis;
using System.Windows;

namespace QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives {
	/// <summary>
	/// Provides an <see cref="WeakEventManager"/> that manages instances of variations of the <see cref="IDataAccessorNotifier"/> interface.
	/// </summary>
	[SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId="Notifier")]
	public class DataAccessorNotifierEventManager : WeakEventManager {

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="DataAccessorNotifierEventManager"/> class.
		/// </summary>
		private DataAccessorNotifierEventManager() { }

		#endregion

		#region Properties

		/// <summary>
		/// Gets the <see cref="DataAccessorNotifierEventManager"/> for the current thread.
		/// </summary>
		private static DataAccessorNotifierEventManager CurrentManager {
			get {
				System.Type managerType = typeof(DataAccessorNotifierEventManager);
				DataAccessorNotifierEventManager manager = GetCurrentManager(managerType) as DataAccessorNotifierEventManager;
				if (manager == null) {
					manager = new DataAccessorNotifierEventManager();
					SetCurrentManager(managerType, manager);
				}
				return manager;
			}
		}

		#endregion

		#region Methods

		/// <summary>
		/// Registers a listener for a specified event on a specified source.
		/// </summary>
		/// <param name="source">The source on which to listen for the specified event.</param>
		/// <param name="listener">The listener that is registering to handle the specified event.</param>
		public static void AddListener(IDataAccessorNotifier source, System.Windows.IWeakEventListener listener) {
			CurrentManager.ProtectedAddListener(source, listener);
		}

		/// <summary>
		/// Deregisters a listener for a specified event on a specified source.
		/// </summary>
		/// <param name="source">The source on which the listener is currently registered.</param>
		/// <param name="listener">The listener that is currently registered to handle the specified event.</param>
		public static void RemoveListener(IDataAccessorNotifier source, System.Windows.IWeakEventListener listener) {
			CurrentManager.ProtectedRemoveListener(source, listener);
		}

		/// <summary>
		/// Handles events from a source.
		/// </summary>
		/// <param name="sender">The source object that raised the event.</param>
		/// <param name="e">The data object that contains specific information about the event.</param>
		private void HandleNotify(object sender, RoutedEventArgs e) => this.DeliverEvent(sender, e);

		/// <summary>
		/// When implemented in a derived class, starts listening on the specified source for the event handled by this manager type.
		/// </summary>
		/// <param name="source">The source on which to start listening.</param>
		protected override void StartListening(object source) {
			IDataAccessorNotifier notifier = (IDataAccessorNotifier)source;
			notifier.Notify += this.HandleNotify;
		}

		/// <summary>
		/// When implemented in a derived class, stops listening on the specified source for the event handled by this manager type.
		/// </summary>
		/// <param name="source">The source on which to stop listening.</param>
		protected override void StopListening(object source) {
			IDataAccessorNotifier notifier = (IDataAccessorNotifier)source;
			notifier.Notify -= this.HandleNotify;
		}

		#endregion
	}
}
