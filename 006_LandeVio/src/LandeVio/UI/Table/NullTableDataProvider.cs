using System;
using System.Collections.Generic;
using Microsoft.Practices.Unity;
using LandeVio.UI.Core;
using LandeVio.UI.Modules.Core.ViewModels;

namespace LandeVio.UI.Table
{
    /// <summary>
    /// no-op implementation for table data provider
    /// used to avoid checks of table not linked
    /// </summary>
    public sealed class NullTableDataProvider : ITableDataProvider
    {
        #region private fields

        /// <summary>
        /// One shared column 0 handed out for every reference, so callers always get a non-null
        /// ColumnInfo.
        /// </summary>
        private static readonly ColumnInfo NullColumnInfo = new ColumnInfo(0);

        #endregion

        #region ITableDataProvider interface implementation

        /// <summary>
        /// occurs if value of the linked excel table has been changed
        /// handler may use <see cref="ITableDataProvider.GetActiveRowValueForReference"/> for getting the actual value
        /// </summary>
        public event EventHandler<ActiveRowColumnValueChangedEventArgs> ActiveRowColumnValueChanged;

        /// <summary>
        /// workaround for OTF for the moment
        /// minimum column to examine
        /// </summary>
        public void SetMinColumn(int value)
        {
            // not used
        }

        /// <summary>
        /// currently linked excel table view model
        /// </summary>
        public ITableViewModel LinkedTableViewModel
        {
            // Always null, so callers can see that no table is linked without checking the
            // provider type.
            get { return null; }
        }

        /// <summary>
        /// sets the mapping of the given reference to the next free column number
        /// successive call for the same reference will return to same column number
        /// </summary>
        public ColumnInfo GetNextColumnForReference(object reference)
        {
            // Gives column 0 for any reference and records nothing, so later calls give the same
            // instance.
            return NullColumnInfo;
        }

        /// <summary>
        /// release reference
        /// </summary>
        public void RemoveReference(object reference)
        {
            // do nothing
        }

        /// <summary>
        /// remove all references and ignore errors
        /// </summary>
        public void RemoveReferences(IEnumerable<object> references)
        {
            // do nothing
        }

        /// <summary>
        /// forget the column references
        /// </summary>
        public void ResetColumnReference()
        {
            // do nothing
        }

        /// <summary>
        /// return active row value in current table
        /// </summary>
        public string GetActiveRowValueForReference(object syncRoot)
        {
            // Empty text instead of the no-table text the linked source gives.
            return string.Empty;
        }

        /// <summary>
        /// return the value of the referenced column in the given row
        /// </summary>
        public string GetRowValueForReference(int row, object syncRoot)
        {
            return string.Empty;
        }

        /// <summary>
        /// free up the linked excel table view model, e.g. set to 0/null
        /// </summary>
        public void UnlinkTableViewModel()
        {
            // do nothing
        }

        /// <summary>
        /// update data of a different column than read with the original import
        /// raise the common change event for the given column
        /// </summary>
        public void UpdateColumnValue(string column, string value)
        {
            // do nothing
        }

        /// <summary>
        /// changed the column for the given reference
        /// </summary>
        public string ChangeColumnForReference(object reference, string columnShortName)
        {
            // No mapping is kept, so the column name has no effect and the result is always empty.
            return string.Empty;
        }

        /// <summary>
        /// change linked excel table view model
        /// </summary>
        public void ChangeLinkedTableViewModel(ITableViewModel linkedTableViewModel)
        {
            // do nothing
        }

        /// <summary>
        /// return the registered column for the given reference or null
        /// </summary>
        public ColumnInfo GetRegisteredColumnForReference(object reference)
        {
            // Returns column 0 and never null, unlike the linked source for a reference it does
            // not know.
            return NullColumnInfo;
        }

        #endregion
    }
}
