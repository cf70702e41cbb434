/*
 * Previews an upright triangle inscribed in the element's scaled box, with its base along the
 * bottom edge and its apex at the top centre. It is rotated about the box centre, with outline and
 * fill colors taken from the WPF brushes.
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
using System.Collections.Generic;
using LandeVio.UI.Elements.Properties;
using Pen = System.Drawing.Pen;
using Matrix = System.Drawing.Drawing2D.Matrix;

namespace LandeVio.UI.Elements.Designer.Shapes
{
    // Represents a triangle shape.
    public class SimpleTriangle : SimpleRectangleBase
    {
        public SimpleTriangle()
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
            // Sizes are truncated after scaling, while the position keeps its fractional part.
            var size = new Size((int)(_properties.Size.Width * scale), (int)(_properties.Size.Height * scale));
            var rect = new RectangleF((float)x, (float)y, size.Width, size.Height);
            // LineColor and Fill both go through the brush-to-string-to-color round trip, so each
            // needs a form the GDI+ color converter can parse.
            var pen = new Pen((System.Drawing.Color)(new System.Drawing.ColorConverter().ConvertFromString(new System.Windows.Media.BrushConverter().ConvertToString(_properties.LineColor))), (float)(_properties.LineThickness * scale));
            var brush = new SolidBrush((System.Drawing.Color)(new System.Drawing.ColorConverter().ConvertFromString(new System.Windows.Media.BrushConverter().ConvertToString(_properties.Fill))));
            // Example: a box at (0, 0) sized 100 by 50 gives corners (0, 50) and (100, 50) and the
            // apex (50, 0).
            var points = new List<PointF>
                             {
                               new PointF(rect.Left, rect.Bottom),
                               new PointF(rect.Right, rect.Bottom),
                               new PointF(rect.Left + (rect.Width / 2), rect.Top)
                             };
            using (var matrix = new Matrix())
            {
                // The pivot is the box centre, not the triangle's centroid, so at 180 degrees the
                // apex lands at the bottom centre of the same box.
                matrix.RotateAt((float)_properties.Angle, new PointF(rect.Left + (rect.Width / 2), rect.Top + (rect.Height / 2)));
                graphics.Transform = matrix;
                graphics.FillPolygon(brush, points.ToArray());
                graphics.DrawPolygon(pen, points.ToArray());
                graphics.ResetTransform();
            }
            pen.Dispose();
            brush.Dispose();


        }
    }
}
