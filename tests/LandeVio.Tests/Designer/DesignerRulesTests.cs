using System.Windows;
using LandeVio.UI.Designer.Behaviors;
using Xunit;

namespace LandeVio.Tests.Designer
{
    public class DesignerRulesTests
    {
        [Theory]
        [InlineData(100, 10, 100, 0)]
        [InlineData(10, 100, 0, 100)]
        [InlineData(100, 90, 100, 100)]
        [InlineData(-80, 70, -80, 80)]
        public void ConstrainedLineIsHorizontalVerticalOrDiagonal(double dx, double dy, double expectedX, double expectedY)
        {
            var start = new Point(10, 20);
            var end = new Point(10 + dx, 20 + dy);

            AspectRatio.ConstrainToStraightLine(start, ref end);

            Assert.Equal(new Point(10 + expectedX, 20 + expectedY), end);
        }

        private sealed class TwoPointDraw : TwoPointDrawBehavior
        {
            public TwoPointDraw(Point origin) : base(origin) { }
        }

        [Fact]
        public void ClickWithoutDragAwayFromTheCanvasCornerKeepsDrawing()
        {
            var draw = new TwoPointDraw(new Point(100, 50));
            draw.DrawBegin();

            draw.AddPoint();

            Assert.Equal(DrawState.Continue, draw.DrawState);
        }
    }
}
