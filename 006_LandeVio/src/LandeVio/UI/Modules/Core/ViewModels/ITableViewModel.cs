/*
 * View model of a data table window. It exposes addresses for columns with special roles, such as
 * count, cut, template and XMT fields. It loads data from legacy files, text files, databases or
 * XMT jobs, and reads cell values by row and by column number, name or address. It also handles
 * the clipboard and an attached design, and drives printing through separate begin, end and finish
 * calls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using LandeVio.Core;
using LandeVio.UI.DataSource;
using LandeVio.UI.Modules.Core.ViewModels;
using LandeVio.UI.Modules.Core.Views;
using LandeVio.UI.Table.Properties;
using LandeVio.UI.Printing;
using LandeVio.UI.Xmt;

namespace LandeVio.UI.Modules.Core.ViewModels
{
    public interface ITableViewModel : IDockingWindowViewModel, IViewModel, INotifyPropertyChanged, IDisposable
    {
        string CurrentRangeSelectionAddress { get; }
        string FileName { get; }
        string Title { get; }
        string ToolTip { get; }

        string CountColumnAddress { get; }

        /// <summary>
        /// HasCutColumn tells whether CutColumnAddress and CutRows have a column to refer to.
        /// </summary>
        bool HasCutColumn { get; }
        string CutColumnAddress { get; }
        IEnumerable<int> CutRows { get; }

        string TemplateColumnAddress { get; }
        string XmtTemplateColumnAddress { get; }
        string XmtDesignColumnAddress { get; }
        string XmtElementCountColumnAddress { get; }
        string XmtFontFamilyColumnAddress { get; }
        string XmtFontSizeColumnAddress { get; }
        string XmtReverseSideElementCountColumnAddress { get; }
        string XmtReverseSideDataColumnAddress { get; }
        
        IEnumerable<Uri> Templates { get; }
        IEnumerable<string> XmtTemplates { get; }
        IEnumerable<string> XmtDesigns { get; }

        int RowCount { get; }

        bool IsTableProtected { get; }

        bool IsDirty { get; }
        bool IsAutomation { get; set; }

        TableView View { get; }

        /// <summary>
        /// Four ways to read a cell: the active row by column number, or a given row by column
        /// number, column name or column address.
        /// </summary>
        string GetActiveRowValueForColumn(int columnNumber);
        string GetRowValueForColumn(int row, int columnNumber);
        string GetRowValueForColumnName(int row, string columnName);
        string GetRowValueForColumnAddress(int row, string address);

        bool LoadFromLegacyDataFile(string path);
        bool LoadFromTextFile(string path);
        /// <summary>
        /// interval goes with autoRefresh; includeColumnNames and the columnNames list shape what
        /// is loaded.
        /// </summary>
        bool LoadFromDatabase(string connectionString, string table, IEnumerable<string> columnNames, bool includeColumnNames, bool autoRefresh, double interval);
        bool LoadFromXmtJob(IEnumerable<XmtJob> jobs);

        string XmtPrinter { get; }
        void RequestPrint(PrintOperation operation);
        /// <summary>
        /// isXmt defaults to true and isAutomation to false, and these defaults are compiled into
        /// callers that omit them.
        /// </summary>
        void RequestPrint(PrintOperation operation, string printer, bool isXmt = true, bool isAutomation = false);

        bool IsPrinting { get; set; }

        void Save();
        void SaveAs();

        bool LoadFromFile(string path);

        /// <summary>
        /// Row queries return arrays of row numbers: used rows, selected rows or a start-to-end
        /// range. CurrentRow is a single row.
        /// </summary>
        int[] UsedRows();
        int[] SelectedRows();
        int CurrentRow { get; }
        int[] RangeRows(int start, int end);
        void FillRow(int row, IEnumerable<string> cells);
        void AutoHide();

        SaveCloseCancel AskUserCanCloseDirtyView();

        /// <summary>
        /// Each clipboard action is paired with a Can* query that reports whether it is currently
        /// possible.
        /// </summary>
        bool CanCopySelectedRangeToClipboard();
        void CopySelectedRangeToClipboard();
        bool CanCutSelectedRangeToClipboard();
        void CutSelectedRangeToClipboard();
        bool CanPasteFromClipboard();
        void PasteFromClipboard();
        bool EnableWordWrap { get; set; }
        TableProperties Properties { get; }
        bool HasAttachedDesign { get; }
        void AttachDesign(string path);
        void DetachDesign();
        void ShowUserCanNotCloseWhilePrinting();
        /// <summary>
        /// Printing is split into three separate calls, BeginPrint, EndPrint and FinishPrint,
        /// alongside the IsPrinting flag.
        /// </summary>
        void BeginPrint();
        void EndPrint();
        void FinishPrint();
        void Print();
        void PrintPreview();
    }
}
