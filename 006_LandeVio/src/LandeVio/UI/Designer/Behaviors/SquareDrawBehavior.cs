/*
 * Draws a rectangle whose width and height are always made equal, whether or not the constrain key
 * is held. It keeps its own references to the rectangle, input and view model because the parent's
 * fields are private.
 */
using System;
using System.Windows;
using LandeVio.UI.Designer.Shapes;
using LandeVio.UI.Modules.Core.ViewModels;

namespace LandeVio.UI.Designer.Behaviors
{
    public sealed class SquareDrawBehavior : RectangleDrawBehavior
    {
        private readonly ISimpleRectangle _rectangle;
        private readonly IDesignerInputManager _input;
        private readonly IDesignerViewModel _viewModel;

        public SquareDrawBehavior(ISimpleRectangle rectangle, IDesignerInputManager input, IDesignerViewModel viewModel)
            : base(rectangle, input, viewModel)
        {
            if (rectangle == null)
                throw new ArgumentNullException("rectangle");

            if (input == null)
                throw new ArgumentNullException("input");

            if (viewModel == null)
                throw new ArgumentNullException("viewModel");

            _rectangle = rectangle;
            _input = input;
            _viewModel = viewModel;
        }

        public override void DrawTo(Point endPoint)
        {
            // The base call already resizes the shape and raises the size event. The steps below
            // then overwrite that result with the square, so the view model gets two size changes
            // per move, and the last one is square.
            base.DrawTo(endPoint);

            var rect = new Rect(_rectangle.Origin, endPoint);
            rect = AspectRatio.ConstrainToEqualWidthHeight(rect);

            _rectangle.AdjustTopLeft(rect.TopLeft);
            _rectangle.SetWidthHeight(rect.Width, rect.Height);

            _viewModel.RaiseSelectedElementSizeChangedEvent(_rectangle.Size);
        }
    }
}
