/*
 * Backs one spreadsheet-like table window in a docking site: it relays its control's events to the
 * application event aggregator, and it acts on broadcast table commands only when its own view is
 * the active window. It also handles clipboard, printing, closing and saving. Content reaches the
 * view's control through FillRow and SetColumnType from table files, legacy grids, delimited or
 * fixed-width text, timed database queries or XMT jobs. IsDirty is the state most methods share:
 * edits set it, the FileName setter clears it, and printing saves and restores it. BeginPrint and
 * EndPrint nest through a counter and must be paired.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using App.Printing;
using LandeVio.Controls;
using LandeVio.Core;
using LandeVio.Core.Extensions;
using LandeVio.Core.Label;
using LandeVio.Import.LegacyGrid;
using LandeVio.UI.Core;
using LandeVio.UI.Core.Resources;
using LandeVio.UI.Designer;
using LandeVio.UI.Dialogs;
using LandeVio.UI.Events;
using LandeVio.UI.Extensions;
using LandeVio.UI.Modules.Core;
using LandeVio.UI.Modules.Core.Views;
using LandeVio.UI.Printing;
using LandeVio.UI.Table.Properties;
using LandeVio.UI.Xmt;
using QuaneniaSoftware.Windows.Controls.Docking;
using Common.Logging;
using ColumnTypes = LandeVio.UI.Core.ColumnTypes;
using MessageBox = System.Windows.MessageBox;
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Prism.UnityExtensions;
using Microsoft.Practices.Unity;
using Point = System.Windows.Point;
using Size = System.Windows.Size;

namespace LandeVio.UI.Modules.Core.ViewModels
{
    public sealed class TableViewModel
        : DockingWindowViewModelBase<TableView>, ITableViewModel
    {
        /// <summary>
        /// Shared by all tables and only incremented, in the constructor. ViewName reads it on each
        /// call, so an untitled table's name follows how many tables have been constructed so far,
        /// not a number fixed for this instance.
        /// </summary>
        private static int _instanceCount;
        private readonly IEventAggregator _eventAggregator;
        private static readonly ILog Log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Query source for the database import. Each LoadFromConnectionParams call replaces it,
        /// and the timer callback reads it.
        /// </summary>
        private DatabaseTableSource _connectionAdapter;
        /// <summary>
        /// Runs the database query, once or repeatedly. It is replaced per connection and disposed
        /// in OnClosedRequest and OnDispose.
        /// </summary>
        private Timer _timer;
        private string _currentRangeSelectionAddress;
        private string _fileName;
        private bool _isPrinting;
        /// <summary>
        /// IsDirty as captured by the latest BeginPrint call, restored when the outermost EndPrint
        /// completes.
        /// </summary>
        private bool _priorPrinterDirty;
        /// <summary>
        /// Set per print request by RequestPrint. FinishPrint treats it like IsAutomation and
        /// clears both.
        /// </summary>
        private bool _isAutomation;
        private bool _isAutomationMode;
        /// <summary>
        /// Depth of BeginPrint calls not yet matched by EndPrint. Only the steps from 0 to 1 and
        /// from 1 to 0 change IsPrinting.
        /// </summary>
        private int _printingLockCount;
        private string _xmtPrinter;
        private TableProperties _properties;
        /// <summary>
        /// One parameters object serves both LockReadOnly and UnlockReadOnly, so the read-only lock
        /// is released with the same key it was set with.
        /// </summary>
        private readonly LockUnlockEventParameters _lockParams = new LockUnlockEventParameters("<table-lock-key>");

        /// <summary>
        /// Subscribes to the broadcast table commands and wires the view, dock-site and control
        /// events. It publishes TableDesignerOpenedEvent last, after Properties exists.
        /// </summary>
        public TableViewModel(IUnityContainer container, IDockSiteViewModel IDockSiteViewModel)
            : base(container, new TableView(IDockSiteViewModel.View))
        {
            _instanceCount++;
            _eventAggregator = container.Resolve<IEventAggregator>();
            // Without an aggregator none of the subscriptions below can be made, so construction
            // stops here with an exception.
            if (_eventAggregator == null)
            {
                throw new NullReferenceException("IEventAggregator IoC is required");
            }

            // These commands go to every open table, and each handler checks the active window
            // before acting.
            var fillToken = _eventAggregator.GetEvent<FillSequenceEvent>().Subscribe(OnFillSequenceRequest);
            var lockToken = _eventAggregator.GetEvent<LockTableEvent>().Subscribe(OnLockTableRequest);
            var unlockToken = _eventAggregator.GetEvent<UnlockTableEvent>().Subscribe(OnUnlockTableRequest);
            var insertDeleteToken = _eventAggregator.GetEvent<InsertDeleteCellsEvent>().Subscribe(OnInsertDeleteCellsRequest);
            var typeToken = _eventAggregator.GetEvent<SetColumnTypeEvent>().Subscribe(OnSetColumnTypeRequest);
            var readOnlyChangedToken = _eventAggregator.GetEvent<ReadOnlyDocumentChangedEvent>().Subscribe(OnReadonlyDocumentChanged);

            View.Loaded += OnLoaded;
            View.Unloaded += OnUnloaded;
            View.DockSite.WindowActivated += OnActivationRequest;
            View.DockSite.WindowClosing += OnClosingRequest;
            View.DockSite.WindowClosed += OnClosedRequest;

            View.CustomControl.RangeSelectionChanged += CustomControl_OnRangeSelectionChanged;
            View.CustomControl.ActiveRowColumnValueChanged += CustomControl_ActiveRowColumnValueChanged;
            View.CustomControl.CellItemSelectionRequested += CustomControl_CellItemSelectionRequested;
            View.CustomControl.CellPreviewTemplateRequested += CustomControl_CellPreviewTemplateRequested;
            // Starting address before the control reports any selection. CanPasteFromClipboard
            // compares the clipboard's range against it.
            CurrentRangeSelectionAddress = "A1";

            Properties = new TableProperties(this);
            _eventAggregator.GetEvent<TableDesignerOpenedEvent>().Publish(this);
            Log.Debug(l => l("new table viewmodel constructed"));
        }

        public string CurrentRangeSelectionAddress
        {
            get { return _currentRangeSelectionAddress; }
            private set { _currentRangeSelectionAddress = value; }
        }

        /// <summary>
        /// Caller-set automation flag, separate from the per-request _isAutomation set by
        /// RequestPrint. FinishPrint clears both.
        /// </summary>
        public bool IsAutomation
        {
            get { return _isAutomationMode; }
            set { _isAutomationMode = value; }
        }

        public string XmtPrinter
        {
            get { return _xmtPrinter; }
            private set { _xmtPrinter = value; }
        }

        public void RequestPrint(PrintOperation operation)
        {
            RequestPrint(operation, string.Empty);
        }

        public void RequestPrint(PrintOperation operation, string printer, bool isXmt = true, bool isAutomation = false)
        {
            // isXmt overrides isAutomation: with isXmt true the request always counts as
            // automation. The one-argument overload passes an empty printer and the default isXmt
            // of true, so it also marks automation, and FinishPrint later closes a clean view.
            _isAutomation = isXmt ? true : isAutomation;
            XmtPrinter = printer;
            var ribbonVm = Container.Resolve<RibbonViewModel>();
            // Printing itself runs through the ribbon's PrintCommand. This method only records the
            // printer and automation state first.
            ribbonVm.PrintCommand.Execute(operation);
        }

        public bool IsPrinting
        {
            get { return _isPrinting; }
            set
            {
                // Equal values return early, so repeated sets neither recapture the snapshot nor
                // raise the change.
                if (_isPrinting == value) return;
                // The snapshot is taken before the control is disabled, so the printing image
                // shows the table as it looked. Setting false clears the image and enables the
                // control again.
                View.PrintingImage.Source = value ? BitmapToImageSource() : null;
                _isPrinting = value;
                View.CustomControl.IsEnabled = !value;
                OnPropertyChanged("IsPrinting");
            }
        }

        public void Print()
        {
            var ribbonVm = Container.Resolve<RibbonViewModel>();
            ribbonVm.PrintCommand.Execute(PrintOperation.Print);
        }

        public void PrintPreview()
        {
            var ribbonVm = Container.Resolve<RibbonViewModel>();
            ribbonVm.PrintCommand.Execute(PrintOperation.PrintPreview);
        }

        /// <summary>
        /// Captures the spreadsheet control as a frozen WPF bitmap.
        /// </summary>
        private BitmapSource BitmapToImageSource()
        {
            var control = View.CustomControl;
            // RenderTargetBitmap needs at least one pixel in each direction, so sizes are rounded
            // up and floored at 1. A control 200.3 wide and 0 high renders as 201 by 1 at 96 DPI,
            // which is one pixel per device-independent unit.
            var result = new RenderTargetBitmap(Math.Max(1, (int)Math.Ceiling(control.ActualWidth)),
                Math.Max(1, (int)Math.Ceiling(control.ActualHeight)), 96d, 96d, PixelFormats.Pbgra32);
            result.Render(control);
            // Freezing makes the image usable from other threads.
            result.Freeze();
            return result;
        }

        public void BeginPrint()
        {
            // Each call overwrites the saved flag, including nested calls. Trace: Begin, Begin,
            // End, End gives depths 1, 2, 1, 0. IsPrinting turns on at the first Begin and off
            // only at the last End.
            _priorPrinterDirty = IsDirty;
            _printingLockCount++;
            if (_printingLockCount > 1) return;
            IsPrinting = true;
        }

        public void EndPrint()
        {
            _printingLockCount--;
            if (_printingLockCount > 0) return;
            IsPrinting = false;
            // Restoring the captured flag undoes any dirty marking that happened between the outer
            // BeginPrint and this call.
            IsDirty = _priorPrinterDirty;
        }

        public void FinishPrint()
        {
            // Returns while a print is still open. For an automated request a clean view closes
            // itself and a dirty one stays open. In both cases the automation flags and XmtPrinter
            // are cleared, so the next print starts without them.
            if (IsPrinting) return;
            if (_isAutomation || IsAutomation)
            {
                if (!IsDirty) View.Close();
            }
            _isAutomation = false;
            XmtPrinter = string.Empty;
            IsAutomation = false;
        }

        public bool EnableWordWrap
        {
            get { return View.CustomControl.WrapText; }
            set
            {
                View.CustomControl.WrapText = value;
                OnPropertyChanged("EnableWordWrap");
            }
        }

        public TableProperties Properties
        {
            get { return _properties; }
            private set { _properties = value; }
        }

        public string FileName
        {
            get { return _fileName; }
            private set
            {
                _fileName = value;
                OnPropertyChanged("ToolTip");
                OnPropertyChanged("Title");
                OnPropertyChanged("FileName");
                // Every successful load or save assigns FileName, and this line is what clears
                // IsDirty for them.
                IsDirty = false;
            }
        }

        public string Title
        {
            // Untitled tables show ViewName. Saved ones show the file name without folders, so a
            // path ending in data\list.tpt6 shows list.tpt6.
            get { return string.IsNullOrEmpty(FileName) ? ViewName : Path.GetFileName(FileName); }
        }

        public string ToolTip
        {
            // Shows the full path once the table is saved, otherwise the same text as Title.
            get { return string.IsNullOrEmpty(FileName) ? Title : FileName; }
        }

        private void OnReadonlyDocumentChanged(ReadonlyDocumentChangedEventParameters obj)
        {
            // The event parameters are not used. The current IsReadOnly alone decides whether to
            // lock or unlock.
            if (IsReadOnly)
            {
                LockReadOnly();
                return;
            }

            UnlockReadOnly();
        }

        public bool CanCopySelectedRangeToClipboard()
        {
            // Copy, cut and paste are all refused for a read-only document or a protected table.
            return !IsReadOnly && !IsTableProtected;
        }

        public void CopySelectedRangeToClipboard()
        {
            View.CustomControl.CopyRangeToClipboard();
        }

        public bool CanCutSelectedRangeToClipboard()
        {
            return !IsReadOnly && !IsTableProtected;
        }

        public void CutSelectedRangeToClipboard()
        {
            View.CustomControl.CutRangeToClipboard();
        }

        public bool CanPasteFromClipboard()
        {
            if (IsTableProtected || IsReadOnly) return false;
            // RTF text can always be pasted. The table's own clipboard format holds a copied range
            // address. When that address equals the current selection, only plain text on the
            // clipboard enables paste. Example: copy B2:C3 and keep B2:C3 selected, and the result
            // is false unless text is also present.
            if (Clipboard.ContainsText(TextDataFormat.Rtf)) return true;
            var tableObject = Clipboard.GetData(Strings.General.ClipboardFormat);
            if (tableObject == null || tableObject.ToString() == CurrentRangeSelectionAddress) return Clipboard.ContainsText();
            return true;
        }

        public void PasteFromClipboard()
        {
            try
            {
                // Tries the same formats as CanPasteFromClipboard, in the same order: RTF, then a
                // copied range address, then the control's general paste. IsDirty is set only
                // after a paste returns, so an InvalidOperationException leaves it unchanged and
                // shows the error message instead.
                if (Clipboard.ContainsText(TextDataFormat.Rtf))
                {
                    View.CustomControl.PasteClipboardText();
                    IsDirty = true;
                    return;
                }
                var tableObject = Clipboard.GetData(Strings.General.ClipboardFormat);

                if (tableObject != null)
                {
                    View.CustomControl.PasteRangeAddress(tableObject.ToString());
                }
                else
                {
                    View.CustomControl.PasteFromClipboard();
                }
                IsDirty = true;
            }
            catch (InvalidOperationException)
            {
                MessageBox.Show(Strings.General.TablePasteError, Strings.General.ApplicationName,
                    MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }

        void OnLoaded(object sender, RoutedEventArgs e)
        {
            // Only the view's own Loaded event applies the read-only lock, so a document opened
            // read-only is locked once its view is shown.
            if (e.Source == View)
            {
                LockReadOnly();
            }
        }

        void OnUnloaded(object sender, RoutedEventArgs e)
        {
        }

        void CustomControl_OnRangeSelectionChanged(object sender, RangeSelectionChangedEventArgs e)
        {
            // Stored for the clipboard check. The published parameters are empty, so they carry no
            // address.
            CurrentRangeSelectionAddress = e.Address;
            Log.Debug(l => l("TableViewModel.OnRangeSelectChanged", CurrentRangeSelectionAddress));
            _eventAggregator.GetEvent<RangeSelectionChangedEvent>().Publish(new RangeSelectionChangedParameters());
        }

        void CustomControl_ActiveRowColumnValueChanged(object sender, LandeVio.UI.Core.ActiveRowColumnValueChangedEventArgs e)
        {
            // Only dirty-state changes mark the table as modified. Every change, whatever its
            // reason, is still republished with this table as the source.
            if (e.Reason == ValueChangedReason.DirtyState)
            {
                IsDirty = true;
            }
            var eventArgs = new ActiveRowColumnValueChangedParameters(this, e.Column, e.Value);
            _eventAggregator.GetEvent<ActiveRowColumnValueChangedEvent>().Publish(eventArgs);
        }

        void CustomControl_CellItemSelectionRequested(object sender, CellItemSelectionEventArgs e)
        {
            var appServices = Container.Resolve<IApplicationServices>();

            string title = String.Empty;
            string filter = String.Empty;
            string description = String.Empty;

            // Images get a title, filter and description, and templates get no title. Any other
            // item type opens the dialog with all three empty. A null or empty path leaves the
            // selected cell unchanged.
            switch (e.Type)
            {
                case CellItemSelectionType.Image:
                    description = Container.Resolve<string>("StringImageFilter");
                    filter = appServices.GetImageFileFilter();
                    title = Strings.Commands.SelectImageFile;
                    break;
                case CellItemSelectionType.Template:
                    description = Container.Resolve<string>("StringLandevioTemplateFilter");
                    filter = appServices.GetTemplateFileFilter();
                    break;
            }

            var path = appServices.FileOpenDialog(title, filter, description);

            if (!string.IsNullOrEmpty(path))
            {
                View.CustomControl.SetSelectedCellValue(path);
            }
        }

        void CustomControl_CellPreviewTemplateRequested(object sender, PreviewTemplateEventArgs e)
        {
            // Every preview request from the control is broadcast as a quick preview, whatever the
            // event arguments hold.
            _eventAggregator.GetEvent<PrintPreviewTemplateEvent>().Publish(PrintOperation.QuickPreview);
        }

        private void OnFillSequenceRequest(FillSequenceParameters contents)
        {
            // Every table receives this command, and only the one whose view is the dock site's
            // active window acts on it. The lock, unlock, insert/delete and column-type handlers
            // below use the same test.
            var dockSiteView = Container.Resolve<IDockSiteViewModel>().View;
            var activeView = dockSiteView.ActiveWindow as TableView;
            if (activeView != null)
            {
                if (activeView == View)
                {
                    View.FillSequence(contents);
                }
            }
        }

        private void OnLockTableRequest(LockUnlockEventParameters contents)
        {
            var dockSiteView = Container.Resolve<IDockSiteViewModel>().View;
            var activeView = dockSiteView.ActiveWindow as TableView;
            if (activeView != null)
            {
                if (activeView == View)
                {
                    View.LockTable(contents);
                    // Locking and setting a column type mark the table dirty here. Fill and
                    // insert/delete do not set IsDirty in their handlers.
                    IsDirty = true;
                }
            }
        }

        private void OnUnlockTableRequest(LockUnlockEventParameters contents)
        {
            var dockSiteView = Container.Resolve<IDockSiteViewModel>().View;
            var activeView = dockSiteView.ActiveWindow as TableView;
            if (activeView != null)
            {
                if (activeView == View)
                {
                    // A rejected password shows a message and leaves the table locked and not
                    // marked dirty.
                    if (!View.UnlockTable(contents))
                    {
                        MessageBox.Show(Strings.General.InvalidPassword, Strings.General.ApplicationName, MessageBoxButton.OK);
                        return;
                    }
                    IsDirty = true;
                }

            }
        }

        private void OnInsertDeleteCellsRequest(InsertDeleteCellsOptions parameters)
        {
            var dockSiteView = Container.Resolve<IDockSiteViewModel>().View;
            var activeView = dockSiteView.ActiveWindow as TableView;
            if (activeView != null)
            {
                if (activeView == View)
                {
                    View.InsertDeleteCells(parameters);
                }
            }
        }

        private void OnSetColumnTypeRequest(ColumnTypes contents)
        {
            var dockSiteView = Container.Resolve<IDockSiteViewModel>().View;
            var activeView = dockSiteView.ActiveWindow as TableView;
            if (activeView != null)
            {
                if (activeView == View)
                {
                    View.SetSelectedColumnType(contents);
                    IsDirty = true;
                }
            }
        }

        private void OnActivationRequest(object sender, DockingWindowEventArgs e)
        {
            if (View == e.Window)
            {
                // Null is published for the template and designer-element events before this table
                // is announced as activated and selected.
                _eventAggregator.GetEvent<LabelTemplateChangedEvent>().Publish(null);
                _eventAggregator.GetEvent<DesignerElementsChangedEvent>().Publish(null);
                _eventAggregator.GetEvent<TableDesignerActivatedEvent>().Publish(this);
                _eventAggregator.GetEvent<TableDesignerSelectedEvent>().Publish(this);

                // The refresh is queued on the UI thread's scheduler, so it runs after this
                // handler returns. During a print, switching IsPrinting off and on again, with
                // App.DoEvents between, discards the snapshot and takes a new one. A direct set to
                // true would do nothing because the setter ignores equal values.
                var uiSheduler = TaskScheduler.FromCurrentSynchronizationContext();
                Task.Factory.StartNew(() =>
                {
                    if (IsPrinting)
                    {
                        IsPrinting = false;
                        App.DoEvents();
                        IsPrinting = true;
                        App.DoEvents();
                    }
                }, CancellationToken.None, TaskCreationOptions.None, uiSheduler);
            }
        }

        private void OnClosingRequest(object sender, DockingWindowEventArgs e)
        {
            // Closing events arrive for every docked window, so other windows are ignored.
            if (!View.Equals(e.Window))
            {
                return;
            }

            // A table cannot close while printing. The close is cancelled after the user is told.
            if (IsPrinting)
            {
                ShowUserCanNotCloseWhilePrinting();
                e.Cancel = true;
                return;
            }

            // A dirty read-only table closes without a prompt. DoNotSave closes it without saving,
            // and Cancel keeps it open.
            if (IsDirty)
            {
                if (View == e.Window)
                {
                    if (!IsReadOnly)
                    {
                        var result = AskUserCanCloseDirtyView();
                        switch (result)
                        {
                            case SaveCloseCancel.DoNotSave:
                                break;
                            case SaveCloseCancel.Save:
                                // Save can open a Save As dialog; when that is cancelled (or the
                                // save fails) the table stays dirty and the window stays open.
                                Save();
                                e.Cancel = IsDirty;
                                break;
                            case SaveCloseCancel.Cancel:
                                e.Cancel = true;
                                break;
                            default:
                                throw new ArgumentOutOfRangeException();
                        }
                    }
                }
            }
        }


        public void ShowUserCanNotCloseWhilePrinting()
        {
            MessageBox.Show(Strings.General.UnableToCloseWhilePrintingMessage,
                            Strings.General.ApplicationName, MessageBoxButton.OK,
                            MessageBoxImage.Asterisk);
        }

        public SaveCloseCancel AskUserCanCloseDirtyView()
        {
            // Yes is the default button and maps to Save. None is handled the same as Cancel, so
            // the window stays open.
            var result = MessageBox.Show(Strings.General.ConfirmCloseDirtyTableViewMessage,
                                         Strings.General.ApplicationName, MessageBoxButton.YesNoCancel,
                                         MessageBoxImage.Question, MessageBoxResult.Yes);

            switch (result)
            {
                case MessageBoxResult.None:
                case MessageBoxResult.Cancel:
                    return SaveCloseCancel.Cancel;
                case MessageBoxResult.Yes:
                    return SaveCloseCancel.Save;
                case MessageBoxResult.No:
                    return SaveCloseCancel.DoNotSave;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        private void OnClosedRequest(object sender, DockingWindowEventArgs e)
        {
            // Runs only for this table's window. It stops the database refresh and detaches from
            // the dock site so this instance gets no more window events. It then announces that no
            // table is selected before announcing the close.
            if (View == e.Window)
            {
                if (_timer != null)
                {
                    _timer.Dispose();
                    _timer = null;
                }

                View.DockSite.WindowActivated -= OnActivationRequest;
                View.DockSite.WindowClosing -= OnClosingRequest;
                View.DockSite.WindowClosed -= OnClosedRequest;

                _eventAggregator.GetEvent<TableDesignerSelectedEvent>().Publish(null);
                _eventAggregator.GetEvent<TableDesignerClosedEvent>().Publish(this);
                Log.Debug(l => l("TableViewModel.OnWindowClosed"));
            }
        }

        protected override string ViewName
        {
            get { return Strings.General.Table + _instanceCount; }
        }
        /// <summary>
        /// Each column-address getter returns an empty string when there is no view, and otherwise
        /// the control's address for that column role.
        /// </summary>
        public string CountColumnAddress
        {
            get
            {
                if (View == null)
                    return string.Empty;
                return View.CustomControl.CountColumnAddress;
            }
        }

        public string CutColumnAddress
        {
            get
            {
                if (View == null)
                    return string.Empty;
                return View.CustomControl.CutColumnAddress;
            }
        }

        public string XmtElementCountColumnAddress
        {
            get
            {
                if (View == null)
                    return string.Empty;
                return View.CustomControl.XmtElementCountColumnAddress;
            }
        }

        public string XmtFontFamilyColumnAddress
        {
            get
            {
                if (View == null)
                    return string.Empty;
                return View.CustomControl.XmtFontFamilyColumnAddress;
            }
        }

        public string XmtFontSizeColumnAddress
        {
            get
            {
                if (View == null)
                    return string.Empty;
                return View.CustomControl.XmtFontSizeColumnAddress;
            }
        }

        public string XmtReverseSideElementCountColumnAddress
        {
            get
            {
                if (View == null)
                    return string.Empty;
                return View.CustomControl.XmtReverseSideElementCountColumnAddress;
            }
        }

        public string XmtReverseSideDataColumnAddress
        {
            get
            {
                if (View == null)
                    return string.Empty;
                return View.CustomControl.XmtReverseSideDataColumnAddress;
            }
        }

        public string TemplateColumnAddress
        {
            get
            {
                if (View == null)
                    return String.Empty;
                return View.CustomControl.TemplateColumnAddress;
            }
        }

        /// <summary>
        /// Template addresses come from the control's product columns: this one from the
        /// standard-product column, and XmtDesignColumnAddress from the user-defined one.
        /// </summary>
        public string XmtTemplateColumnAddress
        {
            get
            {
                if (View == null)
                    return string.Empty;
                return View.CustomControl.XmtStandardProductColumnAddress;
            }
        }

        public string XmtDesignColumnAddress
        {
            get
            {
                if (View == null)
                    return string.Empty;
                return View.CustomControl.XmtUserDefinedProductColumnAddress;
            }
        }

        /// <summary>
        /// Unlike the address getters above, the members from here on read the control without
        /// checking for a view.
        /// </summary>
        public bool HasCutColumn
        {
            get { return !String.IsNullOrEmpty(View.CustomControl.CutColumnAddress); }
        }

        public IEnumerable<int> CutRows
        {
            get { return View.CustomControl.CutRows; }
        }

        public IEnumerable<Uri> Templates
        {
            get { return View.CustomControl.Templates; }
        }

        public IEnumerable<string> XmtTemplates
        {
            get { return View.CustomControl.XmtTemplates; }
        }

        public IEnumerable<string> XmtDesigns
        {
            get { return View.CustomControl.XmtDesigns; }
        }

        public int RowCount
        {
            get { return View.CustomControl.RowCount; }
        }

        public bool IsTableProtected
        {
            get { return View.CustomControl.ProtectContents; }
        }

        public string GetActiveRowValueForColumn(int columnNumber)
        {
            return View.CustomControl.GetActiveRowValueForColumn(columnNumber);
        }

        public string GetRowValueForColumn(int row, int columnNumber)
        {
            return View.CustomControl.GetRowValueForColumn(row, columnNumber);
        }

        public string GetRowValueForColumnName(int row, string columnName)
        {
            // Column letters are turned into a number by Base26.FromBase26, and the cell is then
            // read as GetRowValueForColumn does.
            int columnNumber = Base26.FromBase26(columnName);
            return GetRowValueForColumn(row, columnNumber);
        }

        public string GetRowValueForColumnAddress(int row, string address)
        {
            // The control resolves the address to a column number. The row is used as given.
            var column = View.CustomControl.GetColumnNumberForAddress(address);
            return GetRowValueForColumn(row, column);
        }

        private void LockReadOnly()
        {
            // Locks only a read-only document whose view is open. UnlockReadOnly mirrors it for a
            // writable document, and both use _lockParams.
            if (IsReadOnly)
            {
                if (View.IsOpen)
                {
                    View.LockTable(_lockParams);
                }
            }
        }

        private void UnlockReadOnly()
        {
            if (!IsReadOnly)
            {
                if (View.IsOpen)
                {
                    View.UnlockTable(_lockParams);
                }
            }
        }

        public bool HasAttachedDesign
        {
            get
            {
                // The design path is metadata in the control. An empty string, which is what
                // DetachDesign writes, counts as no design attached.
                return !string.IsNullOrEmpty(View.CustomControl.GetAttachedDesignPathMetadata());
            }
        }

        /// <summary>
        /// The open designer of the table's attached design, if any.
        /// </summary>
        public DesignerView CurrentView
        {
            get
            {
                var path = View.CustomControl.GetAttachedDesignPathMetadata();
                return string.IsNullOrEmpty(path) ? null : Container.Resolve<IApplicationServices>().GetDesignerViewByName(path);
            }
        }

        public void AttachDesign(string path)
        {
            View.CustomControl.SetAttachedDesignPathMetadata(path);
            IsDirty = true;
        }

        public void DetachDesign()
        {
            View.CustomControl.SetAttachedDesignPathMetadata(String.Empty);
            IsDirty = true;
        }

        public bool LoadFromLegacyDataFile(string path)
        {
            bool result = true;

            try
            {
                var grid = new DataGrid();
                grid.LoadFromFile(path);

                // Widths and flags are read at the same index, so column i takes both from the
                // legacy grid. Rows are then written from row 0, column 0, over existing cells.
                for (int i = 0; i < grid.ColumnWidth.Count(); i++)
                {
                    int columnWidth = grid.ColumnWidth[i];
                    ColumnTypes type = LegacyLandevioColumnChanged(grid.Flags[i]);

                    View.CustomControl.SetColumnWidth(i, columnWidth);
                    View.CustomControl.SetColumnType(i, type);
                }

                for (int i = 0; i < grid.Rows.Count; i++)
                {
                    DataRow row = grid.Rows[i];
                    var rowData = row.Cells.Select(value => value.Value);
                    View.CustomControl.FillRow(i, rowData, 0);
                }

                // FileName is assigned last. A failed load therefore keeps the old name, although
                // cells filled before the failure remain. SaveToFile later swaps a .dat extension
                // for the table extension.
                FileName = path;
            }
            catch (Exception)
            {
                // Any exception from reading or filling is reported only as a false result.
                result = false;
            }

            return result;
        }

        private void ConfigureProductFileAssociation()
        {
            // Opens the design file recorded in the table's metadata. A recorded path that no
            // longer exists shows a message instead, and no metadata does nothing.
            var path = View.CustomControl.GetAttachedDesignPathMetadata();
            if (string.IsNullOrEmpty(path)) return;
            var appServices = Container.Resolve<IApplicationServices>();

            if (!File.Exists(path))
            {
                appServices.ShowMessageBox(Strings.General.AssociationUnableToOpenMessage, MessageBoxButton.OK);
                return;
            }

            appServices.OpenFile(path);
        }

        public bool LoadFromTextFile(string path)
        {
            var modalDialogService = Container.Resolve<IModalDialogService>();
            bool result = true;
            // The import dialog is built for this path. A dialog result of null or false sets the
            // result to false without touching the table. Otherwise the dialog's choices become
            // ImportTextOptions, and the import's own result is used. The view model is disposed
            // when the using block ends.
            using (var viewModel = Container.Resolve<ImportTextViewModel>(new DependencyOverride<string>(path)))
            {
                modalDialogService.ShowDialog(viewModel, v =>
                {
                    if (viewModel.DialogResult == null || !viewModel.DialogResult.Value)
                    {
                        result = false;
                        return;
                    }

                    var options = new ImportTextOptions(viewModel.Path, viewModel.FirstRow, viewModel.ImportType, viewModel.Seperators,
                                                        viewModel.OtherDelimiter, viewModel.TextQualifier, viewModel.Encoding, viewModel.FixedLengthPositions);

                    result = LoadFromTextOptions(options);
                });
            }

            return result;
        }

        /// <summary>
        /// Text is written from the selected cell downward and rightward. The first FirstRow lines
        /// are skipped, so FirstRow 2 begins at the third line. The file is read with the Encoding
        /// option, ANSI and OEM being the system's code pages (a byte order mark takes precedence).
        /// </summary>
        private bool LoadFromTextOptions(ImportTextOptions contents)
        {
            bool result = true;

            var row = View.CustomControl.SelectedRowNumber;
            var col = View.CustomControl.SelectColumnNumber;
            var encoding = contents.Encoding == LandeVio.Core.Encoding.ASCII ? System.Text.Encoding.ASCII
                : contents.Encoding == LandeVio.Core.Encoding.OEM ? System.Text.Encoding.GetEncoding(System.Globalization.CultureInfo.CurrentCulture.TextInfo.OEMCodePage)
                : System.Text.Encoding.Default;

            try
            {
                using (var sr = new StreamReader(contents.Path, encoding))
                {
                    string[] items;
                    string line;
                    int lineNumber = 0;

                    // Peek returns -1 only at end of stream, so every line is read, including a
                    // last line with no trailing newline.
                    while (sr.Peek() >= 0)
                    {
                        line = sr.ReadLine();

                        if (lineNumber++ < contents.FirstRow)
                            continue;

                        if (contents.ImportType == ImportType.Delimited)
                        {
                            items = line.ParseDelimited(contents.TextQualifier, contents.Seperators, contents.OtherDelimiter);
                        }
                        else
                        {
                            items = line.ParseFixedLength(contents.Positions);
                        }

                        View.CustomControl.FillRow(row++, items, col);
                    }
                }
                // Only a complete read marks the table dirty. On an exception the method returns
                // false, and rows already written stay.
                IsDirty = true;
            }
            catch (Exception)
            {
                result = false;
            }

            return result;
        }

        public bool LoadFromDatabase(string connectionString, string table, IEnumerable<string> columnNames,
            bool includeColumnNames, bool autoRefresh, double interval)
        {
            // The import is anchored at the selected cell, and the table is marked dirty before
            // the first query runs.
            var row = View.CustomControl.SelectedRowNumber;
            var col = View.CustomControl.SelectColumnNumber;
            IsDirty = true;
            return LoadFromConnectionParams(new ConnectionParams(row, col, connectionString, table, columnNames, 
                includeColumnNames, autoRefresh, interval));
        }

        private bool LoadFromConnectionParams(ConnectionParams contents)
        {
            var row = contents.Row;
            var col = contents.Col;
            // Replaces the query source and any running timer, then starts a timer whose first
            // callback is due at once. With AutoRefresh off the period is zero, so the query runs
            // once. With it on, the query repeats every AutoRefreshInterval minutes, so 0.5 gives
            // 30 seconds. The method returns true whatever the query does, because errors appear
            // only inside the callback.
            _connectionAdapter = new DatabaseTableSource(contents.ConnectionString, contents.Table, contents.ColumnNames);
            var interval = contents.AutoRefresh ? TimeSpan.FromMinutes(contents.AutoRefreshInterval) : TimeSpan.Zero;
            if (_timer != null)
            {
                _timer.Dispose();
            }
            // The callback runs on a thread-pool thread. A failed query shows its message through
            // the control's Dispatch and leaves the previous content in place.
            _timer = new Timer(delegate
                                   {
                                       IDictionary<int, IList<string>> results;

                                       try
                                       {
                                           results = _connectionAdapter.QueryDatabase();
                                       }
                                       catch (Exception)
                                       {
                                           View.CustomControl.Dispatch(() => Container.Resolve<IApplicationServices>()
                                                    .ShowMessageBox(Strings.General.DatabaseRefreshErrorMessage, MessageBoxButton.OK));
                                           return;
                                       }

                                       // Null or empty results leave the sheet untouched instead
                                       // of clearing it.
                                       if (results == null || results.Keys.Count == 0)
                                           return;

                                       View.CustomControl.ClearSheet();

                                       // A header row pushes the data down by one. Example: anchor
                                       // row 2, column 1, header on: names go to row 2, result
                                       // index 0 to row 3 and index 4 to row 7, all from column 1.
                                       int offset = 0;
                                       if (contents.IncludeColumnNames)
                                       {
                                           offset = 1;
                                           View.CustomControl.FillRow(row, contents.ColumnNames, col);
                                       }

                                       if(results.Keys.Count > 0)
                                            results.Keys.ForEach(index => View.CustomControl.FillRow(row + offset + index, results[index], col));
                                   }, null, TimeSpan.Zero, interval);

            // Only auto-refreshing connections are stored in the control. After a file load,
            // ConfigureDatabaseConnection reads the parameters back and starts the query again.
            if (contents.AutoRefresh)
            {
                View.CustomControl.SetConnectionMetadata(contents);
            }
            return true;
        }

        public void FillRow(int row, IEnumerable<string> cells)
        {
            // Writes the cells starting at column 0 of the given row.
            View.CustomControl.FillRow(row, cells, 0);
        }

        /// <summary>
        /// Column layout, with W = widest front side + widest reverse side: data in columns 0..W-1,
        /// then W copies, W+1 marker, W+2 element count, W+3 font name, W+4 font size, W+5 reverse
        /// count, W+6 reverse data start. Example: front 3 and reverse 2 give W = 5, copies in 5,
        /// marker in 6.
        /// </summary>
        public bool LoadFromXmtJob(IEnumerable<XmtJob> jobs)
        {
            var rowCount = 0;
            var colCount = 0;
            // Every Max call here throws on an empty jobs sequence, so at least one job is needed.
            var colWidth = jobs.Max(job => job.ColumnCount) + jobs.Max(job => job.ReverseSideColumnCount);
            var copiesCol = colWidth + 1;
            var markerCol = copiesCol + 1;
            var fontNameCol = markerCol + 1;
            var fontSizeCol = fontNameCol + 1;
            var fontUsed = false;
            var reverseCount = fontSizeCol + 1;
            var reverseData = reverseCount + 1;
            // Reverse-side values start at this column in every double-sided row, whatever that
            // row's own front count is.
            var maxColCount = jobs.Max(job => job.ColumnCount);

            foreach (var job in jobs)
            {
                foreach (var row in job.Rows)
                {
                    var cells = new List<string>();
                    foreach (var value in row.Columns)
                    {
                        cells.Add(value);
                        colCount++;
                    }

                    if (job.IsDoubleSided)
                    {
                        // Front values are padded up to maxColCount. Example: with maxColCount 3,
                        // a row with 2 front and 2 reverse values becomes front, front, empty,
                        // reverse, reverse.
                        for (int i = maxColCount;
                             i > colCount;
                             i--)
                        {
                            cells.Add(string.Empty);
                        }

                        colCount = maxColCount;
                        foreach (var value in row.ReverseSideColumns)
                        {
                            cells.Add(value);
                            colCount++;
                        }
                    }

                    // Padding then runs up to W so the copies value lands in column W. A
                    // single-sided row with 1 value and W of 5 gets 4 empty cells.
                    for (int i = colWidth;
                         i > colCount;
                         i--)
                    {
                        cells.Add(string.Empty);
                    }

                    // Cells are added in sequence; a standard product without a font leaves the
                    // font columns empty, so its reverse-side values stay in their columns.
                    cells.Add(string.Format("{0:D}", row.Copies));
                    cells.Add(job.Marker.Trim());
                    // Element count, font and reverse-side cells follow only for standard
                    // products. A user-defined row ends after the marker.
                    if (job.MarkerType == MarkerType.StandardProduct)
                    {
                        // The element count is the row's own number of front values, not counting
                        // padding.
                        cells.Add(string.Format("{0:D}", row.Columns.Count));
                        if (!String.IsNullOrEmpty(job.FontFamilyName))
                        {
                            fontUsed = true;
                            var fontName = job.FontFamilyName;
                            // Style flags are added to the font name with '|' separators, so a
                            // bold, underlined family becomes the name followed by
                            // |BOLD|Underline.
                            if (job.IsBold)
                            {
                                fontName += "|BOLD";
                            }
                            if (job.IsUnderline)
                            {
                                fontName += "|Underline";
                            }

                            cells.Add(fontName);
                            cells.Add(string.Format("{0:D}", job.FontSize));
                        }
                        else if (job.IsDoubleSided)
                        {
                            cells.Add(string.Empty);
                            cells.Add(string.Empty);
                        }

                        if (job.IsDoubleSided)
                        {
                            cells.Add(string.Format("{0:D}", row.ReverseSideColumns.Count));
                            cells.Add(string.Format("{0:D}", maxColCount));
                        }
                    }

                    // Rows from all jobs go one after another from row 0, column 0, and colCount
                    // is reset for the next row.
                    View.CustomControl.FillRow(rowCount, cells, 0);
                    rowCount++;
                    colCount = 0;
                }

                // Column W holds the copies.
                View.CustomControl.SetColumnType(colWidth, ColumnTypes.Count);
                // W+1 holds the marker and is typed by the job's marker kind. Types are set after
                // each job, so with mixed jobs the last job's kind decides this column.
                View.CustomControl.SetColumnType(copiesCol, job.MarkerType == MarkerType.UserDefined ? ColumnTypes.XmtUserDefinedProduct : ColumnTypes.XmtStandardProduct);

                if (job.MarkerType == MarkerType.StandardProduct)
                {
                    View.CustomControl.SetColumnType(markerCol, ColumnTypes.XmtElementCount);
                }
                // fontUsed is never reset between jobs. Once any earlier job had a font, W+3 and
                // W+4 keep getting font types.
                if (fontUsed)
                {
                    View.CustomControl.SetColumnType(fontNameCol, ColumnTypes.XmtFontFamily);
                    View.CustomControl.SetColumnType(fontSizeCol, ColumnTypes.XmtFontSize);
                }
                if (job.IsDoubleSided)
                {
                    View.CustomControl.SetColumnType(reverseCount, ColumnTypes.XmtReverseSideElementCount);
                    View.CustomControl.SetColumnType(reverseData, ColumnTypes.XmtReverseSideDataStart);
                }
            }

            return true;
        }

        public void Save()
        {
            // Without a file name this delegates to SaveAs and its dialog. Otherwise it writes
            // over the current file.
            if (String.IsNullOrEmpty(FileName))
            {
                SaveAs();
                return;
            }
            SaveToFile(FileName);
        }

        public void SaveAs()
        {
            var fileDialog = Container.Resolve<IFileDialogService>();
            // The proposed name is the current one without folders. A missing or template
            // extension is replaced by the table extension.
            var fileName = Path.GetFileName(FileName);
            if (String.IsNullOrEmpty(Path.GetExtension(FileName)) || Path.GetExtension(FileName).Equals(Strings.General.TemplateExt))
            {
                fileName = Path.ChangeExtension(fileName, Strings.General.TemplateTableExt);
            }

            var path = fileDialog.SaveFileDialog(fileName, Strings.General.TemplateTableExt, GetSaveFilter());

            // An empty path from the dialog leaves FileName and IsDirty unchanged.
            if (String.IsNullOrEmpty(path))
                return;

            SaveToFile(path);
        }

        private void SaveToFile(string path)
        {
            if (String.IsNullOrEmpty(path)) return;

            try
            {
                // A missing extension, a template extension or the legacy grid's .dat (read back only
                // by the legacy binary reader) is changed to the table extension, so a table is
                // never saved under a name it is not read from.
                if (String.IsNullOrEmpty(Path.GetExtension(path)) || Path.GetExtension(path).Equals(Strings.General.TemplateExt)
                    || Path.GetExtension(path).Equals(".dat", StringComparison.OrdinalIgnoreCase))
                {
                    path = Path.ChangeExtension(path, Strings.General.TemplateTableExt);
                }

                // Only after the control has written the file is the path added to the
                // recent-files list and assigned to FileName, which clears IsDirty. An exception
                // skips both and shows the save error.
                View.CustomControl.SaveAs(path);
                var services = Container.Resolve<IApplicationServices>();
                services.AddFileToMruList(path);
                FileName = path;
            }
            catch
            {
                MessageBox.Show(Strings.General.FileSaveError,
                    Strings.General.ApplicationName, MessageBoxButton.OK);
            }
        }

        public bool LoadFromFile(string path)
        {
            bool result = true;

            try
            {
                // A successful load sets FileName, which clears IsDirty, and then starts any
                // stored database connection again.
                View.CustomControl.LoadFromFile(path);
                FileName = path;

                ConfigureDatabaseConnection();
            }
            catch (Exception)
            {
                result = false;
            }

            // This sits outside the try block, so it runs even when the load failed, using
            // whatever metadata the control then holds.
            ConfigureProductFileAssociation();
            return result;
        }

        private void ConfigureDatabaseConnection()
        {
            var contents = View.CustomControl.GetConnectionParameters();

            if (contents == null)
                return;

            LoadFromConnectionParams(contents);
        }

        private static string GetSaveFilter()
        {
            // File-dialog filter made of description|pattern pairs joined by '|': tables, then
            // text files, then all files.
            var sb = new StringBuilder();

            sb.AppendFormat("{0}|*.tpt6;*.tpt|", Strings.General.TableFilter);
            sb.AppendFormat("{0}|*.txt;*.csv|", Strings.General.TextFileFilter);
            sb.AppendFormat("{0}|*.*", Strings.General.AnyFileFilter);
            return sb.ToString();
        }

        /// <summary>
        /// Legacy flags map as 1 to image and 2 to count; every other flag value gives a plain text column.
        /// </summary>
        private ColumnTypes LegacyLandevioColumnChanged(int flag)
        {
            switch (flag)
            {
                case 0:
                    return ColumnTypes.Text;
                case 2:
                    return ColumnTypes.Count;
                case 1:
                    return ColumnTypes.Image;
                default:
                    return ColumnTypes.Text;
            }
        }

        public int[] UsedRows()
        {
            return View.CustomControl.UsedRows();
        }

        public int[] SelectedRows()
        {
            return View.CustomControl.SelectedRows();
        }

        public int CurrentRow
        {
            get { return View.CustomControl.CurrentRow; }
        }

        public int[] RangeRows(int start, int end)
        {
            return View.CustomControl.RangeRows(start, end);
        }

        protected override void OnDispose()
        {
            // Removes the view and control handlers. The dock-site handlers are removed in
            // OnClosedRequest.
            View.Loaded -= OnLoaded;
            View.Unloaded -= OnUnloaded;

            View.CustomControl.RangeSelectionChanged -= CustomControl_OnRangeSelectionChanged;
            View.CustomControl.ActiveRowColumnValueChanged -= CustomControl_ActiveRowColumnValueChanged;
            View.CustomControl.CellItemSelectionRequested -= CustomControl_CellItemSelectionRequested;
            View.CustomControl.CellPreviewTemplateRequested -= CustomControl_CellPreviewTemplateRequested;

            // The timer is still set here only if OnClosedRequest has not already disposed it and
            // cleared the field.
            if (_timer != null)
            {
                _timer.Dispose();
            }

            base.OnDispose();
        }
    }
}
