using System;
using System.Windows;
using LandeVio.UI.Designer.Shapes;

namespace LandeVio.UI.Designer.Behaviors
{
    /// <summary>
    /// Draws the selection rectangle; its draw end hands the area to the shape, which selects the
    /// elements it covers and removes itself.
    /// </summary>
    public sealed class RubberbandDrawBehavior : TwoPointDrawBehavior
    {
        private readonly ISimpleRectangle rectangle;

        public RubberbandDrawBehavior(ISimpleRectangle rectangle)
            : base(rectangle.Origin)
        {
            this.rectangle = rectangle;
            UseJitterBuffer = false;
        }

        public override void DrawTo(Point endPoint)
        {
            base.DrawTo(endPoint);

            var rect = new Rect(this.rectangle.Origin, endPoint);
            this.rectangle.AdjustTopLeft(rect.TopLeft);
            this.rectangle.SetWidthHeight(rect.Width, rect.Height);
        }

        public override void DrawEnd()
        {
            base.DrawEnd();
            this.rectangle.FinishCreatingShape();
        }
    }
}
