using System;
using System.Reflection;
using System.Runtime.Serialization;
using LandeVio.Doctor;
using Xunit;

namespace LandeVio.Tests.Doctor
{
    public class DoctorTests
    {
        [Fact]
        public void DiagnosticLogSurvivesAJsonRoundTrip()
        {
            var log = new DiagnosticLog { Version = "1.2.3.4", Body = "Proxy: none\r\n\"quoted\" \u00e9" };

            var json = JsonHelper.ToJson(log);
            var back = JsonHelper.FromJson<DiagnosticLog>(json);

            Assert.Contains("\"Version\":\"1.2.3.4\"", json);
            Assert.Equal(log.Version, back.Version);
            Assert.Equal(log.Body, back.Body);
        }

        [Theory]
        [InlineData("{\"Version\":")]
        [InlineData("not json")]
        public void BadJsonIsRefused(string json)
        {
            Assert.ThrowsAny<SerializationException>(() => JsonHelper.FromJson<DiagnosticLog>(json));
        }

        [Fact]
        public void LicenseGuardRefusesToStartWithThePlaceholderKey()
        {
            var guard = typeof(JsonHelper).Assembly.GetType("Bootstrap.LicenseGuard", true);
            var validate = guard.GetMethod("ValidateLicense", BindingFlags.Static | BindingFlags.NonPublic);

            var error = Assert.Throws<TargetInvocationException>(() => validate.Invoke(null, null)).InnerException;

            Assert.StartsWith("Excutable LandeVio.Doctor.exe has been modified. Will not run.  Exception information: ", error.Message);
        }
    }
}
