using App.Printing;
using Xunit;

namespace LandeVio.Tests.Printing
{
    public class LicenseKeyTests
    {
        [Theory]
        [InlineData("AAAA-AAAA-AAAA-AAAA-AAAA-AAAA-A", "BadFormat")]
        [InlineData("  ABCDE-ABCDE-ABCDE-ABCDE-ABCDE  ", "BadDashSpacing")]
        public void MalformedKeyIsRejected(string key, string expected)
        {
            var info = new LicenseValidator().Validate(key);

            Assert.Equal(expected, info.Status.ToString());
            Assert.False(info.IsValid);
        }
    }
}
