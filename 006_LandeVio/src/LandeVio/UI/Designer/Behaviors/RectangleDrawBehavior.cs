/*
 * Sizes a rectangle shape while it is dragged out from a fixed origin. DrawBegin can add a size
 * adorner. Each DrawTo rebuilds the rectangle from the origin to the pointer, makes it square when
 * the constrain key is held, and reports the new size to the view model. DrawEnd finishes the
 * shape, locks its top-left and removes the adorner, and the base class tracks the end point and
 * draw state around these steps.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using LandeVio.UI.Designer.Shapes;
using LandeVio.UI.Modules.Core.ViewModels;


namespace LandeVio.UI.Designer.Behaviors
{
    public class RectangleDrawBehavior : TwoPointDrawBehavior
    {
        private readonly ISimpleRectangle _rectangle;
        private readonly IDesignerInputManager _input;
        private readonly IDesignerViewModel _viewModel;

        /// <summary>
        /// Subclasses can clear this to skip the size adorner. DrawBegin and DrawEnd both read it,
        /// so changing it mid-draw can leave the adorner attached.
        /// </summary>
        protected bool showSizeAdorner = true;

        public RectangleDrawBehavior(ISimpleRectangle rectangle, IDesignerInputManager input, IDesignerViewModel viewModel)
            : base(rectangle.Origin)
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

        public override void DrawBegin()
        {
            base.DrawBegin();

            if (showSizeAdorner)
                _rectangle.AddSizeAdorner();
        }

        public override void DrawTo(Point endPoint)
        {
            base.DrawTo(endPoint);

            // Rect orders the two corners itself, so origin (10,10) and end (4,6) give TopLeft
            // (4,6) and a size of 6 by 4. A drag up or left of the origin therefore still yields a
            // positive size.
            var rect = new Rect(_rectangle.Origin, endPoint);
            if (_input.IsConstrainKeyPressed)
            {
                rect = AspectRatio.ConstrainToEqualWidthHeight(rect);
            }

            // The top-left is moved before resizing, because a drag up or left shifts it away from
            // the origin.
            _rectangle.AdjustTopLeft(rect.TopLeft);
            _rectangle.SetWidthHeight(rect.Width, rect.Height);

            _viewModel.RaiseSelectedElementSizeChangedEvent(_rectangle.Size);
        }

        public override void DrawEnd()
        {
            base.DrawEnd();

            _rectangle.FinishCreatingShape();
            _rectangle.LockTopLeft();

            if (showSizeAdorner)
                _rectangle.RemoveSizeAdorner();
        }
    }
}
