using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using System.Xml.Linq;
using LandeVio.Core;
using LandeVio.Core.Extensions;
using LandeVio.UI.Core;
using Strings = LandeVio.UI.Core.Resources.Strings;
using Encoding = System.Text.Encoding;

namespace LandeVio.Controls
{
    /// <summary>
    /// Address of the selected range: "A1", "A1:C4", "B:B" for whole columns, "2:3" for whole rows
    /// (rows one based).
    /// </summary>
    public sealed class RangeSelectionChangedEventArgs : EventArgs
    {
        public RangeSelectionChangedEventArgs(string address)
        {
            Address = address;
        }

        public string Address { get; private set; }
    }

    /// <summary>
    /// The editable data table: active cell and selection, typed columns (count, cut, template,
    /// image, XMT columns), protection with a password, clipboard, the attached design and the
    /// database connection kept with the file. Rows and columns are zero based.
    /// </summary>
    public sealed partial class SpreadsheetControl
    {
        private const double CharacterWidth = 8.0;
        private static readonly Style WrapStyle = CreateWrapStyle();

        private readonly Dictionary<int, ColumnTypes> columnTypes = new Dictionary<int, ColumnTypes>();
        private readonly Dictionary<int, int> columnWidths = new Dictionary<int, int>();
        private string attachedDesignPath = string.Empty;
        private ConnectionParams connection;
        private string protectionHash;
        private bool wrapText;
        private int minimumRows;
        private int minimumColumns;
        // Above zero while data comes from a load, import or refresh rather than from an edit.
        private int refreshing;
        private bool notifyPending;
        private bool selectingColumn;
        private ValueChangedReason pendingReason;
        private int activeRow = -1;
        private string copiedAddress;
        private List<List<string>> copiedCells;

        public event EventHandler<RangeSelectionChangedEventArgs> RangeSelectionChanged;
        public event EventHandler<ActiveRowColumnValueChangedEventArgs> ActiveRowColumnValueChanged;
        public event EventHandler<CellItemSelectionEventArgs> CellItemSelectionRequested;
        public event EventHandler<PreviewTemplateEventArgs> CellPreviewTemplateRequested;

        private void HookSheet()
        {
            SelectionUnit = DataGridSelectionUnit.CellOrRowHeader;
            CanUserReorderColumns = false;
            CanUserDeleteRows = false;
            LoadingRow += (s, e) => e.Row.Header = (e.Row.GetIndex() + 1).ToString(CultureInfo.InvariantCulture);
            AutoGeneratingColumn += (s, e) => ApplyColumnLook(e.Column, table.Columns.IndexOf(e.PropertyName));
            CurrentCellChanged += OnCurrentCellChanged;
            SelectedCellsChanged += (s, e) => OnRangeSelectionChanged();
            MouseDoubleClick += OnCellDoubleClick;
            AddHandler(ButtonBase.ClickEvent, new RoutedEventHandler(OnColumnHeaderClick));
            table.ColumnChanged += (s, e) => NotifyCellsChanged();
            table.RowDeleted += (s, e) => NotifyCellsChanged();
        }

        #region Size, rows and cells

        /// <summary>Rows kept in the sheet even when empty, so there are cells to type into.</summary>
        public int MinimumRows
        {
            get { return minimumRows; }
            set { minimumRows = value; EnsureSize(value, 0); }
        }

        /// <summary>Columns kept in the sheet even when empty.</summary>
        public int MinimumColumns
        {
            get { return minimumColumns; }
            set { minimumColumns = value; EnsureSize(0, value); }
        }

        /// <summary>Removes all cell values (column types and metadata stay); callable from any thread.</summary>
        public void ClearSheet()
        {
            if (!Dispatcher.CheckAccess())
            {
                Dispatcher.Invoke(new Action(ClearSheet));
                return;
            }
            refreshing++;
            try
            {
                ClearCells();
                EnsureSize(minimumRows, minimumColumns);
            }
            finally
            {
                refreshing--;
            }
        }

        /// <summary>Writes the cells into the given row (zero based), starting at the given column; callable from any thread.</summary>
        public void FillRow(int row, IEnumerable<string> cells, int column)
        {
            if (!Dispatcher.CheckAccess())
            {
                List<string> copy = cells == null ? null : cells.ToList();
                Dispatcher.Invoke(new Action(() => FillRow(row, copy, column)));
                return;
            }
            refreshing++;
            try
            {
                WriteRow(row, cells, column);
            }
            finally
            {
                refreshing--;
            }
        }

        private void EnsureSize(int rows, int columns)
        {
            bool newColumns = table.Columns.Count < columns;
            if (newColumns)
            {
                ItemsSource = null;
                while (table.Columns.Count < columns)
                {
                    table.Columns.Add(ColumnName(table.Columns.Count), typeof(string));
                }
            }
            while (table.Rows.Count < rows)
            {
                table.Rows.Add(table.NewRow());
            }
            if (newColumns)
            {
                ItemsSource = table.DefaultView;
            }
        }

        public void SetCellValue(int row, int column, string value)
        {
            EnsureSize(row + 1, column + 1);
            table.Rows[row][column] = value ?? string.Empty;
        }

        /// <summary>Puts the value (e.g. a chosen file path) into the active cell.</summary>
        public void SetSelectedCellValue(string value)
        {
            CancelEdit();
            SetCellValue(SelectedRowNumber, SelectColumnNumber, value);
        }

        public string GetRowValueForColumn(int row, int column)
        {
            if (row < 0 || column < 0 || row >= table.Rows.Count || column >= table.Columns.Count)
            {
                return string.Empty;
            }
            return table.Rows[row][column] as string ?? string.Empty;
        }

        public string GetActiveRowValueForColumn(int column)
        {
            return GetRowValueForColumn(SelectedRowNumber, column);
        }

        /// <summary>Column number of an address such as "B", "B7" or "B:B"; -1 when it names no column.</summary>
        public int GetColumnNumberForAddress(string address)
        {
            string letters = new string((address ?? string.Empty).Trim().TakeWhile(char.IsLetter).ToArray()).ToUpperInvariant();
            int value = 0;
            foreach (char c in letters)
            {
                value = value * 26 + (c - 'A' + 1);
            }
            return value - 1;
        }

        /// <summary>Rows holding at least one non-empty cell.</summary>
        public int[] UsedRows()
        {
            return Enumerable.Range(0, table.Rows.Count)
                .Where(r => table.Rows[r].ItemArray.Any(v => !string.IsNullOrEmpty(v as string)))
                .ToArray();
        }

        /// <summary>One past the last used row.</summary>
        public int RowCount
        {
            get
            {
                int[] used = UsedRows();
                return used.Length == 0 ? 0 : used[used.Length - 1] + 1;
            }
        }

        /// <summary>Used rows from start to end, both included.</summary>
        public int[] RangeRows(int start, int end)
        {
            return UsedRows().Where(r => r >= start && r <= end).ToArray();
        }

        public void InsertRows(int row, int count)
        {
            EnsureSize(Math.Max(table.Rows.Count, row) + count, 0);
            for (int r = table.Rows.Count - 1; r >= row + count; r--)
            {
                table.Rows[r].ItemArray = table.Rows[r - count].ItemArray;
            }
            ClearRows(row, Math.Min(row + count, table.Rows.Count));
        }

        public void DeleteRows(int row, int count)
        {
            for (int r = row; r < table.Rows.Count; r++)
            {
                if (r + count < table.Rows.Count)
                {
                    table.Rows[r].ItemArray = table.Rows[r + count].ItemArray;
                }
            }
            ClearRows(Math.Max(row, table.Rows.Count - count), table.Rows.Count);
        }

        private void ClearRows(int from, int to)
        {
            for (int r = from; r < to; r++)
            {
                table.Rows[r].ItemArray = Enumerable.Repeat<object>(string.Empty, table.Columns.Count).ToArray();
            }
        }

        /// <summary>Moves the cells, column types and widths from the column on to the right.</summary>
        public void InsertColumns(int column, int count)
        {
            EnsureSize(0, Math.Max(table.Columns.Count, column) + count);
            ShiftColumns(column, count);
        }

        /// <summary>Moves the cells, column types and widths right of the deleted columns to the left.</summary>
        public void DeleteColumns(int column, int count)
        {
            ShiftColumns(column, -count);
        }

        private void ShiftColumns(int column, int delta)
        {
            int columns = table.Columns.Count;
            foreach (DataRow row in table.Rows)
            {
                object[] items = row.ItemArray;
                object[] shifted = new object[columns];
                for (int c = 0; c < columns; c++)
                {
                    int source = c < column ? c : c - delta;
                    bool inserted = delta > 0 && c >= column && c < column + delta;
                    shifted[c] = !inserted && source < columns ? items[source] : string.Empty;
                }
                row.ItemArray = shifted;
            }
            ShiftKeys(columnTypes, column, delta);
            ShiftKeys(columnWidths, column, delta);
            RefreshColumnLooks();
        }

        private static void ShiftKeys<T>(Dictionary<int, T> map, int column, int delta)
        {
            var moved = map.Where(p => p.Key >= column).ToList();
            moved.ForEach(p => map.Remove(p.Key));
            foreach (var pair in moved)
            {
                if (pair.Key + delta >= column)
                {
                    map[pair.Key + delta] = pair.Value;
                }
            }
        }

        #endregion

        #region Active cell and selection

        public int SelectedRowNumber
        {
            get { return CurrentCell.IsValid ? Math.Max(0, Items.IndexOf(CurrentCell.Item)) : 0; }
        }

        public int SelectColumnNumber
        {
            get { return CurrentCell.IsValid ? Math.Max(0, Columns.IndexOf(CurrentCell.Column)) : 0; }
        }

        public int CurrentRow
        {
            get { return SelectedRowNumber; }
        }

        /// <summary>Rows selected as a whole (by their row header).</summary>
        public int[] SelectedRows()
        {
            return SelectedCoordinates().GroupBy(c => c.Item1)
                .Where(g => g.Select(c => c.Item2).Distinct().Count() == Columns.Count)
                .Select(g => g.Key).OrderBy(r => r).ToArray();
        }

        /// <summary>Makes the cell the active (and only selected) cell and brings it into view.</summary>
        public void MoveActiveCell(int row, int column)
        {
            EnsureSize(row + 1, column + 1);
            if (row >= Items.Count || column >= Columns.Count)
            {
                return;
            }
            var cell = new DataGridCellInfo(Items[row], Columns[column]);
            SelectedCells.Clear();
            CurrentCell = cell;
            SelectedCells.Add(cell);
            ScrollIntoView(Items[row], Columns[column]);
        }

        private IEnumerable<Tuple<int, int>> SelectedCoordinates()
        {
            return SelectedCells.Where(c => c.IsValid)
                .Select(c => Tuple.Create(Items.IndexOf(c.Item), Columns.IndexOf(c.Column)))
                .Where(c => c.Item1 >= 0 && c.Item2 >= 0);
        }

        /// <summary>Bounding box of the selection (first row, first column, last row, last column); the active cell when nothing is selected.</summary>
        private int[] SelectedRange()
        {
            var cells = SelectedCoordinates().ToList();
            if (cells.Count == 0)
            {
                return new[] { SelectedRowNumber, SelectColumnNumber, SelectedRowNumber, SelectColumnNumber };
            }
            return new[] { cells.Min(c => c.Item1), cells.Min(c => c.Item2), cells.Max(c => c.Item1), cells.Max(c => c.Item2) };
        }

        private string SelectionAddress()
        {
            int[] range = SelectedRange();
            int selected = SelectedCoordinates().Count();
            bool block = selected == (range[2] - range[0] + 1) * (range[3] - range[1] + 1);
            if (block && range[0] == 0 && range[2] == Items.Count - 1 && Items.Count > 1)
            {
                return ColumnName(range[1]) + ":" + ColumnName(range[3]);
            }
            if (block && range[1] == 0 && range[3] == Columns.Count - 1 && Columns.Count > 1)
            {
                return (range[0] + 1).ToString(CultureInfo.InvariantCulture) + ":" + (range[2] + 1).ToString(CultureInfo.InvariantCulture);
            }
            string first = CellAddress(range[0], range[1]);
            return range[0] == range[2] && range[1] == range[3] ? first : first + ":" + CellAddress(range[2], range[3]);
        }

        private static string CellAddress(int row, int column)
        {
            return ColumnName(column) + (row + 1).ToString(CultureInfo.InvariantCulture);
        }

        private void OnRangeSelectionChanged()
        {
            var handler = RangeSelectionChanged;
            if (handler != null && !selectingColumn)
            {
                handler(this, new RangeSelectionChangedEventArgs(SelectionAddress()));
            }
        }

        private void OnCurrentCellChanged(object sender, EventArgs e)
        {
            int row = SelectedRowNumber;
            if (row != activeRow)
            {
                activeRow = row;
                RaiseActiveRow(ValueChangedReason.SelectionChanged);
            }
        }

        /// <summary>A click on a column header selects the whole column.</summary>
        private void OnColumnHeaderClick(object sender, RoutedEventArgs e)
        {
            var header = e.OriginalSource as DataGridColumnHeader;
            if (header == null || header.Column == null || Items.Count == 0)
            {
                return;
            }
            selectingColumn = true;
            try
            {
                SelectedCells.Clear();
                CurrentCell = new DataGridCellInfo(Items[0], header.Column);
                foreach (object item in Items)
                {
                    SelectedCells.Add(new DataGridCellInfo(item, header.Column));
                }
            }
            finally
            {
                selectingColumn = false;
            }
            OnRangeSelectionChanged();
        }

        /// <summary>
        /// A double click on a cell of an image or template column asks for a file; with Ctrl held,
        /// a filled template cell asks for a preview of its template instead.
        /// </summary>
        private void OnCellDoubleClick(object sender, MouseButtonEventArgs e)
        {
            DependencyObject source = e.OriginalSource as DependencyObject;
            while (source != null && !(source is DataGridCell))
            {
                source = source is Visual ? VisualTreeHelper.GetParent(source) : LogicalTreeHelper.GetParent(source);
            }
            if (source == null || !CurrentCell.IsValid || ProtectContents)
            {
                return;
            }
            ColumnTypes type = GetColumnType(SelectColumnNumber);
            string value = GetActiveRowValueForColumn(SelectColumnNumber);
            if (type == ColumnTypes.Template && (Keyboard.Modifiers & ModifierKeys.Control) != 0 && value.Length > 0)
            {
                e.Handled = true;
                var preview = CellPreviewTemplateRequested;
                if (preview != null)
                {
                    preview(this, new PreviewTemplateEventArgs(value));
                }
                return;
            }
            if (type == ColumnTypes.Image || type == ColumnTypes.Template)
            {
                e.Handled = true;
                CancelEdit();
                var select = CellItemSelectionRequested;
                if (select != null)
                {
                    select(this, new CellItemSelectionEventArgs(type == ColumnTypes.Image ? CellItemSelectionType.Image : CellItemSelectionType.Template));
                }
            }
        }

        /// <summary>Cell changes are reported once for the active row after the batch that made them.</summary>
        private void NotifyCellsChanged()
        {
            var reason = refreshing > 0 ? ValueChangedReason.TableDataRefreshed : ValueChangedReason.DirtyState;
            if (notifyPending)
            {
                if (reason == ValueChangedReason.DirtyState)
                {
                    pendingReason = reason;
                }
                return;
            }
            notifyPending = true;
            pendingReason = reason;
            Dispatcher.BeginInvoke(DispatcherPriority.Background, new Action(() =>
            {
                notifyPending = false;
                RaiseActiveRow(pendingReason);
            }));
        }

        private void RaiseActiveRow(ValueChangedReason reason)
        {
            var handler = ActiveRowColumnValueChanged;
            if (handler == null)
            {
                return;
            }
            int row = SelectedRowNumber;
            for (int c = 0; c < table.Columns.Count; c++)
            {
                handler(this, new ActiveRowColumnValueChangedEventArgs(ColumnName(c), GetRowValueForColumn(row, c), reason));
            }
        }

        #endregion

        #region Column types and look

        public void SetColumnType(int column, ColumnTypes type)
        {
            if (type == ColumnTypes.Text)
            {
                columnTypes.Remove(column);
            }
            else
            {
                columnTypes[column] = type;
            }
            EnsureSize(0, column + 1);
            RefreshColumnLooks();
        }

        private ColumnTypes GetColumnType(int column)
        {
            ColumnTypes type;
            return columnTypes.TryGetValue(column, out type) ? type : ColumnTypes.Text;
        }

        /// <summary>Width in characters.</summary>
        public void SetColumnWidth(int column, int width)
        {
            columnWidths[column] = width;
            RefreshColumnLooks();
        }

        public bool WrapText
        {
            get { return wrapText; }
            set { wrapText = value; RefreshColumnLooks(); }
        }

        public string CountColumnAddress { get { return ColumnAddress(ColumnTypes.Count); } }
        public string CutColumnAddress { get { return ColumnAddress(ColumnTypes.Cut); } }
        public string TemplateColumnAddress { get { return ColumnAddress(ColumnTypes.Template); } }
        public string XmtStandardProductColumnAddress { get { return ColumnAddress(ColumnTypes.XmtStandardProduct); } }
        public string XmtUserDefinedProductColumnAddress { get { return ColumnAddress(ColumnTypes.XmtUserDefinedProduct); } }
        public string XmtElementCountColumnAddress { get { return ColumnAddress(ColumnTypes.XmtElementCount); } }
        public string XmtFontFamilyColumnAddress { get { return ColumnAddress(ColumnTypes.XmtFontFamily); } }
        public string XmtFontSizeColumnAddress { get { return ColumnAddress(ColumnTypes.XmtFontSize); } }
        public string XmtReverseSideElementCountColumnAddress { get { return ColumnAddress(ColumnTypes.XmtReverseSideElementCount); } }
        public string XmtReverseSideDataColumnAddress { get { return ColumnAddress(ColumnTypes.XmtReverseSideDataStart); } }

        /// <summary>Rows with a mark in the cut column.</summary>
        public IEnumerable<int> CutRows
        {
            get
            {
                int column = FirstColumnOf(ColumnTypes.Cut);
                return UsedRows().Where(r => column >= 0 && GetRowValueForColumn(r, column).Trim().Length > 0).ToList();
            }
        }

        /// <summary>The template files named in the template column.</summary>
        public IEnumerable<Uri> Templates
        {
            get
            {
                var result = new List<Uri>();
                foreach (string value in ColumnValues(ColumnTypes.Template))
                {
                    Uri uri;
                    if (Uri.TryCreate(value, UriKind.Absolute, out uri))
                    {
                        result.Add(uri);
                    }
                }
                return result;
            }
        }

        public IEnumerable<string> XmtTemplates { get { return ColumnValues(ColumnTypes.XmtStandardProduct); } }

        public IEnumerable<string> XmtDesigns { get { return ColumnValues(ColumnTypes.XmtUserDefinedProduct); } }

        private int FirstColumnOf(ColumnTypes type)
        {
            var columns = columnTypes.Where(p => p.Value == type).Select(p => p.Key).OrderBy(c => c).ToList();
            return columns.Count == 0 ? -1 : columns[0];
        }

        private string ColumnAddress(ColumnTypes type)
        {
            int column = FirstColumnOf(type);
            return column < 0 ? string.Empty : ColumnName(column) + ":" + ColumnName(column);
        }

        private List<string> ColumnValues(ColumnTypes type)
        {
            int column = FirstColumnOf(type);
            if (column < 0)
            {
                return new List<string>();
            }
            return UsedRows().Select(r => GetRowValueForColumn(r, column).Trim()).Where(v => v.Length > 0).Distinct().ToList();
        }

        private void RefreshColumnLooks()
        {
            for (int i = 0; i < Columns.Count; i++)
            {
                ApplyColumnLook(Columns[i], i);
            }
        }

        private void ApplyColumnLook(DataGridColumn column, int index)
        {
            ColumnTypes type = GetColumnType(index);
            column.Header = type == ColumnTypes.Text ? ColumnName(index) : ColumnName(index) + " (" + type + ")";
            int width;
            if (columnWidths.TryGetValue(index, out width))
            {
                column.Width = new DataGridLength(Math.Max(1, width) * CharacterWidth);
            }
            var textColumn = column as DataGridTextColumn;
            if (textColumn != null)
            {
                if (wrapText)
                {
                    textColumn.ElementStyle = WrapStyle;
                }
                else
                {
                    textColumn.ClearValue(DataGridBoundColumn.ElementStyleProperty);
                }
            }
        }

        private static Style CreateWrapStyle()
        {
            var style = new Style(typeof(TextBlock));
            style.Setters.Add(new Setter(TextBlock.TextWrappingProperty, TextWrapping.Wrap));
            style.Seal();
            return style;
        }

        #endregion

        #region Protection and metadata

        public bool ProtectContents
        {
            get { return protectionHash != null; }
        }

        /// <summary>Locks the cells against editing; a table already locked keeps its first password.</summary>
        public void Protect(string password)
        {
            if (ProtectContents)
            {
                return;
            }
            CancelEdit();
            protectionHash = Hash(password);
            IsReadOnly = true;
        }

        /// <summary>Unlocks the cells when the password is the one they were locked with.</summary>
        public bool Unprotect(string password)
        {
            if (!ProtectContents || protectionHash != Hash(password))
            {
                return false;
            }
            protectionHash = null;
            IsReadOnly = false;
            return true;
        }

        private static string Hash(string password)
        {
            using (var sha = SHA256.Create())
            {
                byte[] hash = sha.ComputeHash(Encoding.UTF8.GetBytes(password ?? string.Empty));
                return string.Concat(hash.Select(b => b.ToString("x2", CultureInfo.InvariantCulture)));
            }
        }

        public string GetAttachedDesignPathMetadata()
        {
            return attachedDesignPath;
        }

        public void SetAttachedDesignPathMetadata(string path)
        {
            attachedDesignPath = path ?? string.Empty;
        }

        /// <summary>The database connection saved with the table, or null.</summary>
        public ConnectionParams GetConnectionParameters()
        {
            return connection;
        }

        public void SetConnectionMetadata(ConnectionParams parameters)
        {
            connection = parameters;
        }

        #endregion

        #region Clipboard

        /// <summary>Puts the selected cells on the clipboard as tab separated text, marked with the range address.</summary>
        public void CopyRangeToClipboard()
        {
            int[] range = SelectedRange();
            copiedCells = new List<List<string>>();
            for (int r = range[0]; r <= range[2]; r++)
            {
                var cells = new List<string>();
                for (int c = range[1]; c <= range[3]; c++)
                {
                    cells.Add(GetRowValueForColumn(r, c));
                }
                copiedCells.Add(cells);
            }
            copiedAddress = SelectionAddress();
            var data = new DataObject();
            data.SetText(string.Join(Environment.NewLine, copiedCells.Select(cells => string.Join("\t", cells))));
            data.SetData(Strings.General.ClipboardFormat, copiedAddress);
            Clipboard.SetDataObject(data, true);
        }

        public void CutRangeToClipboard()
        {
            CopyRangeToClipboard();
            int[] range = SelectedRange();
            for (int r = range[0]; r <= Math.Min(range[2], table.Rows.Count - 1); r++)
            {
                for (int c = range[1]; c <= Math.Min(range[3], table.Columns.Count - 1); c++)
                {
                    table.Rows[r][c] = string.Empty;
                }
            }
        }

        /// <summary>Pastes the clipboard text (tab separated cells, one row a line) at the selection.</summary>
        public void PasteClipboardText()
        {
            string text = Clipboard.GetText().Replace("\r\n", "\n").TrimEnd('\n');
            PasteCells(text.Split('\n').Select(line => line.Split('\t').ToList()).ToList());
        }

        public void PasteFromClipboard()
        {
            PasteClipboardText();
        }

        /// <summary>Pastes the cells copied from the given range of this sheet; another sheet's range comes as text.</summary>
        public void PasteRangeAddress(string address)
        {
            if (copiedCells != null && address == copiedAddress)
            {
                PasteCells(copiedCells);
                return;
            }
            PasteClipboardText();
        }

        private void PasteCells(List<List<string>> cells)
        {
            if (ProtectContents)
            {
                throw new InvalidOperationException("The table is locked.");
            }
            CancelEdit();
            int[] range = SelectedRange();
            for (int i = 0; i < cells.Count; i++)
            {
                WriteRow(range[0] + i, cells[i], range[1]);
            }
        }

        #endregion

        #region Files

        /// <summary>
        /// Saves the sheet: .csv as comma separated and .txt as tab separated text, any other name
        /// as the table's own XML with column types, widths, lock and metadata.
        /// </summary>
        public void SaveAs(string path)
        {
            CommitEdit(DataGridEditingUnit.Row, true);
            string extension = (Path.GetExtension(path) ?? string.Empty).ToLowerInvariant();
            if (extension == ".xls" || extension == ".xlsx")
            {
                throw new NotSupportedException("Excel workbooks cannot be written.");
            }
            int[] used = UsedRows();
            if (extension == ".csv" || extension == ".txt")
            {
                string delimiter = extension == ".csv" ? "," : "\t";
                int rows = RowCount;
                var lines = new List<string>();
                for (int r = 0; r < rows; r++)
                {
                    var cells = Enumerable.Range(0, LastUsedColumn(r) + 1).Select(c => Quote(GetRowValueForColumn(r, c), delimiter));
                    lines.Add(string.Join(delimiter, cells));
                }
                File.WriteAllLines(path, lines, Encoding.UTF8);
                return;
            }

            var root = new XElement("LandeVioTable",
                new XAttribute("wrapText", wrapText),
                new XElement("Design", attachedDesignPath));
            if (protectionHash != null)
            {
                root.Add(new XElement("Protection", protectionHash));
            }
            if (connection != null)
            {
                root.Add(new XElement("Connection",
                    new XAttribute("row", connection.Row),
                    new XAttribute("col", connection.Col),
                    new XAttribute("connectionString", connection.ConnectionString ?? string.Empty),
                    new XAttribute("table", connection.Table ?? string.Empty),
                    new XAttribute("includeColumnNames", connection.IncludeColumnNames),
                    new XAttribute("autoRefresh", connection.AutoRefresh),
                    new XAttribute("interval", connection.AutoRefreshInterval),
                    (connection.ColumnNames ?? Enumerable.Empty<string>()).Select(n => new XElement("ColumnName", n))));
            }
            foreach (int column in columnTypes.Keys.Union(columnWidths.Keys).OrderBy(c => c))
            {
                var element = new XElement("Column", new XAttribute("index", column), new XAttribute("type", GetColumnType(column)));
                if (columnWidths.ContainsKey(column))
                {
                    element.Add(new XAttribute("width", columnWidths[column]));
                }
                root.Add(element);
            }
            foreach (int r in used)
            {
                root.Add(new XElement("Row", new XAttribute("index", r),
                    Enumerable.Range(0, table.Columns.Count)
                        .Where(c => GetRowValueForColumn(r, c).Length > 0)
                        .Select(c => new XElement("Cell", new XAttribute("index", c), GetRowValueForColumn(r, c)))));
            }
            new XDocument(root).Save(path);
        }

        /// <summary>Loads a file written by SaveAs, replacing cells, column types, lock and metadata.</summary>
        public void LoadFromFile(string path)
        {
            string extension = (Path.GetExtension(path) ?? string.Empty).ToLowerInvariant();
            XElement root = extension == ".csv" || extension == ".txt" ? null : XDocument.Load(path).Root;
            refreshing++;
            try
            {
                CancelEdit();
                ClearCells();
                columnTypes.Clear();
                columnWidths.Clear();
                attachedDesignPath = string.Empty;
                connection = null;
                protectionHash = null;
                if (root == null)
                {
                    var separator = extension == ".csv" ? Seperators.Comma : Seperators.Tab;
                    int row = 0;
                    foreach (string line in File.ReadAllLines(path, Encoding.UTF8))
                    {
                        WriteRow(row++, line.ParseDelimited(TextQualifier.DoubleQuote, separator, null), 0);
                    }
                }
                else
                {
                    wrapText = (bool?)root.Attribute("wrapText") ?? false;
                    attachedDesignPath = (string)root.Element("Design") ?? string.Empty;
                    protectionHash = (string)root.Element("Protection");
                    XElement link = root.Element("Connection");
                    if (link != null)
                    {
                        connection = new ConnectionParams((int)link.Attribute("row"), (int)link.Attribute("col"),
                            (string)link.Attribute("connectionString"), (string)link.Attribute("table"),
                            link.Elements("ColumnName").Select(e => e.Value).ToList(),
                            (bool)link.Attribute("includeColumnNames"), (bool)link.Attribute("autoRefresh"),
                            (double)link.Attribute("interval"));
                    }
                    foreach (XElement column in root.Elements("Column"))
                    {
                        int index = (int)column.Attribute("index");
                        ColumnTypes type = (ColumnTypes)Enum.Parse(typeof(ColumnTypes), (string)column.Attribute("type"));
                        if (type != ColumnTypes.Text)
                        {
                            columnTypes[index] = type;
                        }
                        if (column.Attribute("width") != null)
                        {
                            columnWidths[index] = (int)column.Attribute("width");
                        }
                    }
                    foreach (XElement row in root.Elements("Row"))
                    {
                        var cells = row.Elements("Cell").ToDictionary(c => (int)c.Attribute("index"), c => c.Value);
                        int width = cells.Count == 0 ? 0 : cells.Keys.Max() + 1;
                        WriteRow((int)row.Attribute("index"), Enumerable.Range(0, width).Select(c => cells.ContainsKey(c) ? cells[c] : string.Empty), 0);
                    }
                    EnsureSize(0, columnTypes.Keys.Union(columnWidths.Keys).Select(c => c + 1).DefaultIfEmpty(0).Max());
                }
                EnsureSize(minimumRows, minimumColumns);
                IsReadOnly = ProtectContents;
                RefreshColumnLooks();
            }
            finally
            {
                refreshing--;
            }
        }

        private int LastUsedColumn(int row)
        {
            for (int c = table.Columns.Count - 1; c >= 0; c--)
            {
                if (GetRowValueForColumn(row, c).Length > 0)
                {
                    return c;
                }
            }
            return -1;
        }

        private static string Quote(string value, string delimiter)
        {
            if (value.Contains(delimiter) || value.Contains("\"") || value.Contains("\n"))
            {
                return "\"" + value.Replace("\"", "\"\"") + "\"";
            }
            return value;
        }

        #endregion
    }
}
