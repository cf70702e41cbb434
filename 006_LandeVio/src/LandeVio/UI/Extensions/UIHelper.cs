namespace LandeVio.UI.Extensions
{
    using System.Windows;
    using System.Windows.Media;
    public static class UIHelper
    {
        /// <summary>
        /// Depth-first search of the visual tree for the first child of type T. If childName is
        /// null or empty, any T matches; otherwise the element's Name must equal childName. Returns
        /// null when nothing matches or parent is null. Only realised visual children are searched,
        /// so the element must already be loaded.
        /// </summary>
        public static T FindChild<T>(DependencyObject parent, string childName) where T : DependencyObject
        {
            // Confirm parent is valid. 
            if (parent == null) return null;
            T foundChild = null;

            var childrenCount = VisualTreeHelper.GetChildrenCount(parent);
            for (var i = 0; i < childrenCount; i++)
            {
                // The search descends only through children that are not T. A T whose name does
                // not match is skipped along with all its descendants.
                var child = VisualTreeHelper.GetChild(parent, i);
                // If the child is not of the request child type child
                if (!(child is T childType))
                {
                    // recursively drill down the tree
                    foundChild = FindChild<T>(child, childName);

                    // If the child is found, break so we do not overwrite the found child. 
                    if (foundChild != null) break;

                }
                else if (!string.IsNullOrEmpty(childName))
                {
                    // A T that is not a FrameworkElement has no Name, so it can never match a
                    // named search.
                    if (!(child is FrameworkElement frameworkElement)) continue;

                    // If the child's name is set for search
                    if (frameworkElement.Name != childName) continue;

                    // if the child's name is of the request name
                    foundChild = (T)child;
                    break;
                }
                else
                {
                    // child element found.
                    foundChild = (T)child;
                    break;
                }
            }

            return foundChild;
        }
    }
}
