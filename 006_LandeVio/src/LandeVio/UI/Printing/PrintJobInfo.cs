/*
 * Describes one queued print job as string properties, each instance getting its own identifier.
 */
using System;

namespace LandeVio.UI.Printing
{
    public sealed class PrintJobInfo
    {
        public string Uid { get; private set; }

        public string Name { get; set; }

        public string Type { get; set; }

        public string Description { get; set; }

        public string PrinterName { get; set; }

        public string Path { get; set; }

        public PrintJobInfo()
        {
            // Uid comes from a new GUID and can't be set from outside.
            Uid = System.Guid.NewGuid().ToString();
            // Other strings start empty, not null.
            Name = Type = Description = PrinterName = Path = string.Empty;
        }
    }
}
