using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using LandeVio.Import.LegacyGrid;
using LandeVio.Import.LegacyObjects;
using Xunit;

namespace LandeVio.Tests.Data
{
    public class LegacyImportTests
    {
        const string LegacyXml =
            "<?xml version=\"1.0\" encoding=\"windows-1252\"?>\n" +
            "<LandeVioProObjects>\n" +
            "  <LabelOptions key=\"3\" iScale=\"150\" bShowGrid=\"1\" />\n" +
            "  <TLabel stType=\"Avery\" stName=\"Shipping\" stDescr=\"Big\" sTableName=\"\" dwWidth=\"25400\" dwHeight=\"12700\"\n" +
            "          shape=\"1\" dwRRRadius=\"500\" dmPaperSize=\"9\" dmOrientation=\"2\" columns=\"3\" rows=\"7\" bTTEnable=\"0\" />\n" +
            "  <TGrRectObject x=\"10\" y=\"20\" width=\"300\" height=\"400\" bTranspBkGrd=\"1\" />\n" +
            "  <TGrConstTextObject x=\"5\" y=\"6\" pszText=\"Caf\u00e9\" lfFaceName=\"Arial\" pointsize=\"12.5\" />\n" +
            "  <TGrFutureObject x=\"1\" y=\"1\" />\n" +
            "  <TGrRectObject x=\"30\" y=\"40\" width=\"50\" height=\"60\" />\n" +
            "  <TGrLineObject x=\"0\" y=\"0\" xend=\"100\" yend=\"200\" lineWidth=\"2\" />\n" +
            "  <TGrConstBarcodeObject x=\"7\" y=\"8\" lpszConstText=\"12345\" symbologyType=\"Code128\" bPrintHR=\"true\" />\n" +
            "  <THorHelpLine position=\"1270\" />\n" +
            "</LandeVioProObjects>\n";

        static LandeVioProObjects ReadAsDesignerDoes(byte[] content)
        {
            // DesignerViewModel.LoadFromLegacyXmlFile reads the file as Windows-1252 through an XmlTextReader.
            var serializer = new XmlSerializer(typeof(LandeVioProObjects));
            using (var reader = new StreamReader(new MemoryStream(content), Encoding.GetEncoding("Windows-1252")))
            {
                var xmlReader = new XmlTextReader(reader) { WhitespaceHandling = WhitespaceHandling.Significant, Normalization = true, XmlResolver = null };
                return serializer.Deserialize(xmlReader) as LandeVioProObjects;
            }
        }

        [Fact]
        public void LegacyLabelXmlIsReadIntoItsObjectsAndUnknownElementsAreSkipped()
        {
            var objects = ReadAsDesignerDoes(Encoding.GetEncoding("Windows-1252").GetBytes(LegacyXml));

            Assert.Equal(150, objects.LabelOptions.Scale);
            Assert.Equal("Shipping", objects.Label.Name);
            Assert.Equal(25400, objects.Label.Width);
            Assert.Equal(2, objects.Label.Orientation);
            Assert.Equal(7, objects.Label.Rows);
            Assert.Equal("A4 210x297mm", objects.Label.PaperSizeName());

            Assert.Equal(2, objects.Rect.Count);
            Assert.Equal(10, objects.Rect[0].X);
            Assert.True(objects.Rect[0].IsTransparentBackground);
            Assert.Equal(50, objects.Rect[1].Width);
            Assert.Equal(200, Assert.Single(objects.Line).YEnd);
            var text = Assert.Single(objects.ConstantText);
            Assert.Equal("Caf\u00e9", text.Text);
            Assert.Equal(12.5, text.FontSize);
            var barcode = Assert.Single(objects.ConstantBarcode);
            Assert.Equal("12345", barcode.Text);
            Assert.True(barcode.PrintHR);
            Assert.Equal(1270u, Assert.Single(objects.HorizontalHelpLines).Position);
        }

        [Theory]
        [InlineData(256, "Custom Size")]
        [InlineData(32766, "Last Used Custom Size")]
        [InlineData(1, "Letter 8 1/2x11")]
        [InlineData(22, "Envelope #12 4 11/16x11")]
        [InlineData(69, "")]
        [InlineData(-1, "")]
        public void PaperSizeNameCoversSpecialValuesAndTheTableRange(int paperSize, string expected)
        {
            Assert.Equal(expected, new Label { PaperSize = paperSize }.PaperSizeName());
        }

        static MemoryStream Grid(ushort signature, string passcode, int rowCount, params string[][] rows)
        {
            var stream = new MemoryStream();
            var writer = new BinaryWriter(stream);
            writer.Write(signature);
            if (passcode != null)
            {
                writer.Write((short)passcode.Length);
                writer.Write(passcode.ToCharArray());
                writer.Write((short)"tmpl.lbl".Length);
                writer.Write("tmpl.lbl".ToCharArray());
            }
            writer.Write((short)DataGrid.COL_PROTECTED);
            writer.Write((short)2);
            writer.Write((short)20);
            writer.Write((short)16);
            writer.Write((short)DataGrid.COL_STANDARD);
            writer.Write((short)DataGrid.COL_IMAGE);
            writer.Write(rowCount);
            foreach (var row in rows)
            {
                writer.Write((short)row.Length);
                foreach (var cell in row) writer.Write(cell);
            }
            writer.Flush();
            return stream;
        }

        [Theory]
        [InlineData(0x4748, null, false, null)]
        [InlineData(0x4749, "secret", true, "tmpl.lbl")]
        [InlineData(0x4749, "", false, "tmpl.lbl")]
        public void LegacyGridReadsHeaderRowsAndCells(int signature, string passcode, bool locked, string template)
        {
            var grid = new DataGrid();
            grid.LoadFromStream(Grid((ushort)signature, passcode, 2, new[] { "a1", "b1" }, new[] { "a2", "image.bmp" }));

            Assert.Equal(locked, grid.IsLocked);
            Assert.Equal(template, grid.Template);
            Assert.Equal(DataGrid.COL_PROTECTED, grid.Options);
            Assert.Equal(new[] { 3, 2 }, grid.ColumnWidth);
            Assert.Equal(new[] { 0, 1 }, grid.Flags);
            Assert.Equal(2, grid.Rows.Count);
            Assert.Equal(new[] { "a2", "image.bmp" }, new[] { grid.Rows[1].Cells[0].Value, grid.Rows[1].Cells[1].Value });
        }

        [Fact]
        public void LegacyGridWithAnUnknownSignatureStaysEmpty()
        {
            var grid = new DataGrid();
            grid.LoadFromStream(Grid(0x1234, null, 1, new[] { "x" }));

            Assert.Equal(0, grid.NumColumns);
            Assert.Empty(grid.Rows);
        }

        [Fact]
        public void LegacyGridRowCountIsCappedAt40000()
        {
            var rows = new string[40001][];
            for (int i = 0; i < rows.Length; i++) rows[i] = new[] { i.ToString() };
            var grid = new DataGrid();
            grid.LoadFromStream(Grid(0x4748, null, rows.Length, rows));

            Assert.Equal(40000, grid.NumRows);
            Assert.Equal("39999", grid.Rows[39999].Cells[0].Value);
        }
    }
}
