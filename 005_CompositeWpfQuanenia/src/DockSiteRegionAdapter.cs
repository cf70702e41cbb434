/*
 * Adapts a Prism region to a DockSite. Each view added to the region is shown in a docking window:
 * a view that already is a DockingWindow is used as is, and any other view is wrapped in a new
 * ToolWindow or DocumentWindow. The wrapper is bound to the view's metadata, docked if it is a
 * tool window, opened and recorded in a view-to-window map. Removing a view closes its window and
 * drops the map entry, while closing a window in the site removes its view from the region. Around
 * a drag, the window's old container is stored in an attached property so the view left behind can
 * be activated. AttachBehaviors also adds the behavior that keeps active views and the active
 * window in step.
 */
using QuaneniaSoftware.Windows.Controls.Docking;
using Microsoft.Practices.Prism.Regions;
using System;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;

namespace Composite.Wpf.Quanenia
{
    /// <summary>
    /// Maps a Prism region onto an Quanenia DockSite: region views become docking windows, and
    /// closing or dragging windows updates the region.
    /// </summary>
    public class DockSiteRegionAdapter : RegionAdapterBase<DockSite>
    {
        /// <summary>
        /// Keyed by the view object; a view that is itself a DockingWindow maps to itself. Filled
        /// by AddView and emptied per view by RemoveView.
        /// </summary>
        private readonly System.Collections.Generic.Dictionary<object, DockingWindow> _viewWindowMap;


        /// <summary>
        /// Holds a window's container from the start of a drag until OnDockingWindowDragged reads
        /// and clears it.
        /// </summary>
        protected static readonly DependencyProperty LastParentContainerProperty = DependencyProperty.RegisterAttached(
            "LastParentContainer",
            typeof(DockingWindowContainer),
            typeof(DockSiteRegionAdapter), 
            new FrameworkPropertyMetadata(null));

       
        protected static DockingWindowContainer GetLastParentContainer(DependencyObject d)
        {
            return d.GetValue(LastParentContainerProperty) as DockingWindowContainer;
        }


        protected static void SetLastParentContainer(DependencyObject d, DockingWindowContainer value)
        {
            d.SetValue(LastParentContainerProperty, value);
        }


        protected static void ClearLastParentContainer(DependencyObject d)
        {
            d.ClearValue(LastParentContainerProperty);
        }


        public DockSiteRegionAdapter(IRegionBehaviorFactory factory) :
            base(factory)
        {
            _viewWindowMap = new System.Collections.Generic.Dictionary<object, DockingWindow>();
        }


        /// <summary>
        /// The lambdas capture region and regionTarget, so each adapted site keeps handlers tied to
        /// its own region.
        /// </summary>
        protected override void Adapt(IRegion region, DockSite regionTarget)
        {
            if (region == null)
            {
                throw new ArgumentNullException("region");
            }
            if (regionTarget == null)
            {
                throw new ArgumentNullException("regionTarget");
            }

            region.Views.CollectionChanged += (sender, e) => OnViewsCollectionChanged(e, regionTarget);

            regionTarget.WindowClosed += (sender, e) => OnDockingWindowClosed(e.Window, region);

            // The site's active window is taken to be the window being dragged, both when dragging
            // starts and when it ends.
            regionTarget.WindowDragging += (sender, e) => SetLastParentContainer(regionTarget.ActiveWindow, regionTarget.ActiveWindow.ParentContainer);
            regionTarget.WindowDragged += (sender, e) => OnDockingWindowDragged(regionTarget.ActiveWindow); 
        }



        /// <summary>
        /// If the dragged window left its old container, that container's selected window becomes
        /// the active view in the region. Example: dragging a tab out of a group with two tabs
        /// makes the remaining tab's view active.
        /// </summary>
        private static void OnDockingWindowDragged(DockingWindow window)
        {
            DockingWindowContainer lastParentContainer = GetLastParentContainer(window);
            if (lastParentContainer != null && lastParentContainer != window.ParentContainer)
            {
                DockingWindow newActiveWindow = lastParentContainer.SelectedWindow;
                if(newActiveWindow == null)
                {
                    return;
                }

                ActivateWindow(newActiveWindow);
            }

            ClearLastParentContainer(window);
        }


        /// <summary>
        /// Walks from an element to its DockSite (the element itself or the site it belongs to),
        /// then to the region manager and region name set on that site. Returns null at the first
        /// missing link, including a name the manager does not know.
        /// </summary>
        protected static IRegion GetRegion(DependencyObject element)
        {
            DockSite dockSite = element as DockSite ?? DockSite.GetDockSite(element);
            if (dockSite == null)
            {
                return null;
            }

            IRegionManager regionManager = RegionManager.GetRegionManager(dockSite);
            if (regionManager == null)
            {
                return null;
            }

            string regionName = RegionManager.GetRegionName(dockSite);
            if (regionName == null)
            {
                return null;
            }
            if (!regionManager.Regions.ContainsRegionWithName(regionName))
                return null;

            return regionManager.Regions[regionName];
        }


        /// <summary>
        /// Removing the view makes the region raise its Remove event, which leads to RemoveView for
        /// the same view.
        /// </summary>
        private static void OnDockingWindowClosed(DockingWindow window, IRegion region)
        {
            if (window == null || region == null)
            {
                return;
            }

            if (region.Views.Contains(window))
            {
                region.Remove(window);
            }            
            else if (region.Views.Contains(window.Content))
            {
                region.Remove(window.Content);
            }
        }


        private void OnViewsCollectionChanged(NotifyCollectionChangedEventArgs e, DockSite regionTarget)
        {
            // Only Add and Remove are handled; Replace, Move and Reset change nothing on the site.
            switch(e.Action)
            {
                case System.Collections.Specialized.NotifyCollectionChangedAction.Add:
                    foreach (object view in e.NewItems)
                    {
                        AddView(view, regionTarget);
                    }
                    break;
                case System.Collections.Specialized.NotifyCollectionChangedAction.Remove:
                    foreach (object view in e.OldItems)
                    {
                        RemoveView(view, regionTarget);
                    }
                    break;
            }
        }


        /// <summary>
        /// For a view that is itself a DockingWindow, the window is only closed. For a wrapped
        /// view, the window is found in the map and closed. It is also destroyed when the site
        /// keeps document windows on close, or when it is a ToolWindow.
        /// </summary>
        private void RemoveView(object view, DockSite regionTarget)
        {
            if (view == null)
            {
                return;
            }

            DockingWindow dockingWindow = view as DockingWindow;
            bool isViewWindow = true;

            if (dockingWindow == null)
            {
                // A view this adapter never wrapped, or one already removed, is ignored.
                if (!_viewWindowMap.TryGetValue(view, out dockingWindow) || dockingWindow == null)
                {
                    return;
                }

                isViewWindow = false;
            }

            try
            {
                dockingWindow.Close();

                if (isViewWindow)
                {
                    return;
                }

                if(!regionTarget.AreDocumentWindowsDestroyedOnClose || dockingWindow is ToolWindow)
                {
                    dockingWindow.Destroy();
                }
            }
            finally
            {
                // Runs even after the early return above or when Close throws, so the map entry is
                // always dropped.
                _viewWindowMap.Remove(view);
            }            
        }


        /// <summary>
        /// Creates or reuses a window for the view, applies its metadata, docks it and opens it.
        /// Example: a plain control whose metadata has IsToolWindow true and DefaultDock Bottom
        /// becomes a ToolWindow. That window docks on the first tool window already sitting at the
        /// bottom of the workspace, or on the site itself.
        /// </summary>
        private void AddView(object view, DockSite regionTarget)
        {
            if (view == null)
            {
                return;
            }

            IDockSiteRegionMetadata regionMetadata = view.GetDockSiteRegionMetadata();

            DockingWindow dockingWindow = view as DockingWindow;
            // Left is used when there is no metadata or when DefaultDock matches none of the cases
            // below.
            Direction windowDockDirection = Direction.Left;
            // A ToolWindow is created only for a view that is not already a window and whose
            // metadata asks for one; the bindings that follow apply only to tool windows.
            if (dockingWindow == null && regionMetadata != null && regionMetadata.IsToolWindow)
            {
                var toolWindow = new ToolWindow(regionTarget);
                toolWindow.SetBinding(DockingWindow.CanRaftProperty, new System.Windows.Data.Binding
                {
                    Source = regionMetadata,
                    Path = new PropertyPath(DockSiteRegionMetadata.CanRaftProperty),
                    Mode = System.Windows.Data.BindingMode.OneWay
                });
                toolWindow.SetBinding(ToolWindow.CanAutoHideProperty, new System.Windows.Data.Binding
                {
                    Source = regionMetadata,
                    Path = new PropertyPath(DockSiteRegionMetadata.CanAutoHideProperty),
                    Mode = System.Windows.Data.BindingMode.OneWay
                });
                toolWindow.SetBinding(ToolWindow.CanBecomeDocumentProperty, new System.Windows.Data.Binding
                {
                    Source = regionMetadata,
                    Path = new PropertyPath(DockSiteRegionMetadata.CanBecomeDocumentProperty),
                    Mode = System.Windows.Data.BindingMode.OneWay
                });

                dockingWindow = toolWindow;
            }

            if (dockingWindow == null)
            {
                dockingWindow = new DocumentWindow(regionTarget);
            }
            // Skips the assignment when the view is the window itself, which would otherwise be
            // set as its own content.
            if (!object.ReferenceEquals(dockingWindow, view))
            {
                dockingWindow.Content = view;
            }

            // Every binding is one-way, so later changes to the metadata reach the window while
            // changes made on the window are not written back.
            if (regionMetadata != null)
            {
                dockingWindow.SetBinding(DockingWindow.TitleProperty, new System.Windows.Data.Binding
                {
                    Source = regionMetadata,
                    Path = new PropertyPath(DockSiteRegionMetadata.TitleProperty),
                    Mode = System.Windows.Data.BindingMode.OneWay
                });
                dockingWindow.SetBinding(DockingWindow.CanCloseProperty, new System.Windows.Data.Binding
                {
                    Source = regionMetadata,
                    Path = new PropertyPath(DockSiteRegionMetadata.CanCloseProperty),
                    Mode = System.Windows.Data.BindingMode.OneWay
                });
                dockingWindow.SetBinding(DockingWindow.CanDragProperty, new System.Windows.Data.Binding
                {
                    Source = regionMetadata,
                    Path = new PropertyPath(DockSiteRegionMetadata.CanDragProperty),
                    Mode = System.Windows.Data.BindingMode.OneWay
                });
                dockingWindow.SetBinding(DockingWindow.CanAttachProperty, new System.Windows.Data.Binding
                {
                    Source = regionMetadata,
                    Path = new PropertyPath(DockSiteRegionMetadata.CanAttachProperty),
                    Mode = System.Windows.Data.BindingMode.OneWay
                });
                dockingWindow.SetBinding(DockingWindow.CanDockLeftProperty, new System.Windows.Data.Binding
                {
                    Source = regionMetadata,
                    Path = new PropertyPath(DockSiteRegionMetadata.CanDockLeftProperty),
                    Mode = System.Windows.Data.BindingMode.OneWay
                });
                dockingWindow.SetBinding(DockingWindow.CanDockRightProperty, new System.Windows.Data.Binding
                {
                    Source = regionMetadata,
                    Path = new PropertyPath(DockSiteRegionMetadata.CanDockRightProperty),
                    Mode = System.Windows.Data.BindingMode.OneWay
                });
                dockingWindow.SetBinding(DockingWindow.CanDockTopProperty, new System.Windows.Data.Binding
                {
                    Source = regionMetadata,
                    Path = new PropertyPath(DockSiteRegionMetadata.CanDockTopProperty),
                    Mode = System.Windows.Data.BindingMode.OneWay
                });
                dockingWindow.SetBinding(DockingWindow.CanDockBottomProperty, new System.Windows.Data.Binding
                {
                    Source = regionMetadata,
                    Path = new PropertyPath(DockSiteRegionMetadata.CanDockBottomProperty),
                    Mode = System.Windows.Data.BindingMode.OneWay
                });

                switch (regionMetadata.DefaultDock)
                {
                    case DockSiteRegionDock.Left:
                        windowDockDirection = Direction.Left;
                        break;
                    case DockSiteRegionDock.Right:
                        windowDockDirection = Direction.Right;
                        break;
                    case DockSiteRegionDock.Top:
                        windowDockDirection = Direction.Top;
                        break;
                    case DockSiteRegionDock.Bottom:
                        windowDockDirection = Direction.Bottom;
                        break;
                    case DockSiteRegionDock.Content:
                        windowDockDirection = Direction.Content;
                        break;
                }
            }

            // Only tool windows are docked, including a view that is itself a ToolWindow; document
            // windows are just opened.
            if (dockingWindow is ToolWindow)
            {
                ((ToolWindow) dockingWindow).Dock(GetDockTarget(regionTarget, windowDockDirection), windowDockDirection);
            }

            dockingWindow.Open();
            // The indexer replaces any earlier entry for the same view instead of throwing.
            _viewWindowMap[view] = dockingWindow;
        }


        /// <summary>
        /// Finds the region through the window's dock site rather than a captured reference, then
        /// activates the window or its content, whichever the region holds.
        /// </summary>
        private static void ActivateWindow(DockingWindow dockingWindow)
        {
            if (dockingWindow == null)
            {
                return;
            }

            IRegion region = GetRegion(dockingWindow);
            if (region == null)
            {
                return;
            }

            if (region.Views.Contains(dockingWindow))
            {
                region.Activate(dockingWindow);
            }
            else if (region.Views.Contains(dockingWindow.Content))
            {
                region.Activate(dockingWindow.Content);
            }
        }


        /// <summary>
        /// Picks the first tool window already placed in the given direction relative to the
        /// workspace, falling back to the site. Returns null only when dockSite is null.
        /// </summary>
        private static IDockTarget GetDockTarget(DockSite dockSite, Direction direction)
        {
            if (dockSite == null)
            {
                return null;
            }

            return dockSite.ToolWindows.Where(o => o.GetDirectionRelativeToWorkspace() == direction).Cast<IDockTarget>().FirstOrDefault() ?? dockSite;
        }


        protected override void AttachBehaviors(IRegion region, DockSite regionTarget)
        {
            base.AttachBehaviors(region, regionTarget);

            // The behavior is not stored; the event handlers it registers on the region and site
            // keep it reachable.
            var b = new DockSiteRegionActiveAwareBehavior(regionTarget, region);
            b.Attach();
        }


        /// <summary>
        /// A plain Region does not limit the number of active views; the behavior above deactivates
        /// the others when a window is activated.
        /// </summary>
        protected override IRegion CreateRegion()
        {
            return new Region();
        }
    }
}
