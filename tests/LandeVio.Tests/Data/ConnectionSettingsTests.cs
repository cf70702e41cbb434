using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using LandeVio.UI;
using Xunit;

namespace LandeVio.Tests.Data
{
    public class ConnectionSettingsTests
    {
        private static XDocument ProgramConfig()
        {
            var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (!File.Exists(Path.Combine(dir.FullName, "006_LandeVio", "app.config")))
            {
                dir = dir.Parent;
            }
            return XDocument.Load(Path.Combine(dir.FullName, "006_LandeVio", "app.config"));
        }

        // The bootstrapper reads the main and the automation connection by name; each must be in the
        // program's settings file with a provider that the file declares.
        [Theory]
        [InlineData(Bootstrapper.ConnectionStringName)]
        [InlineData(Bootstrapper.AutomationConnectionStringName)]
        public void ProgramSettingsFileHoldsTheConnectionsTheBootstrapperReads(string name)
        {
            var config = ProgramConfig();
            var connection = config.Descendants("connectionStrings").Elements("add").Single(e => (string)e.Attribute("name") == name);
            var provider = (string)connection.Attribute("providerName");

            Assert.Contains(config.Descendants("DbProviderFactories").Elements("add"), e => (string)e.Attribute("invariant") == provider);
        }
    }
}
