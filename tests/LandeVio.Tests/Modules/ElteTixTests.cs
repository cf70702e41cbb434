using System;
using System.ComponentModel;
using System.IO;
using System.Xml.Serialization;
using LandeVio.Core.ElteTix;
using LandeVio.UI.ElteTix.Properties;
using LandeVio.UI.Printing;
using Xunit;

namespace LandeVio.Tests.Modules
{
    public class ElteTixTests
    {
        // ElteTixDesignerViewModel reads the tags beside the program as a serialized ElteTixTag[];
        // the shipped file must give a tag the designer can make lines for.
        [Fact]
        public void TheShippedTagFileGivesATagWithLines()
        {
            var path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ElteTixTags.xml");
            ElteTixTag[] tags;
            using (var stream = File.OpenRead(path))
            {
                tags = (ElteTixTag[])new XmlSerializer(typeof(ElteTixTag[])).Deserialize(stream);
            }

            Assert.NotEmpty(tags);
            Assert.All(tags, tag => Assert.True(tag.Lines > 0 && tag.Characters > 0 && tag.VerticalMax > 0));
        }

        // The properties panel lists the browsable properties of the selected line.
        [Theory]
        [InlineData("HorizontalOffset")]
        [InlineData("VerticalOffset")]
        public void LineOffsetsShowInThePropertiesPanelBesideDoNotPrint(string name)
        {
            var properties = TypeDescriptor.GetProperties(typeof(ElteTixBaseProperties));

            Assert.True(properties[name].IsBrowsable);
            Assert.Equal(properties["DoNotPrint"].Category, properties[name].Category);
        }

        // A table printed in several sets: each set starts again at the first row.
        [Fact]
        public void EachSetStartsAtTheFirstRow()
        {
            var data = new LabelPrintData { Rows = new[] { 0, 1 }, Current = 2 };

            new ElteTixDocument(new PrintTemplateContext(null, null), "printer").BeginPrinting(data);

            Assert.Equal(0, data.Current);
        }
    }
}
