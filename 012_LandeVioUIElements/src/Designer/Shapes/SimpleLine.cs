/*
 * Previews a straight line whose two endpoints are stored relative to the element origin. Each
 * endpoint is offset by the origin, scaled, and stroked with the line color at a scaled thickness.
 */
using System.Windows;
using System.Windows.Media;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using LandeVio.UI.Elements.Designer.Properties;
using Point = System.Windows.Point;
using Pen = System.Drawing.Pen;
using Matrix = System.Drawing.Drawing2D.Matrix;

namespace LandeVio.UI.Elements.Designer.Shapes
{
    // Represents a line shape.
    public class SimpleLine : SimpleShape
    {
        public SimpleLine()
        {
            this.properties = new LineProperties();
        }

        // Draws the shape.
        public override void Draw(Graphics graphics, double scale)
        {
            var _properties = this.Properties as LineProperties;
            if (_properties == null) return;
            var origin      = _properties.Origin;

            // Example: origin (10, 5), Point1 (0, 0) and Point2 (30, 0) at scale 2 give a line
            // from (20, 10) to (80, 10).
            var from = new PointF((float)((origin.X + _properties.Point1.X) * scale),
                (float)((_properties.Origin.Y + _properties.Point1.Y) * scale));
            var to   = new PointF((float)((origin.X + _properties.Point2.X) * scale),
                (float)((_properties.Origin.Y + _properties.Point2.Y) * scale));
            using (var pen = new Pen((System.Drawing.Color)(new System.Drawing.ColorConverter().ConvertFromString(new System.Windows.Media.BrushConverter().ConvertToString(_properties.LineColor))), (float)(_properties.LineThickness * scale)))
            using (var matrix = new Matrix())
            {
                // An identity matrix is set, so the line is drawn without rotation and any
                // transform left on the Graphics is cleared.
                graphics.Transform = matrix;
                graphics.DrawLine(pen, from, to);
                graphics.ResetTransform();
            }
        }
    }
}
