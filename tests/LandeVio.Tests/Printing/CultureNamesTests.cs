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

        // The options dialog parses the culture setting; nothing sets it before the first open.
        [Fact]
        public void CultureSettingDefaultParses()
        {
            var culture = (string)LandeVio.UI.Properties.Settings.Default.Properties["Culture"].DefaultValue;

            Assert.Equal(Cultures.EnglishUS, CultureNames.ParseCulture(culture));
        }

        [Fact]
        public void NameInOtherCaseIsRejected()
        {
            Assert.Throws<ArgumentOutOfRangeException>(() => CultureNames.ParseCulture("EN-GB"));
        }
    }
}
