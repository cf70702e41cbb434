using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;

namespace LandeVio.Controls
{
    /// <summary>
    /// A polygon whose corners are rounded: each corner is replaced by a curve that starts and
    /// ends ArcRoundness away from the corner along its two edges (less when an edge is too
    /// short). ArcRoundness 0 gives sharp corners. IsClosed joins the last point to the first.
    /// </summary>
    public sealed class RoundedCornersPolygon : Shape
    {
        public static readonly DependencyProperty PointsProperty = DependencyProperty.Register(
            "Points", typeof(PointCollection), typeof(RoundedCornersPolygon),
            new FrameworkPropertyMetadata(new PointCollection(), FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.AffectsRender));

        public static readonly DependencyProperty IsClosedProperty = DependencyProperty.Register(
            "IsClosed", typeof(bool), typeof(RoundedCornersPolygon),
            new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.AffectsRender));

        public static readonly DependencyProperty ArcRoundnessProperty = DependencyProperty.Register(
            "ArcRoundness", typeof(double), typeof(RoundedCornersPolygon),
            new FrameworkPropertyMetadata(0.0, FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.AffectsRender));

        public PointCollection Points
        {
            get { return (PointCollection)GetValue(PointsProperty); }
            set { SetValue(PointsProperty, value); }
        }

        public bool IsClosed
        {
            get { return (bool)GetValue(IsClosedProperty); }
            set { SetValue(IsClosedProperty, value); }
        }

        public double ArcRoundness
        {
            get { return (double)GetValue(ArcRoundnessProperty); }
            set { SetValue(ArcRoundnessProperty, value); }
        }

        protected override Geometry DefiningGeometry
        {
            get
            {
                var geometry = new StreamGeometry();
                PointCollection points = Points;
                if (points == null || points.Count < 2)
                {
                    return geometry;
                }
                int count = points.Count;
                using (StreamGeometryContext context = geometry.Open())
                {
                    bool started = false;
                    for (int i = 0; i < count; i++)
                    {
                        Point corner = points[i];
                        bool endPoint = !IsClosed && (i == 0 || i == count - 1);
                        if (endPoint || ArcRoundness <= 0)
                        {
                            if (!started)
                            {
                                context.BeginFigure(corner, true, IsClosed);
                                started = true;
                            }
                            else
                            {
                                context.LineTo(corner, true, true);
                            }
                            continue;
                        }
                        Point previous = points[(i - 1 + count) % count];
                        Point next = points[(i + 1) % count];
                        Point from = Towards(corner, previous, ArcRoundness);
                        Point to = Towards(corner, next, ArcRoundness);
                        if (!started)
                        {
                            context.BeginFigure(from, true, IsClosed);
                            started = true;
                        }
                        else
                        {
                            context.LineTo(from, true, true);
                        }
                        context.QuadraticBezierTo(corner, to, true, true);
                    }
                }
                geometry.Freeze();
                return geometry;
            }
        }

        /// <summary>The point at most <paramref name="distance"/> from the corner towards the neighbour, never past half the edge.</summary>
        private static Point Towards(Point corner, Point neighbour, double distance)
        {
            Vector edge = neighbour - corner;
            double length = edge.Length;
            if (length <= 0)
            {
                return corner;
            }
            double step = Math.Min(distance, length / 2);
            return corner + edge * (step / length);
        }
    }
}
