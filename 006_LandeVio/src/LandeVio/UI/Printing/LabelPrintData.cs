/*
 * Holds the settings for one label print run as plain settable properties. There is no logic
 * beyond the constructor defaults. Table links the run to a table view model, and JobHeader and
 * PageHeader carry raw bytes.
 */
using LandeVio.UI.Modules.Core.ViewModels;

namespace LandeVio.UI.Printing
{
    public sealed class LabelPrintData
    {
        public int Start { get; set; }
        public int Stop { get; set; }
        public int[] Rows { get; set; }
        public int Current { get; set; }
        public int Sets { get; set; }
        public int Labels { get; set; }

        public int NumberEach { get; set; }
        public PrintMode PrintMode { get; set; }
        public int SkipCount { get; set; }
        public int MaxSkip { get; set; }

        public bool PrintLater { get; set; }
        public PrintDataFlags Flags { get; set; }
        public ITableViewModel Table { get; set; }

        public int TotalLabels { get; set; }
        public int PrintedLabelCount { get; set; }
        public bool MorePages { get; set; }

        public int CurrentSet { get; set; }
        public byte[] JobHeader { get; set; }
        public byte[] PageHeader { get; set; }
        public int TotalPages { get; set; }
        public PrintCutOperation PrintCutOperation { get; set; }

        /// <summary>
        /// The defaults describe a one-row run: Start and Stop are both 1, with one set, one label,
        /// one of each, no skipping, one page and nothing printed yet.
        /// </summary>
        public LabelPrintData()
        {
            Start = 1;
            Stop = 1;
            Current = 0;
            // Rows starts as an empty array rather than null, so its Length can be read before
            // rows are assigned.
            Rows = new int[0];
            Sets = 1;
            CurrentSet = 1;
            Labels = 1;
            NumberEach = 1;
            SkipCount = 0;
            MaxSkip = 0;
            TotalLabels = 1;
            TotalPages = 1;
            PrintedLabelCount = 0;
            MorePages = false;
            this.PrintCutOperation = PrintCutOperation.Ignore;
            // Three flags are combined by default, while Table, JobHeader and PageHeader stay
            // null.
            Flags = PrintDataFlags.Direct | PrintDataFlags.Pages | PrintDataFlags.LabelSaver;
        }
    }
}
