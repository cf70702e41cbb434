/*
 * Marks the four corners of an element with small translucent green circles outlined in navy,
 * drawn directly during rendering.
 */
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;



namespace LandeVio.UI.Adorners
{
    public sealed class SimpleCircleAdorner : Adorner
    {

        public SimpleCircleAdorner(UIElement adornedElement) : base(adornedElement)
        {
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            // The rectangle starts at the element's own origin and uses its desired size; for 100
            // by 40 the circle centres fall at (0,0), (100,0), (0,40) and (100,40), and with
            // radius 5 part of each circle lies outside the element.
            var adornedElementRect = new Rect(AdornedElement.DesiredSize);
            var renderBrush = new SolidColorBrush(Colors.Green) {Opacity = 0.2};
            var renderPen = new Pen(new SolidColorBrush(Colors.Navy), 1.5);
            drawingContext.DrawEllipse(renderBrush, renderPen, adornedElementRect.TopLeft, 5d, 5d);
            drawingContext.DrawEllipse(renderBrush, renderPen, adornedElementRect.TopRight, 5d, 5d);
            drawingContext.DrawEllipse(renderBrush, renderPen, adornedElementRect.BottomLeft, 5d, 5d);
            drawingContext.DrawEllipse(renderBrush, renderPen, adornedElementRect.BottomRight, 5d, 5d);
        }
    }
}
