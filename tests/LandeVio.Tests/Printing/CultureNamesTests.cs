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

        [Fact]
        public void NameInOtherCaseIsRejected()
        {
            Assert.Throws<ArgumentOutOfRangeException>(() => CultureNames.ParseCulture("EN-GB"));
        }
    }
}
