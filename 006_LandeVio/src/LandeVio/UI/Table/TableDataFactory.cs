/*
 * Tracks which table designer is active and hands out one table data provider per designer view,
 * keeping the cached providers pointed at the right table. Table designer open, activate and close
 * events update _activeTableViewModel and _availableTableViewModel, tint the active docking tab
 * and relink or unlink providers. Row value changes go only to providers linked to the table that
 * raised them. Views get their provider from GetDefaultTableDataProvider, and the cache entry is
 * dropped when a view-closed event arrives.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using QuaneniaSoftware.Windows.Controls.Docking;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Unity;
using LandeVio.Core.Extensions;
using LandeVio.UI.Events;
using LandeVio.UI.Modules.Core.ViewModels;
using LandeVio.UI.Modules.Core.Views;

namespace LandeVio.UI.Table
{
    public sealed class TableDataFactory : ITableDataFactory
    {
        #region Variable(s)

        /// <summary>
        /// Table whose tab carries the highlight and to which new providers link; null until a
        /// designer opens, and again once the last open one closes.
        /// </summary>
        private ITableViewModel _activeTableViewModel;
        /// <summary>
        /// Keyed by the designer view object, so repeated requests from the same view return the
        /// same provider until that view is removed.
        /// </summary>
        private readonly Dictionary<object, ITableDataProvider> _viewToTableDataProviderMapping = new Dictionary<object, ITableDataProvider>();
        /// <summary>
        /// Kept in opening order; the last entry is used as the fallback when the active table
        /// closes.
        /// </summary>
        private readonly List<ITableViewModel> _availableTableViewModel = new List<ITableViewModel>();
        /// <summary>
        /// Tint for the active table's tab; the previously active tab is reset to Transparent
        /// before another tab gets this color.
        /// </summary>
        private readonly Color _highlightColor = Colors.Green;

        #endregion

        #region Constructor(s)

        /// <summary>
        /// State changes only through the six handlers subscribed below and the public get and
        /// remove methods; until an open event arrives, new providers are created unlinked.
        /// </summary>
        public TableDataFactory(IUnityContainer iocContainer)
        {
            var eventAggregater = iocContainer.Resolve<IEventAggregator>();
            eventAggregater.GetEvent<TableDesignerOpenedEvent>().Subscribe(OnTableDesignerOpenedEvent);
            eventAggregater.GetEvent<TableDesignerActivatedEvent>().Subscribe(OnTableDesignerActivatedEvent);
            eventAggregater.GetEvent<TableDesignerClosedEvent>().Subscribe(OnTableDesignerClosedEvent);
            eventAggregater.GetEvent<ActiveRowColumnValueChangedEvent>().Subscribe(OnActiveRowColumnValueChangedEvent);
            eventAggregater.GetEvent<DesignerViewClosedEvent>().Subscribe(OnDefaultDesignerViewGotClosedEvent);
            eventAggregater.GetEvent<ElteTixDesignerViewClosedEvent>().Subscribe(OnElteTixDesignerViewGotClosedEvent);
        }

        #endregion

        #region Method(s) > Private

        private void OnTableDesignerOpenedEvent(ITableViewModel tableViewModel)
        {
            // Appended before it becomes active, so the newest table is also the one the close
            // handler falls back to.
            _availableTableViewModel.Add(tableViewModel);

            // Remove the highlight from the previously active Table Designer
            if (_activeTableViewModel != null)
                ((DockingWindow)_activeTableViewModel.View).TabTintColor = Colors.Transparent;

            // Make centerView the current Table Designer window
            _activeTableViewModel = tableViewModel;
            ((DockingWindow)_activeTableViewModel.View).TabTintColor = _highlightColor;

            // Every cached provider not linked to a printing table is relinked, so designer views
            // follow whichever table was opened or activated last.
            foreach (var tableDataProvider in _viewToTableDataProviderMapping.Values)
            {
                // Skip all table data provider which is used for PrintPreview
                if (tableDataProvider.LinkedTableViewModel != null && tableDataProvider.LinkedTableViewModel.IsPrinting)
                    continue;

                tableDataProvider.ChangeLinkedTableViewModel(tableViewModel);
            }
        }

        /// <summary>
        /// Sets the passed <see cref="ITableViewModel"/>, the active one.
        /// </summary>
        private void OnTableDesignerActivatedEvent(ITableViewModel tableViewModel)
        {
            if (_activeTableViewModel != null)
                ((DockingWindow)_activeTableViewModel.View).TabTintColor = Colors.Transparent;

            // Make centerView the current Table Designer window
            _activeTableViewModel = tableViewModel;
            ((DockingWindow)_activeTableViewModel.View).TabTintColor = _highlightColor;

            foreach (var tableDataProvider in _viewToTableDataProviderMapping.Values)
            {
                // Skip all table data provider which is used for PrintPreview
                if (tableDataProvider.LinkedTableViewModel != null && tableDataProvider.LinkedTableViewModel.IsPrinting)
                    continue;

                tableDataProvider.ChangeLinkedTableViewModel(tableViewModel);
            }
        }

        /// <summary>
        /// Unlinks all data providers that are linked to the closed viewModel.
        /// </summary>
        private void OnTableDesignerClosedEvent(ITableViewModel tableViewModel)
        {
            _availableTableViewModel.Remove(tableViewModel);

            // The fallback applies only when the closed table was active: with A, B and C opened
            // in that order and C closed while active, B becomes active; with none left, the
            // active table becomes null.
            if (_activeTableViewModel == tableViewModel)
                _activeTableViewModel = _availableTableViewModel.LastOrDefault();

            if (_activeTableViewModel != null)
                ((DockingWindow)_activeTableViewModel.View).TabTintColor = _highlightColor;

            // These providers are unlinked but not linked to the new active table; they get a
            // table again on the next open or activate event.
            foreach (var dataProvider in _viewToTableDataProviderMapping.Values.Where(dataProvider => dataProvider.LinkedTableViewModel == tableViewModel))
            {
                dataProvider.UnlinkTableViewModel();
            }
        }

        private void OnActiveRowColumnValueChangedEvent(ActiveRowColumnValueChangedParameters parameters)
        {
            // Matching uses the table that raised the change, not the active one; ToList
            // materializes the query before ForEach runs.
            var dataProviders = _viewToTableDataProviderMapping.Values.Where(dataProvider => dataProvider.LinkedTableViewModel == parameters.LinkedTableViewModel);
            dataProviders.ToList().ForEach(dataProvider => dataProvider.UpdateColumnValue(parameters.Column, parameters.Value));
        }

        #endregion

        #region Method(s) > Public

        /// <summary>
        /// Returns the cached provider for the view, creating one on first request linked to the
        /// active table, or an unlinked one when no table is open.
        /// </summary>
        public ITableDataProvider GetDefaultTableDataProvider(object designerView)
        {
            if (_viewToTableDataProviderMapping.ContainsKey(designerView))
                return _viewToTableDataProviderMapping[designerView];

            ITableDataProvider tableDataProvider;
            // With no table open the provider starts unlinked; otherwise it links to the active
            // table, or to the most recently opened one if no table is active.
            if (_availableTableViewModel.Count == 0)
                tableDataProvider = new DefaultTableDataProvider();
            else
                tableDataProvider = new DefaultTableDataProvider(_activeTableViewModel ?? _availableTableViewModel.Last());

            _viewToTableDataProviderMapping[designerView] = tableDataProvider;

            return tableDataProvider;
        }

        public void RemoveDefaultTableDataProvider(DesignerView designerView)
        {
            // An unknown view is ignored, so this can run for views that never requested a
            // provider.
            if (_viewToTableDataProviderMapping.ContainsKey(designerView))
                _viewToTableDataProviderMapping.Remove(designerView);
        }

        #endregion

        #region EventHandler > Private
        /// <summary>
        /// Dropping the entry means a later request for the same view object creates a fresh
        /// provider.
        /// </summary>
        private void OnDefaultDesignerViewGotClosedEvent(DesignerView designerView)
        {
            RemoveDefaultTableDataProvider(designerView);
        }

        private void OnElteTixDesignerViewGotClosedEvent(ElteTixDesignerView designerView)
        {
            // Same removal as RemoveDefaultTableDataProvider, done inline for ElteTix designer
            // views.
            if (_viewToTableDataProviderMapping.ContainsKey(designerView))
                _viewToTableDataProviderMapping.Remove(designerView);
        }
        #endregion
    }
}
