/*
 * Geometry helpers for WPF points. SetAngle rotates a point about an origin through a number of
 * degrees and rounds the result to whole coordinates. GetLines turns a PointCollection into Line
 * shapes joining consecutive points, optionally closing the outline back to the first point.
 * Neither method changes its input.
 */
namespace LandeVio.UI.Extensions
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using System.Windows.Media;
    using System.Windows.Shapes;

    public static class PointExtenstions
    {
        /// <summary>
        /// Takes a Point and rotates it about a origin by a specified angle
        /// </summary>
        /// <param name="point">The Point to rotate</param>
        /// <param name="angle">and angle in degree</param>
        /// <returns>The rotated point</returns>
        public static Point SetAngle(this Point point, Double angle)
        {
            // Rotates about (0, 0).
            return SetAngle(point, new Point(0, 0), angle);
        }

        public static Point SetAngle(this Point point, Point origin, Double angle)
        {
            Point result = point;

            Double dx = point.X - origin.X;
            Double dy = point.Y - origin.Y;
            // Despite its name, radius holds the point's current angle in radians, measured from
            // the origin.
            Double radius = Math.Atan2(dy, dx);
            // The current angle is converted to degrees, the rotation is added, and the sum is
            // converted back to radians. Example: (10, 0) rotated 90 about (0, 0) gives alpha =
            // π/2.
            Double alpha = (radius * 180 / Math.PI + angle) * (Math.PI / 180);

            result.X = dx;
            result.Y = dy;
            // len is the distance from the origin, and rotation keeps it unchanged.
            Double len = Math.Sqrt(result.X * result.X + result.Y * result.Y);

            // Rounding to whole numbers removes floating noise such as cos(π/2)·10 ≈ 6e-16, so the
            // example above yields (0, 10). Midpoints round to even.
            result.X = Math.Round((Math.Cos(alpha) * len) + origin.X);              // This is the correct rotation.
            result.Y = Math.Round((Math.Sin(alpha) * len) + origin.Y);

            return result;
        }

        public static IEnumerable<Line> GetLines(this PointCollection points, Boolean closeCollection = true)
        {
            List<Line> resultingLines = new List<Line>();

            // A single point or an empty collection yields no lines.
            if (points.Count < 2)
            {
                return resultingLines;
            }

            // If any coordinate is NaN, no lines are produced at all.
            if (points.Any(c => Double.IsNaN(c.X) || Double.IsNaN(c.Y)))
            {
                return resultingLines;
            }
            
            // n points give n − 1 segments, each from point i to point i + 1.
            for (Int32 i = 0; i < points.Count - 1; i++)
            {
                resultingLines.Add(new Line
                                   {
                                       X1 = points[i].X,
                                       Y1 = points[i].Y,
                                       X2 = points[i + 1].X,
                                       Y2 = points[i + 1].Y,
                                   });
            }

            if (closeCollection)
            {
                // This adds a segment from the last point back to the first. A triangle gives 3
                // lines, and two points give the same segment twice in opposite directions.
                resultingLines.Add(new Line
                                   {
                                       X1 = points[points.Count - 1].X,
                                       Y1 = points[points.Count - 1].Y,
                                       X2 = points[0].X,
                                       Y2 = points[0].Y,
                                   });
            }

            return resultingLines;
        }
    }
}
