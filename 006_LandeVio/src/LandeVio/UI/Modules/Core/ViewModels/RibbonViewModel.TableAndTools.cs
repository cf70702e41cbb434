/*
 * Handles the table and tools commands of the ribbon. It prompts for a connection string and opens
 * an import dialog, and it publishes fill-sequence, insert/delete and column-type requests through
 * the Prism event aggregator. Command predicates are computed from the active table view model's
 * range selection, protection and read-only state, and the lock and unlock predicates also switch
 * the visibility of both lock buttons each time they are evaluated. Design attach and detach link
 * the active table to a designer file. Tools commands open modal dialogs resolved from the Unity
 * container and run an update check guarded by an interlocked flag, after which new lines of a log
 * file are copied into the application log, with a line count kept between calls.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Input;

using AppLimit.NetSparkle;

using Common.Logging;

using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Unity;

using QuaneniaSoftware.Windows.Controls.Ribbon.Input;

using App.Printing;

using LandeVio.UI.Core;
using LandeVio.UI.Core.Resources;
using LandeVio.UI.Dialogs;
using LandeVio.UI.Events;
using LandeVio.UI.Licensing;
using LandeVio.UI.Modules.Core.Views;
using LandeVio.UI.Properties;
using LandeVio.UI.Table;
using LandeVio.UI.Designer;
using LandeVio.UI.Extensions;

using ITableViewModel = LandeVio.UI.Modules.Core.ViewModels.ITableViewModel;

namespace LandeVio.UI.Modules.Core.ViewModels
{
    public sealed partial class RibbonViewModel : ViewModelBase<RibbonView>
    {
        /// <summary>
        /// Prompts for a connection string, and an empty result ends the flow silently. An invalid
        /// string shows a message and calls this method again, so the user is re-prompted until the
        /// string is valid or they give up with an empty prompt. useDefaultTable is passed through
        /// unchanged to OnDatabaseDialogClosed.
        /// </summary>
        private void ShowConnectionStringDialog(bool useDefaultTable = false)
        {
            var connectionString = ConnectionPrompt.PromptConnectionString();

            if (string.IsNullOrEmpty(connectionString))
                return;

            var model = Container.Resolve<ImportDataDialog>();
            try
            {
                model.ConnectionString = connectionString;

                if (!model.IsValid)
                {
                    var result = applicationServices.ShowMessageBox(Strings.General.ConnectionStringInvalidMessage,
                        MessageBoxButton.OK);
                    // Each retry is a nested call: the inner attempt resolves and disposes its own
                    // model, and this attempt's model is disposed by the finally block once the
                    // retry returns.
                    ShowConnectionStringDialog(useDefaultTable);
                    return;
                }
                
                var dialogService = Container.Resolve<IModalDialogService>();

                dialogService.ShowDialog(model,
                    closedDialog => OnDatabaseDialogClosed(closedDialog, useDefaultTable));
            }
            finally
            {
                // The finally block disposes the model on every exit: after ShowDialog returns,
                // after the invalid-string retry, and when an exception is thrown.
                if (model != null)
                    model.Dispose();
            }
        }
        private void ClearDialogOpenFlag()
        {
            isDialogOpen = false;
        }

        private void ToggleReverseOrder()
        {
            IsReverseOrder = !IsReverseOrder;
        }

        private void ToggleLeadingZeros()
        {
            IsLeadingZeros = !IsLeadingZeros;
        }

        /// <summary>
        /// The parameters are built from ribbon state at the moment of publishing, so subscribers
        /// get a snapshot, and later changes to the toggles or fields do not alter a request
        /// already sent.
        /// </summary>
        private void PublishFillSequence()
        {
            var sequenceParameters = BuildFillSequenceParameters();

            var eventAggregator = Container.Resolve<IEventAggregator>();
            eventAggregator.GetEvent<FillSequenceEvent>().Publish(sequenceParameters);
        }

        private FillSequenceParameters BuildFillSequenceParameters()
        {
            // Only prefix, suffix, fill type, start, stop and the reverse-order and leading-zeros
            // toggles come from ribbon state here; the four 1 values and two false values are
            // fixed for every request.
            var parameters = new FillSequenceParameters(FillPrefix, FillSuffix, FillType, FillStart, FillStop, 1, 1, 1, 1, false, false, IsReverseOrder, IsLeadingZeros);
            return parameters;
        }


        /// <summary>
        /// The event aggregator is resolved from the container on each call, and the options object
        /// is handed to subscribers as-is.
        /// </summary>
        private void PublishInsertDeleteCells(InsertDeleteCellsOptions options)
        {
            var eventAggregator = Container.Resolve<IEventAggregator>();
            eventAggregator.GetEvent<InsertDeleteCellsEvent>().Publish(options);
        }

        private void PublishSetColumnType(ColumnTypes type)
        {
            var eventAggregator = Container.Resolve<IEventAggregator>();
            eventAggregator.GetEvent<SetColumnTypeEvent>().Publish(type);
        }

        /// <summary>
        /// Serves as the can-execute check for a checkable ribbon command. It marks the parameter
        /// handled and unchecks it first, so with no active table the button shows unchecked and
        /// false is returned. With a table, the check mirrors IsReverseOrder and the command is
        /// enabled. A parameter that is not an ICheckableCommandParameter is left untouched and
        /// yields false.
        /// </summary>
        private bool UpdateReverseOrderCheck(object parm)
        {
            bool result = false;
            var checkableCommand = parm as ICheckableCommandParameter;
            if (checkableCommand != null)
            {
                checkableCommand.Handled = true;
                checkableCommand.IsChecked = false;
                var node = tableViewEvaluator.GetActiveTableView();
                if (node == null)
                    return false;

                checkableCommand.IsChecked = IsReverseOrder;

                result = true;
            }

            return result;
        }

        /// <summary>
        /// Same pattern as UpdateReverseOrderCheck, with the check mirroring IsLeadingZeros.
        /// </summary>
        private bool UpdateLeadingZerosCheck(object parm)
        {
            bool result = false;
            var checkableCommand = parm as ICheckableCommandParameter;
            if (checkableCommand != null)
            {
                checkableCommand.Handled = true;
                checkableCommand.IsChecked = false;
                var node = tableViewEvaluator.GetActiveTableView();
                if (node == null)
                    return false;

                checkableCommand.IsChecked = IsLeadingZeros;

                result = true;
            }
            return result;
        }

        /// <summary>
        /// Null whenever the evaluator reports no active table view; every predicate below returns
        /// false in that case.
        /// </summary>
        private ITableViewModel ActiveTableViewModel
        {
            get
            {
                var node = tableViewEvaluator.GetActiveTableView();
                return node == null ? null : node.ViewModel;
            }
        }
        /// <summary>
        /// True only when the address splits on ':' into exactly two equal parts. For example,
        /// "B:B" gives true; "B:C" and "A1:A5" give false because the parts differ; "B" gives false
        /// because it has one part. The comparison is ordinal, so "b:B" is false.
        /// </summary>
        private static bool IsSingleColumnAddress(string range)
        {
            string[] cells = range.Split(':');
            if (cells.Length == 2)
            {
                if (cells[0] == cells[1])
                    return true;
            }
            return false;
        }

        /// <summary>
        /// True for a single-column selection when the table is unprotected, or protected but not
        /// read-only. An unprotected table returns true whatever its IsReadOnly value.
        /// </summary>
        private bool IsSingleColumnSelected
        {
            get
            {
                var model = ActiveTableViewModel;
                if (model == null)
                    return false;
                var rangeSelection = model.CurrentRangeSelectionAddress;
                if (IsSingleColumnAddress(rangeSelection))
                {
                    if (model.IsTableProtected)
                        return !model.IsReadOnly;
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Adds one condition to the single-column test: no count column may be assigned yet (null
        /// or empty address). Once a count column exists, this predicate stays false until that
        /// address is cleared.
        /// </summary>
        private bool CanSetCountColumn
        {
            get
            {
                var model = ActiveTableViewModel;
                if (model == null)
                    return false;
                var rangeSelection = model.CurrentRangeSelectionAddress;
                if (IsSingleColumnAddress(rangeSelection))
                {
                    if (string.IsNullOrEmpty(model.CountColumnAddress))
                    {
                        if (model.IsTableProtected)
                            return !model.IsReadOnly;
                        return true;
                    }
                    return false;
                }
                return false;
            }
        }

        /// <summary>
        /// Same rule as CanSetCountColumn, applied to the cut column address.
        /// </summary>
        private bool CanSetCutColumn
        {
            get
            {
                var model = ActiveTableViewModel;
                if (model == null)
                    return false;
                var rangeSelection = model.CurrentRangeSelectionAddress;
                if (IsSingleColumnAddress(rangeSelection))
                {
                    if (string.IsNullOrEmpty(model.CutColumnAddress))
                    {
                        if (model.IsTableProtected)
                            return !model.IsReadOnly;
                        return true;
                    }
                    return false;
                }
                return false;
            }
        }


        /// <summary>
        /// Same rule as CanSetCountColumn, applied to the template column address.
        /// </summary>
        private bool CanSetTemplateColumn
        {
            get
            {
                var model = ActiveTableViewModel;
                if (model == null)
                    return false;
                var rangeSelection = model.CurrentRangeSelectionAddress;
                if (IsSingleColumnAddress(rangeSelection))
                {
                    if (string.IsNullOrEmpty(model.TemplateColumnAddress))
                    {
                        if (model.IsTableProtected)
                            return !model.IsReadOnly;
                        return true;
                    }
                    return false;
                }
                return false;
            }
        }


        /// <summary>
        /// A protected table always counts as locked. Otherwise IsReadOnly decides, so an
        /// unprotected read-only table also shows the unlock button.
        /// </summary>
        private void UpdateLockStateFromTable(ITableViewModel viewModel)
        {
            if (viewModel.IsTableProtected)
                UpdateLockCommandVisibility(true);
            else
                UpdateLockCommandVisibility(viewModel.IsReadOnly);
        }

        /// <summary>
        /// The two buttons are mutually exclusive: true shows unlock and hides lock, and false does
        /// the reverse. The property names passed to OnPropertyChanged must match the property
        /// names for the bindings to refresh.
        /// </summary>
        private void UpdateLockCommandVisibility(bool tableIsProtected)
        {
            LockTableCommandVisibility = !tableIsProtected ? Visibility.Visible : Visibility.Collapsed;
            UnlockTableCommandVisibility = tableIsProtected ? Visibility.Visible : Visibility.Collapsed;

            this.OnPropertyChanged("LockTableCommandVisibility");
            this.OnPropertyChanged("UnlockTableCommandVisibility");
        }

        /// <summary>
        /// Besides returning enablement, this refreshes the lock button visibility on every
        /// requery. With no table, the lock button is shown but disabled. With a table, it is
        /// enabled when the table is unprotected, or protected but not read-only.
        /// </summary>
        private bool CanLockTable
        {
            get
            {
                var model = ActiveTableViewModel;
                if (model != null)
                {
                    UpdateLockStateFromTable(model);

                    if (model.IsTableProtected)
                        return !model.IsReadOnly;
                    return true;
                }

                UpdateLockCommandVisibility(false);

                return false;
            }
        }

        /// <summary>
        /// Enabled only for a protected table that is not read-only. For an unprotected read-only
        /// table, UpdateLockStateFromTable shows the unlock button, but this returns false, so it
        /// appears disabled.
        /// </summary>
        private bool CanUnlockTable
        {
            get
            {
                var model = ActiveTableViewModel;
                if (model != null)
                {
                    UpdateLockStateFromTable(model);

                    if (model.IsTableProtected)
                        return !model.IsReadOnly;

                    return false;
                }

                UpdateLockCommandVisibility(false);
                return false;
            }
        }


        /// <summary>
        /// Forces WPF to re-run every command's can-execute check, which re-evaluates the
        /// selection- and lock-based predicates above against the new range.
        /// </summary>
        private void OnRangeSelectionChanged(RangeSelectionChangedParameters args)
        {
            CommandManager.InvalidateRequerySuggested();
        }

        /// <summary>
        /// Does nothing when there is no active table or no designer view with a design. With
        /// exactly one candidate, its file is attached directly and a confirmation is shown. With
        /// several candidates, the user picks a file in AssociationDialog.
        /// </summary>
        private void AttachDesign()
        {
            var node = tableViewEvaluator.GetActiveTableView();
            if (node == null)
                return;

            // Materialized once, so the count checks and the lookup inside the dialog callback see
            // the same list.
            var items = designerViewEvaluator.AvailableDesignerViews().Where(p => p.HasDesign).ToList();
            if (items.Count == 0)
                return;
            if (items.Count == 1)
            {
                var fileName = items.First().ViewModel.FileName;

                node.ViewModel.AttachDesign(fileName);

                var result = applicationServices.ShowMessageBox(Strings.General.AssociationSuccessfullMessage, MessageBoxButton.OK);
            }
            else
            {
                var model = Container.Resolve<AssociationDialog>();
                model.Documents = items.Select(p => p.ViewModel.FileName);
                var dlgService = Container.Resolve<IModalDialogService>();
                dlgService.ShowDialog(model,
                    m =>
                    {
                        // DialogResult is a nullable bool, so both a cancel (false) and no result
                        // (null) end here without attaching anything.
                        if (m.DialogResult != true)
                            return;
                        // The chosen file must match the FileName of one of the listed views. If
                        // no view matches, nothing is attached.
                        var designerView = items.FirstOrDefault(p => p.ViewModel.FileName == m.SelectedFile);
                        if (designerView == null)
                            return;
                        node.ViewModel.AttachDesign(m.SelectedFile);
                    });
            }
        }


        /// <summary>
        /// Uses the same HasDesign filter as AttachDesign, so it is true exactly when AttachDesign
        /// would find at least one candidate at that moment.
        /// </summary>
        private bool HasAvailableDesignerViews()
        {
            var list = designerViewEvaluator.AvailableDesignerViews();
            return list.Any(p => p.HasDesign);
        }

        /// <summary>
        /// Returns without a message when there is no active table. Otherwise the design is
        /// detached and the removal is confirmed to the user.
        /// </summary>
        private void DetachDesignFromTable()
        {
            var node = tableViewEvaluator.GetActiveTableView();
            if (node == null)
                return;
            node.ViewModel.DetachDesign();

            var result = applicationServices.ShowMessageBox(Strings.General.AssociationRemoved, MessageBoxButton.OK);
        }


        private bool IsLabelAttached()
        {
            return tableViewEvaluator.HasAttachedLabel;
        }


        /// <summary>
        /// Creates the tools commands and subscribes OpenScriptFile to the open-script-editor
        /// event. ThreadOption.UIThread makes Prism deliver the event on the UI thread, which
        /// opening a view requires.
        /// </summary>
        private void InitializeToolsCommands()
        {
            LabelGuideCommand = new RelayCommand(parm => ShowLabelSelectorDialog(), parm => false);
            ConvertLabelsDatabaseCommand = new RelayCommand(parm => ShowLabelConverterDialog(), CanHandleConvertLabelsDatabaseCommand);
            ShowMacrosCommand = new RelayCommand(parm => ShowScriptDialog());
            CheckForUpdatesCommand = new RelayCommand(parm => CheckForUpdates());
            EnterLicenseKeyCommand = new RelayCommand(parm => ShowLicenseKeyDialog(), parm => CanEnterLicenseKey);
            NetworkSettingsCommand = new RelayCommand(parm => ShowNetworkSettingsDialog());
            var sub = this.EventAggregator.GetEvent<LandeVio.UI.Events.OpenScriptEditorView>()
                      .Subscribe(OpenScriptFile,
                          ThreadOption.UIThread);
        }

        /// <summary>
        /// The wait cursor is set before the guard, so a repeated call while a check is running
        /// still sets it and then returns. This method never clears the flag, so another check can
        /// start only after updateCheckRunning is set back to 0.
        /// </summary>
        private void CheckForUpdates()
        {
            var view = View;
            view.Cursor = Cursors.Wait;
            // Re-entry guard: the first caller swaps updateCheckRunning from 0 to 1 and proceeds,
            // and any later call returns while it stays non-zero.
            if (Interlocked.Exchange(ref updateCheckRunning, 1) != 0)
                return;

            // The Sparkle instance is created lazily on the first run, using the URL from
            // application settings. Reusing it means the checkLoopFinished handler is attached
            // only once.
            if (updater == null)
            {
                var url = LandeVio.UI.Properties.Settings.Default.AutoUpdateUrl;
                updater = new Sparkle(url);

                updater.checkLoopFinished += OnUpdateCheckFinished;

                updater.TrustEverySSLConnection = false;
            }

            updater.StartLoop(true, true);
        }

        /// <summary>
        /// This handler can be raised outside the UI thread, so ResetBusyState is marshalled
        /// through View.Dispatch. The steps run in order: the loop is stopped, then the log lines
        /// are copied (including a one-second sleep on this thread), and only then is the busy
        /// state reset.
        /// </summary>
        private void OnUpdateCheckFinished(object sender, bool isCanceled)
        {
            updater.StopLoop();

            ReadNewLogLines();

            View.Dispatch(() => ResetBusyState(isCanceled));
        }

        private void ReadNewLogLines()
        {
            var log = LogManager.GetLogger("Main");
            try
            {
                Thread.Sleep(TimeSpan.FromMilliseconds(1000));
                var folder = Environment.ExpandEnvironmentVariables(@"%temp%\Dcs\LandeVio\v4.0\2DB74E17653CF548A64626CB730566DA");
                var filePath = Path.Combine(folder, "LicenseManager.log");
                // FileShare.ReadWrite lets the file be read while another writer still has it
                // open.
                using (var fs = File.Open(filePath,
                    FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    var idx = 0;
                    using (var sr = new StreamReader(fs))
                    {
                        // The condition increments idx before each read, so inside the body idx is
                        // the 1-based number of the line just read. The loop ends through the null
                        // check at end of file.
                        while (idx++ >= 0)
                        {
                            var line = sr.ReadLine();
                            if (line == null)
                                break;
                            if (idx > lastLogLineCount)
                                log.Info(line);
                        }
                    }
                    // After the end-of-file break, idx is one past the last line, so subtracting 1
                    // gives the line count. An empty file stores 0.
                    lastLogLineCount = idx > 0 ? idx - 1 : 0;
                }
            }
            catch (Exception ex)
            {
                log.Error(ex.ToString());
            }
        }

        /// <summary>
        /// Constant true, so the license key command is always enabled.
        /// </summary>
        private bool CanEnterLicenseKey
        {
            get { return true; }
        }

        #region Bindable Properties

        /// <summary>
        /// Gets the LabelGuideCommand.
        /// </summary>
        public ICommand LabelGuideCommand
        {
            get { return labelGuideCommand; }
            private set { labelGuideCommand = value; }
        }

        /// <summary>
        /// Gets the ConvertLabelsDatabaseCommand.
        /// </summary>
        public ICommand ConvertLabelsDatabaseCommand
        {
            get { return convertLabelsDatabaseCommand; }
            private set { convertLabelsDatabaseCommand = value; }
        }

        /// <summary>
        /// Gets the ShowMacrosCommand.
        /// </summary>
        public ICommand ShowMacrosCommand
        {
            get { return showMacrosCommand; }
            private set { showMacrosCommand = value; }
        }

        /// <summary>
        /// Gets the CheckForUpdatesCommand.
        /// </summary>
        public ICommand CheckForUpdatesCommand
        {
            get { return checkForUpdatesCommand; }
            private set { checkForUpdatesCommand = value; }
        }

        /// <summary>
        /// Gets the EnterLicenseKeyCommand.
        /// </summary>
        public ICommand EnterLicenseKeyCommand
        {
            get { return enterLicenseKeyStore; }
            private set { enterLicenseKeyStore = value; }
        }

        /// <summary>
        /// Gets the NetworkSettingsCommand.
        /// </summary>
        public ICommand NetworkSettingsCommand
        {
            get { return networkSettingsCommand; }
            private set { networkSettingsCommand = value; }
        }

        #endregion
        #region Misc Properties
        /// <summary>
        /// Indicates whether the software is in network mode
        /// </summary>
        public bool IsNetworkLicensed
        {
            get
            {
                var lm = Container.Resolve<ILicenseManager>();
                var isNetwork = lm.IsNetwork;
                return false;
            }
        }
        #endregion
        #region Private Methods

        /// <summary>
        /// Each dialog helper below resolves a fresh view model from the container, shows it
        /// through the modal dialog service and disposes it when the using block ends.
        /// </summary>
        private void ShowLabelSelectorDialog()
        {
            using (var model = Container.Resolve<LabelSelectorViewModel>())
            {
                var dialogService = Container.Resolve<IModalDialogService>();
                dialogService.ShowDialog(model);
            }
        }

        private void ShowLabelConverterDialog()
        {
            using (var model = Container.Resolve<LabelConverterViewModel>())
            {
                var dialogService = Container.Resolve<IModalDialogService>();
                dialogService.ShowDialog(model);
            }
        }

        private void ShowScriptDialog()
        {

            using (var model = Container.Resolve<ScriptDialogViewModel>())
            {
                var dialogService = Container.Resolve<IModalDialogService>();
                dialogService.ShowDialog(model);
            }
        }

        private void ShowLicenseKeyDialog()
        {
            using (var model = Container.Resolve<EnterLicenseKeyViewModel>())
            {
                var dialogService = Container.Resolve<IModalDialogService>();
                dialogService.ShowDialog(model);
            }
        }

        private void ShowNetworkSettingsDialog()
        {
            using (var model = Container.Resolve<NetworkSettingsViewModel>())
            {
                var dialogService = Container.Resolve<IModalDialogService>();
                dialogService.ShowDialog(model);
            }
        }

        /// <summary>
        /// The script editor view is opened even for an empty name. A file is loaded only when the
        /// name is non-empty and the opened view model is a ScriptEditorViewModel.
        /// </summary>
        private void OpenScriptFile(string fileName)
        {
            var viewModel = applicationServices.OpenViewModel(typeof(IScriptEditorViewModel)) as ScriptEditorViewModel;
            if(!string.IsNullOrEmpty(fileName))
            {
                if (viewModel != null)
                    viewModel.LoadFile(fileName);
            }
        }


        public bool IsDemo
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Copies IsLicensed at call time, so isLicensed does not follow later changes on the
        /// manager until this runs again.
        /// </summary>
        private void UpdateLicenseState(ILicenseManager item)
        {
            isLicensed = item.IsLicensed;
        }

        private bool IsFeatureLocked()
        {
            return false;
        }
        #endregion
    }
}
