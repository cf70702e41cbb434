/*
 * Two-point line shape in absolute coordinates, with AdjustTo and MoveTo that both take new start
 * and end points.
 */
using System;
using System.Windows;

namespace LandeVio.UI.Designer.Shapes
{
    public interface ISimpleLine : ISimpleShape, IDisposable
    {
        Point StartPointAbsolute { get; }

        Point EndPointAbsolute { get; }

        void AdjustTo(Point startPointAbsolute, Point endPointAbsolute);

        void MoveTo(Point startPointAbsolute, Point endPointAbsolute);
    }
}
