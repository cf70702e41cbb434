using System.Linq;
using LandeVio.Core.Sequences;
using Xunit;

namespace LandeVio.Tests.Core
{
    public class SequenceTests
    {
        private static SequenceParameters Parameters(string start, string stop, int increment = 1, string prefix = null,
            bool zeros = false, bool reverse = false, int repeat = 1, int sets = 1)
        {
            return new SequenceParameters
            {
                Start = start, Stop = stop, Increment = increment, Prefix = prefix, Suffix = null,
                IsFillLeadingZeros = zeros, IsReverseOrder = reverse, Repeat = repeat, Sets = sets
            };
        }

        private static SequenceBase Create(int radix, SequenceParameters parameters)
        {
            switch (radix)
            {
                case 8: return new Base08Sequence(parameters);
                case 16: return new Base16Sequence(parameters, false);
                case 36: return new Base36Sequence(parameters);
                default: return new Base10Sequence(parameters);
            }
        }

        private static string[] Run(int radix, SequenceParameters parameters)
        {
            return Create(radix, parameters).Generate().Select(v => v.ToString()).ToArray();
        }

        [Theory]
        [InlineData(8, "6", "11", "6,7,10,11")]
        [InlineData(10, "8", "11", "8,9,10,11")]
        [InlineData(16, "E", "11", "E,F,10,11")]
        [InlineData(36, "Y", "11", "Y,Z,10,11")]
        public void NextValueCarriesIntoTheNextDigit(int radix, string start, string stop, string expected)
        {
            Assert.Equal(expected.Split(','), Run(radix, Parameters(start, stop)));
        }

        [Theory]
        [InlineData(8, "05", "7", "N05,N06,N07")]
        [InlineData(10, "08", "10", "N08,N09,N10")]
        [InlineData(16, "0E", "10", "N0E,N0F,N10")]
        [InlineData(36, "0Y", "10", "N0Y,N0Z,N10")]
        public void PrefixAndZeroPaddingUseTheTypedWidth(int radix, string start, string stop, string expected)
        {
            Assert.Equal(expected.Split(','), Run(radix, Parameters(start, stop, prefix: "N", zeros: true)));
        }

        [Fact]
        public void ZeroIncrementIsRefused()
        {
            Assert.Empty(new Base10Sequence(Parameters("1", "5", increment: 0)).Generate().Take(1));
        }

        [Fact]
        public void SetsStartAgainAfterStopAndRepeatDuplicates()
        {
            Assert.Equal(new[] { "1", "1", "2", "2", "1", "1", "2", "2" }, Run(10, Parameters("1", "2", repeat: 2, sets: 2)));
        }

        [Fact]
        public void ReverseOrderCountsDownFromStop()
        {
            Assert.Equal(new[] { "Z", "X", "V" }, Run(36, Parameters("V", "Z", increment: 2, reverse: true)));
        }

        [Theory]
        [InlineData(8, "9")]
        [InlineData(10, "x1")]
        [InlineData(16, "G")]
        [InlineData(36, "A!")]
        public void InvalidStartLeavesTheSequenceEmpty(int radix, string start)
        {
            SequenceBase sequence = Create(radix, Parameters(start, "1"));
            Assert.False(sequence.IsInitialized);
            Assert.Empty(sequence.Generate());
        }

        [Fact]
        public void ConvertValueWritesTheNumberInTheSequenceBase()
        {
            Assert.Equal("0RS", Create(36, Parameters("000", "ZZZ", zeros: true)).ConvertValue(1000));
            Assert.Equal("1750", Create(8, Parameters("0", "7")).ConvertValue(1000));
        }

        [Fact]
        public void OctalValueBelowZeroIsWrittenAsTwosComplementDigits()
        {
            Assert.Equal("37777777777", Create(8, Parameters("0", "7")).ConvertValue(-1));
        }
    }
}
