/*
 * Box-shaped shape exposing its WPF rotate and scale transforms, the transform origin, current,
 * set and minimum sizes, and conversion of points and the mouse position into canvas coordinates.
 */
using System;
using System.Windows;
using System.Windows.Media;

namespace LandeVio.UI.Designer.Shapes
{
    public interface ISimpleRectangle : ISimpleShape, IDisposable
    {
        RotateTransform RotateTransform { get; }

        ScaleTransform ScaleTransform { get; }

        Point RenderTransformOrigin { get; }

        double ActualWidth { get; }

        double ActualHeight { get; }

        double Width { get; }

        double Height { get; }

        double MinWidth { get; }

        double MinHeight { get; }

        Point TranslatePointRelativeToCanvas(Point point);

        void InvalidateMeasure();

        Point GetMousePositionRelativeToCanvas();
    }
}
