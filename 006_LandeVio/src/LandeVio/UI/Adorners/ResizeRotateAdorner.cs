/*
 * Wraps a selected design item in one of three handle controls (default, path or line) by hosting
 * that control as the only visual child of an adorner. Each adorner creates its control once and
 * points the control's data context at the item, so the control's bindings read the item's
 * properties. It then stretches the control over its whole arranged area. The three classes differ
 * only in which control type they host, so any change to the hosting logic must be repeated in
 * each.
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
    public sealed class ResizeRotateAdorner : Adorner
    {

        /// <summary>
        /// Holds the chrome as a visual child of this adorner; without it WPF would neither draw
        /// the chrome nor route mouse input to its handles.
        /// </summary>
        private readonly VisualCollection visualChildren;
        private readonly ResizeRotateChrome chrome;

        public ResizeRotateAdorner(ContentControl designerItem) : base(designerItem)
        {
            // Snapping keeps thin handle edges on whole device pixels so they do not blur.
            this.SnapsToDevicePixels = true;

            chrome = new ResizeRotateChrome();
            chrome.DataContext = designerItem;

            visualChildren = new VisualCollection(this);
            visualChildren.Add(chrome);
        }

        /// <summary>
        /// Must report the collection's count, always one here, so layout and rendering reach the
        /// chrome.
        /// </summary>
        protected override int VisualChildrenCount
        {
            get { return visualChildren.Count; }
        }

        #region Arrange override

        /// <summary>
        /// The adorner is laid out at the adorned item's size, so giving the chrome the full bounds
        /// lines the handles up with the item's edges; returning the same size leaves the adorner
        /// unchanged.
        /// </summary>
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

    public sealed class ResizeRotateAdornerPath : Adorner
    {

        private readonly VisualCollection visualChildren;
        private readonly ResizeRotateChromePath chrome;

        public ResizeRotateAdornerPath(ContentControl designerItem) : base(designerItem)
        {
            this.SnapsToDevicePixels = true;

            chrome = new ResizeRotateChromePath();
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



    public sealed class ResizeRotateAdornerLine : Adorner
    {

        private readonly VisualCollection visualChildren;
        private readonly ResizeRotateChromeLine chrome;

        public ResizeRotateAdornerLine(ContentControl designerItem) : base(designerItem)
        {
            this.SnapsToDevicePixels = true;

            chrome = new ResizeRotateChromeLine();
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
