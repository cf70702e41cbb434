using System;
using System.Globalization;
using System.Threading;
using LandeVio.Core.Extensions;
using Xunit;

namespace LandeVio.Tests.Core
{
    public class DateStringTests
    {
        [Theory]
        [InlineData(2021, 1, 1, 53)]   // Friday: still the last week of 2020
        [InlineData(2021, 1, 4, 1)]
        [InlineData(2020, 12, 31, 53)] // 2020 ends on a Thursday
        [InlineData(2019, 12, 30, 1)]  // 2019 ends on a Tuesday: its last days are week 1
        [InlineData(2026, 12, 18, 51)]
        public void WeekNumberFollowsIsoWeeks(int year, int month, int day, int week)
        {
            Assert.Equal(week, new DateTime(year, month, day).WeekNumberForDate());
        }

        [Fact]
        public void BuildDateStringExpandsTheLabelTokens()
        {
            CultureInfo saved = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            try
            {
                var date = new DateTime(2021, 2, 3, 4, 5, 6);
                Assert.Equal("05 034 3", date.BuildDateString("ww-DD-F")); // punctuation prints as a space
                Assert.Equal("5 34", date.BuildDateString("w D"));
                Assert.Equal("04:05:06", date.BuildDateString("H:m:s"));
                Assert.Equal("2021/02", date.BuildDateString("yyyy/MM"));
                Assert.Equal(string.Empty, date.BuildDateString(null));
                Assert.Equal("Invalid format string", date.BuildDateString("'open"));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = saved;
            }
        }
    }
}
