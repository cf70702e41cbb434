using System;
using System.Globalization;
using LandeVio.UI;
using LandeVio.UI.DataSource;
using LandeVio.UI.Table;
using Xunit;
using General = LandeVio.UI.Core.Resources.Strings.General;

namespace LandeVio.Tests.Designer
{
    public class DataSourceTests
    {
        [Theory]
        [InlineData(DrawCodes.None, "Lot 7b")]
        [InlineData(DrawCodes.Print, "Lot 7b")]
        [InlineData(DrawCodes.ForceUpperCase, "LOT 7B")]
        public void ConstantTextFollowsDrawCode(DrawCodes codes, string expected)
        {
            var source = new ConstantDataSource { Text = "Lot 7b" };

            Assert.Equal(expected, source.GetText(codes));
        }

        [Fact]
        public void EmptyConstantShowsItsFieldCodeOnlyWithFieldCodes()
        {
            var source = new ConstantDataSource { Text = string.Empty };

            Assert.Equal(General.ConstantFieldCode, source.GetText(DrawCodes.FieldCodes));
            Assert.Equal(string.Empty, source.GetText(DrawCodes.None));
        }

        [Theory]
        [InlineData(7, false, 5, "7")]
        [InlineData(7, true, 5, "00007")]
        [InlineData(12345, true, 3, "12345")]
        [InlineData(-7, true, 3, "-007")]
        public void IncrementalTextPadsToDigits(int value, bool leadingZeros, int digits, string expected)
        {
            var source = new IncrementalDataSource { Value = value, UseLeadingZeros = leadingZeros, NumDigits = digits };

            Assert.Equal(expected, source.GetText(DrawCodes.None));
            Assert.Equal(General.IncrementFieldCode, source.GetText(DrawCodes.FieldCodes));
        }

        [Fact]
        public void IncrementAddsTheStep()
        {
            var source = new IncrementalDataSource { Value = 98, Step = 3, UseLeadingZeros = true, NumDigits = 3 };

            source.Increment();

            Assert.Equal("101", source.GetText(DrawCodes.Print));
        }

        [Fact]
        public void SequenceWrapsAroundAfterTheLastItem()
        {
            var source = new SequenceDataSource(new object[] { "A", "B" });

            var first = source.GetText(DrawCodes.None);
            source.Increment();
            var second = source.GetText(DrawCodes.None);
            source.Increment();

            Assert.Equal("(A)", first);
            Assert.Equal("(B)", second);
            Assert.Equal("(A)", source.GetText(DrawCodes.None));
        }

        [Fact]
        public void EmptySequenceGivesNoText()
        {
            var source = new SequenceDataSource(new object[0]);

            Assert.Equal(string.Empty, source.GetText(DrawCodes.None));
        }

        [Fact]
        public void UidRecordIsClosed()
        {
            var source = new TableDataSource(new DefaultTableDataProvider()) { Delimiter = Delimiter.Uid, TableColumn1 = "A" };

            Assert.Equal("^FH^FD<article-id><record A/></article-id>^FS", source.GetText(DrawCodes.FieldCodes));
        }

        [Fact]
        public void DateAppliesOffsetsAndFormat()
        {
            var source = new DateDataSource { UserFormat = "yyyyMMdd", DayOffset = 1, MonthOffset = 2, YearOffset = -1 };
            var expected = DateTime.Now.AddDays(1).AddMonths(2).AddYears(-1).ToString("yyyyMMdd", CultureInfo.InvariantCulture);

            Assert.Equal(expected, source.GetText(DrawCodes.None));
            Assert.Equal(General.DateFieldCode, source.GetText(DrawCodes.FieldCodes));
        }
    }
}
