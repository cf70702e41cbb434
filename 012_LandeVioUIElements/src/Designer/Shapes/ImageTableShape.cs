/*
 * Previews an image that comes from a table column. Instead of a picture, it shows a light grey
 * frame with the column name written inside in 12-point Arial, rotated by the element's angle.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using LandeVio.UI.Elements.Designer.Properties;
using LandeVio.UI.Elements.Designer.Shapes;

namespace LandeVio.UI.Elements.Designer.Shapes
{
    public class ImageTableShape : ImageFileShape
    {
        public ImageTableShape()
        {
            properties = new ImageTableProperties();
        }

        // Draws the shape.
        public override void Draw(Graphics graphics, double scale)
        {
            // Unlike ImageFileShape, base drawing is not called here, so only this placeholder
            // appears.
            var _properties = properties as ImageTableProperties;
            if (_properties == null) return;

            var origin = _properties.Origin;
            double x = origin.X * scale;
            double y = origin.Y * scale;
            var size = new Size((int)(_properties.Size.Width * scale), (int)(_properties.Size.Height * scale));
            var rect = new RectangleF((float)x, (float)y, size.Width, size.Height);
            var pen = new Pen(Color.LightGray);
            // The frame is drawn before any rotation is set, so it stays axis-aligned at the
            // truncated integer position.
            graphics.DrawRectangle(pen, (int)x, (int)y, size.Width, size.Height);
            var font = new System.Drawing.Font("Arial", 12);
            var brush = new SolidBrush(Color.Black);

            using (var matrix = new Matrix())
            {
                matrix.RotateAt((float)_properties.Angle, new PointF(rect.Left + (rect.Width / 2), rect.Top + (rect.Height / 2)));
                graphics.Transform = matrix;
                graphics.DrawString(_properties.TableColumn, font, brush, rect);
                graphics.ResetTransform();
            }

            pen.Dispose();
            font.Dispose();
            brush.Dispose();
        }
    }
}
