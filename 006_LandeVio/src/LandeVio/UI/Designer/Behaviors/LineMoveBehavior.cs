using LandeVio.UI.Designer.Shapes;
using LandeVio.UI.Modules.Core.Views;
using System;
using System.Windows;

namespace LandeVio.UI.Designer.Behaviors
{
    /// <summary>
    /// Beweglichkeit einer ISimpleLine.
    /// </summary>
    public sealed class LineMoveBehavior : IMoveBehavior
    {
        /// <summary>
        /// Initialisiert die Klasse.
        /// </summary>
        /// <param name="line">Die zu initialisierende SimpleLine.</param>
        /// <param name="view">Die DesignerView, auf der die ISimpleLine derzeit platziert ist.</param>
        public LineMoveBehavior(ISimpleLine line, DesignerView view)
        {
            // Both arguments are required; the view supplies undo points and grid snapping.
            if (line == null)
            {
                throw new ArgumentNullException(Strings.line);
            }

            if (view == null)
            {
                throw new ArgumentNullException(Strings.view);
            }

            this.line = line;
            this.view = view;
        }

        private readonly ISimpleLine line;

        private readonly DesignerView view;

        /// <summary>
        /// Gibt an, ob für diese Verschiebeaktion schon ein Undo-Punkt erzeugt wurde.
        /// </summary>
        private bool isUndoCreated;

        /// <summary>
        /// Ermöglicht das Erledigen zusätzlicher Aufgaben vor dem Verschieben des angehängten Elements.
        /// </summary>
        public void MoveBegin()
        {
        }

        /// <summary>
        /// Verschiebt ein UIElement oder ande Koordinaten.
        /// </summary>
        /// <param name="dragDelta">Der Betrag, um den das UIElement verschoben wird.</param>
        public void MoveTo(Point dragDelta)
        {
            // add undo point if required.
            if (!this.isUndoCreated)
            {
                // The flag keeps a drag to a single undo point, however many MoveTo calls it
                // produces.
                view.AddUndoPoint();
                this.isUndoCreated = true;
            }

            var start = this.line.StartPointAbsolute;
            var end = this.line.EndPointAbsolute;

            // calculcate new absolute position
            start.X += dragDelta.X;
            start.Y += dragDelta.Y;
            end.X += dragDelta.X;
            end.Y += dragDelta.Y;

            // snap to grid
            start = view.SnapToGrid(start);
            // Both ends are snapped separately, so the line's length can change by up to one grid
            // step while it is dragged.
            end = view.SnapToGrid(end);

            // move line element
            line.MoveTo(start, end);

            // mark line as dirty
            this.line.IsDirty = true;
        }

        /// <summary>
        /// Ermöglicht das Erledigen zusätzlicher Aufgaben nach dem Verschieben des angehängten Elements.
        /// </summary>
        public void MoveEnd()
        {
            var xOffset = 0d;
            var yOffset = 0d;

            // If the start point lies left of or above the canvas, the whole line is shifted back
            // by that overshoot. For example, a start at (-5, 10) gives a delta of (5, 0), so the
            // start lands on x 0 and the end moves with it.
            if (this.line.StartPointAbsolute.X < 0)
            {
                xOffset = 0 - this.line.StartPointAbsolute.X;
            }
            if (this.line.StartPointAbsolute.Y < 0)
            {
                yOffset = 0 - this.line.StartPointAbsolute.Y;
            }

            if (xOffset > 0 || yOffset > 0)
            {
                Point delta = new Point(xOffset, yOffset);
                // This goes through MoveTo, so the corrected points are snapped to the grid again
                // and the line is marked dirty; the drag's undo point already covers it.
                MoveTo(delta);
            }

            // The end point is checked only after the first shift, because that shift may already
            // have brought it back inside the canvas.
            xOffset = yOffset = 0;

            if (this.line.EndPointAbsolute.X < 0)
            {
                xOffset = 0 - this.line.EndPointAbsolute.X;
            }
            if (this.line.EndPointAbsolute.Y < 0)
            {
                yOffset = 0 - this.line.EndPointAbsolute.Y;
            }

            if (xOffset > 0 || yOffset > 0)
            {
                Point delta = new Point(xOffset, yOffset);
                MoveTo(delta);
            }

            this.isUndoCreated = false;
        }
    }
}
