/*
 * Cubic Bézier path shape defined by absolute start and end points and two control points.
 */
using System;
using System.Windows;

namespace LandeVio.UI.Designer.Shapes
{
    public interface ISimplePath : ISimpleShape, IDisposable
    {
        Point StartPointAbsolute { get; }

        Point EndPointAbsolute { get; }

        Point StartBezierPointAbsolute { get; }

        Point EndBezierPointAbsolute { get; }

        /// <summary>
        /// Takes only the end points, so while drawing the control points are set by the
        /// implementation. AdjustToAfterDrawing and MoveTo take all four.
        /// </summary>
        void AdjustToWhileDrawing(Point startPointAbsolute, Point endPointAbsolute);

        /// <summary>
        /// Argument order is start, start control, end control, end; the same order is used by
        /// AdjustToAfterDrawing.
        /// </summary>
        void MoveTo(Point startPointAbsolute, Point startBezierPointAbsolute, Point endBezierPointAbsolute, Point endPointAbsolute);

        void AdjustToAfterDrawing(Point startPointAbsolute, Point startBezierPointAbsolute, Point endBezierPointAbsolute, Point endPointAbsolute);
    }
}
