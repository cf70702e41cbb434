// Stands in for DockSite of the Quanenia docking library (QuaneniaSoftware.Docking.Wpf351): the control
// that hosts docking windows. Tool windows sit in tab groups on its four sides (with splitters),
// documents in tab groups in the middle (TabbedMdiHost). It keeps the window lists, the active
// window, and raises the window events. Its own Content is shown above the docking area.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace QuaneniaSoftware.Windows.Controls.Docking
{
	public class DockSite : ContentControl, IDockTarget
	{
		public static readonly DependencyProperty AreDocumentWindowsDestroyedOnCloseProperty = DependencyProperty.Register(
			"AreDocumentWindowsDestroyedOnClose", typeof(bool), typeof(DockSite), new FrameworkPropertyMetadata(true));

		/// <summary>The docking area (side groups and document area), shown by the template below the Content.</summary>
		private static readonly DependencyPropertyKey LayoutRootPropertyKey = DependencyProperty.RegisterReadOnly(
			"LayoutRoot", typeof(object), typeof(DockSite), new FrameworkPropertyMetadata(null));

		private const double SideSize = 250;

		private readonly List<DocumentWindow> documentWindows = new List<DocumentWindow>();
		private readonly List<ToolWindow> toolWindows = new List<ToolWindow>();
		private readonly Dictionary<Direction, ToolWindowContainer> sides = new Dictionary<Direction, ToolWindowContainer>();
		private readonly Dictionary<Direction, GridSplitter> splitters = new Dictionary<Direction, GridSplitter>();
		private readonly Grid layoutRoot = new Grid();
		private readonly TabbedMdiHost mdiHost = new TabbedMdiHost();
		private TabbedMdiContainer currentMdiContainer;
		private bool isActivating;

		public DockSite()
		{
			DocumentWindows = new DocumentWindowCollection(documentWindows);
			ToolWindows = new ToolWindowCollection(toolWindows);
			BuildLayout();

			var root = new FrameworkElementFactory(typeof(DockPanel));
			var presenter = new FrameworkElementFactory(typeof(ContentPresenter));
			presenter.SetValue(DockPanel.DockProperty, Dock.Top);
			root.AppendChild(presenter);
			var layout = new FrameworkElementFactory(typeof(ContentPresenter));
			SetValue(LayoutRootPropertyKey, layoutRoot);
			layout.SetValue(ContentPresenter.ContentProperty, new TemplateBindingExtension(LayoutRootPropertyKey.DependencyProperty));
			root.AppendChild(layout);
			Template = new ControlTemplate(typeof(DockSite)) { VisualTree = root };
		}

		public event EventHandler<DockingWindowEventArgs> WindowOpened;
		public event EventHandler<DockingWindowEventArgs> WindowClosing;
		public event EventHandler<DockingWindowEventArgs> WindowClosed;
		public event EventHandler<DockingWindowEventArgs> WindowActivated;
		public event EventHandler<DockingWindowEventArgs> WindowDeactivated;
		/// <summary>Raised around a drag of a window to another place; this dock site moves windows only through code, so it raises neither.</summary>
		public event EventHandler<DockingWindowEventArgs> WindowDragging;
		public event EventHandler<DockingWindowEventArgs> WindowDragged;

		/// <summary>When true (the default), a closed document window is destroyed and leaves DocumentWindows.</summary>
		public bool AreDocumentWindowsDestroyedOnClose
		{
			get { return (bool) GetValue(AreDocumentWindowsDestroyedOnCloseProperty); }
			set { SetValue(AreDocumentWindowsDestroyedOnCloseProperty, value); }
		}

		/// <summary>The window that was activated last, or null once it closed.</summary>
		public DockingWindow ActiveWindow { get; private set; }

		/// <summary>The document-area window that was activated last, or null once it closed.</summary>
		public DockingWindow LastActiveDocument { get; private set; }

		public DocumentWindowCollection DocumentWindows { get; private set; }

		public ToolWindowCollection ToolWindows { get; private set; }

		/// <summary>The open windows in the document area (documents and tool windows tabbed there).</summary>
		public IList<DockingWindow> Documents
		{
			get { return mdiHost.Containers.SelectMany(c => c.Windows).ToList().AsReadOnly(); }
		}

		/// <summary>The document area.</summary>
		public object MdiHost
		{
			get { return mdiHost; }
		}

		/// <summary>The dock site a docking window or an element inside one belongs to, or null.</summary>
		public static DockSite GetDockSite(DependencyObject obj)
		{
			for (DependencyObject d = obj; d != null; d = LogicalTreeHelper.GetParent(d) ?? (d is Visual ? VisualTreeHelper.GetParent(d) : null))
			{
				DockSite site = d as DockSite;
				if (site != null)
				{
					return site;
				}
				DockingWindow window = d as DockingWindow;
				if (window != null && window.DockSite != null)
				{
					return window.DockSite;
				}
			}
			return null;
		}

		private void BuildLayout()
		{
			layoutRoot.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
			layoutRoot.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
			layoutRoot.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
			layoutRoot.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
			layoutRoot.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
			layoutRoot.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
			layoutRoot.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
			layoutRoot.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
			layoutRoot.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
			layoutRoot.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

			AddSide(Direction.Left, 0, 0, 5, 1, 1, 0);
			AddSide(Direction.Right, 0, 4, 5, 1, 3, 0);
			AddSide(Direction.Top, 0, 2, 1, 1, 2, 1);
			AddSide(Direction.Bottom, 4, 2, 1, 1, 2, 3);

			currentMdiContainer = new TabbedMdiContainer();
			mdiHost.Content = currentMdiContainer;
			Grid.SetRow(mdiHost, 2);
			Grid.SetColumn(mdiHost, 2);
			layoutRoot.Children.Add(mdiHost);
		}

		private void AddSide(Direction side, int row, int column, int rowSpan, int columnSpan, int splitterColumn, int splitterRow)
		{
			var container = new ToolWindowContainer(side);
			Grid.SetRow(container, row);
			Grid.SetColumn(container, column);
			Grid.SetRowSpan(container, rowSpan);
			Grid.SetColumnSpan(container, columnSpan);
			layoutRoot.Children.Add(container);
			container.LayoutChanged += (s, e) => UpdateSide(side);
			sides[side] = container;

			bool vertical = side == Direction.Left || side == Direction.Right;
			var splitter = new GridSplitter
			{
				ResizeBehavior = GridResizeBehavior.PreviousAndNext,
				HorizontalAlignment = HorizontalAlignment.Stretch,
				VerticalAlignment = VerticalAlignment.Stretch,
				Visibility = Visibility.Collapsed
			};
			if (vertical)
			{
				splitter.Width = 4;
				Grid.SetRowSpan(splitter, 5);
				Grid.SetColumn(splitter, splitterColumn);
			}
			else
			{
				splitter.Height = 4;
				Grid.SetColumn(splitter, 2);
				Grid.SetRow(splitter, splitterRow == 0 ? 1 : splitterRow);
			}
			layoutRoot.Children.Add(splitter);
			splitters[side] = splitter;
		}

		/// <summary>Gives a side its room while it holds unfolded windows, and none otherwise.</summary>
		private void UpdateSide(Direction side)
		{
			ToolWindowContainer container = sides[side];
			bool shown = container.Windows.Count > 0 && !container.IsAutoHidden;
			splitters[side].Visibility = shown ? Visibility.Visible : Visibility.Collapsed;
			GridLength size = shown ? new GridLength(SideSize) : GridLength.Auto;
			switch (side)
			{
				case Direction.Left:
					if (!shown || layoutRoot.ColumnDefinitions[0].Width.IsAuto) layoutRoot.ColumnDefinitions[0].Width = size;
					break;
				case Direction.Right:
					if (!shown || layoutRoot.ColumnDefinitions[4].Width.IsAuto) layoutRoot.ColumnDefinitions[4].Width = size;
					break;
				case Direction.Top:
					if (!shown || layoutRoot.RowDefinitions[0].Height.IsAuto) layoutRoot.RowDefinitions[0].Height = size;
					break;
				case Direction.Bottom:
					if (!shown || layoutRoot.RowDefinitions[4].Height.IsAuto) layoutRoot.RowDefinitions[4].Height = size;
					break;
			}
		}

		internal void Register(DockingWindow window)
		{
			if (window is DocumentWindow)
			{
				documentWindows.Add((DocumentWindow) window);
			}
			else if (window is ToolWindow)
			{
				toolWindows.Add((ToolWindow) window);
			}
		}

		internal void Unregister(DockingWindow window)
		{
			if (window is DocumentWindow)
			{
				documentWindows.Remove((DocumentWindow) window);
			}
			else if (window is ToolWindow)
			{
				toolWindows.Remove((ToolWindow) window);
			}
		}

		/// <summary>Puts an opening window in its tab group: a tool window on its side, others in the document area.</summary>
		internal void PlaceWindow(DockingWindow window)
		{
			ToolWindow tool = window as ToolWindow;
			if (tool != null && tool.DockDirection != Direction.Content)
			{
				sides[tool.DockDirection].AddWindow(window);
				sides[tool.DockDirection].SelectWindow(window);
				return;
			}
			TabbedMdiContainer container = currentMdiContainer;
			if (container == null || !mdiHost.Containers.Contains(container))
			{
				container = mdiHost.Containers.First();
			}
			container.AddWindow(window);
			container.SelectWindow(window);
		}

		/// <summary>Takes a closing window out of its tab group; an emptied document group beside others goes away.</summary>
		internal void RemoveFromContainer(DockingWindow window)
		{
			DockingWindowContainer container = window.ParentContainer;
			if (container != null)
			{
				container.RemoveWindow(window);
				TabbedMdiContainer mdi = container as TabbedMdiContainer;
				if (mdi != null && mdi.Windows.Count == 0)
				{
					RemoveMdiContainer(mdi);
				}
			}
			if (ActiveWindow == window)
			{
				ActiveWindow = null;
				RaiseEvent(WindowDeactivated, window);
			}
			if (LastActiveDocument == window)
			{
				LastActiveDocument = null;
			}
		}

		private void RemoveMdiContainer(TabbedMdiContainer container)
		{
			SplitContainer split = mdiHost.Content as SplitContainer;
			if (split == null)
			{
				return;
			}
			split.RemoveChild(container);
			if (split.Children.Count == 1)
			{
				FrameworkElement last = split.Children[0];
				split.RemoveChild(last);
				mdiHost.Content = last;
			}
			if (currentMdiContainer == container)
			{
				currentMdiContainer = mdiHost.Containers.First();
			}
		}

		internal void MoveToNewMdiContainer(DockingWindow window)
		{
			TabbedMdiContainer old = window.ParentContainer as TabbedMdiContainer;
			if (old == null || old.Windows.Count < 2)
			{
				return;
			}
			SplitContainer split = mdiHost.Content as SplitContainer;
			if (split == null)
			{
				mdiHost.Content = null;
				split = new SplitContainer();
				split.AddChild(old);
				mdiHost.Content = split;
			}
			var container = new TabbedMdiContainer();
			split.AddChild(container);
			old.RemoveWindow(window);
			container.AddWindow(window);
			container.SelectWindow(window);
			currentMdiContainer = container;
		}

		/// <summary>
		/// Makes the window the active one, raising WindowDeactivated for the last and WindowActivated for it.
		/// While the active window is closing (its tab removal reselects the group) nothing takes over:
		/// Close hands over after WindowClosed.
		/// </summary>
		internal void SetActiveWindow(DockingWindow window)
		{
			if (ActiveWindow == window || isActivating || (ActiveWindow != null && !ActiveWindow.IsOpen))
			{
				return;
			}
			isActivating = true;
			try
			{
				DockingWindow old = ActiveWindow;
				ActiveWindow = window;
				if (window.ParentContainer is TabbedMdiContainer)
				{
					LastActiveDocument = window;
					currentMdiContainer = (TabbedMdiContainer) window.ParentContainer;
				}
				if (old != null)
				{
					RaiseEvent(WindowDeactivated, old);
				}
				RaiseEvent(WindowActivated, window);
			}
			finally
			{
				isActivating = false;
			}
		}

		internal void RaiseWindowOpened(DockingWindow window)
		{
			RaiseEvent(WindowOpened, window);
		}

		/// <summary>Returns false when a WindowClosing handler cancelled.</summary>
		internal bool RaiseWindowClosing(DockingWindow window)
		{
			var args = new DockingWindowEventArgs(window);
			if (WindowClosing != null)
			{
				WindowClosing(this, args);
			}
			return !args.Cancel;
		}

		internal void RaiseWindowClosed(DockingWindow window)
		{
			RaiseEvent(WindowClosed, window);
		}

		private void RaiseEvent(EventHandler<DockingWindowEventArgs> handler, DockingWindow window)
		{
			if (handler != null)
			{
				handler(this, new DockingWindowEventArgs(window));
			}
		}
	}
}
