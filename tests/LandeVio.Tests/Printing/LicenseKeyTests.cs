using App.Printing;
using Xunit;

namespace LandeVio.Tests.Printing
{
    public class LicenseKeyTests
    {
        [Theory]
        [InlineData("", "BadFormat")]
        [InlineData("  ABCD-1234  ", "BadFormat")]
        [InlineData("AAAA-AAAA-AAAA-AAAA-AAAA-AAAA-A", "BadFormat")]
        [InlineData("ABCDE-ABCDE-ABCDE-ABCDE-ABCDE", "BadDashSpacing")]
        [InlineData("ABCD+EFGH+IJKL+MNOP+QRST+UVWX", "BadDashSpacing")]
        public void MalformedKeyIsRejected(string key, string expected)
        {
            var info = new LicenseValidator().Validate(key);

            Assert.Equal(expected, info.Status.ToString());
            Assert.False(info.IsValid);
        }
    }
}
