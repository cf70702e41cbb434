using LandeVio.Core;
using LandeVio.Core.Extensions;
using Xunit;

namespace LandeVio.Tests.Core
{
    public class TextImportTests
    {
        [Theory]
        [InlineData("a,b;c", Seperators.Comma, TextQualifier.None, null, "a|b;c")]
        [InlineData("a,b;c", Seperators.Comma | Seperators.SemiColon, TextQualifier.None, null, "a|b|c")]
        [InlineData("\"x,y\",z", Seperators.Comma, TextQualifier.DoubleQuote, null, "x,y|z")]
        [InlineData("'it''s' 1", Seperators.Space, TextQualifier.SingleQuote, null, "it's|1")]
        [InlineData("a#b\tc", Seperators.Other | Seperators.Tab, TextQualifier.None, "#", "a|b|c")]
        [InlineData("a,,b", Seperators.Comma, TextQualifier.None, null, "a||b")]
        public void DelimitedLineSplitsIntoFields(string line, Seperators seperators, TextQualifier qualifier, string other, string expected)
        {
            Assert.Equal(expected.Split('|'), line.ParseDelimited(qualifier, seperators, other));
        }

        [Fact]
        public void FixedLengthLineIsCutAtThePositions()
        {
            Assert.Equal(new[] { "abc", "de", "fgh" }, "abcdefgh".ParseFixedLength(new[] { 3, 5 }));
            Assert.Equal(new[] { "ab", "", "" }, "ab".ParseFixedLength(new[] { 4, 6 }));
        }
    }
}
