/*
 * A designer shape that draws a cubic Bézier connector between two points. While the user drags,
 * it shows a dashed straight Line. FinishCreatingShape then swaps that Line for a Path whose
 * BezierSegment has its control points a quarter of the way in from each end. The four absolute
 * points are the shared state: the relative getters read them back from whichever UI element
 * exists, and RecalculateBoundingBox samples the curve through them to feed Size and the edge
 * methods. Calls must follow the order constructor, AdjustToWhileDrawing (uses the Line),
 * FinishCreatingShape, then AdjustToAfterDrawing (uses the Path parts).
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Shapes;
using LandeVio.UI.Designer.Behaviors;
using System.Windows.Annotations.Storage;
using Microsoft.Practices.Unity;
using System.IO;
using LandeVio.UI.Extensions;

namespace LandeVio.UI.Designer.Shapes
{
    public sealed class SimplePath : SimpleShape, ISimplePath, ISimpleShape, IDisposable
    {
        #region Fields

        /// <summary>
        /// Preview line used only during drawing. FinishCreatingShape sets it to null, after which
        /// the relative getters read from _pathFigure and _bezierSegment instead.
        /// </summary>
        private Line _aLine;
        private System.Windows.Shapes.Path _aPath;
        /// <summary>
        /// Figure and segment are both created in CreateUIPathElement and stay null until
        /// FinishCreatingShape runs. The relative getters use that null to tell which phase the
        /// shape is in.
        /// </summary>
        private PathFigure _pathFigure;
        private BezierSegment _bezierSegment;

        /// <summary>
        /// Bounding box in absolute coordinates, rebuilt from sampled curve points by
        /// RecalculateBoundingBox. Size and the four edge methods read it, so it must be
        /// recalculated after every point change.
        /// </summary>
        private Rect _boundingBox;

        /// <summary>
        /// Absolute canvas positions of the curve's two ends and two control points. The public
        /// properties of the same names wrap these fields.
        /// </summary>
        private Point _startPoint;
        private Point _endPoint;
        private Point _startBezierPoint;
        private Point _endBezierPoint;

        /// <summary>
        /// 21 evenly spaced Bézier parameter values from 0 to 1 in steps of 0.05. Both ends are
        /// included, so the samples hit the start and end points exactly and give 20 polyline
        /// segments.
        /// </summary>
        private readonly double[] factors =
        {
            0.0,
            0.05,
            0.10,
            0.15,
            0.20,
            0.25,
            0.30,
            0.35,
            0.40,
            0.45,
            0.50,
            0.55,
            0.60,
            0.65,
            0.70,
            0.75,
            0.80,
            0.85,
            0.90,
            0.95,
            1.0
        };

        #endregion Fields

        #region Initialization

        public SimplePath(Point origin, IDesignerContext context)
        {
            InitializeComponent(
                this.CreateUILineElement(),
                origin,
                context);

            this.ContentControl.Margin = new Thickness(1.0d);

            // At creation all four points are the origin, so the shape and the draw behaviour's
            // jitter check start where the user clicked. The first draw update through
            // AdjustToWhileDrawing replaces the end points.
            this.MoveTo(this.Origin, this.Origin, this.Origin, this.Origin);
        }

        #endregion Initialization

        #region ISimpleSpline Members

        public Point StartPointAbsolute
        {
            get
            {
                return this._startPoint;
            }
            private set
            {
                this._startPoint = value;
            }
        }

        public Point EndPointAbsolute
        {
            get
            {
                return this._endPoint;
            }
            private set
            {
                this._endPoint = value;
            }
        }

        public Point StartBezierPointAbsolute
        {
            get
            {
                return this._startBezierPoint;
            }
            private set
            {
                this._startBezierPoint = value;
            }
        }

        public Point EndBezierPointAbsolute
        {
            get
            {
                return this._endBezierPoint;
            }
            private set
            {
                this._endBezierPoint = value;
            }
        }

        /// <summary>
        /// Coordinates local to the shape's content. Before FinishCreatingShape no figure exists,
        /// so the value comes from the dashed line.
        /// </summary>
        public Point StartPointRelative
        {
            get
            {
                if (this._pathFigure == null)
                {
                    return new Point(this._aLine.X1, this._aLine.Y1);
                }

                return this._pathFigure.StartPoint;
            }
        }

        /// <summary>
        /// During drawing there are no control points yet, so this falls back to the endpoint; a
        /// Bézier whose control points equal its ends is the straight preview line.
        /// </summary>
        public Point StartBezierPointRelative
        {
            get
            {
                if (this._bezierSegment == null)
                {
                    return this.StartPointRelative;
                }

                return this._bezierSegment.Point1;
            }
        }

        public Point EndBezierPointRelative
        {
            get
            {
                if (this._bezierSegment == null)
                {
                    return this.EndPointRelative;
                }

                return this._bezierSegment.Point2;
            }
        }

        public Point EndPointRelative
        {
            get
            {
                if (this._bezierSegment == null)
                {
                    return new Point(this._aLine.X2, this._aLine.Y2);
                }

                return this._bezierSegment.Point3;
            }
        }

        #endregion ISimpleSpline Members

        #region ISimpleShape Members

        /// <summary>
        /// Width and height of the sampled bounding box, including the one-unit padding added on
        /// the right and bottom.
        /// </summary>
        public override Size Size
        {
            get
            {
                return new Size(this._boundingBox.Width, this._boundingBox.Height);
            }
        }

        /// <summary>
        /// Black line dashed two on, two off; all coordinates stay zero until AdjustToWhileDrawing
        /// sets them.
        /// </summary>
        private Line CreateUILineElement()
        {
            this._aLine = new Line()
            {
                Stroke = new SolidColorBrush(Colors.Black),
                StrokeThickness = 1.0d,
                StrokeDashArray = new DoubleCollection()
                {
                    2.0d, 2.0d
                },
                X1 = 0.0d,
                Y1 = 0.0d,
                X2 = 0.0d,
                Y2 = 0.0d
            };

            return this._aLine;
        }

        /// <summary>
        /// Control points are placed a quarter of the start-to-end vector in from each end,
        /// truncated toward zero. For example, start (10,20) and end (110,60) give a diff of
        /// (100,40), offsets (25,10), a start control point of (35,30) and an end control point of
        /// (85,50). The relative points apply the same offsets to the dashed line's coordinates, so
        /// _aLine must still be set when this runs.
        /// </summary>
        private System.Windows.Shapes.Path CreateUIPathElement()
        {
            Vector diff = this.EndPointAbsolute - this.StartPointAbsolute;

            double offsetX = Math.Truncate(diff.X * 0.25d);
            double offsetY = Math.Truncate(diff.Y * 0.25d);

            this.StartBezierPointAbsolute = new Point(this.StartPointAbsolute.X + offsetX, this.StartPointAbsolute.Y + offsetY);
            this.EndBezierPointAbsolute = new Point(this.EndPointAbsolute.X - offsetX, this.EndPointAbsolute.Y - offsetY);

            this._aPath = new System.Windows.Shapes.Path()
            {
                Stroke = this.DocumentContext.DefaultFormatting.LineColor,
                StrokeThickness = 1.0d
            };

            PathGeometry geometry = new PathGeometry();

            this._pathFigure = new PathFigure()
            {
                IsClosed = false,
                StartPoint = new Point(this._aLine.X1, this._aLine.Y1)
            };

            this._bezierSegment = new BezierSegment()
            {
                Point1 = new Point(this._aLine.X1 + offsetX, this._aLine.Y1 + offsetY),
                Point2 = new Point(this._aLine.X2 - offsetX, this._aLine.Y2 - offsetY),
                Point3 = new Point(this._aLine.X2, this._aLine.Y2)
            };

            this._pathFigure.Segments.Add(this._bezierSegment);
            geometry.Figures.Add(this._pathFigure);

            this._aPath.Data = geometry;

            return this._aPath;
        }

        /// <summary>
        /// Registers this instance under both shape interfaces, so behaviors resolved from the
        /// container receive this shape, and maps each behavior interface to its path-specific
        /// type.
        /// </summary>
        protected override void InitializeIocContainer(IUnityContainer iocContainer)
        {
            iocContainer
                .RegisterInstance<ISimplePath>(this)
                .RegisterInstance<ISimpleShape>(this)
                .RegisterType<IBasicBehavior, ShapeBasicBehavior>()
                .RegisterType<IDrawBehavior, PathDrawBehavior>()
                .RegisterType<IMoveBehavior, PathMoveBehavior>()
                .RegisterType<IResizeBehavior, PathResizeBehavior>();
        }

        /// <summary>
        /// True only when the start and end points are exactly equal; the control points are
        /// ignored.
        /// </summary>
        public override bool IsZeroSizeElement
        {
            get
            {
                Vector diff = this.StartPointAbsolute - this.EndPointAbsolute;

                return ((diff.X == 0.0d) && (diff.Y == 0.0d));
            }
        }

        /// <summary>
        /// The path is built before _aLine is cleared, because CreateUIPathElement reads the line's
        /// coordinates. The notifications then let bindings re-read the relative getters, which now
        /// come from the path.
        /// </summary>
        public override void FinishCreatingShape()
        {
            this._aPath = this.CreateUIPathElement();
            this._aLine = null;

            this.ContentControl.Content = this._aPath;

            this.NotifyPropertyChanged("StartPointRelative");
            this.NotifyPropertyChanged("EndPointRelative");
            this.NotifyPropertyChanged("StartBezierPointRelative");
            this.NotifyPropertyChanged("EndBezierPointRelative");

            base.FinishCreatingShape();
        }

        /// <summary>
        /// Returns true at once when both endpoints lie inside the selection. Otherwise each of the
        /// 20 segments of the sampled polyline is tested against each selection edge, and any
        /// crossing counts as a hit.
        /// </summary>
        public override bool IntersectsWith(Rect selection)
        {
            if (selection.Contains(this.StartPointAbsolute))
            {
                if (selection.Contains(this.EndPointAbsolute))
                {
                    return true;
                }
            }

            PointCollection selectionFrinedly = new PointCollection()
            {
                selection.TopLeft, selection.TopRight, selection.BottomRight, selection.BottomLeft
            };

            var selectionEdges = selectionFrinedly.GetLines(true);

            var thisOutlineFriendly = this.GetOutlinePoints();
            var thisEdges = thisOutlineFriendly.GetLines(false);

            var result =
                    from edge in thisEdges
                    let start1 = new Point(edge.X1, edge.Y1)
                    let end1 = new Point(edge.X2, edge.Y2)
                    from selectionEdge in selectionEdges
                    let start2 = new Point(selectionEdge.X1, selectionEdge.Y1)
                    let end2 = new Point(selectionEdge.X2, selectionEdge.Y2)
                    where SimpleShape.FindLineIntersection(start1, end1, start2, end2) != null
                    select start1;

            return result.Any();
        }

        #endregion ISimpleShape Members

        #region Methods

        /// <summary>
        /// Sets all four points and locks the top-left at the corner of the rectangle around them.
        /// By the convex hull property, that corner is never below or right of the curve. It does
        /// not touch the UI elements or raise change notifications.
        /// </summary>
        public void MoveTo(Point startPointAbsolute, Point startBezierPointAbsolute, Point endBezierPointAbsolute, Point endPointAbsolute)
        {
            this.StartPointAbsolute = startPointAbsolute;
            this.StartBezierPointAbsolute = startBezierPointAbsolute;
            this.EndBezierPointAbsolute = endBezierPointAbsolute;
            this.EndPointAbsolute = endPointAbsolute;

            Rect rect = new Rect(startPointAbsolute, endPointAbsolute);

            rect.Union(startBezierPointAbsolute);
            rect.Union(endBezierPointAbsolute);

            this.AdjustAndLockTopLeft(rect.TopLeft);

            this.RecalculateBoundingBox();
        }

        /// <summary>
        /// Used only during drawing, because it writes to _aLine. The control points are not
        /// changed here.
        /// </summary>
        public void AdjustToWhileDrawing(Point startPointAbsolute, Point endPointAbsolute)
        {
            this.StartPointAbsolute = startPointAbsolute;
            this.EndPointAbsolute = endPointAbsolute;

            Rect rect = new Rect(startPointAbsolute, endPointAbsolute);
            this.AdjustAndLockTopLeft(rect.TopLeft);

            // Resize the content to take the StrokeThickness into account
            this.ContentControl.Width = Math.Max(rect.Width, Math.Ceiling(this._aLine.StrokeThickness));
            this.ContentControl.Height = Math.Max(rect.Height, Math.Ceiling(this._aLine.StrokeThickness));

            // Converts canvas positions into the decorator's local space, so the line's
            // coordinates are relative to the shape.
            Point translatedStartPoint = Canvas.TranslatePoint(startPointAbsolute, this.Decorator);
            Point translatedEndPoint = Canvas.TranslatePoint(endPointAbsolute, this.Decorator);

            this._aLine.X1 = translatedStartPoint.X;
            this._aLine.Y1 = translatedStartPoint.Y;
            this._aLine.X2 = translatedEndPoint.X;
            this._aLine.Y2 = translatedEndPoint.Y;

            this.RecalculateBoundingBox();

            this.NotifyPropertyChanged("StartPointAbsolute");
            this.NotifyPropertyChanged("EndPointAbsolute");
            this.NotifyPropertyChanged("StartBezierPointAbsolute");
            this.NotifyPropertyChanged("EndBezierPointAbsolute");
            this.NotifyPropertyChanged("Rect");
        }

        /// <summary>
        /// Requires FinishCreatingShape to have run, because it writes to _aPath, _pathFigure and
        /// _bezierSegment. Unlike AdjustToWhileDrawing, it updates all four points and makes them
        /// local by subtracting Origin.
        /// </summary>
        public void AdjustToAfterDrawing(Point startPointAbsolute, Point startBezierPointAbsolute, Point endBezierPointAbsolute, Point endPointAbsolute)
        {
            this.StartPointAbsolute = startPointAbsolute;
            this.EndPointAbsolute = endPointAbsolute;
            this.StartBezierPointAbsolute = startBezierPointAbsolute;
            this.EndBezierPointAbsolute = endBezierPointAbsolute;

            Rect rect = new Rect(startPointAbsolute, endPointAbsolute);

            rect.Union(startBezierPointAbsolute);
            rect.Union(endBezierPointAbsolute);

            this.AdjustAndLockTopLeft(rect.TopLeft);

            // Resize the content to take the StrokeThickness into account
            this.ContentControl.Width = Math.Max(rect.Width, Math.Ceiling(this._aPath.StrokeThickness));
            this.ContentControl.Height = Math.Max(rect.Height, Math.Ceiling(this._aPath.StrokeThickness));

            // Local coordinates come from subtracting Origin. For example, with Origin (100,50),
            // an absolute start of (130,80) becomes (30,30).
            Point translatedStartPoint = new Point(startPointAbsolute.X - this.Origin.X, startPointAbsolute.Y - this.Origin.Y);
            Point translatedEndPoint = new Point(endPointAbsolute.X - this.Origin.X, endPointAbsolute.Y - this.Origin.Y);
            Point translatedStartBezierPoint = new Point(startBezierPointAbsolute.X - this.Origin.X, startBezierPointAbsolute.Y - this.Origin.Y);
            Point translatedEndBezierPoint = new Point(endBezierPointAbsolute.X - this.Origin.X, endBezierPointAbsolute.Y - this.Origin.Y);

            this._pathFigure.StartPoint = translatedStartPoint;
            this._bezierSegment.Point1 = translatedStartBezierPoint;
            this._bezierSegment.Point2 = translatedEndBezierPoint;
            this._bezierSegment.Point3 = translatedEndPoint;

            this.RecalculateBoundingBox();

            this.NotifyPropertyChanged("StartPointAbsolute");
            this.NotifyPropertyChanged("EndPointAbsolute");
            this.NotifyPropertyChanged("StartBezierPointAbsolute");
            this.NotifyPropertyChanged("EndBezierPointAbsolute");
            this.NotifyPropertyChanged("Rect");
        }

        /// <summary>
        /// Starts from extreme values so the first sample sets both the minimum and maximum.
        /// GetOutlinePoints always returns 21 points, so the starting extremes never survive.
        /// </summary>
        private void RecalculateBoundingBox()
        {
            double minX = double.MaxValue;
            double minY = double.MaxValue;

            double maxX = double.MinValue;
            double maxY = double.MinValue;

            PointCollection points = this.GetOutlinePoints();

            foreach (var point in points)
            {
                // Minimums are truncated and maximums rounded up, so the box encloses whole
                // pixels. For example, sample x values from 10.4 to 59.6 give minX 10 and maxX 60,
                // which becomes 61 after padding, for a width of 51.
                minX = Math.Min(minX, Math.Truncate(point.X));
                minY = Math.Min(minY, Math.Truncate(point.Y));

                maxX = Math.Max(maxX, Math.Ceiling(point.X));
                maxY = Math.Max(maxY, Math.Ceiling(point.Y));
            }

            // Pluse a small offset to make sure the StrokeThickness doesn't get cut off
            maxX += 1.0d;
            maxY += 1.0d;

            this._boundingBox = new Rect(minX, minY, (maxX - minX), (maxY - minY));
        }

        /// <summary>
        /// Evaluates the cubic Bézier in Bernstein form, (1-t)^3·a + 3(1-t)^2·t·b + 3(1-t)·t^2·c +
        /// t^3·d, at each factor. t=0 yields a, t=1 yields d, and t=0.5 yields (a + 3b + 3c + d)/8.
        /// The results are absolute coordinates.
        /// </summary>
        private PointCollection GetOutlinePoints()
        {
            List<Point> points = new List<Point>();

            for (int i = 0; i < factors.Length; i++)
            {
                var factor = factors[i];

                Point a = this.StartPointAbsolute;    //  a
                Point b = this.StartBezierPointAbsolute;    // b
                Point c = this.EndBezierPointAbsolute;    // c
                Point d = this.EndPointAbsolute;    // d

                double t = factor;
                double t1 = 1.0 - t;
                double t12 = Math.Pow(t, 2);
                double t13 = Math.Pow(t, 3);

                double x = Math.Pow(t1, 3) * a.X +
                            3 * Math.Pow(t1, 2) * t * b.X +
                            3 * t1 * t12 * c.X +
                            t13 * d.X;
                double y = Math.Pow(t1, 3) * a.Y +
                            3 * Math.Pow(t1, 2) * t * b.Y +
                            3 * t1 * t12 * c.Y +
                            t13 * d.Y;

                points.Add(new Point(x, y));
            }

            return new PointCollection(points);
        }

        #endregion Methods

        #region SimpleShape Overrides

        /// <summary>
        /// Writes eight doubles after the base data, in the order start, end, start control point,
        /// end control point. RestoreFrom must read them back in exactly this order.
        /// </summary>
        public override void CopyTo(BinaryWriter writer)
        {
            base.CopyTo(writer);

            WritePointTo(this.StartPointAbsolute, writer);
            WritePointTo(this.EndPointAbsolute, writer);
            WritePointTo(this.StartBezierPointAbsolute, writer);
            WritePointTo(this.EndBezierPointAbsolute, writer);
        }

        public override void RestoreFrom(BinaryReader reader)
        {
            base.RestoreFrom(reader);

            // The read order matches CopyTo; the points are then passed in AdjustToAfterDrawing's
            // own parameter order of start, start control point, end control point, end.
            Point startPointAbs = ReadPointFrom(reader);
            Point endPointAbs = ReadPointFrom(reader);
            Point startBezierPointAbs = ReadPointFrom(reader);
            Point endBezierPointAbs = ReadPointFrom(reader);

            // AdjustToAfterDrawing dereferences the path elements, so the shape must already have
            // been through FinishCreatingShape.
            this.AdjustToAfterDrawing(startPointAbs, startBezierPointAbs, endBezierPointAbs, endPointAbs);
        }

        private static void WritePointTo(Point point, BinaryWriter writer)
        {
            writer.Write(point.X);
            writer.Write(point.Y);
        }

        private static Point ReadPointFrom(BinaryReader reader)
        {
            double x = reader.ReadDouble();
            double y = reader.ReadDouble();

            return new Point(x, y);
        }

        #endregion SimpleShape Overrides

        #region SimpleShape Members

        /// <summary>
        /// The edges come from the sampled bounding box, not the control points, and include the
        /// one-unit padding on the right and bottom.
        /// </summary>
        public override double TopEdge()
        {
            return this._boundingBox.Top;
        }

        public override double LeftEdge()
        {
            return this._boundingBox.Left;
        }

        public override double BottomEdge()
        {
            return this._boundingBox.Bottom;
        }

        public override double RightEdge()
        {
            return this._boundingBox.Right;
        }

        #endregion SimpleShape Members
    }
}
