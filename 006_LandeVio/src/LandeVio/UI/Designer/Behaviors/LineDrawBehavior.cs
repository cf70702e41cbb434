/*
 * Reshapes a line shape while the user drags it out. DrawBegin adds a size adorner, each DrawTo
 * stretches the line from its fixed start point to the pointer, and DrawEnd finishes the shape and
 * removes the adorner. After every move the new size is reported to the designer view model.
 */
namespace LandeVio.UI.Designer.Behaviors
{
    using System;
    using System.Windows;

    using LandeVio.UI.Designer;
    using LandeVio.UI.Designer.Shapes;
    using LandeVio.UI.Modules.Core.Views;
    using LandeVio.UI.Modules.Core.ViewModels;
    using System.ComponentModel;

    public sealed class LineDrawBehavior : TwoPointDrawBehavior
    {
        private readonly ISimpleLine mLine;
        private readonly IDesignerInputManager mMouseKeyboardManager;
        private readonly IDesignerViewModel mViewmodel;

        public LineDrawBehavior(ISimpleLine line, IDesignerInputManager input, DesignerView view)
            : base(line.Origin)
        {
            if (null == line)
            {
                throw new ArgumentNullException(ResourceHelper.GetResourceString("Designer.Behavior.LineArgumentEmpty"));
            }

            if (null == input)
            {
                throw new ArgumentNullException(ResourceHelper.GetResourceString("Designer.Behavior.InputManagerArgumentEmpty"));
            }

            this.mLine = line;
            this.mMouseKeyboardManager = input;

            this.mViewmodel = view.ViewModel;
        }

        public override void DrawBegin()
        {
            base.DrawBegin();
            // The adorner stays visible only between DrawBegin and DrawEnd, which removes it
            // again.
            this.mLine.AddSizeAdorner();
        }

        public override void DrawTo(Point endPoint)
        {
            base.DrawTo(endPoint);
            // The start stays anchored at the line's absolute start point; only the end follows
            // the pointer.
            var start = this.mLine.StartPointAbsolute;
            var end = endPoint;

            // The constrain key is read on every move, so pressing or releasing it mid-drag takes
            // effect on the next move.
            if (this.mMouseKeyboardManager.IsConstrainKeyPressed)
            {
                AspectRatio.ConstrainToStraightLine(start, ref end);
            }

            this.mLine.AdjustTo(start, end);
            // Raised after AdjustTo so listeners receive the size the line has after this move.
            this.mViewmodel.RaiseSelectedElementSizeChangedEvent(this.mLine.Size);
        }

        public override void DrawEnd()
        {
            base.DrawEnd();

            this.mLine.FinishCreatingShape();
            this.mLine.RemoveSizeAdorner();
        }
    }
}
