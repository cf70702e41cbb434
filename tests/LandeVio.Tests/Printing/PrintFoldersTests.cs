using System;
using System.Collections.Specialized;
using System.IO;
using LandeVio.UI;
using Microsoft.Practices.Unity;
using Xunit;

namespace LandeVio.Tests.Printing
{
    public class PrintFoldersTests
    {
        // The print log's folder name from the settings file lies under the user's documents,
        // not under whatever the working folder is.
        [Fact]
        public void PrintLogLiesUnderTheDocuments()
        {
            var container = new UnityContainer();
            Bootstrapper.RegisterSettings(container, new NameValueCollection { { "logRootName", "LandeVio" } }, null);

            Assert.Equal(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "LandeVio"), container.Resolve<string>("logRootName"));
        }

        // The options dialog registers a new print-later folder; print-later files are archived there.
        [Fact]
        public void PrintLaterFilesGoToTheOptionsPrintLaterFolder()
        {
            var container = new UnityContainer();
            Bootstrapper.RegisterSettings(container, new NameValueCollection(), null);

            container.RegisterInstance<string>(PathNames.PrintLaterPath, "chosen");

            Assert.Equal("chosen", container.Resolve<string>("ArchiveDirectory"));
        }
    }
}
