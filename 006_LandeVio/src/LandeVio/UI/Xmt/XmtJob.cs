namespace LandeVio.UI.Xmt
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;

    /// <summary>
    /// One marker of an embosser job file: the marker (machine or user design), the printer, and
    /// its rows of front and reverse side column texts, each row with its number of copies.
    /// </summary>
    public sealed class XmtJob
    {
        private readonly List<XmtRow> _rows = new List<XmtRow>();

        public XmtJob(string marker, string printer, MarkerType markerType, string options, bool bareTree)
        {
            Marker = marker ?? string.Empty;
            Printer = printer;
            MarkerType = markerType;
            BareTree = bareTree;
            ParseOptions(options ?? string.Empty);
        }

        public string Marker { get; private set; }

        public string Printer { get; private set; }

        public MarkerType MarkerType { get; private set; }

        public bool BareTree { get; private set; }

        public string FontFamilyName { get; private set; }

        public int FontSize { get; private set; }

        public bool IsBold { get; private set; }

        public bool IsUnderline { get; private set; }

        public IList<XmtRow> Rows
        {
            get { return _rows; }
        }

        /// <summary>
        /// The widest front side of all rows.
        /// </summary>
        public int ColumnCount
        {
            get { return MaxCount(r => r.Columns.Count); }
        }

        /// <summary>
        /// The widest reverse side of all rows.
        /// </summary>
        public int ReverseSideColumnCount
        {
            get { return MaxCount(r => r.ReverseSideColumns.Count); }
        }

        public bool IsDoubleSided
        {
            get { return ReverseSideColumnCount > 0; }
        }

        public void AddRow(int copies)
        {
            _rows.Add(new XmtRow(copies));
        }

        public void AddColumn(string text)
        {
            CurrentRow.Columns.Add(text);
        }

        public void AddReverseSideColumn(string text)
        {
            CurrentRow.ReverseSideColumns.Add(text);
        }

        private XmtRow CurrentRow
        {
            get
            {
                if (_rows.Count == 0)
                {
                    throw new InvalidOperationException("A copies record must come before the column records.");
                }
                return _rows[_rows.Count - 1];
            }
        }

        private int MaxCount(Func<XmtRow, int> count)
        {
            var max = 0;
            foreach (var row in _rows)
            {
                max = Math.Max(max, count(row));
            }
            return max;
        }

        /// <summary>
        /// The marker options name the font: its family first, then optionally a point size and
        /// the flags BOLD and UNDERLINE, separated by commas or '|'.
        /// </summary>
        private void ParseOptions(string options)
        {
            var parts = options.Split(new[] { ',', '|' }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < parts.Length; i++)
            {
                var part = parts[i].Trim();
                int size;
                if (i == 0)
                {
                    FontFamilyName = part;
                }
                else if (int.TryParse(part, NumberStyles.Integer, CultureInfo.InvariantCulture, out size))
                {
                    FontSize = size;
                }
                else if (string.Equals(part, "BOLD", StringComparison.OrdinalIgnoreCase))
                {
                    IsBold = true;
                }
                else if (string.Equals(part, "UNDERLINE", StringComparison.OrdinalIgnoreCase))
                {
                    IsUnderline = true;
                }
            }
        }
    }

    /// <summary>
    /// One row of a job: copies and the front/reverse column texts.
    /// </summary>
    public sealed class XmtRow
    {
        public XmtRow(int copies)
        {
            Copies = copies;
            Columns = new List<string>();
            ReverseSideColumns = new List<string>();
        }

        public int Copies { get; private set; }

        public IList<string> Columns { get; private set; }

        public IList<string> ReverseSideColumns { get; private set; }
    }
}
