// Stands in for DockingWindow, ToolWindow and DocumentWindow of the Quanenia docking library
// (QuaneniaSoftware.Docking.Wpf351): content controls that a DockSite shows as tabs, with opening,
// closing (cancellable), activation, docking of tool windows to a side and auto-hide.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace QuaneniaSoftware.Windows.Controls.Docking
{
	/// <summary>A window hosted by a DockSite. It shows as a tab in a container while it is open.</summary>
	public abstract class DockingWindow : ContentControl, IDockTarget
	{
		public static readonly DependencyProperty TitleProperty = DependencyProperty.Register(
			"Title", typeof(string), typeof(DockingWindow), new FrameworkPropertyMetadata(string.Empty));

		public static readonly DependencyProperty CanCloseProperty = DependencyProperty.Register(
			"CanClose", typeof(bool), typeof(DockingWindow), new FrameworkPropertyMetadata(true));

		public static readonly DependencyProperty CanDragProperty = DependencyProperty.Register(
			"CanDrag", typeof(bool), typeof(DockingWindow), new FrameworkPropertyMetadata(true));

		public static readonly DependencyProperty CanAttachProperty = DependencyProperty.Register(
			"CanAttach", typeof(bool), typeof(DockingWindow), new FrameworkPropertyMetadata(true));

		public static readonly DependencyProperty CanDockLeftProperty = DependencyProperty.Register(
			"CanDockLeft", typeof(bool), typeof(DockingWindow), new FrameworkPropertyMetadata(true));

		public static readonly DependencyProperty CanDockRightProperty = DependencyProperty.Register(
			"CanDockRight", typeof(bool), typeof(DockingWindow), new FrameworkPropertyMetadata(true));

		public static readonly DependencyProperty CanDockTopProperty = DependencyProperty.Register(
			"CanDockTop", typeof(bool), typeof(DockingWindow), new FrameworkPropertyMetadata(true));

		public static readonly DependencyProperty CanDockBottomProperty = DependencyProperty.Register(
			"CanDockBottom", typeof(bool), typeof(DockingWindow), new FrameworkPropertyMetadata(true));

		public static readonly DependencyProperty CanRaftProperty = DependencyProperty.Register(
			"CanRaft", typeof(bool), typeof(DockingWindow), new FrameworkPropertyMetadata(true));

		public static readonly DependencyProperty TabTintColorProperty = DependencyProperty.Register(
			"TabTintColor", typeof(Color), typeof(DockingWindow),
			new FrameworkPropertyMetadata(Colors.Transparent, (d, e) => ((DockingWindow) d).UpdateTabTint()));

		private DockSite dockSite;

		protected DockingWindow()
		{
		}

		protected DockingWindow(DockSite dockSite)
		{
			this.dockSite = dockSite;
			if (dockSite != null)
			{
				dockSite.Register(this);
			}
		}

		public string Title
		{
			get { return (string) GetValue(TitleProperty); }
			set { SetValue(TitleProperty, value); }
		}

		public bool CanClose
		{
			get { return (bool) GetValue(CanCloseProperty); }
			set { SetValue(CanCloseProperty, value); }
		}

		public bool CanDrag
		{
			get { return (bool) GetValue(CanDragProperty); }
			set { SetValue(CanDragProperty, value); }
		}

		public bool CanAttach
		{
			get { return (bool) GetValue(CanAttachProperty); }
			set { SetValue(CanAttachProperty, value); }
		}

		public bool CanDockLeft
		{
			get { return (bool) GetValue(CanDockLeftProperty); }
			set { SetValue(CanDockLeftProperty, value); }
		}

		public bool CanDockRight
		{
			get { return (bool) GetValue(CanDockRightProperty); }
			set { SetValue(CanDockRightProperty, value); }
		}

		public bool CanDockTop
		{
			get { return (bool) GetValue(CanDockTopProperty); }
			set { SetValue(CanDockTopProperty, value); }
		}

		public bool CanDockBottom
		{
			get { return (bool) GetValue(CanDockBottomProperty); }
			set { SetValue(CanDockBottomProperty, value); }
		}

		public bool CanRaft
		{
			get { return (bool) GetValue(CanRaftProperty); }
			set { SetValue(CanRaftProperty, value); }
		}

		/// <summary>Colour the window's tab is tinted with; Transparent leaves the tab as it is.</summary>
		public Color TabTintColor
		{
			get { return (Color) GetValue(TabTintColorProperty); }
			set { SetValue(TabTintColorProperty, value); }
		}

		/// <summary>The dock site the window was made for; null once destroyed.</summary>
		public DockSite DockSite
		{
			get { return dockSite; }
		}

		public bool IsOpen { get; private set; }

		/// <summary>The container whose tab shows the window while it is open.</summary>
		public DockingWindowContainer ParentContainer { get; internal set; }

		/// <summary>The tab that shows the window in its container.</summary>
		internal TabItem Tab { get; set; }

		/// <summary>Shows the window in the container it belongs in and raises WindowOpened.</summary>
		public void Open()
		{
			if (IsOpen || dockSite == null)
			{
				return;
			}
			IsOpen = true;
			dockSite.PlaceWindow(this);
			dockSite.RaiseWindowOpened(this);
			if (this is DocumentWindow)
			{
				Activate(false);
			}
		}

		/// <summary>
		/// Raises WindowClosing; unless a handler cancels, takes the window out of its container and
		/// raises WindowClosed (a closed document is destroyed when the dock site says so). Returns
		/// false when the close was cancelled.
		/// </summary>
		public bool Close()
		{
			if (!IsOpen || dockSite == null)
			{
				return true;
			}
			if (!dockSite.RaiseWindowClosing(this))
			{
				return false;
			}
			DockSite site = dockSite;
			DockingWindowContainer container = ParentContainer;
			bool wasActive = site.ActiveWindow == this;
			IsOpen = false;
			site.RemoveFromContainer(this);
			site.RaiseWindowClosed(this);
			if (this is DocumentWindow && site.AreDocumentWindowsDestroyedOnClose)
			{
				Destroy();
			}
			// The window left selected in the same group takes over as the active one.
			if (wasActive && site.ActiveWindow == null && container != null && container.SelectedWindow != null)
			{
				container.SelectedWindow.Activate(false);
			}
			return true;
		}

		/// <summary>Closes the window and removes it from its dock site for good.</summary>
		public void Destroy()
		{
			if (dockSite == null)
			{
				return;
			}
			if (IsOpen && !Close())
			{
				return;
			}
			dockSite.Unregister(this);
			dockSite = null;
		}

		/// <summary>
		/// Opens the window if needed, selects its tab and makes it the dock site's active window;
		/// with focus, keyboard focus moves into it as well.
		/// </summary>
		public void Activate(bool focus)
		{
			if (dockSite == null)
			{
				return;
			}
			if (!IsOpen)
			{
				Open();
			}
			if (ParentContainer != null)
			{
				ParentContainer.SelectWindow(this);
			}
			dockSite.SetActiveWindow(this);
			if (focus && !IsKeyboardFocusWithin)
			{
				if (!MoveFocus(new TraversalRequest(FocusNavigationDirection.First)))
				{
					Focus();
				}
			}
		}

		/// <summary>
		/// Moves a document into a new tab group placed beside the existing ones, so two documents can
		/// be seen side by side. A window alone in its group stays where it is.
		/// </summary>
		public void MoveToNewVerticalContainer()
		{
			if (dockSite != null && IsOpen)
			{
				dockSite.MoveToNewMdiContainer(this);
			}
		}

		protected override void OnIsKeyboardFocusWithinChanged(DependencyPropertyChangedEventArgs e)
		{
			base.OnIsKeyboardFocusWithinChanged(e);
			if ((bool) e.NewValue && IsOpen && dockSite != null)
			{
				dockSite.SetActiveWindow(this);
			}
		}

		internal void UpdateTabTint()
		{
			if (Tab == null)
			{
				return;
			}
			if (TabTintColor.A == 0)
			{
				Tab.ClearValue(Control.BackgroundProperty);
			}
			else
			{
				Tab.Background = new SolidColorBrush(TabTintColor);
			}
		}
	}

	/// <summary>A tool window: docked to a side of the dock site (or tabbed into the document area).</summary>
	public class ToolWindow : DockingWindow
	{
		public static readonly DependencyProperty CanAutoHideProperty = DependencyProperty.Register(
			"CanAutoHide", typeof(bool), typeof(ToolWindow), new FrameworkPropertyMetadata(true));

		public static readonly DependencyProperty CanBecomeDocumentProperty = DependencyProperty.Register(
			"CanBecomeDocument", typeof(bool), typeof(ToolWindow), new FrameworkPropertyMetadata(true));

		public ToolWindow()
		{
		}

		public ToolWindow(DockSite dockSite) : base(dockSite)
		{
		}

		public bool CanAutoHide
		{
			get { return (bool) GetValue(CanAutoHideProperty); }
			set { SetValue(CanAutoHideProperty, value); }
		}

		public bool CanBecomeDocument
		{
			get { return (bool) GetValue(CanBecomeDocumentProperty); }
			set { SetValue(CanBecomeDocumentProperty, value); }
		}

		/// <summary>The side (or Content) the window is docked to.</summary>
		internal Direction DockDirection { get; set; } = Direction.Right;

		/// <summary>
		/// Docks the window on the given side of the dock site, or, when the target is another tool
		/// window, into the same group as that window; then opens it.
		/// </summary>
		public void Dock(IDockTarget target, Direction direction)
		{
			ToolWindow other = target as ToolWindow;
			DockDirection = (other != null && other != this && other.DockSite == DockSite) ? other.DockDirection : direction;
			if (IsOpen && DockSite != null)
			{
				DockSite.RemoveFromContainer(this);
				DockSite.PlaceWindow(this);
			}
			else
			{
				Open();
			}
		}

		/// <summary>Folds the window's side group down to its tab strip; clicking a tab unfolds it.</summary>
		public void AutoHide()
		{
			if (!CanAutoHide)
			{
				return;
			}
			if (!IsOpen)
			{
				Open();
			}
			ToolWindowContainer container = ParentContainer as ToolWindowContainer;
			if (container != null)
			{
				container.IsAutoHidden = true;
			}
		}

		/// <summary>The side of the document area the window is docked to.</summary>
		public Direction GetDirectionRelativeToWorkspace()
		{
			return DockDirection;
		}
	}

	/// <summary>A document window: shown as a tab in the dock site's document area.</summary>
	public class DocumentWindow : DockingWindow
	{
		public DocumentWindow()
		{
		}

		public DocumentWindow(DockSite dockSite) : base(dockSite)
		{
		}
	}
}
