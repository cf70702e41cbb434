/*
 * Shows a size display over an item while the user is drawing it. It does this by hosting a single
 * size chrome control whose data context is the item and arranging that control over the whole
 * adorner.
 */
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Controls;


namespace LandeVio.UI.Adorners
{
    /// <summary>
    /// This is a simple adorner to show the current size of the designeritem as going being drawn by the user
    /// </summary>
    public sealed class SizeAdornerDefault : Adorner
    {

        private readonly VisualCollection visualChildren;
        private readonly SizeChromeDefault chrome;

        public SizeAdornerDefault(ContentControl container) : base(container)
        {
            this.SnapsToDevicePixels = true;

            chrome = new SizeChromeDefault();
            chrome.DataContext = container;

            visualChildren = new VisualCollection(this);
            visualChildren.Add(chrome);
        }

        protected override int VisualChildrenCount
        {
            get { return visualChildren.Count; }
        }

        protected override Visual GetVisualChild(int index)
        {
            return visualChildren[index];
        }

        protected override Size ArrangeOverride(Size arrangeBounds)
        {
            // Placing the chrome at the origin with the full bounds keeps it aligned with the
            // adorned item, and returning the given size leaves the adorner's own size unchanged.
            chrome.Arrange(new Rect(new Point(0.0, 0.0), arrangeBounds));

            return arrangeBounds;
        }

    }
}
