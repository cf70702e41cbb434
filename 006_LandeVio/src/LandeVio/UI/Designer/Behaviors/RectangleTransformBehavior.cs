using System;
using System.Windows.Controls;
using LandeVio.UI.Designer.Shapes;

namespace LandeVio.UI.Designer.Behaviors
{
    /// <summary>
    /// Mirrors a rectangular shape's content: horizontally, vertically or both (Invert). The scale
    /// factors are 1 or -1 and are written with the element (copy, undo, files).
    /// </summary>
    public sealed class RectangleTransformBehavior : ITransformBehavior
    {
        private readonly ISimpleRectangle rectangle;

        public RectangleTransformBehavior(ISimpleRectangle rectangle)
        {
            if (rectangle == null)
            {
                throw new ArgumentNullException(Strings.rectangle);
            }

            this.rectangle = rectangle;
        }

        public int ScaleX
        {
            get { return (int)Math.Sign(this.rectangle.ScaleTransform.ScaleX); }
        }

        public int ScaleY
        {
            get { return (int)Math.Sign(this.rectangle.ScaleTransform.ScaleY); }
        }

        /// <summary>
        /// Horizontal mirrors left to right, Vertical top to bottom.
        /// </summary>
        public void ScaleTransform(Orientation orientation)
        {
            if (orientation == Orientation.Horizontal)
            {
                ScaleTransform(-ScaleX, ScaleY);
            }
            else
            {
                ScaleTransform(ScaleX, -ScaleY);
            }
        }

        public void ScaleTransform(int xScale, int yScale)
        {
            var transform = this.rectangle.ScaleTransform;
            transform.ScaleX = xScale < 0 ? -1 : 1;
            transform.ScaleY = yScale < 0 ? -1 : 1;
            this.rectangle.IsDirty = true;
        }

        public void Invert()
        {
            ScaleTransform(-ScaleX, -ScaleY);
        }
    }
}
