// Stand-in for the vendor shared library's routed event argument types (QuaneniaSoftware.Windows),
// written from the callers in 002 PropertyGrid.cs and 006 EnterLicenseKeyViewModel.cs.
using System.Collections;
using System.Windows;
using System.Windows.Controls;

namespace QuaneniaSoftware.Windows
{
	/// <summary>
	/// Event data for a routed event that offers a context menu that handlers may replace.
	/// </summary>
	public class ContextMenuItemRoutedEventArgs : RoutedEventArgs
	{
		public ContextMenuItemRoutedEventArgs(ContextMenu item, RoutedEvent routedEvent, object source)
			: base(routedEvent, source)
		{
			Item = item;
		}

		public ContextMenu Item { get; set; }
	}

	/// <summary>
	/// Event data for a routed event raised when an IEnumerable property changes.
	/// </summary>
	public class IEnumerablePropertyChangedRoutedEventArgs : RoutedEventArgs
	{
		public IEnumerablePropertyChangedRoutedEventArgs(RoutedEvent routedEvent, IEnumerable oldValue, IEnumerable newValue)
			: base(routedEvent)
		{
			OldValue = oldValue;
			NewValue = newValue;
		}

		public IEnumerable OldValue { get; private set; }
		public IEnumerable NewValue { get; private set; }
	}

	/// <summary>
	/// Event data for a routed event raised before a string property changes; handlers may replace
	/// the new value and mark the event handled.
	/// </summary>
	public class StringPropertyChangingRoutedEventArgs : RoutedEventArgs
	{
		public StringPropertyChangingRoutedEventArgs(RoutedEvent routedEvent, string oldValue, string newValue)
			: base(routedEvent)
		{
			OldValue = oldValue;
			NewValue = newValue;
		}

		public string OldValue { get; private set; }
		public string NewValue { get; set; }
	}

	/// <summary>
	/// Event data for a routed event raised after a string property changed.
	/// </summary>
	public class StringPropertyChangedRoutedEventArgs : RoutedEventArgs
	{
		public StringPropertyChangedRoutedEventArgs(RoutedEvent routedEvent, string oldValue, string newValue)
			: base(routedEvent)
		{
			OldValue = oldValue;
			NewValue = newValue;
		}

		public string OldValue { get; private set; }
		public string NewValue { get; private set; }
	}
}
