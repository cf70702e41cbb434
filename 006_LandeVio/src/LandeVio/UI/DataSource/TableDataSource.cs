/*
 * Builds label text from up to five table columns. Each column slot owns a reference object that
 * is bound to a column name through the table data provider. GetText reads each bound value
 * through its reference and joins the non-empty values with the selected delimiter. It can then
 * wrap the result in printer field codes and upper-case it. The Uid delimiter swaps the joining
 * for a fixed identifier record built by GetUid. The flags passed in choose between column names
 * and row values, and between the active row and PrintRow. Dispose returns all five references to
 * the provider.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using LandeVio.UI.Table;

namespace LandeVio.UI.DataSource
{
    public sealed class TableDataSource : IDataSource, IDisposable
    {
        private readonly ITableDataProvider _tableDataProvider;
        /// <summary>
        /// Five identity keys, one per column slot. Slot n always pairs with TableColumn n and
        /// Refn, and all five are handed to RemoveReferences on disposal.
        /// </summary>
        private readonly List<object> _references = [new(), new(), new(), new(), new()];
        private bool _disposed;

        public TableDataSource(ITableDataProvider tableDataProvider)
        {
            _tableDataProvider = tableDataProvider;
            // Init runs here so the first column is already bound before any text is requested.
            Init();
        }

        #region [ Properties ]

        private object Ref1 => _references[0];

        private object Ref2 => _references[1];

        private object Ref3 => _references[2];

        private object Ref4 => _references[3];

        private object Ref5 => _references[4];

        public string TableColumn1 { get; set; }

        public string TableColumn2 { get; set; }

        public string TableColumn3 { get; set; }

        public string TableColumn4 { get; set; }

        public string TableColumn5 { get; set; }

        public Delimiter Delimiter { get; set; }

        public string UserDelimiter { get; set; }

        public bool ForceDelimiter { get; set; }

        public bool UpperCase { get; set; }

        /// <summary>
        /// Row index read only when the Print flag is set; otherwise the provider's active row is
        /// used.
        /// </summary>
        public int PrintRow { get; set; }

        #endregion

        #region [ Methods ]

        /// <summary>
        /// Takes a property name such as nameof(TableColumn2), not a column name, and binds that
        /// slot's reference to the property's current value. Unknown names are ignored. Call it
        /// after setting a TableColumn property so the reference follows the new column.
        /// </summary>
        public void ChangeColumnForReference(string tableColumn)
        {
            switch (tableColumn)
            {
                case nameof(TableColumn1):
                    _ = _tableDataProvider.ChangeColumnForReference(Ref1, TableColumn1);
                    break;

                case nameof(TableColumn2):
                    _ = _tableDataProvider.ChangeColumnForReference(Ref2, TableColumn2);
                    break;

                case nameof(TableColumn3):
                    _ = _tableDataProvider.ChangeColumnForReference(Ref3, TableColumn3);
                    break;

                case nameof(TableColumn4):
                    _ = _tableDataProvider.ChangeColumnForReference(Ref4, TableColumn4);
                    break;

                case nameof(TableColumn5):
                    _ = _tableDataProvider.ChangeColumnForReference(Ref5, TableColumn5);
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Columns left null or empty give empty blocks, which AddBlock skips. Example:
        /// TableColumn1 reads "12", TableColumn2 is empty, TableColumn3 reads "X", and the
        /// delimiter is Space, giving "12 X".
        /// </summary>
        public string GetText(DrawCodes flags)
        {
            if (Delimiter == Delimiter.Uid)
            {
                return GetUid(flags);
            }

            var data1 = string.IsNullOrEmpty(TableColumn1)
                ? string.Empty
                : GetColumnData(TableColumn1, Ref1, flags);
            var data2 = string.IsNullOrEmpty(TableColumn2)
                ? string.Empty
                : GetColumnData(TableColumn2, Ref2, flags);
            var data3 = string.IsNullOrEmpty(TableColumn3)
                ? string.Empty
                : GetColumnData(TableColumn3, Ref3, flags);
            var data4 = string.IsNullOrEmpty(TableColumn4)
                ? string.Empty
                : GetColumnData(TableColumn4, Ref4, flags);
            var data5 = string.IsNullOrEmpty(TableColumn5)
                ? string.Empty
                : GetColumnData(TableColumn5, Ref5, flags);

            StringBuilder result = new();
            _ = result.Append(data1);
            AddBlock(result, data2);
            AddBlock(result, data3);
            AddBlock(result, data4);
            AddBlock(result, data5);

            // ReplaceFieldCodes applies the UpperCase property. The ForceUpperCase flag below is a
            // separate per-call switch that uses the invariant culture.
            var output = ReplaceFieldCodes(flags, result);

            if (flags.HasFlag(DrawCodes.ForceUpperCase))
            {
                output = output.ToUpper(CultureInfo.InvariantCulture);
            }

            return output;
        }

        /// <summary>
        /// With the FieldCodes flag the joined text is wrapped, so "A B" becomes "^FH^FDA B^FS";
        /// otherwise it is returned as is. Both GetText and GetUid end here.
        /// </summary>
        private string ReplaceFieldCodes(DrawCodes flags, StringBuilder output)
        {
            string result;
            if ((flags & DrawCodes.FieldCodes) == DrawCodes.FieldCodes)
            {
                result = @"^FH^FD" + output + @"^FS";
            }
            else
            {
                result = output.ToString();
            }

            if (UpperCase)
            {
                result = result.ToUpper();
            }

            return result;
        }

        /// <summary>
        /// Builds a record between fixed markers from data1 to data4. It adds a single space before
        /// each non-empty value after the first, and the Delimiter setting plays no part.
        /// </summary>
        private string GetUid(DrawCodes flags)
        {
            var data1 = string.IsNullOrEmpty(TableColumn1)
                ? string.Empty
                : GetColumnData(TableColumn1, Ref1, flags);
            var data2 = string.IsNullOrEmpty(TableColumn2)
                ? string.Empty
                : GetColumnData(TableColumn2, Ref2, flags);
            var data3 = string.IsNullOrEmpty(TableColumn3)
                ? string.Empty
                : GetColumnData(TableColumn3, Ref3, flags);
            var data4 = string.IsNullOrEmpty(TableColumn4)
                ? string.Empty
                : GetColumnData(TableColumn4, Ref4, flags);
            var data5 = string.IsNullOrEmpty(TableColumn5)
                ? string.Empty
                : GetColumnData(TableColumn5, Ref5, flags);

            StringBuilder result = new();
            _ = result.Append("<article-id>");
            _ = result.Append("<record ");
            _ = result.Append(data1);

            if (!string.IsNullOrEmpty(data2))
            {
                _ = result.Append(" ");
                _ = result.Append(data2);
            }

            if (!string.IsNullOrEmpty(data3))
            {
                _ = result.Append(" ");
                _ = result.Append(data3);
            }

            if (!string.IsNullOrEmpty(data4))
            {
                _ = result.Append(" ");
                _ = result.Append(data4);
            }

            _ = result.Append("/>");
            _ = result.Append("</article-id>");
            return ReplaceFieldCodes(flags, result);
        }

        /// <summary>
        /// Without FieldCodes the row value is returned. With FieldCodes the column name itself is
        /// returned, so field-code output carries names rather than data.
        /// </summary>
        private string GetColumnData(string column, object reference, DrawCodes flags)
        {
            if ((flags & DrawCodes.FieldCodes) != DrawCodes.FieldCodes)
            {
                return GetValue(reference, flags);
            }
            else
            {
                return column;
            }
        }

        /// <summary>
        /// The Print flag selects the row numbered PrintRow; without it the provider's active row
        /// is read.
        /// </summary>
        private string GetValue(object reference, DrawCodes flags)
        {
            if ((flags & DrawCodes.Print) != DrawCodes.Print)
            {
                return _tableDataProvider.GetActiveRowValueForReference(reference);
            }
            else
            {
                return _tableDataProvider.GetRowValueForReference(PrintRow, reference);
            }
        }

        /// <summary>
        /// Only slot 1 is preset, taking whatever column the provider offers next for Ref1. Slots 2
        /// to 5 stay null, so GetText skips them until they are set.
        /// </summary>
        private void Init()
        {
            TableColumn1 = _tableDataProvider.GetNextColumnForReference(Ref1).ColumnShortName;
            ChangeColumnForReference(nameof(TableColumn1));

            Delimiter = Delimiter.Space;
            UserDelimiter = string.Empty;
            ForceDelimiter = false;
            UpperCase = false;
        }

        /// <summary>
        /// A delimiter goes before a block only if text is already present or ForceDelimiter is
        /// set. ForceDelimiter therefore gives a leading delimiter when column 1 is empty. Empty
        /// blocks add nothing, so delimiters never double.
        /// </summary>
        private void AddBlock(StringBuilder output, string block)
        {
            if (!string.IsNullOrEmpty(block))
            {
                if (output.Length > 0 || ForceDelimiter)
                {
                    _ = output.Append(GetSelectedDelimiter());
                }

                _ = output.Append(block);
            }
        }

        private string GetSelectedDelimiter()
        {
            var userDelimiter = string.Empty;
            switch (Delimiter)
            {
                case Delimiter.Space:
                    userDelimiter = @" ";
                    break;

                case Delimiter.Comma:
                    userDelimiter = @",";
                    break;

                case Delimiter.Tab:
                    userDelimiter = "\t";
                    break;

                case Delimiter.LineBreak:
                    // Verbatim string: these are the two literal characters backslash and
                    // ampersand, not an escape sequence.
                    userDelimiter = @"\&";
                    break;

                case Delimiter.UserDefined:
                    // An empty user delimiter joins blocks with nothing, the same as None.
                    userDelimiter = !string.IsNullOrEmpty(UserDelimiter) ? UserDelimiter : string.Empty;
                    break;

                case Delimiter.None:
                case Delimiter.Uid:
                default:
                    break;
            }

            return userDelimiter;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// A second call returns early, so the references are removed from the provider only once.
        /// </summary>
        protected void Dispose(bool disposing)
        {
            if (_disposed)
            {
                return;
            }

            if (disposing)
            {
                _disposed = true;
                _tableDataProvider.RemoveReferences(_references.ToArray());
            }
        }
        #endregion
    }
}
