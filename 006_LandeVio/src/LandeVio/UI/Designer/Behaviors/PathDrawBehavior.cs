using System;
using System.Windows;
using LandeVio.UI.Designer.Shapes;
using LandeVio.UI.Modules.Core.Views;
using LandeVio.UI.Modules.Core.ViewModels;

namespace LandeVio.UI.Designer.Behaviors
{
    /// <summary>
    /// Draws a curve as a straight line from the origin to the mouse; when drawing ends it becomes
    /// a Bezier curve whose control points lie at a third and two thirds of the line.
    /// </summary>
    public sealed class PathDrawBehavior : TwoPointDrawBehavior
    {
        private readonly ISimplePath path;
        private readonly IDesignerInputManager input;
        private readonly IDesignerViewModel viewModel;

        public PathDrawBehavior(ISimplePath path, IDesignerInputManager input, DesignerView view)
            : base(path.Origin)
        {
            if (input == null)
            {
                throw new ArgumentNullException(Strings.input);
            }

            this.path = path;
            this.input = input;
            this.viewModel = view.ViewModel;
        }

        public override void DrawBegin()
        {
            base.DrawBegin();
            this.path.AddSizeAdorner();
        }

        public override void DrawTo(Point endPoint)
        {
            base.DrawTo(endPoint);
            var start = this.path.StartPointAbsolute;
            var end = endPoint;

            if (this.input.IsConstrainKeyPressed)
            {
                AspectRatio.ConstrainToStraightLine(start, ref end);
            }

            this.path.AdjustToWhileDrawing(start, end);
            if (this.viewModel != null)
            {
                this.viewModel.RaiseSelectedElementSizeChangedEvent(this.path.Size);
            }
        }

        public override void DrawEnd()
        {
            base.DrawEnd();

            var start = this.path.StartPointAbsolute;
            var end = this.path.EndPointAbsolute;
            this.path.FinishCreatingShape();
            this.path.AdjustToAfterDrawing(start, start + (end - start) / 3, start + (end - start) * 2 / 3, end);
            this.path.RemoveSizeAdorner();
        }
    }
}
