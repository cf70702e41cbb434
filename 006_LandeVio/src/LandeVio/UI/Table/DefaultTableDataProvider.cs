using System;
using System.Collections.Generic;
using System.Linq;
using LandeVio.Core;
using LandeVio.UI.Core;
using LandeVio.UI.Core.Extensions;
using LandeVio.UI.Core.Resources;
using LandeVio.UI.Modules.Core.ViewModels;

namespace LandeVio.UI.Table
{
    /// <summary>
    /// default implementation for table data provider
    /// used to control the import in 3d view and TagText
    /// </summary>
    public sealed class DefaultTableDataProvider : ITableDataProvider
    {
        #region private fields

        private int _minColumn;
        private ITableViewModel _excelTable;
        private readonly Dictionary<object, ColumnInfo> _reference2ColumnMapping = new Dictionary<object, ColumnInfo>();

        #endregion

        #region ITableDataProvider interface implementation

        /// <summary>
        /// constructor
        /// </summary>
        public DefaultTableDataProvider() : this(null)
        {
        }

        public DefaultTableDataProvider(ITableViewModel linkedTableViewModel)
        {
            LinkedTableViewModel = linkedTableViewModel;
        }

        /// <summary>
        /// occurs if value of the linked excel table has been changed
        /// handler may use <see cref="ITableDataProvider.GetActiveRowValueForReference"/> for getting the actual value
        /// </summary>
        public event EventHandler<ActiveRowColumnValueChangedEventArgs> ActiveRowColumnValueChanged;


        /// <summary>
        /// currently linked excel table view model
        /// </summary>
        public ITableViewModel LinkedTableViewModel
        {
            get { return _excelTable; }
            private set { _excelTable = value; }
        }

        /// <summary>
        /// minimum column. mostly used to ignore column containing the text for Import-On-The-Fly for Excel file import
        /// </summary>
        public void SetMinColumn(int value)
        {
            // Negative values are clamped to 0 so that the column search never starts below the
            // first column.
            _minColumn = Math.Max(0, value);
        }

        /// <summary>
        /// change linked excel table view model
        /// </summary>
        public void ChangeLinkedTableViewModel(ITableViewModel linkedTableViewModel)
        {
            LinkedTableViewModel = linkedTableViewModel;

            // restore value of all references
            foreach (var columnInfo in _reference2ColumnMapping.Values)
            {
                // With no table linked every reference shows the no-table text, so the design
                // shows it holds a field code and not an empty value.
                var value = linkedTableViewModel == null ? Strings.General.NoTableFieldCodeValue : linkedTableViewModel.GetActiveRowValueForColumn(columnInfo.ColumnNumber);
                // Raised once per mapped reference with its own short name; with no mappings no
                // event is raised. The table is set before this so handlers that read back see the
                // new one.
                ActiveRowColumnValueChanged.Raise(this, new ActiveRowColumnValueChangedEventArgs(columnInfo.ColumnShortName, value, (ValueChangedReason.TableDataRefreshed)));
            }
        }

        /// <summary>
        /// returns registered column for the given reference or null
        /// </summary>
        public ColumnInfo GetRegisteredColumnForReference(object reference)
        {
            ColumnInfo result;

            if (_reference2ColumnMapping.TryGetValue(reference, out result))
            {
                return result;
            }

            return null;
        }

        /// <summary>
        /// forget the column references
        /// </summary>
        public void ResetColumnReference()
        {
            // Only the mappings are cleared; no change event is raised and the linked table stays.
            _reference2ColumnMapping.Clear();
        }

        /// <summary>
        /// returns the the column number for the given reference
        /// reference are associate with a column number (start with 0)
        /// the first time a reference is asked the next column number is returned, starting with 0
        /// </summary>
        /// <param name="reference"></param>
        /// <returns></returns>
        public ColumnInfo GetNextColumnForReference(object reference)
        {
            // A known reference keeps its column, so repeated calls for the same element return
            // the same ColumnInfo.
            if (_reference2ColumnMapping.ContainsKey(reference))
            {
                return _reference2ColumnMapping[reference];
            }

            // calculate first not occupied field. this is only a defensive calculation, should not happen
            int firstFreeColumn = _minColumn;
            // With no references yet the min column itself is the first free column.
            if (_reference2ColumnMapping.Count > 0)
            {
                var usedColumns = _reference2ColumnMapping.Select(kvp => kvp.Value.ColumnNumber).OrderBy(i => i);
                var maxUsedColumn = _minColumn;
                // Picks the lowest column at or above the min column that no reference holds, so
                // gaps left by removed references are reused. The range runs one past the highest
                // used column (or the min column if higher), so it always holds a free number and
                // First never throws. E.g. min 0, used {0,1,3}: range 0..4 minus used gives 2; used {0,1,2} gives 3.
                firstFreeColumn = Enumerable.Range(maxUsedColumn, Math.Max(usedColumns.Max(), maxUsedColumn) - maxUsedColumn + 1 + 1).Except(usedColumns).First();
            }

            var result = new ColumnInfo(firstFreeColumn);
            _reference2ColumnMapping[reference] = result;

            return result;
        }

        /// <summary>
        /// associate a column shortname to a reference
        /// the value of the given column is returned as string
        /// </summary>
        /// <param name="reference">reference</param>
        /// <param name="columnShortName"></param>
        /// <returns>value of the new column</returns>
        public string ChangeColumnForReference(object reference, string columnShortName)
        {
            // remove reference if a invalid column name is given
            if (string.IsNullOrEmpty(columnShortName))
            {
                RemoveReference(reference);
            }
            else
            {
                // The short name is read as a base-26 column name, and the mapping is replaced, so
                // a reference can share a column with another one.
                var newColumn = Base26.FromBase26(columnShortName);
                var info = new ColumnInfo(newColumn);
                _reference2ColumnMapping[reference] = info;
            }

            // The value is read after the mapping changes, so it reflects the new column, or the
            // no-table text if no table is linked.
            return GetActiveRowValueForReference(reference);
        }

        /// <summary>
        /// release reference
        /// </summary>
        public void RemoveReference(object reference)
        {
            var wasRemoved = _reference2ColumnMapping.Remove(reference);
        }

        /// <summary>
        /// remove all references and ignore errors
        /// </summary>
        public void RemoveReferences(IEnumerable<object> references)
        {
            foreach (var reference in references)
            {
                var wasRemoved = _reference2ColumnMapping.Remove(reference);
            }
        }

        /// <summary>
        /// returns the active row value as string
        /// </summary>
        public string GetActiveRowValueForReference(object reference)
        {
            ColumnInfo columnInfo;
            // An unmapped reference gives an empty string whether or not a table is linked, so
            // unmapped and no-table cases stay distinct.
            if (!_reference2ColumnMapping.TryGetValue(reference, out columnInfo))
            {
                return string.Empty;
            }

            if (LinkedTableViewModel == null)
            {
                return Strings.General.NoTableFieldCodeValue;
            }

            return LinkedTableViewModel.GetActiveRowValueForColumn(columnInfo.ColumnNumber);
        }

        /// <summary>
        /// returns the value for the given reference as string
        /// </summary>
        public string GetRowValueForReference(int row, object reference)
        {
            ColumnInfo columnInfo;
            if (!_reference2ColumnMapping.TryGetValue(reference, out columnInfo))
            {
                return string.Empty;
            }

            if (LinkedTableViewModel == null)
            {
                return Strings.General.NoTableFieldCodeValue;
            }

            // The row number is passed on as given; its range is up to the table view model.
            return LinkedTableViewModel.GetRowValueForColumn(row, columnInfo.ColumnNumber);
        }

        /// <summary>
        /// free up the linked excel table view model, e.g. set to 0/null
        /// </summary>
        public void UnlinkTableViewModel()
        {
            // Goes through the change path so every mapped reference is told it now shows the
            // no-table text.
            ChangeLinkedTableViewModel(null);
        }

        /// <summary>
        /// update data of a different column than read with the original import
        /// raise the common change event for the given column
        /// </summary>
        public void UpdateColumnValue(string column, string value)
        {
            // The column name is passed on as given and is not checked against the mapping.
            ActiveRowColumnValueChanged.Raise(this, new ActiveRowColumnValueChangedEventArgs(column, value, ValueChangedReason.UserInput));
        }

        #endregion
    }
}
