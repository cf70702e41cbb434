/*
 * Keeps a Prism region's active views and a DockSite's active docking window in step in both
 * directions. Both targets are held through weak references, so every handler fetches them again
 * and returns early once either has been collected. Attach must be called to start listening;
 * Detach removes the same handlers. When the site activates or deactivates a window, the matching
 * view (the window itself or its content) is activated or deactivated in the region. When the
 * region gains active views, the matching windows are opened and activated in the site.
 */
using System;
using System.Collections.Specialized;
using System.Linq;
using QuaneniaSoftware.Windows.Controls.Docking;
using Microsoft.Practices.Prism.Regions;


namespace Composite.Wpf.Quanenia
{
    internal class DockSiteRegionActiveAwareBehavior
    {
        /// <summary>
        /// Weak, so this behavior does not keep the region alive; read only through GetRegion,
        /// which yields null after collection.
        /// </summary>
        private readonly WeakReference _regionWeakReference;
        private readonly WeakReference _dockSiteWeakReference;


        internal DockSiteRegionActiveAwareBehavior(DockSite dockSite, IRegion region)
        {
            _regionWeakReference = new WeakReference(region);
            _dockSiteWeakReference = new WeakReference(dockSite);
        }


        internal void Attach()
        {
            IRegion region = GetRegion();
            DockSite dockSite = GetDockSite();
            // Subscribes only when both targets are still alive; with either one gone, nothing is
            // hooked up.
            if (region != null && dockSite != null)
            {
                ((INotifyCollectionChanged) region.ActiveViews).CollectionChanged += OnActiveViewsChanged;

                dockSite.WindowActivated += OnDockingWindowActivated;
                dockSite.WindowDeactivated += OnDockingWindowDeactivated;
            }
        }


        /// <summary>
        /// Unhooks from whichever target is still alive, so it also works after one of them has
        /// been collected.
        /// </summary>
        internal void Detach()
        {
            DockSite dockSite = GetDockSite();
            if (dockSite != null)
            {
                dockSite.WindowActivated -= OnDockingWindowActivated;
                dockSite.WindowDeactivated -= OnDockingWindowDeactivated;
            }

            IRegion region = GetRegion();
            if (region != null)
            {
                ((INotifyCollectionChanged) region.ActiveViews).CollectionChanged -= OnActiveViewsChanged;
            }
        }


        private void OnDockingWindowDeactivated(object sender, DockingWindowEventArgs e)
        {
            DockingWindow dockingWindow = e.Window;
            if (dockingWindow == null)
            {
                return;
            }
            
            IRegion region = GetRegion();
            if (region == null)
            {
                return;
            }

            // The region may hold the window itself (a view that is a DockingWindow) or its
            // content (a view wrapped by the adapter), so both forms are checked, window first.
            if (region.ActiveViews.Contains(dockingWindow))
            {
                region.Deactivate(dockingWindow);
            }
            else if (region.ActiveViews.Contains(dockingWindow.Content))
            {
                region.Deactivate(dockingWindow.Content);
            }
        }


        private void OnDockingWindowActivated(object sender, DockingWindowEventArgs e)
        {
            DockingWindow dockingWindow = e.Window;
            if (dockingWindow == null)
            {
                return;
            }
            
            IRegion region = GetRegion();
            if (region == null)
            {
                return;
            }


            IViewsCollection activeViews = region.ActiveViews;
            // Excludes both the window and its content so whichever form the region holds stays
            // active. ToList snapshots the views because Deactivate changes ActiveViews during the
            // loop.
            foreach (object viewToDeactivate in activeViews.Except(new[] {dockingWindow, dockingWindow.Content}).ToList())
            {
                region.Deactivate(viewToDeactivate);            
            }
            
            
            // Uses Views rather than ActiveViews because the view is not active yet; the window
            // form is checked before the content form.
            if (region.Views.Contains(dockingWindow))
            {
                region.Activate(dockingWindow);
            }
            else if (region.Views.Contains(dockingWindow.Content))
            {
                region.Activate(dockingWindow.Content);
            }
        }


        private void OnActiveViewsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            IRegion region = GetRegion();
            DockSite dockSite = GetDockSite();
            // Once either target is collected, this handler unhooks itself and ignores the event.
            if (region == null || dockSite == null)
            {
                Detach();
                return;
            }

            // Only additions are mirrored; removals from the active set are not pushed to the
            // site.
            if(e.Action != NotifyCollectionChangedAction.Add || e.NewItems == null)
            {
                return;
            }

            foreach (var view in e.NewItems)
            {                
                // Finds the window by identity or by content; a view with no hosting window on
                // this site is skipped.
                DockingWindow dockingWindow = view.GetDockingWindowForView(dockSite);
                if (dockingWindow != null)
                {                
                    if(!dockingWindow.IsOpen)
                    {
                        dockingWindow.Open();
                    }                    
                    // The argument is true only when the event carries exactly one view; with one
                    // item the last-item check always matches. For a batch add, every window gets
                    // false.
                    dockingWindow.Activate(e.NewItems.Count == 1 && e.NewItems[e.NewItems.Count - 1] == view);
                }
            }
        }


        private DockSite GetDockSite()
        {
            return _dockSiteWeakReference.Target as DockSite;
        }


        private IRegion GetRegion()
        {
            return _regionWeakReference.Target as IRegion;
        }
    }
}
