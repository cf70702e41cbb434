/*
 * Hosts the default handle control over a selected design item in the same way as the other handle
 * adorners. It holds one chrome child, sets the chrome's data context to the item and arranges the
 * chrome over the adorner's full area.
 */
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Controls;


namespace LandeVio.UI.Adorners
{
    /// <summary>
    /// These are the resize &amp; rotate handles that appear around a selected DesignerItem.
    /// </summary>
    public sealed class ResizeRotateAdornerDefault : Adorner
    {

        private readonly VisualCollection visualChildren;
        private readonly ResizeRotateChromeDefault chrome;

        public ResizeRotateAdornerDefault(ContentControl designerItem) : base(designerItem)
        {
            this.SnapsToDevicePixels = true;

            chrome = new ResizeRotateChromeDefault();
            // Setting this makes bindings inside the chrome resolve against the adorned item
            // rather than any inherited context.
            chrome.DataContext = designerItem;

            visualChildren = new VisualCollection(this);
            visualChildren.Add(chrome);
        }

        protected override int VisualChildrenCount
        {
            get { return visualChildren.Count; }
        }

        #region Arrange override

        protected override Size ArrangeOverride(Size arrangeBounds)
        {
            chrome.Arrange(new Rect(arrangeBounds));
            return arrangeBounds;
        }
        protected override Visual GetVisualChild(int index)
        {
            return visualChildren[index];
        }
        #endregion

    }


}
