using System;
using System.Collections.Specialized;
using System.Configuration;
using System.IO;
using LandeVio.UI;
using LandeVio.UI.Licensing;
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
        [InlineData("WorkingPath")]
        [InlineData("ImagePath")]
        [InlineData("PrintLaterPath")]
        [InlineData("ScriptPath")]
        [InlineData("ArchiveDirectory")]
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
            Assert.Equal(documents, defaults.Resolve<string>("logRootName"));
            Assert.Equal(Environment.ExpandEnvironmentVariables("%TEMP%"), configured.Resolve<string>("ImagePath"));
        }

        // The options dialog registers a new script or working folder; the script editor
        // (BasePath), the macro dialog (DataPath) and the file dialogs must use it from then on;
        // print-later files are archived in its print-later folder; images are browsed in its image folder.
        [Theory]
        [InlineData("ScriptPath", "BasePath")]
        [InlineData("ScriptPath", "DataPath")]
        [InlineData("WorkingPath", "StartPath")]
        [InlineData("WorkingPath", "StartupDirectory")]
        [InlineData("PrintLaterPath", "ArchiveDirectory")]
        [InlineData("ImagePath", "BrowseDirectory")]
        public void FoldersFollowWhatTheOptionsDialogSets(string setName, string readName)
        {
            var container = Configure(new NameValueCollection());

            container.RegisterInstance<string>(setName, "chosen");

            Assert.Equal("chosen", container.Resolve<string>(readName));
        }

        // Events reach their subscribers only through the one aggregator, and a licence key set
        // in the dialog is seen by the ribbon only through the one licence manager.
        [Fact]
        public void ServicesAreSingleInstances()
        {
            var container = Configure(new NameValueCollection());

            Assert.Same(container.Resolve<IEventAggregator>(), container.Resolve<IEventAggregator>());
            Assert.Same(container.Resolve<ILicenseManager>(), container.Resolve<ILicenseManager>());
        }
    }
}
