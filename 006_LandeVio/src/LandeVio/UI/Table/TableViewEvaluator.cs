using QuaneniaSoftware.Windows.Controls.Docking;
using System;
using System.Linq;
using Microsoft.Practices.Unity;
using LandeVio.UI.Modules.Core.Views;

namespace LandeVio.UI.Table
{
    /// <summary>
    /// Evaluator for the components of table import
    /// </summary>
    public sealed class TableViewEvaluator
    {
        private readonly DockSite _docksite;

        /// <summary>
        /// constructor
        /// </summary>
        public TableViewEvaluator(DockSite docksite)
        {
            // Checked here so the later property reads can use the dock site without a null check.
            if (docksite == null)
            {
                throw new ArgumentNullException("docksite");
            }

            this._docksite = docksite;
        }

        /// <summary>
        /// returns the active table view or null
        /// </summary>
        public TableView GetActiveTableView()
        {
            // Only the active window counts; a table document that is open but not focused gives
            // null.
            if (_docksite.ActiveWindow is TableView)
            {
                return _docksite.ActiveWindow as TableView;
            }

            return null;
        }

        /// <summary>
        /// return true, if there is an active table view available
        /// </summary>
        public bool IsActive
        {
            get
            {
                var excelView = GetActiveTableView();
                return excelView != null;
            }
        }

        /// <summary>
        /// True only when a table view is active and neither read-only nor protected, so editing
        /// commands can rely on it.
        /// </summary>
        public bool IsActiveAndUnlocked
        {
            get
            {
                var excelView = GetActiveTableView();
                var result = excelView != null && !excelView.ViewModel.IsReadOnly && !excelView.ViewModel.IsTableProtected;

                return result;
            }
        }

        /// <summary>
        /// False when no table view is active, the same as an active table with no design attached.
        /// </summary>
        public bool HasAttachedLabel
        {
            get
            {
                var excelView = GetActiveTableView();
                var result = excelView != null && excelView.ViewModel.HasAttachedDesign;

                return result;
            }
        }

        /// <summary>
        /// returns the table views available, e.g. excel files
        /// </summary>
        public System.Collections.Generic.IList<TableView> AvailableTableViews()
        {
            // A snapshot copy of the open table documents; windows opened or closed later do not
            // change it.
            return _docksite.Documents.OfType<TableView>().ToList().AsReadOnly();
        }
    }
}
