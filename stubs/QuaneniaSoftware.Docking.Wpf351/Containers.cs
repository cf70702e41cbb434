// Stands in for the window containers of the Quanenia docking library (QuaneniaSoftware.Docking.Wpf351):
// DockingWindowContainer (a tab group), TabbedMdiContainer (a document tab group), ToolWindowContainer
// (a tool tab group on one side), SplitContainer (tab groups side by side) and TabbedMdiHost (the
// document area).
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;

namespace QuaneniaSoftware.Windows.Controls.Docking
{
	/// <summary>A group of docking windows shown as tabs; the selected tab's window is visible.</summary>
	public abstract class DockingWindowContainer : TabControl
	{
		private readonly List<DockingWindow> windows = new List<DockingWindow>();

		protected DockingWindowContainer()
		{
			Windows = new ReadOnlyCollection<DockingWindow>(windows);
		}

		public ReadOnlyCollection<DockingWindow> Windows { get; private set; }

		/// <summary>The window of the selected tab, or null when the group is empty.</summary>
		public DockingWindow SelectedWindow
		{
			get
			{
				TabItem tab = SelectedItem as TabItem;
				return tab == null ? null : tab.Content as DockingWindow;
			}
		}

		internal void AddWindow(DockingWindow window)
		{
			var title = new TextBlock { VerticalAlignment = VerticalAlignment.Center };
			title.SetBinding(TextBlock.TextProperty, new Binding("Title") { Source = window });
			var close = new Button { Content = "\u00d7", Margin = new Thickness(4, 0, 0, 0), Padding = new Thickness(2, 0, 2, 0), Focusable = false };
			close.SetBinding(UIElement.VisibilityProperty, new Binding("CanClose") { Source = window, Converter = new BooleanToVisibilityConverter() });
			close.Click += (s, e) => window.Close();
			var header = new StackPanel { Orientation = Orientation.Horizontal };
			header.Children.Add(title);
			header.Children.Add(close);

			var tab = new TabItem { Header = header, Content = window };
			window.Tab = tab;
			window.ParentContainer = this;
			window.UpdateTabTint();
			windows.Add(window);
			Items.Add(tab);
			OnWindowsChanged();
		}

		internal void RemoveWindow(DockingWindow window)
		{
			TabItem tab = window.Tab;
			windows.Remove(window);
			window.Tab = null;
			window.ParentContainer = null;
			if (tab != null)
			{
				Items.Remove(tab);
				tab.Content = null;
			}
			OnWindowsChanged();
		}

		internal void SelectWindow(DockingWindow window)
		{
			if (window.Tab != null)
			{
				SelectedItem = window.Tab;
			}
		}

		internal virtual void OnWindowsChanged()
		{
		}

		/// <summary>Focus entering the group (a tab click) makes its selected window the active one.</summary>
		protected override void OnIsKeyboardFocusWithinChanged(DependencyPropertyChangedEventArgs e)
		{
			base.OnIsKeyboardFocusWithinChanged(e);
			DockingWindow window = SelectedWindow;
			if ((bool) e.NewValue && window != null && window.IsOpen && window.DockSite != null)
			{
				window.DockSite.SetActiveWindow(window);
			}
		}

		/// <summary>Picking a tab by hand makes its window the active one.</summary>
		protected override void OnSelectionChanged(SelectionChangedEventArgs e)
		{
			base.OnSelectionChanged(e);
			DockingWindow window = SelectedWindow;
			if (window != null && window.IsOpen && window.DockSite != null && IsKeyboardFocusWithin)
			{
				window.DockSite.SetActiveWindow(window);
			}
		}
	}

	/// <summary>A tab group in the document area.</summary>
	public class TabbedMdiContainer : DockingWindowContainer
	{
	}

	/// <summary>The tab group on one side of the dock site; it can fold down to its tab strip.</summary>
	public class ToolWindowContainer : DockingWindowContainer
	{
		private bool isAutoHidden;

		internal ToolWindowContainer(Direction side)
		{
			Side = side;
			TabStripPlacement = Dock.Bottom;
			Visibility = Visibility.Collapsed;
		}

		internal Direction Side { get; private set; }

		/// <summary>Raised when the group empties, fills, folds or unfolds, so the dock site can resize its side.</summary>
		internal event System.EventHandler LayoutChanged;

		internal bool IsAutoHidden
		{
			get { return isAutoHidden; }
			set
			{
				isAutoHidden = value;
				foreach (DockingWindow window in Windows)
				{
					window.Visibility = value ? Visibility.Collapsed : Visibility.Visible;
				}
				OnWindowsChanged();
			}
		}

		internal override void OnWindowsChanged()
		{
			if (isAutoHidden)
			{
				foreach (DockingWindow window in Windows)
				{
					window.Visibility = Visibility.Collapsed;
				}
			}
			Visibility = Windows.Count == 0 ? Visibility.Collapsed : Visibility.Visible;
			if (LayoutChanged != null)
			{
				LayoutChanged(this, System.EventArgs.Empty);
			}
		}

		/// <summary>Clicking a tab of a folded group unfolds it.</summary>
		protected override void OnPreviewMouseLeftButtonDown(MouseButtonEventArgs e)
		{
			base.OnPreviewMouseLeftButtonDown(e);
			if (isAutoHidden)
			{
				IsAutoHidden = false;
			}
		}
	}

	/// <summary>Tab groups of the document area laid out side by side, each with a splitter between.</summary>
	public class SplitContainer : ContentControl
	{
		private readonly List<FrameworkElement> children = new List<FrameworkElement>();
		private readonly Grid grid = new Grid();

		public SplitContainer()
		{
			Children = new ReadOnlyCollection<FrameworkElement>(children);
			Content = grid;
		}

		/// <summary>The tab groups, left to right.</summary>
		public ReadOnlyCollection<FrameworkElement> Children { get; private set; }

		internal void AddChild(FrameworkElement child)
		{
			children.Add(child);
			Arrange();
		}

		internal void RemoveChild(FrameworkElement child)
		{
			children.Remove(child);
			Arrange();
		}

		private void Arrange()
		{
			grid.Children.Clear();
			grid.ColumnDefinitions.Clear();
			for (int i = 0; i < children.Count; i++)
			{
				if (i > 0)
				{
					grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
					var splitter = new GridSplitter { Width = 4, HorizontalAlignment = HorizontalAlignment.Stretch, ResizeBehavior = GridResizeBehavior.PreviousAndNext };
					Grid.SetColumn(splitter, grid.ColumnDefinitions.Count - 1);
					grid.Children.Add(splitter);
				}
				grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
				Grid.SetColumn(children[i], grid.ColumnDefinitions.Count - 1);
				grid.Children.Add(children[i]);
			}
		}
	}

	/// <summary>The document area: its Content is one TabbedMdiContainer, or a SplitContainer of several.</summary>
	public class TabbedMdiHost : ContentControl
	{
		/// <summary>Every document tab group in the area, left to right.</summary>
		internal IEnumerable<TabbedMdiContainer> Containers
		{
			get
			{
				SplitContainer split = Content as SplitContainer;
				if (split != null)
				{
					return split.Children.OfType<TabbedMdiContainer>();
				}
				TabbedMdiContainer single = Content as TabbedMdiContainer;
				return single == null ? Enumerable.Empty<TabbedMdiContainer>() : new[] { single };
			}
		}
	}
}
