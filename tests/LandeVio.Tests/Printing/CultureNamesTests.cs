using System;
using App.Printing;
using Xunit;

namespace LandeVio.Tests.Printing
{
    public class CultureNamesTests
    {
        [Fact]
        public void EveryCultureRoundTrips()
        {
            foreach (Cultures culture in Enum.GetValues(typeof(Cultures)))
            {
                Assert.Equal(culture, CultureNames.ParseCulture(CultureNames.GetCultureName(culture)));
            }
        }

        [Theory]
        [InlineData("EN-GB")]
        [InlineData("en")]
        public void UnknownNameIsRejected(string name)
        {
            Assert.Throws<ArgumentOutOfRangeException>(() => CultureNames.ParseCulture(name));
        }
    }
}
