using System.Linq;
using System.Reflection;
using LandeVio.Core;
using LandeVio.Core.Label;
using LandeVio.UI.Core.Resources.Strings;
using Xunit;

namespace LandeVio.Tests.Core
{
    public class LabelTests
    {
        [Fact]
        public void OrientationSwapsPaperSidesAndSheetCountsLabels()
        {
            var sheet = new LabelSheet { PaperWidth = 100, PaperLength = 200, Columns = 3, Rows = 4 };
            var template = new LabelTemplate("Family", "Name", "", new LabelData(), sheet, LabelFeed.Normal);
            Assert.Equal(12, template.LabelsPerSheet);

            template.SetOrientation(LabelOrientation.Landscape);
            template.SetOrientation(LabelOrientation.Landscape);
            Assert.Equal(200, sheet.PaperWidth);
            Assert.Equal(100, sheet.PaperLength);
            Assert.Equal(LabelOrientation.Landscape, sheet.Orientation);
        }

        [Fact]
        public void DesignLockOpensOnlyWithItsPassword()
        {
            var data = new LabelProtectData();
            Assert.True(data.Unprotect("anything"));
            data.Protect("secret");
            Assert.True(data.IsProtected);
            Assert.False(data.Unprotect("Secret"));
            Assert.True(data.IsProtected);
            Assert.True(data.Unprotect("secret"));
            Assert.False(data.IsProtected);
        }

        [Fact]
        public void EveryEnumResourceKeyHasAGeneralString()
        {
            var keys = typeof(Unit).Assembly.GetTypes().Where(t => t.IsEnum)
                .SelectMany(t => t.GetFields(BindingFlags.Public | BindingFlags.Static))
                .SelectMany(f => f.GetCustomAttributes(typeof(DictionaryStringAttribute), false).Cast<DictionaryStringAttribute>())
                .Where(a => a.ResourceKey != null)
                .Select(a => a.ResourceKey).ToList();
            Assert.NotEmpty(keys);
            Assert.All(keys, key => Assert.False(string.IsNullOrEmpty(General.ResourceManager.GetString("Resource_" + key)), key));
        }

        [Fact]
        public void EveryPropertyGridKeyHasAGeneralString()
        {
            var keys = typeof(PropertiesDictionaryKeys).GetFields(BindingFlags.Public | BindingFlags.Static)
                .Select(f => (string)f.GetValue(null)).ToList();
            Assert.NotEmpty(keys);
            Assert.All(keys, key => Assert.False(string.IsNullOrEmpty(General.ResourceManager.GetString(key)), key));
        }
    }
}
