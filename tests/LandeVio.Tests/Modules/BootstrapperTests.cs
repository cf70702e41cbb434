using System;
using System.Collections.Specialized;
using System.Configuration;
using System.IO;
using LandeVio.UI;
using LandeVio.UI.Licensing;
using LandeVio.UI.Scripting;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Unity;
using Xunit;

namespace LandeVio.Tests.Modules
{
    public class BootstrapperTests
    {
        private static IUnityContainer Configure(NameValueCollection appSettings, ConnectionStringSettings connection = null)
        {
            var container = new UnityContainer();
            Bootstrapper.RegisterSettings(container, appSettings, connection);
            Bootstrapper.RegisterServices(container);
            return container;
        }

        // PrintModule resolves logRootName before it registers anything; the ribbon, tables,
        // options, script editor, macro dialog and printer resolve the folders by these names.
        [Theory]
        [InlineData("logRootName")]
        [InlineData("XmtFolder")]
        [InlineData("XmtSearchPath")]
        [InlineData("BasePath")]
        [InlineData("DataPath")]
        [InlineData("WorkingPath")]
        [InlineData("ImagePath")]
        [InlineData("PrintLaterPath")]
        [InlineData("ScriptPath")]
        [InlineData("ArchiveDirectory")]
        [InlineData("StartupDirectory")]
        public void NamedValuesTheModulesAskForResolve(string name)
        {
            var container = Configure(new NameValueCollection());

            Assert.False(string.IsNullOrEmpty(container.Resolve<string>(name)));
        }

        [Fact]
        public void FoldersDefaultUnderTheDocumentsAndTheSettingsFileWins()
        {
            var documents = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "LandeVio");
            var configured = Configure(new NameValueCollection { { "ImagePath", "%TEMP%" } });
            var defaults = Configure(new NameValueCollection());

            Assert.Equal(Path.Combine(documents, "Images"), defaults.Resolve<string>("ImagePath"));
            Assert.Equal(Environment.ExpandEnvironmentVariables("%TEMP%"), configured.Resolve<string>("ImagePath"));
        }

        // The script editor saves under BasePath and the macro dialog lists DataPath: a saved
        // script must show up in the list.
        [Fact]
        public void ScriptsAreSavedWhereTheMacroDialogLooks()
        {
            var container = Configure(new NameValueCollection());

            Assert.Equal(container.Resolve<string>("BasePath"), container.Resolve<string>("DataPath"));
        }

        [Fact]
        public void ConnectionSettingsComeFromTheSettingsFileOrADefault()
        {
            var configured = new ConnectionStringSettings("LandeVio", "Data Source=x.sdf", "System.Data.SqlServerCe.4.0");

            Assert.Same(configured, Configure(new NameValueCollection(), configured).Resolve<ConnectionStringSettings>());
            Assert.NotNull(Configure(new NameValueCollection()).Resolve<ConnectionStringSettings>().ProviderName);
        }

        [Fact]
        public void ServicesAreSingleInstances()
        {
            var container = Configure(new NameValueCollection());

            Assert.Same(container.Resolve<IEventAggregator>(), container.Resolve<IEventAggregator>());
            Assert.Same(container.Resolve<ILicenseManager>(), container.Resolve<ILicenseManager>());
            Assert.IsType<ScriptRunner>(container.Resolve<IScriptRunner>());
        }
    }
}
