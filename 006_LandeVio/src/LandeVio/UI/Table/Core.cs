/*
 * Declares a factory that hands out a default table data provider per designer view. The provider
 * links to a table view model and maps arbitrary reference objects to columns and row values. It
 * raises an event when a column value in the active row changes.
 */
using System;
using System.Collections.Generic;
using LandeVio.UI.Core;
using LandeVio.UI.Modules.Core.ViewModels;
using LandeVio.UI.Modules.Core.Views;

namespace LandeVio.UI.Table
{
    public interface ITableDataFactory
    {
        /// <summary>
        /// This method takes an object, while the matching remove method takes a DesignerView.
        /// </summary>
        ITableDataProvider GetDefaultTableDataProvider(object designerView);

        void RemoveDefaultTableDataProvider(DesignerView designerView);
    }

    public interface ITableDataProvider
    {
        event EventHandler<ActiveRowColumnValueChangedEventArgs> ActiveRowColumnValueChanged;

        ITableViewModel LinkedTableViewModel { get; }

        ColumnInfo GetNextColumnForReference(object reference);

        void RemoveReference(object reference);

        void RemoveReferences(IEnumerable<object> references);

        string GetActiveRowValueForReference(object syncRoot);

        string GetRowValueForReference(int row, object syncRoot);

        void UnlinkTableViewModel();

        void UpdateColumnValue(string column, string value);

        string ChangeColumnForReference(object reference, string columnShortName);

        void ChangeLinkedTableViewModel(ITableViewModel linkedTableViewModel);

        ColumnInfo GetRegisteredColumnForReference(object reference);

        void ResetColumnReference();

        void SetMinColumn(int value);
    }
}
