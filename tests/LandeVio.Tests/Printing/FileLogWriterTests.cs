using System;
using System.IO;
using App.Printing;
using Xunit;

namespace LandeVio.Tests.Printing
{
    public class FileLogWriterTests
    {
        // The log folder is made by the first entry; nothing else makes it.
        [Fact]
        public void EachJobAppendsOneLineAfterTheHeader()
        {
            var folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            try
            {
                var writer = new FileLogWriter(folder);
                writer.LogPrint("Printer A", "Template A", 5);
                writer.LogPrint("Printer B", "Template B", 7);

                var lines = File.ReadAllText(Path.Combine(folder, "EVMERIA_LOG.txt")).Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);

                Assert.Equal(3, lines.Length);
                Assert.StartsWith("Tarih\tSaat", lines[0]);
                Assert.EndsWith("\tTemplate A\tPrinter A\t5", lines[1]);
                Assert.EndsWith("\tTemplate B\tPrinter B\t7", lines[2]);
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }
    }
}
