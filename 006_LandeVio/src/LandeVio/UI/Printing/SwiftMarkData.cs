namespace LandeVio.UI.Printing
{
    /// <summary>
    /// Texts sent as the job header to SwiftMark printers; UseSwiftMark is set once the selected
    /// queue is recognized as one.
    /// </summary>
    public sealed class SwiftMarkData
    {
        public bool UseSwiftMark { get; set; }

        public string Timestamp { get; set; }

        public string FileName { get; set; }

        public string Header { get; set; }

        public string LabelCount { get; set; }
    }
}
