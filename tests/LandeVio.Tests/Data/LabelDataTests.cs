using System;
using System.Data;
using LandeVio.Data.Converters;
using LandeVio.Core.Label;
using LandeVio.Data.Model;
using LandeVio.UI.Extensions;
using Xunit;

namespace LandeVio.Tests.Data
{
    public class LabelDataTests
    {
        [Fact]
        public void DBaseRowIsReadIntoALabelOfTheCollection()
        {
            var table = new DataTable();
            table.Columns.Add("NAME", typeof(string));
            table.Columns.Add("family", typeof(string));
            table.Columns.Add("WIDTH", typeof(decimal));
            table.Columns.Add("Columns", typeof(int));
            table.Columns.Add("ID", typeof(int));
            table.Columns.Add("Comment", typeof(string));
            table.Columns.Add("Description", typeof(string));
            table.Rows.Add("L7160  ", "Avery", 25400.5m, 3, 99, "not a label field", DBNull.Value);

            Label label;
            using (var reader = table.CreateDataReader())
            {
                reader.Read();
                label = DBaseLabelConverter.Read(reader, "Imported");
            }

            Assert.Equal("Imported", label.CollectionName);
            Assert.Equal("L7160", label.Name);
            Assert.Equal("Avery", label.Family);
            Assert.Equal(25400.5, label.Width);
            Assert.Equal(3.0, label.Columns);
            Assert.Equal(0, label.Id);
            Assert.Null(label.Description);
        }

        [Theory]
        [InlineData(OrientationType.Landscape, "Landscape")]
        [InlineData(LabelShapeType.Round, "Circle")]
        [InlineData(PrintDirection.Ttha, "Right-Left")]
        [InlineData(PrintDirection.Ttva, "Bottom-Top")]
        public void EnumHelperGivesTheTextALabelRowStores(object value, string expected)
        {
            Assert.Equal(expected, EnumHelper.GetFieldValue((Enum)value));
        }

        [Theory]
        [InlineData("Circle", LabelShape.Ellipse)]
        [InlineData("", LabelShape.Rectangle)]
        public void StoredShapeGivesTheTemplateShape(string shape, LabelShape expected)
        {
            var label = new Label { Shape = shape, PaperSize = "User Set Size" };
            Assert.Equal(expected, label.ModelToLabelTemplate().LabelData.Shape);
        }

        // The label manager stores the paper name it lists, which is not always the member's name.
        [Theory]
        [InlineData("Standard fanfold", 14.875 * 25400, 11 * 25400)]
        [InlineData("Oficio8 5x13", 8.5 * 25400, 13 * 25400)]
        [InlineData("A4", 210000.0, 297000.0)]
        [InlineData("User defined", 25400.0, 12700.0)]
        public void ListedPaperNameGivesItsSize(string paperSize, double width, double length)
        {
            var size = new LabelSheet { PaperSize = paperSize, PaperWidth = 254, PaperLength = 127 }.GetPaperSizeMetrics();
            Assert.Equal(Tuple.Create(width, length), size);
        }
    }
}
