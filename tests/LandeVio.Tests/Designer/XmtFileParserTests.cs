using System;
using System.IO;
using System.Linq;
using System.Text;
using LandeVio.UI.Xmt;
using Xunit;

namespace LandeVio.Tests.Designer
{
    public class XmtFileParserTests
    {
        private static XmtFileParser Parse(params string[] lines)
        {
            var parser = new XmtFileParser();
            var bytes = Encoding.UTF8.GetBytes(string.Join("\r\n", lines));
            using (var reader = new StreamReader(new MemoryStream(bytes)))
            {
                parser.DoWork(reader, "Embosser1");
            }
            return parser;
        }

        [Fact]
        public void JobFileGivesOneJobPerMarkerAndDropsTheOutOfOrderRecord()
        {
            var parser = Parse(
                "SYSTEM 4.2",
                "9Winter batch",
                "6orphan",
                "8MACHINE1 *Arial,12,BOLD* full",
                "72",
                "6front1",
                "6front2",
                "0back1",
                "71",
                "6x",
                "4design.dsnx",
                "73",
                "6y",
                "5",
                "6after the end");

            Assert.Equal("Winter batch", parser.Description);
            Assert.Equal(State.EndOfJob, parser.CurrentState);
            Assert.Equal(2, parser.Jobs.Count);

            var standard = parser.Jobs[0];
            Assert.Equal("MACHINE1", standard.Marker);
            Assert.Equal(MarkerType.Standard, standard.MarkerType);
            Assert.Equal("Embosser1", standard.Printer);
            Assert.True(standard.BareTree);
            Assert.Equal("Arial", standard.FontFamilyName);
            Assert.Equal(12, standard.FontSize);
            Assert.True(standard.IsBold);
            Assert.True(standard.IsDoubleSided);
            Assert.Equal(new[] { 2, 1 }, standard.Rows.Select(r => r.Copies));
            Assert.Equal(new[] { "front1", "front2" }, standard.Rows[0].Columns);
            Assert.Equal(new[] { "back1" }, standard.Rows[0].ReverseSideColumns);
            Assert.Equal(2, standard.ColumnCount);
            Assert.Equal(1, standard.ReverseSideColumnCount);

            var user = parser.Jobs[1];
            Assert.Equal("design.dsnx", user.Marker);
            Assert.Equal(MarkerType.UserDefined, user.MarkerType);
            Assert.False(user.IsDoubleSided);
            Assert.Equal(new[] { "y" }, user.Rows.Single().Columns);
        }

        [Fact]
        public void NormalColumnAfterReverseSideColumnIsDropped()
        {
            var parser = Parse("SYSTEM", "9t", "4a.dsnx", "71", "6front", "0back", "6late", "5");

            Assert.Equal(new[] { "front" }, parser.Jobs.Single().Rows.Single().Columns);
        }

        [Fact]
        public void MarkerWithoutOptionsIsTheMachineName()
        {
            var parser = Parse("SYSTEM", "9t", "8PLAIN MACHINE", "71", "6a", "5");

            var job = parser.Jobs.Single();
            Assert.Equal("PLAIN MACHINE", job.Marker);
            Assert.False(job.BareTree);
            Assert.Null(job.FontFamilyName);
        }

        [Theory]
        [InlineData("X unknown record")]
        [InlineData("7many")]
        public void MalformedRecordStopsParsingAndKeepsEarlierJobs(string malformed)
        {
            var parser = new XmtFileParser();
            var text = string.Join("\n", "SYSTEM", "9t", "4a.dsnx", "71", "6a", malformed, "6b", "5");

            using (var reader = new StreamReader(new MemoryStream(Encoding.UTF8.GetBytes(text))))
            {
                Assert.ThrowsAny<Exception>(() => parser.DoWork(reader, "p"));
            }

            Assert.Equal(new[] { "a" }, parser.Jobs.Single().Rows.Single().Columns);
        }
    }
}
