using System.Windows;
using System.Diagnostics.CodeAnalysis;

namespace QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives {

	/// <summary>
	/// Defines the required mechanism to use to notify of data changes.
	/// </summary>
	[SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Notifier")]
	public interface IDataAccessorNotifier {

		/// <summary>
		/// Occurs when the data accessor's value notifies that it has changed.
		/// </summary>
		event RoutedEventHandler Notify;
	}
}
