using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using LandeVio.Core.Helpers;
using LandeVio.Core.Label;

namespace LandeVio.Controls
{
    /// <summary>
    /// Shows the blank label of a template under the designer canvas: it takes the label's size
    /// (template units converted to pixels) and draws the label's shape, an ellipse or a rectangle
    /// with the label's corner radii. The template object is edited in place, so owners reset
    /// LabelTemplate (to null, then rebind) to have a change drawn.
    /// </summary>
    public sealed class LabelControl : Control
    {
        public static readonly DependencyProperty LabelTemplateProperty = DependencyProperty.Register(
            "LabelTemplate", typeof(LabelTemplate), typeof(LabelControl),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.AffectsRender));

        public LabelControl()
        {
            Background = Brushes.White;
            BorderBrush = Brushes.DarkGray;
            SnapsToDevicePixels = true;
        }

        public LabelTemplate LabelTemplate
        {
            get { return (LabelTemplate)GetValue(LabelTemplateProperty); }
            set { SetValue(LabelTemplateProperty, value); }
        }

        protected override Size MeasureOverride(Size constraint)
        {
            LabelData data = LabelTemplate == null ? null : LabelTemplate.LabelData;
            if (data == null)
            {
                return new Size(0, 0);
            }
            return new Size(data.Width.UomToDip(), data.Height.UomToDip());
        }

        protected override Size ArrangeOverride(Size arrangeBounds)
        {
            return MeasureOverride(arrangeBounds);
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            base.OnRender(drawingContext);
            LabelData data = LabelTemplate == null ? null : LabelTemplate.LabelData;
            if (data == null)
            {
                return;
            }
            var bounds = new Rect(0, 0, data.Width.UomToDip(), data.Height.UomToDip());
            var pen = new Pen(BorderBrush, 1);
            if (data.Shape == LabelShape.Ellipse)
            {
                drawingContext.DrawEllipse(Background, pen, new Point(bounds.Width / 2, bounds.Height / 2), bounds.Width / 2, bounds.Height / 2);
            }
            else
            {
                drawingContext.DrawRoundedRectangle(Background, pen, bounds, data.XRadius.UomToDip(), data.YRadius.UomToDip());
            }
        }
    }
}
