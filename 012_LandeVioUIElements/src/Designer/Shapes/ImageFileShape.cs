/*
 * Draws an embedded picture for the designer preview. The stored image bytes are decoded on every
 * call and painted into the element's scaled box, rotated about the box's centre.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Windows;
using LandeVio.Core;
using LandeVio.UI.Elements.Designer.Properties;
using LandeVio.UI.Elements.Designer.Shapes;

namespace LandeVio.UI.Elements.Designer.Shapes
{
    /// <summary>
    /// Image Shape
    /// </summary>
    public class ImageFileShape : SimpleRectangleBase
    {

        public ImageFileShape()
        {
            this.properties = new ImageFileProperties();
        }

        // Draws the shape.
        public override void Draw(System.Drawing.Graphics graphics, double scale)
        {
            // Base drawing runs before the null checks, so it happens even when there is no image
            // to show.
            base.Draw(graphics, scale);
            var _properties = this.properties as ImageFileProperties;
            if (_properties == null) return;
            if (_properties.ImageStream == null) return;

            var origin = _properties.Origin;
            // The box is kept in floats rather than truncated, so a width of 10.3 at scale 2 stays
            // 20.6 instead of becoming 20.
            var pict_point = new RectangleF((float) (origin.X*scale), (float) (origin.Y*scale), (float) (_properties.Size.Width*scale), (float) (_properties.Size.Height*scale));
            using (var stream = new MemoryStream(_properties.ImageStream))
            using (Image image = Image.FromStream(stream))
            using (var matrix = new Matrix())
            {
                matrix.RotateAt((float)_properties.Angle, new PointF(pict_point.Left + (pict_point.Width / 2), pict_point.Top + (pict_point.Height / 2)));
                graphics.Transform = matrix;
                graphics.DrawImage(image, pict_point);
                graphics.ResetTransform();
            }
        }
    }
}
