using LandeVio.UI.Printing;
using Xunit;

namespace LandeVio.Tests.Printing
{
    public class LabelLayoutTests
    {
        [Theory]
        [InlineData(3, 7, 8, 3)]
        [InlineData(9, 7, 8, 7)]
        [InlineData(5, 20, 4, 3)]
        [InlineData(-2, 7, 8, 0)]
        public void SkipAppliesWithinSheet(int skip, int maxSkip, int perSheet, int expected)
        {
            Assert.Equal(expected, LabelLayout.FirstPosition(skip, maxSkip, perSheet));
        }

        [Theory]
        [InlineData(PrintDataFlags.Direct | PrintDataFlags.Pages, 3, 5, 8, 19)]
        [InlineData(PrintDataFlags.Direct | PrintDataFlags.Labels, 10, 5, 8, 10)]
        [InlineData(PrintDataFlags.Direct | PrintDataFlags.Labels, 0, 0, 8, 1)]
        [InlineData(PrintDataFlags.Table, 99, 0, 8, 4)]
        public void SetHoldsLabelsOrRows(PrintDataFlags flags, int labels, int skip, int perSheet, int expected)
        {
            var data = new LabelPrintData { Flags = flags, Labels = labels, SkipCount = skip, Rows = new[] { 1, 2, 3, 4 } };

            Assert.Equal(expected, LabelLayout.UnitCount(data, perSheet));
        }

        // The engine's worker waits for the page that says it is the last; a static design's one
        // page per set must say so.
        [Theory]
        [InlineData(PrintDataFlags.Direct, true, 0, 1, true)]
        [InlineData(PrintDataFlags.Direct | PrintDataFlags.StaticTemplate, true, 0, 1, false)]
        [InlineData(PrintDataFlags.Direct | PrintDataFlags.StaticTemplate, true, 0, 2, true)]
        [InlineData(PrintDataFlags.Direct, false, 1, 2, false)]
        public void LastPageOfTheLastSetEndsTheJob(PrintDataFlags flags, bool unitsLeft, int currentSet, int sets, bool expected)
        {
            var data = new LabelPrintData { Flags = flags, CurrentSet = currentSet, Sets = sets };

            Assert.Equal(expected, LabelLayout.MorePages(data, unitsLeft));
        }
    }
}
