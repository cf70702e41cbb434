// Stand-in for the vendor shared library's tree helpers (QuaneniaSoftware.Windows.LogicalTreeHelperExtended,
// QuaneniaSoftware.Windows.Media.VisualTreeHelperExtended), written from the callers in 002.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace QuaneniaSoftware.Windows
{
	/// <summary>
	/// Helpers for logical children.
	/// </summary>
	public static class LogicalTreeHelperExtended
	{
		/// <summary>
		/// Returns one enumerator over the items of each source in turn: an IEnumerator or IEnumerable
		/// gives its items, any other non-null object gives itself.
		/// </summary>
		public static IEnumerator Merge(params object[] sources)
		{
			var items = new List<object>();
			if (sources != null)
			{
				foreach (object source in sources)
				{
					if (source == null) continue;
					if (source is IEnumerator enumerator)
					{
						while (enumerator.MoveNext()) items.Add(enumerator.Current);
					}
					else if (source is IEnumerable enumerable && !(source is string))
					{
						foreach (object item in enumerable) items.Add(item);
					}
					else
						items.Add(source);
				}
			}
			return items.GetEnumerator();
		}
	}
}

namespace QuaneniaSoftware.Windows.Media
{
	/// <summary>
	/// Helpers that walk the visual tree.
	/// </summary>
	public static class VisualTreeHelperExtended
	{
		private static DependencyObject GetParent(DependencyObject obj)
		{
			if (obj is Visual || obj is System.Windows.Media.Media3D.Visual3D)
			{
				DependencyObject parent = VisualTreeHelper.GetParent(obj);
				if (parent != null) return parent;
			}
			// Popups and content elements have no visual parent: go on through the logical tree
			return LogicalTreeHelper.GetParent(obj);
		}

		/// <summary>
		/// Returns the nearest ancestor (not the element itself) that is of the given type, or null.
		/// </summary>
		public static DependencyObject GetAncestor(DependencyObject obj, Type ancestorType)
		{
			if (obj == null) return null;
			return GetCurrentOrAncestor(GetParent(obj), ancestorType);
		}

		/// <summary>
		/// Returns the element itself when it is of the given type, else its nearest such ancestor, or null.
		/// </summary>
		public static DependencyObject GetCurrentOrAncestor(DependencyObject obj, Type ancestorType)
		{
			for (DependencyObject current = obj; current != null; current = GetParent(current))
			{
				if (ancestorType == null || ancestorType.IsInstanceOfType(current))
					return current;
			}
			return null;
		}

		/// <summary>
		/// Returns the first visible, enabled, focusable descendant in depth-first order, or null.
		/// </summary>
		public static UIElement GetFirstFocusableDescendant(DependencyObject obj)
		{
			if (obj == null) return null;
			int count = VisualTreeHelper.GetChildrenCount(obj);
			for (int i = 0; i < count; i++)
			{
				DependencyObject child = VisualTreeHelper.GetChild(obj, i);
				var element = child as UIElement;
				if (element != null && element.Focusable && element.IsEnabled && element.IsVisible)
					return element;
				UIElement found = GetFirstFocusableDescendant(child);
				if (found != null) return found;
			}
			return null;
		}
	}
}
