using LandeVio.UI.Designer;
using Xunit;

namespace LandeVio.Tests.Designer
{
    public class DrawingModesTests
    {
        [Theory]
        [InlineData(DrawingModes.Polygon, DrawingModes.PathObject)]
        [InlineData(DrawingModes.GroupObject, DrawingModes.GroupObject)]
        public void RibbonModesNameTheRegisteredModeAndRegisteredModesStay(DrawingModes mode, DrawingModes registered)
        {
            Assert.Equal(registered, mode.ToRegisteredMode());
        }
    }
}
