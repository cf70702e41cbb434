/*
 * Lookup helpers shared by the adapter and the behavior: one reads a view's docking metadata, the
 * other finds the window on a given site that hosts a view.
 */
using System.Windows;
using QuaneniaSoftware.Windows.Controls.Docking;


namespace Composite.Wpf.Quanenia
{
    internal static class DockSiteRegionExtensions
    {
        /// <summary>
        /// A view that implements the metadata interface is its own metadata; otherwise the
        /// attached value is read from a DependencyObject. Any other object gives null.
        /// </summary>
        internal static IDockSiteRegionMetadata GetDockSiteRegionMetadata(this object view)
        {
            if(view == null)
            {
                return null;
            }
            if(view is IDockSiteRegionMetadata)
            {
                return (IDockSiteRegionMetadata) view;
            }
            var dependencyObject = view as DependencyObject;
            if(dependencyObject != null)
            {
                return DockSiteRegionMetadata.GetDockSiteRegionMetadata(dependencyObject);
            }

            return null;
        }


        internal static DockingWindow GetDockingWindowForView(this object view, DockSite dockSite)
        {
            if (view == null)
            {
                return null;
            }

            // A view that is a window is returned even if it belongs to a different site.
            if (view is DockingWindow)
            {
                return (DockingWindow)view;
            }

            if (dockSite == null)
            {
                return null;
            }

            // Document windows are searched before tool windows. A window matches if it is the
            // view or holds it as content, and the first match wins.
            foreach (DocumentWindow document in dockSite.DocumentWindows)
            {
                if (document == view || document.Content == view)
                {
                    return document;
                }
            }

            foreach (ToolWindow tool in dockSite.ToolWindows)
            {
                if (tool == view || tool.Content == view)
                {
                    return tool;
                }
            }

            return null;
        }
    }
}
