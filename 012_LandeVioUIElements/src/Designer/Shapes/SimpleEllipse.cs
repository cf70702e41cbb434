/*
 * Previews an ellipse that fills the element's scaled box and is rotated about the box centre. The
 * outline is black, with a width that scales with the line thickness, and the fill comes from the
 * WPF Fill brush.
 */
using System.Windows;
using System.Windows.Media;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using LandeVio.UI.Elements.Designer.Properties;
using Point = System.Windows.Point;
using Size = System.Drawing.Size;
using Brushes = System.Windows.Media.Brushes;
using LandeVio.UI.Elements.Properties;
using Pen = System.Drawing.Pen;
using Matrix = System.Drawing.Drawing2D.Matrix;

namespace LandeVio.UI.Elements.Designer.Shapes
{
    // Represents an ellipse shape.
    public class SimpleEllipse : SimpleRectangleBase
    {
        public SimpleEllipse()
        {
            this.properties = new RectanglePropertiesBase();
        }

        public override void Draw(Graphics graphics, double scale)
        {
            var _properties = this.Properties as RectanglePropertiesBase;
            if (_properties == null) return;
            var origin      = _properties.Origin;
            double x = origin.X * scale;
            double y = origin.Y * scale;
            // Width and height are truncated to whole pixels: a width of 10.7 at scale 2 gives
            // 21.4, which is drawn as 21.
            var size = new Size((int)(_properties.Size.Width * scale), (int)(_properties.Size.Height * scale));
            var rect = new RectangleF((float)x, (float)y, size.Width, size.Height);
            using (var pen = new Pen(System.Drawing.Color.Black, (float)(_properties.LineThickness * scale)))
            // The WPF brush is turned into its text form and parsed back as a GDI+ color, so the
            // brush needs a string form such as #AARRGGBB that the color converter accepts.
            using (var brush = new SolidBrush((System.Drawing.Color)(new System.Drawing.ColorConverter().ConvertFromString(new System.Windows.Media.BrushConverter().ConvertToString(_properties.Fill)))))
            using (var matrix = new Matrix())
            {
                matrix.RotateAt((float)_properties.Angle, new PointF(rect.Left + (rect.Width / 2), rect.Top + (rect.Height / 2)));
                // Assigning the transform replaces any earlier one, and ResetTransform afterwards
                // leaves the Graphics at identity for the next shape.
                graphics.Transform = matrix;
                graphics.FillEllipse(brush, rect);
                graphics.DrawEllipse(pen, rect);
                graphics.ResetTransform();
            }
        }
    }
}
