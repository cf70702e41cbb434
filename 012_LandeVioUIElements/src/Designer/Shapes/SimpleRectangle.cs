/*
 * Previews a rectangle with rounded corners. The box is scaled, rotated about its centre, and
 * drawn as a filled path outlined in the line color. If building or drawing the rounded path
 * throws, it falls back to a plain rectangle.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using LandeVio.UI.Elements.Designer.Properties;
using Point = System.Windows.Point;
using Size = System.Drawing.Size;
using Brushes = System.Windows.Media.Brushes;
using Pen = System.Drawing.Pen;
using Matrix = System.Drawing.Drawing2D.Matrix;

namespace LandeVio.UI.Elements.Designer.Shapes
{
    // Represents a rectangle shape.
    public class SimpleRectangle : SimpleRectangleBase
    {
        public SimpleRectangle()
        {
            this.properties = new RectangleProperties();
        }

        /// <summary>
        /// Builds a closed path from four quarter arcs, running clockwise from the top-left corner.
        /// The radius is used as each arc's bounding width and height, so every corner is a quarter
        /// of a circle with that diameter.
        /// </summary>
        private void DrawRoundedRectangle(Graphics graphics, Rectangle rect, int radius, Pen pen, SolidBrush brush)
        {
            pen.Alignment = PenAlignment.Center;
            pen.StartCap = pen.EndCap = LineCap.Round;

            using (GraphicsPath path = new GraphicsPath())
            {
                path.AddArc(rect.X, rect.Y, radius, radius, 180, 90);
                path.AddArc(rect.X + rect.Width - radius, rect.Y, radius, radius, 270, 90);
                path.AddArc(rect.X + rect.Width - radius, rect.Y + rect.Height - radius, radius, radius, 0, 90);
                path.AddArc(rect.X, rect.Y + rect.Height - radius, radius, radius, 90, 90);
                path.CloseAllFigures();

                // Filling before stroking keeps the centred outline visible on top of the fill.
                graphics.FillPath(brush, path);
                graphics.DrawPath(pen, path);
            }
        }
        public override void Draw(Graphics graphics, double scale)
        {
            base.Draw(graphics, scale);
            var _properties = this.properties as RectangleProperties;
            if (_properties == null) return;
            var origin      = _properties.Origin;
            double x = origin.X * scale;
            double y = origin.Y * scale;
            var size = new Size((int)(_properties.Size.Width * scale), (int)(_properties.Size.Height * scale));
            // The position is truncated to whole pixels as well, because Rectangle takes integers.
            var rect = new Rectangle((int)x, (int)y, size.Width, size.Height);
            using (var pen = new Pen((System.Drawing.Color)(new System.Drawing.ColorConverter().ConvertFromString(new System.Windows.Media.BrushConverter().ConvertToString(_properties.LineColor))), (float)(_properties.LineThickness * scale)))
            using (var brush = new SolidBrush((System.Drawing.Color)(new System.Drawing.ColorConverter().ConvertFromString(new System.Windows.Media.BrushConverter().ConvertToString(_properties.Fill)))))
            {
                // Only CornerRadiusX is used, truncated to an integer, for both directions of every
                // corner.
                var radius = (int)_properties.CornerRadiusX;

                using (var matrix = new Matrix())
                {
                    matrix.RotateAt((float)_properties.Angle, new PointF(rect.Left + (rect.Width / 2), rect.Top + (rect.Height / 2)));
                    graphics.Transform = matrix;
                    try { 
                        DrawRoundedRectangle(graphics, rect, radius, pen, brush);
                    }
                    catch (Exception ) {
                        graphics.FillRectangle(brush, rect);
                        graphics.DrawRectangle(pen, rect);
                    }
                    graphics.ResetTransform();
                }
            }

        }
    }
}
