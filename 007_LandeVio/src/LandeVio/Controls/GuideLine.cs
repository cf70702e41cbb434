using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace LandeVio.Controls
{
    /// <summary>
    /// A thin line laid on a canvas to mark a position: vertical lines mark an X position,
    /// horizontal lines a Y position. Positions snap down to multiples of the snap size given
    /// at construction (0 or less means no snapping).
    /// </summary>
    public sealed class GuideLine : Control
    {
        private const double HitThickness = 3.0;

        private readonly Orientation orientation;
        private readonly double snapSize;

        public GuideLine(Orientation orientation, double snapSize)
        {
            this.orientation = orientation;
            this.snapSize = snapSize;
            Foreground = Brushes.Red;
            Background = Brushes.Transparent;
            Cursor = orientation == Orientation.Vertical ? System.Windows.Input.Cursors.SizeWE : System.Windows.Input.Cursors.SizeNS;
            if (orientation == Orientation.Vertical)
            {
                Width = HitThickness;
            }
            else
            {
                Height = HitThickness;
            }
        }

        /// <summary>
        /// The X (vertical line) or Y (horizontal line) the line marks, in the coordinates of its
        /// canvas.
        /// </summary>
        public double Position { get; private set; }

        /// <summary>Moves the line to the given point (only the coordinate across the line counts).</summary>
        public void UpdatePosition(Point location)
        {
            double value = orientation == Orientation.Vertical ? location.X : location.Y;
            if (snapSize > 0)
            {
                value = Math.Floor(value / snapSize) * snapSize;
            }
            Position = value;
            // The line is drawn in the middle of its hit area.
            if (orientation == Orientation.Vertical)
            {
                Canvas.SetLeft(this, value - HitThickness / 2);
            }
            else
            {
                Canvas.SetTop(this, value - HitThickness / 2);
            }
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            base.OnRender(drawingContext);
            drawingContext.DrawRectangle(Background, null, new Rect(RenderSize));
            var pen = new Pen(Foreground, 1);
            double middle = HitThickness / 2;
            if (orientation == Orientation.Vertical)
            {
                drawingContext.DrawLine(pen, new Point(middle, 0), new Point(middle, ActualHeight));
            }
            else
            {
                drawingContext.DrawLine(pen, new Point(0, middle), new Point(ActualWidth, middle));
            }
        }
    }
}
