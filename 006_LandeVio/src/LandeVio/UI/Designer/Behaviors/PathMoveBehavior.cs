using System;
using System.Windows;
using LandeVio.UI.Designer.Shapes;
using LandeVio.UI.Modules.Core.Views;

namespace LandeVio.UI.Designer.Behaviors
{
    /// <summary>
    /// Moves all four points of a curve by the drag delta, snapping its start point to the grid.
    /// </summary>
    public sealed class PathMoveBehavior : IMoveBehavior
    {
        private readonly ISimplePath path;
        private readonly DesignerView view;
        private bool isUndoCreated;

        public PathMoveBehavior(ISimplePath path, DesignerView view)
        {
            if (view == null)
            {
                throw new ArgumentNullException(Strings.view);
            }

            this.path = path;
            this.view = view;
        }

        public void MoveBegin()
        {
        }

        public void MoveTo(Point dragDelta)
        {
            if (!this.isUndoCreated)
            {
                this.view.AddUndoPoint();
                this.isUndoCreated = true;
            }

            var start = this.path.StartPointAbsolute;
            var snapped = this.view.SnapToGrid(new Point(start.X + dragDelta.X, start.Y + dragDelta.Y));
            var delta = snapped - start;

            this.path.MoveTo(start + delta, this.path.StartBezierPointAbsolute + delta, this.path.EndBezierPointAbsolute + delta, this.path.EndPointAbsolute + delta);
            this.path.IsDirty = true;
        }

        public void MoveEnd()
        {
            this.isUndoCreated = false;
        }
    }
}
