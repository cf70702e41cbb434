using System;
using System.Windows;
using LandeVio.UI.Designer.Shapes;
using LandeVio.UI.Modules.Core.Views;
using LandeVio.UI.Thumbs;

namespace LandeVio.UI.Designer.Behaviors
{
    /// <summary>
    /// Drags one point of a curve. The path chrome's thumbs name their point by Identifier:
    /// 0 the start, 1 the start control point, 2 the end control point, 3 the end.
    /// </summary>
    public sealed class PathResizeBehavior : IResizeBehavior
    {
        private readonly ISimplePath path;
        private readonly DesignerView view;
        private bool isUndoCreated;
        private bool isStartSide;
        private bool isControlPoint;

        public PathResizeBehavior(ISimplePath path, DesignerView view)
        {
            if (view == null)
            {
                throw new ArgumentNullException(Strings.view);
            }

            this.path = path;
            this.view = view;
        }

        public void ResizeBegin(ResizeThumb thumb)
        {
            this.isStartSide = thumb.Identifier < 2;
            this.isControlPoint = thumb.Identifier == 1 || thumb.Identifier == 2;
            this.path.AddSizeAdorner();
        }

        public void ResizeTo(Point dragDelta, Point absolute)
        {
            if (!this.isUndoCreated)
            {
                this.view.AddUndoPoint();
                this.isUndoCreated = true;
            }

            var point = this.view.SnapToGrid(absolute);
            var start = this.path.StartPointAbsolute;
            var startBezier = this.path.StartBezierPointAbsolute;
            var endBezier = this.path.EndBezierPointAbsolute;
            var end = this.path.EndPointAbsolute;

            if (this.isStartSide)
            {
                if (this.isControlPoint) startBezier = point; else start = point;
            }
            else
            {
                if (this.isControlPoint) endBezier = point; else end = point;
            }

            this.path.AdjustToAfterDrawing(start, startBezier, endBezier, end);
            this.path.IsDirty = true;
        }

        public void ResizeEnd()
        {
            this.isUndoCreated = false;
            this.path.RemoveSizeAdorner();
        }
    }
}
