using System;
using System.Windows;
using LandeVio.UI.Designer.Shapes;
using LandeVio.UI.Modules.Core.Views;

namespace LandeVio.UI.Designer.Behaviors
{
    /// <summary>
    /// Moves a rectangular shape by the drag deltas: one undo point per drag, the top-left corner
    /// snapped to the grid and locked when the drag ends.
    /// </summary>
    public sealed class RectangleMoveBehavior : IMoveBehavior
    {
        private readonly ISimpleRectangle rectangle;
        private readonly DesignerView view;
        private bool isUndoCreated;
        private Point position;

        public RectangleMoveBehavior(ISimpleRectangle rectangle, DesignerView view)
        {
            if (rectangle == null)
            {
                throw new ArgumentNullException(Strings.rectangle);
            }

            if (view == null)
            {
                throw new ArgumentNullException(Strings.view);
            }

            this.rectangle = rectangle;
            this.view = view;
        }

        public void MoveBegin()
        {
            this.position = this.rectangle.Origin;
        }

        public void MoveTo(Point dragDelta)
        {
            if (!this.isUndoCreated)
            {
                this.view.AddUndoPoint();
                this.isUndoCreated = true;
            }

            this.position.X += dragDelta.X;
            this.position.Y += dragDelta.Y;

            this.rectangle.AdjustTopLeft(this.position = this.view.SnapToGrid(this.position));
            this.rectangle.IsDirty = true;
        }

        public void MoveEnd()
        {
            this.isUndoCreated = false;
            this.rectangle.LockTopLeft();
        }
    }
}
