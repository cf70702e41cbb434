using System;
using System.Windows;

namespace LandeVio.UI.Designer.Behaviors
{
    /// <summary>
    /// Constraints applied while the constrain key (Shift) is held: squares while drawing, kept
    /// proportions while resizing from a corner, and horizontal/vertical/45° lines.
    /// </summary>
    public static class AspectRatio
    {
        /// <summary>
        /// Makes the rectangle square, with the longer side, keeping its top-left corner.
        /// </summary>
        public static Rect ConstrainToEqualWidthHeight(Rect rect)
        {
            if (rect.IsEmpty)
            {
                return rect;
            }

            var side = Math.Max(rect.Width, rect.Height);
            return new Rect(rect.X, rect.Y, side, side);
        }

        /// <summary>
        /// Adjusts a corner drag so the element keeps its width to height ratio; the axis that
        /// changes the size relatively more wins. Returns false when the ratio is undefined (zero
        /// width or height) or the handle is no corner.
        /// </summary>
        public static bool ConstrainToEqualWidthHeight(double width, double height, ref double deltaX, ref double deltaY, HorizontalAlignment horizontal, VerticalAlignment vertical)
        {
            if (width <= 0 || height <= 0 || double.IsNaN(width) || double.IsNaN(height))
            {
                return false;
            }

            // Growth of each side: a left/top handle grows the side when dragged towards negative.
            double signX;
            switch (horizontal)
            {
                case HorizontalAlignment.Left: signX = -1; break;
                case HorizontalAlignment.Right: signX = 1; break;
                default: return false;
            }

            double signY;
            switch (vertical)
            {
                case VerticalAlignment.Top: signY = -1; break;
                case VerticalAlignment.Bottom: signY = 1; break;
                default: return false;
            }

            var growX = signX * deltaX / width;
            var growY = signY * deltaY / height;
            var grow = Math.Abs(growX) >= Math.Abs(growY) ? growX : growY;

            deltaX = signX * grow * width;
            deltaY = signY * grow * height;
            return true;
        }

        /// <summary>
        /// Moves the end point so the line from start runs horizontally, vertically or at 45°,
        /// whichever is nearest to the dragged direction.
        /// </summary>
        public static void ConstrainToStraightLine(Point start, ref Point end)
        {
            var dx = end.X - start.X;
            var dy = end.Y - start.Y;
            var adx = Math.Abs(dx);
            var ady = Math.Abs(dy);

            // tan(22.5°): below it the line is flattened, above tan(67.5°) it is made vertical.
            const double lower = 0.41421356237309503;
            if (ady <= adx * lower)
            {
                end = new Point(end.X, start.Y);
            }
            else if (adx <= ady * lower)
            {
                end = new Point(start.X, end.Y);
            }
            else
            {
                var length = Math.Max(adx, ady);
                end = new Point(start.X + Math.Sign(dx) * length, start.Y + Math.Sign(dy) * length);
            }
        }
    }
}
