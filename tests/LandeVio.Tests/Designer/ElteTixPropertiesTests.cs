using System.IO;
using System.Windows;
using LandeVio.UI.ElteTix.Properties;
using Xunit;

namespace LandeVio.Tests.Designer
{
    public class ElteTixPropertiesTests
    {
        [Fact]
        public void LineSettingsSurviveEncodeAndDecode()
        {
            var saved = new ElteTixBaseProperties { DoNotPrint = true, Origin = new Point(12, 44), HorizontalOffset = 3, VerticalOffset = -2 };
            var stream = new MemoryStream();
            saved.Encode(new BinaryWriter(stream));
            stream.Position = 0;

            var loaded = new ElteTixBaseProperties();
            loaded.Decode(new BinaryReader(stream), loaded);

            Assert.True(loaded.DoNotPrint);
            Assert.Equal(new Point(12, 44), loaded.Origin);
            Assert.Equal(3, loaded.HorizontalOffset);
            Assert.Equal(-2, loaded.VerticalOffset);
        }

        [Fact]
        public void MovingALineLeavesItCleanButChangingASettingMakesItDirty()
        {
            var properties = new ElteTixBaseProperties();

            properties.Origin = new Point(5, 5);
            Assert.False(properties.IsDirty);

            properties.HorizontalOffset = 4;
            Assert.True(properties.IsDirty);
        }
    }
}
