using LandeVio.UI.Designer.Shapes;
using LandeVio.UI.Modules.Core.ViewModels;
using LandeVio.UI.Modules.Core.Views;
using LandeVio.UI.Thumbs;
using System;
using System.Windows;
using Common.Logging;

namespace LandeVio.UI.Designer.Behaviors
{
    /// <summary>
    /// Skalierbarkeit einer ISimpleLine.
    /// </summary>
    public sealed class LineResizeBehavior : IResizeBehavior
    {
        private static readonly ILog logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Initialisiert die Klasse.
        /// </summary>
        /// <param name="line">Die zu initialisierende SimpleLine.</param>
        /// <param name="input">Der Input-Manager.</param>
        /// <param name="view">Die DesignerView, auf der die ISimpleLine derzeit platziert ist.</param>
        public LineResizeBehavior(ISimpleLine line, IDesignerInputManager input, DesignerView view)
        {
            if (line == null)
            {
                throw new ArgumentNullException(Strings.line);
            }

            if (input == null)
            {
                throw new ArgumentNullException(Strings.input);
            }

            if (view == null)
            {
                throw new ArgumentNullException(Strings.view);
            }

            this.line = line;
            this.input = input;
            this.view = view;
            this.viewModel = view.ViewModel;
        }

        private readonly ISimpleLine line;

        private readonly IDesignerInputManager input;

        private readonly DesignerView view;

        private readonly IDesignerViewModel viewModel;

        /// <summary>
        /// Gibt an, ob für diese Skalieraktion schon ein Undo-Punkt erzeugt wurde.
        /// </summary>
        private bool isUndoCreated;

        /// <summary>
        /// Für welche Seite die Skalierung gerade läuft. 
        /// </summary>
        private HorizontalAlignment resizeSide;

        /// <summary>
        /// Ermöglicht das Erledigen zusätzlicher Aufgaben vor dem Skalieren des angehängten Elements.
        /// </summary>
        /// <param name="thumb">Der Thumb, mit dem das Element skaliert wird.</param>
        public void ResizeBegin(ResizeThumb thumb)
        {
            // The thumb's horizontal alignment decides which endpoint this drag moves: Left moves
            // the start, Right moves the end.
            line.AddSizeAdorner();
            resizeSide = thumb.HorizontalAlignment;

            // The delta is start minus end. A horizontal line whose start lies right of its end,
            // such as start (50,10) and end (10,10) giving a delta of (40,0), has its thumbs
            // mirrored. The side is therefore swapped so that the thumb being dragged moves the
            // endpoint drawn under it. The same applies to a vertical line whose start lies below
            // its end.
            var delta = line.StartPointAbsolute - line.EndPointAbsolute; // if the line equals 0,y or x,0 then the line orientation doesn't change regardless to the align side
            if ((delta.X > 0 && delta.Y == 0) || (delta.Y > 0 && delta.X == 0))
            {
                if (resizeSide == HorizontalAlignment.Left)
                {
                    resizeSide = HorizontalAlignment.Right;
                }
                else
                {
                    resizeSide = HorizontalAlignment.Left;
                }

                logger.Debug(l => l("Line aligned to top-left ({0}). xDelta: {1}, yDelta: {2} (line start/end in 'wrong' order)", GetResizeSideName(), delta.X, delta.Y));
            }
            else
            {
                logger.Debug(l => l("Line aligned to normal-order ({0}). xDelta: {1}, yDelta: {2} (line start/end in 'correct' order)", GetResizeSideName(), delta.X, delta.Y));
            }
        }

        /// <summary>
        /// Gibt die Bezeichnung der Seite zurück, für die die Skalierung läuft.
        /// </summary>
        private string GetResizeSideName()
        {
            return resizeSide != HorizontalAlignment.Left ? "right" : "left";
        }

        /// <summary>
        /// Skaliert ein UIElement auf eine absolute Position.
        /// </summary>
        /// <param name="dragDelta">Der Betrag, um den das UIElement verschoben wird.</param>
        /// <param name="absolute">Die absolute Position, auf die das Element skaliert wird.</param>
        public void ResizeTo(Point dragDelta, Point absolute)
        {
            // add undo point if required.
            if (!this.isUndoCreated)
            {
                // The flag keeps the whole resize to one undo point, and ResizeEnd clears it.
                view.AddUndoPoint();
                this.isUndoCreated = true;
            }

            var start = this.line.StartPointAbsolute;
            var end = this.line.EndPointAbsolute;

            // A side other than Left or Right leaves both points as they were, apart from
            // snapping.
            switch (resizeSide)
            {
                case HorizontalAlignment.Left:
                    start.X = absolute.X;
                    start.Y = absolute.Y;

                    // With the constrain key held, the moved point is forced onto a straight line
                    // through the fixed endpoint, which is passed first.
                    if (this.input.IsConstrainKeyPressed)
                    {
                        AspectRatio.ConstrainToStraightLine(end, ref start);
                    }
                    break;
                case HorizontalAlignment.Right:
                    end.X = absolute.X;
                    end.Y = absolute.Y;

                    if (this.input.IsConstrainKeyPressed)
                    {
                        AspectRatio.ConstrainToStraightLine(start, ref end);
                    }
                    break;
            }

            // snap to grid

            start = view.SnapToGrid(start);
            // Both points are snapped on every call, including the endpoint that stays put.
            end = view.SnapToGrid(end);

            // move
            line.AdjustTo(start, end);

            // update size display
            viewModel.RaiseSelectedElementSizeChangedEvent(line.Size);

            // mark line as dirty
            this.line.IsDirty = true;
        }

        /// <summary>
        /// Ermöglicht das Erledigen zusätzlicher Aufgaben nach dem Skalieren des angehängten Elements.
        /// </summary>
        public void ResizeEnd()
        {
            this.isUndoCreated = false;
            line.RemoveSizeAdorner();
        }
    }
}
