using System;
using System.ComponentModel;
using System.Windows;

namespace QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives {
	
	/// <summary>
	/// Represents a base class for data accessor objects.
	/// </summary>
	public abstract class DataAccessorBase : IDataAccessor, IDataAccessorNotifier, INotifyPropertyChanged {

		private RoutedEventHandler notify = null;
		private PropertyChangedEventHandler propertyChanged = null;

		private bool isDisposed = false;

		/// <summary>
		/// Gets the description.
		/// </summary>
		/// <value>The description.</value>
		public abstract string Description { get; }

		/// <summary>
		/// Gets the display name.
		/// </summary>
		/// <value>The display name.</value>
		public abstract string DisplayName { get; }

		/// <summary>
		/// Gets the importance used when sorting the data accessor amongst other data accessors.
		/// </summary>
		/// <value>The sort importance.</value>
		public abstract PropertyGridSortImportance SortImportance { get; }

		/// <summary>
		/// Occurs when a notification is sent.
		/// </summary>
		public event RoutedEventHandler Notify {
			[System.Diagnostics.DebuggerNonUserCode]
			add { RoutedEventHandler h=this.notify; RoutedEventHandler h2; do { h2 = h; h = System.Threading.Interlocked.CompareExchange<RoutedEventHandler>(ref this.notify, h2 + value, h); } while (h != h2); }
			[System.Diagnostics.DebuggerNonUserCode]
			remove { RoutedEventHandler h=this.notify; RoutedEventHandler h2; do { h2 = h; h = System.Threading.Interlocked.CompareExchange<RoutedEventHandler>(ref this.notify, h2 - value, h); } while (h != h2); }
		}

		/// <summary>
		/// Occurs when a property value changes.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged {
			[System.Diagnostics.DebuggerNonUserCode]
			add { PropertyChangedEventHandler h=this.propertyChanged; PropertyChangedEventHandler h2; do { h2 = h; h = System.Threading.Interlocked.CompareExchange<PropertyChangedEventHandler>(ref this.propertyChanged, h2 + value, h); } while (h != h2); }
			[System.Diagnostics.DebuggerNonUserCode]
			remove { PropertyChangedEventHandler h=this.propertyChanged; PropertyChangedEventHandler h2; do { h2 = h; h = System.Threading.Interlocked.CompareExchange<PropertyChangedEventHandler>(ref this.propertyChanged, h2 - value, h); } while (h != h2); }
		}

		/// <summary>
		/// Releases all resources used.
		/// </summary>
		~DataAccessorBase() {
			Dispose(false);
		}
		
		/// <summary>
		/// Releases all resources used.
		/// </summary>
		public void Dispose() {
			Dispose(true);
			GC.SuppressFinalize(this);  // Prevent finalization
		}
		
		/// <summary>
		/// Releases all resources used.
		/// </summary>
		/// <param name="disposing">Indicates whether the method call comes from a Dispose method (its value is true) or from a finalizer (its value is false).</param>
		protected virtual void Dispose(bool disposing) {
			this.isDisposed = true;
		}
		
		/// <summary>
		/// Called when a notification is sent.
		/// </summary>
		/// <param name="e">A <see cref="RoutedEventArgs" /> that contains the event data.</param>
		protected virtual void OnNotify(RoutedEventArgs e) {
			RoutedEventHandler handler = this.notify;
			if (handler != null) handler(this, e);
		}
		
		/// <summary>
		/// Called when a property value changes.
		/// </summary>
		/// <param name="propertyName">A <see cref="String"/> that specifies the name of the property that changed.</param>
		protected void OnPropertyChanged(string propertyName) {
			this.OnPropertyChanged(new PropertyChangedEventArgs(propertyName));
		}
		
		/// <summary>
		/// Called when a property value changes.
		/// </summary>
		/// <param name="e">A <see cref="PropertyChangedEventArgs" /> that contains the event data.</param>
		protected virtual void OnPropertyChanged(PropertyChangedEventArgs e) {
			PropertyChangedEventHandler handler = this.propertyChanged;
			if (handler != null) handler(this, e);
		}
		
		/// <summary>
		/// Gets whether the object has been disposed.
		/// </summary>
		protected bool IsDisposed {
			get { return this.isDisposed; }
			private set { this.isDisposed = value; }
		}

	}

}
