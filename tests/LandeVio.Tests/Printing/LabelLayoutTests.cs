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
    }
}
