/*
 * Previews a single block of text in the element's box. Font, color, underline, strikeout and
 * alignment come from the text properties. The font is shrunk, never enlarged, until the measured
 * text fits the box, and the text is then drawn rotated about the box centre.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using LandeVio.UI.Elements.Designer.Properties;
using Size = System.Drawing.Size;
using FontStyle = System.Drawing.FontStyle;
using Matrix = System.Drawing.Drawing2D.Matrix;

namespace LandeVio.UI.Elements.Designer.Shapes
{
    // Represents a constant text shape.
    public class TextConstantShape : SimpleRectangleBase
    {

        public TextConstantShape()
        {
            this.properties = new TextConstantProperties();
        }

        // Draws the shape.
        public override void Draw(Graphics graphics, double scale)
        {
            base.Draw(graphics, scale);
            TextConstantProperties _properties = this.properties as TextConstantProperties;
            if (_properties == null) return;
            var origin      = _properties.Origin;
            double x = origin.X * scale;
            double y = origin.Y * scale;
            var size = new Size((int)(_properties.Size.Width * scale), (int)(_properties.Size.Height * scale));
            var rect = new RectangleF((float)x, (float)y, size.Width, size.Height);
            // Underline and strikeout are combined as flags; with neither set, the style stays
            // Regular.
            var style = ((_properties.IsUnderline) ? FontStyle.Underline : FontStyle.Regular);
            style = style | ((_properties.IsStrikethrough) ? FontStyle.Strikeout : FontStyle.Regular);
            var font = new System.Drawing.Font(_properties.FontFamily.Source, (float)_properties.FontSize, style);
            var brush = new SolidBrush((System.Drawing.Color)(new System.Drawing.ColorConverter().ConvertFromString(new System.Windows.Media.BrushConverter().ConvertToString(_properties.FontColor))));
            var format = new StringFormat();
            // Horizontally, Center maps to Center, Right to Far, and every other value, such as
            // Left or Justify, to Near; vertically, Center maps to Center, Bottom to Far, and the
            // rest to Near.
            format.Alignment = ((_properties.HorizontalAlignment == System.Windows.TextAlignment.Center) ? StringAlignment.Center : StringAlignment.Near);
            if (_properties.HorizontalAlignment == System.Windows.TextAlignment.Right) format.Alignment = StringAlignment.Far;
            format.LineAlignment = ((_properties.VerticalAlignment == System.Windows.VerticalAlignment.Center) ? StringAlignment.Center : StringAlignment.Near);
            if (_properties.VerticalAlignment == System.Windows.VerticalAlignment.Bottom) format.LineAlignment = StringAlignment.Far;


            // The text is measured at the full font size, without the format or the rotation.
            var textSize = graphics.MeasureString(_properties.Text, font);

            
            float fontSizeRatio  = 1.0f;
            float heightFontSizeRatio = 1.0f;
            float widthFontSizeRatio = 1.0f;
            // Each ratio shrinks the font in proportion to the overflow: a 100 by 20 box with text
            // measuring 200 by 10 gives a width ratio of 0.5 and a height ratio of 1, so the font
            // is halved.
            if (textSize.Height > size.Height)
            {
                heightFontSizeRatio = size.Height / textSize.Height;
                // A box of zero or negative size gives a ratio at or below 0, which is replaced by
                // 0.2 so the font size stays positive.
                if (heightFontSizeRatio <= 0)
                    heightFontSizeRatio = 0.2f;
        
            }
            if (textSize.Width > size.Width)
            {
                widthFontSizeRatio = size.Width / textSize.Width;
                if (widthFontSizeRatio <= 0)
                    widthFontSizeRatio = 0.2f;
            }
            
            fontSizeRatio = Math.Min(widthFontSizeRatio, heightFontSizeRatio);
            fontSizeRatio = Math.Min(fontSizeRatio, 1.0f);

            // Shrinking is linear, and the text is not measured again, so the smaller font is
            // trusted to fit without a second check.
            font.Dispose();
            font = new System.Drawing.Font(_properties.FontFamily.Source, (float)(_properties.FontSize * fontSizeRatio), style);


            using (var matrix = new Matrix())
            {
                matrix.RotateAt((float)_properties.Angle, new PointF(rect.Left + (rect.Width / 2), rect.Top + (rect.Height / 2)));
                graphics.Transform = matrix;
                graphics.DrawString(_properties.Text, font, brush, rect, format);
                graphics.ResetTransform();
            }
            font.Dispose();
            brush.Dispose();
            format.Dispose();
        }
    }
}
