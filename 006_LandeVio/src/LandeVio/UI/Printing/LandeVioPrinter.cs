/*
 * Builds label print and preview jobs from a template context, queues them, then renders them page
 * by page to a preview window, a printer engine or an XPS archive for later printing. PrintPreview
 * and PrintLabels turn flags, table rows, printer and ticket into a LabelPrintData inside a
 * LandeVioJob and add it to LandeVioJobQueue. DoPreviewJob and DoPrintJob then build the document
 * and start PrintPages. PrintPages alternates RenderPage and EndPrint on the caller's
 * synchronization context until every page and set is done. The finish goes to the preview dialog
 * or to SaveToDatabase. The shared printDialog holds the selected queue and ticket, printServer
 * lists the queues, and the SelectedPrinter setter keeps the two in step.
 */
namespace LandeVio.UI.Printing
{
    using global::App.Printing;
    using LandeVio.Core.Label;
    using LandeVio.Core.Helpers;
    using LandeVio.Data;
    using LandeVio.UI.Dialogs;
    using LandeVio.UI.Events;
    using LandeVio.UI.Extensions;
    using LandeVio.UI.Modules.Core.ViewModels;
    using Microsoft.Practices.Prism.Events;
    using Microsoft.Practices.Unity;
    using System;
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using System.Collections.Generic;
    using System.Printing;
    using System.Printing.Interop;
    using System.Windows.Interop;
    using System.Windows.Media;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.IO;
    using System.Windows.Documents;
    using System.Windows.Xps.Packaging;
    using System.Text;
    using System.Threading.Tasks;
    using System.Threading;
    using System.Windows;
    using System.Windows.Markup;
    using Common.Logging;

    /// <summary>
    /// The LandeVioPrinter creates print jobs and sends them to the appropriate print engine based on their hardware.
    /// </summary>
    public sealed class LandeVioPrinter : IPrintJobCallback, INotifyPropertyChanged
    {
        private static readonly ILog logger = LogManager.GetCurrentClassLogger();
        #region Constants

        private const int odd = 0;
        private const int even = 4;
        private const int reverse = 2;
        private const int left = 8;

        #endregion

        #region Fields

        /// <summary>
        /// The one dialog shared by every job. Its PrintQueue and PrintTicket hold the current
        /// printer selection: the SelectedPrinter setter refreshes them, PrintLabels wraps them in
        /// CustomFormPrintDialog, and ShowPrinterProperties edits them.
        /// </summary>
        private readonly ThreadSafePrintDialog printDialog;
        /// <summary>
        /// Enumerates the queues that GetPrintQueue, SetPrinter and LocalAndLanPrinters search.
        /// LocalAndLanPrinters creates it lazily, and DoPreviewJob and DoPrintJob replace it with a
        /// new LocalPrintServer.
        /// </summary>
        private PrintServer printServer;
        private readonly PrintJobRepository printJobRepository;
        private readonly IEventAggregator eventAggregator;
        private readonly IUnityContainer container;

        #endregion

        #region Constructor

        /// <summary>
        /// Resolves the event aggregator and job repository, lists the printers, then selects the
        /// default queue; if it cannot be opened, the selection falls back to a name taken from the
        /// error.
        /// </summary>
        public LandeVioPrinter(IUnityContainer container)
        {
            this.printDialog = new ThreadSafePrintDialog();

            this.eventAggregator = container.Resolve<IEventAggregator>();
            // Cancel events are handled on the UI thread, where OnPrintCancelled only logs them.
            this.eventAggregator.GetEvent<PrintCancelEvent>().Subscribe((message) => OnPrintCancelled(message), ThreadOption.UIThread);

            this.printJobRepository = container.Resolve<PrintJobRepository>();

            this.container = container;

            // The list is not used. The call matters because it creates printServer, which the
            // SelectedPrinter setter below needs through GetPrintQueue.
            var printers = this.LocalAndLanPrinters();

            try
            {
                // GetDefaultPrintQueue throws PrintQueueException when the default queue cannot be
                // opened. The fallback uses the printer name carried by the exception, or a
                // status-error text when it has none.
                this.SelectedPrinter = System.Printing.LocalPrintServer.GetDefaultPrintQueue().Name;
            }
            catch (PrintQueueException ex)
            {
                logger.Error(m => m("Unable to assign default print queue.  {0}", ex));
                this.SelectedPrinter = (!string.IsNullOrEmpty(ex.PrinterName)) ? ex.PrinterName : Core.Resources.Strings.General.PrinterStatusError;
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Contains the available printers.
        /// </summary>
        public ObservableCollection<string> Printers
        {
            // Each read enumerates the print server again and returns a new collection, so
            // printers added since the last read appear.
            get
            {
                var printers = this.LocalAndLanPrinters();
                return new ObservableCollection<string>(printers);
            }
        }

        /// <summary>
        /// Same list as Printers with an empty string first; an empty name makes GetPrintQueue pick
        /// the first queue.
        /// </summary>
        public ObservableCollection<string> PrintersWithNone
        {
            get
            {
                var printers = new List<string>() { string.Empty };
                printers.AddRange(this.LocalAndLanPrinters());
                return new ObservableCollection<string>(printers);
            }
        }

        private string selectedPrinter;
        /// <summary>
        /// The currently selected printer.
        /// </summary>
        public string SelectedPrinter
        {
            get
            {
                return selectedPrinter;
            }
            // Assigning the current name returns early, with no lookup or notification. A name
            // with no matching queue is still stored and notified, but the dialog keeps its
            // previous queue and ticket.
            set
            {
                if (this.selectedPrinter == value)
                {
                    return;
                }

                this.selectedPrinter = value;

                var printQueue = this.GetPrintQueue();
                if (printQueue != null)
                {
                    /// Update printTicket and printQueue based on selected printer.
                    this.printDialog.PrintQueue = this.GetPrintQueue();
                    // Reads the driver's settings without showing a dialog, and falls back to the
                    // dialog's current ticket if the driver call fails.
                    this.printDialog.PrintTicket = this.GetPrintTicket(false);
                }

                /// Update selectedPrinter.
                this.NotifyPropertyChanged(Core.Resources.Strings.General.PrinterStatus);
            }
        }
        #endregion

        #region Methods with Preview

        /// <summary>
        /// Creates a print job and sends it to the correct print engine for the current printer hardware.
        /// </summary>
        /// 
        /// <param name="context">The PrintTemplateContext containing the associated templates.</param>
        public void PrintPreview(PrintTemplateContext context, bool useFullPreview = true)
        {
            // ElteTix and template-less contexts are ended with FinishPrint(false) before any job
            // is queued.
            var templateList = context.Templates.Values;
            // ElteTix templates have no preview; the job is ended right away.
            var isElteTixTemplate = templateList.Any(t => t.IsElteTix);
            if (isElteTixTemplate)
            {
                this.EndPrintJob(context, false);
                return;
            }

            if (!context.HasTemplates)
            {
                this.EndPrintJob(context, false);
                return;
            }

            var tableViewModel = context.TableViewModel;
            var labelPrintData = new LabelPrintData { PrintMode = PrintMode.Preview, };

            // Without a table, nothing here assigns Rows; the job is a single direct label.
            if (tableViewModel != null)
            {
                // Each non-empty column address turns on its flag. The reverse-side element column
                // also marks the context as XMT double-sided, which PrintLabels reads when it
                // sizes the page.
                if (!string.IsNullOrEmpty(tableViewModel.CountColumnAddress))
                {
				    labelPrintData.Flags = labelPrintData.Flags.Add(PrintDataFlags.UseCopiesColumn);
                }

                if (!string.IsNullOrEmpty(tableViewModel.XmtElementCountColumnAddress))
                {
				    labelPrintData.Flags = labelPrintData.Flags.Add(PrintDataFlags.XmtElementsColumn);
                }

                if (!string.IsNullOrEmpty(tableViewModel.XmtReverseSideElementCountColumnAddress))
                {
				    labelPrintData.Flags = labelPrintData.Flags.Add(PrintDataFlags.XmtDoubleSided);
                   context.XmtDoubleSided  = true;
               }

                if (!string.IsNullOrEmpty(tableViewModel.XmtFontFamilyColumnAddress))
                {
				    labelPrintData.Flags = labelPrintData.Flags.Add(PrintDataFlags.XmtFontFamilyColumn);
                }

                if (!string.IsNullOrEmpty(tableViewModel.XmtFontSizeColumnAddress))
                {
				    labelPrintData.Flags = labelPrintData.Flags.Add(PrintDataFlags.XmtFontSizeColumn);
                }

                // Start and Stop are 1-based. Stop is the used-row count, or 1 for an empty table.
                // Example: 12 used rows give Start 1 and Stop 12.
                labelPrintData.Rows = tableViewModel.UsedRows();
                labelPrintData.Start = 1;
                labelPrintData.Stop = labelPrintData.Rows.Length == 0 ? 1 : labelPrintData.Rows.Length;
                labelPrintData.Table = tableViewModel;
                labelPrintData.Flags = labelPrintData.Flags.Add(PrintDataFlags.Table).Remove(PrintDataFlags.Direct);

                // A non-empty selection replaces the used rows, and Stop becomes the number of
                // selected rows.
                if (tableViewModel.SelectedRows().Any())
                {
                    /// set to selected rows.
                    labelPrintData.Rows = tableViewModel.SelectedRows();
                    labelPrintData.Stop = tableViewModel.SelectedRows().Count();
                }
            }

            // Only table jobs are checked: no rows shows the blank-table message and ends the
            // context without queueing a job.
            if (labelPrintData.Flags.Has(PrintDataFlags.Table))
            {
                if (labelPrintData.Rows.Length == 0)
                {
                    this.ShowBlankTableMessage();
                    this.EndPrintJob(context, false);
                    return;
                }
            }

            // A partial preview shows only the table's current row. If reading CurrentRow throws,
            // the blank-table message is shown and the job ends.
            if (tableViewModel != null && !useFullPreview)
            {
                try
                {
                    labelPrintData.Rows = new[] { tableViewModel.CurrentRow };
                }
                catch (Exception)
                {
                    this.ShowBlankTableMessage();
                    this.EndPrintJob(context, false);
                    return;
                }
            }

            // Limit number of labels in preview mode
            var maxLabelCount = this.GetMaxLabelCount();
            // Table rows are cut to the first PrintPreviewLimit entries. Example: a limit of 50
            // with 200 rows previews rows 1 to 50; direct jobs are not limited.
            if (labelPrintData.Flags.Has(PrintDataFlags.Table))
            {
                if (labelPrintData.Rows.Length > maxLabelCount)
                    labelPrintData.Rows = labelPrintData.Rows.Take(maxLabelCount).ToArray();
            }

            // TotalLabels is the row count, or 1 when there are no rows, so a direct label
            // previews as one label.
            labelPrintData.TotalLabels = labelPrintData.Rows.Count() > 0 ? labelPrintData.Rows.Count() : 1;

            // The preview job is named by the current time in general date/time format and typed
            // by the first template's name. It carries no ticket, queue or engine.
            var job = new LandeVioJob(this)
            {
                Id = context.Instance,
                PrintJobType = PrintJobType.Preview,
                Printer = Core.Resources.Strings.General.PrintPreview,
                Type = context.Templates.Values.First().DesignerView.ViewModel.LabelTemplate.Name,
                Name = DateTime.Now.ToString("G"),
                Context = context,
                LabelPrintData = labelPrintData,
                IsPrintLater = false,
            };

            // Rendering does not start here; it starts when DoPreviewJob is called with this job.
            this.CreatePreview(Core.Resources.Strings.General.PreviewBeginMessage, job);
        }

        /// <summary>
        /// Sends the printDocument to the PreviewPrintService.
        /// </summary>
        /// 
        /// <param name="job">The current print job.</param>
        public void DoPreviewJob(LandeVioJob job)
        {
            // Replaces the shared print server, so later queue lookups enumerate afresh.
            printServer = new LocalPrintServer();

            var context = job.Context;
            var printData = job.LabelPrintData;

            // The page callback does nothing: pages are only collected in the PrintDocument, which
            // the preview EndPrintJob shows once every page and set is rendered.
            var printDocument = this.GetPrintDocument(context, printData, visual => { }, true);
            this.PrintPages(printData, printDocument, context, job);
        }
        #endregion

        #region Printing Methods



        /// <summary>
        /// Shows the print preview of the finished document and ends the preview job.
        /// </summary>
        /// 
        /// <param name="printData">The LabelPrintData for this job.</param>
        /// <param name="printDocument">The document being printed.</param>
        /// <param name="context">The current print template context.</param>
        /// <param name="job">The current print job.</param>
        private void EndPrintJob(LabelPrintData printData, IPrintDocument printDocument, PrintTemplateContext context, LandeVioJob job)
        {
            // Preview jobs get their document from GetPrintDocument, so the cast reaches its
            // DocumentPaginator and Dispose.
            var abortPrintDocument = (PrintDocument)printDocument;
            var isPrintCompleted = false;
            // On abort the dialog is skipped and the job is ended below as unsuccessful.
            if (!context.AbortJob)
            {
                var modalDialogService = container.Resolve<IModalDialogService>();
                var printCompleteViewModel = container.Resolve<PrintPreviewViewModel>();
                printCompleteViewModel.Document = abortPrintDocument.DocumentPaginator;
                // Confirming the preview ends the queue entry and the context's printing, then
                // starts a real print of the same context through PrintLabels, which shows the
                // print dialog.
                modalDialogService.ShowDialog(printCompleteViewModel, result =>
                {
                    // A preview closed without printing is ended below like an aborted one.
                    if (result.DialogResult.HasValue && result.DialogResult.Value)
                    {
                        isPrintCompleted = true;
                        this.EndPrintJob(Core.Resources.Strings.General.PrintEndMessage, job.Id);
                        context.EndPrint();
                        this.PrintLabels(context);
                    }

                    printCompleteViewModel.Dispose();
                });
            }

            // isPrintCompleted is set only in the confirm branch of the dialog callback. Otherwise
            // the queue entry is removed and the context finishes with success false.
            if (!isPrintCompleted)
            {
                this.EndPrintJob(Core.Resources.Strings.General.PrintEndMessage, job.Id);
                this.EndPrintJob(context, false);
            }

            // The preview document is disposed on every path out of this method.
            abortPrintDocument.Dispose();

            // Reset MainWindow focus
            var mainWindowActive = Application.Current.MainWindow.Activate();
            // Switching Topmost on and off brings the main window to the front without leaving it
            // always on top.
            Application.Current.MainWindow.Topmost = true;
            Application.Current.MainWindow.Topmost = false;
            var mainWindowFocus = Application.Current.MainWindow.Focus();
        }

        /// <summary>
        /// Order matters: EndPrint, then FinishPrint with the outcome, then Dispose; the context
        /// must not be used afterwards.
        /// </summary>
        private void EndPrintJob(PrintTemplateContext context, bool success)
        {
            context.EndPrint();
            context.FinishPrint(success);
            context.Dispose();
        }

        /// <summary>
        /// Creates a print job and sends it to the correct print engine or queue for the current printer hardware.
        /// </summary>
        /// 
        /// <param name="context">The PrintTemplateContext containing the associated templates and table data.</param>
        /// <param name="useDialog">Use the print dialog for this print job</param>
        public void PrintLabels(PrintTemplateContext context, bool useDialog = true)
        {
            if (!context.HasTemplates)
            {
                this.EndPrintJob(context, false);
                return;
            }

            // LogPrintJobs is read now and travels with the job as ShouldLog, so a later settings
            // change does not affect a queued job.
            var applicationServices = container.Resolve<IApplicationServices>();
            var logPrintJobs = applicationServices.LogPrintJobs;

            var tableViewModel = context.TableViewModel;
            var firstTemplate = context.Templates.Values.First();
            // ElteTix jobs use a built-in template because their first template has no designer
            // view.
            var labelTemplate = !firstTemplate.IsElteTix ? firstTemplate.DesignerView.ViewModel.LabelTemplate : LabelTemplate.ElteTixTemplate();
            var swiftMark = new SwiftMarkData();
            // MaxSkip is one less than the labels per sheet. Example: 10 labels per sheet give 9.
            var labelPrintData = new LabelPrintData
            {
                PrintMode = PrintMode.Print,
                MaxSkip = labelTemplate.LabelsPerSheet - 1
            };
            if (tableViewModel != null)
            {
                // A table job prints all rows by default. Direct is removed here, so the
                // Direct-only branches below affect only jobs without a table.
                labelPrintData.Flags = labelPrintData.Flags.Add(PrintDataFlags.Table).Add(PrintDataFlags.All).Remove(PrintDataFlags.Direct);

                if (!string.IsNullOrEmpty(tableViewModel.CountColumnAddress))
                {
				    labelPrintData.Flags = labelPrintData.Flags.Add(PrintDataFlags.UseCopiesColumn);
                }

                if (!string.IsNullOrEmpty(tableViewModel.XmtElementCountColumnAddress))
                {
				    labelPrintData.Flags = labelPrintData.Flags.Add(PrintDataFlags.XmtElementsColumn);
                }

                if (!string.IsNullOrEmpty(tableViewModel.XmtReverseSideElementCountColumnAddress))
                {
				    labelPrintData.Flags = labelPrintData.Flags.Add(PrintDataFlags.XmtDoubleSided);
                    context.XmtDoubleSided = true;
                }

                if (!string.IsNullOrEmpty(tableViewModel.XmtFontFamilyColumnAddress))
                {
				    labelPrintData.Flags = labelPrintData.Flags.Add(PrintDataFlags.XmtFontFamilyColumn);
                }

                if (!string.IsNullOrEmpty(tableViewModel.XmtFontSizeColumnAddress))
                {
				    labelPrintData.Flags = labelPrintData.Flags.Add(PrintDataFlags.XmtFontSizeColumn);
                }

                labelPrintData.Start = 1;
                // Stop is the table's full row count, while the preview path uses the used-row
                // count.
                labelPrintData.Stop = tableViewModel.RowCount;

                // Any selection switches the job from All to Selection; UpdateTable later turns
                // these flags into actual rows.
                if (tableViewModel.SelectedRows().Count() > 0)
                {
                    labelPrintData.Flags = labelPrintData.Flags.Remove(PrintDataFlags.All).Add(PrintDataFlags.Selection);
                }
            }

            // If the automation context is not a PrintAutomationContext, the as-cast yields null,
            // which is what gets stored on the context.
            if (labelTemplate.PrintAutomationContext != null)
            {
                var automationContext = labelTemplate.PrintAutomationContext as PrintAutomationContext;

                if (automationContext != null)
                {
                    // Copies above 1 become the per-row count NumberEach. For direct jobs the
                    // quantity switches from pages to a label count taken from SequenceCount.
                    if (automationContext.Copies > 1)
                    {
				    labelPrintData.Flags = labelPrintData.Flags.Add(PrintDataFlags.AutomationCopies);
                        labelPrintData.NumberEach = automationContext.Copies;
                    }

                    if (labelPrintData.Flags.HasFlag(PrintDataFlags.Direct))
                    {
				    labelPrintData.Flags = labelPrintData.Flags.Remove(PrintDataFlags.Pages).Add(PrintDataFlags.Labels);
                        labelPrintData.Labels = automationContext.SequenceCount;
                    }

                    // EndPrint renders the document once more for each further set.
                    labelPrintData.Sets = automationContext.Sets;
                }

                context.PrintAutomationContext = automationContext;
            }

            /// check if there is a PrintCutContext for this job.
            if (context.PrintCutContext != null)
            {
                // Cut jobs print the cut context's rows as a selection, with Range and All
                // cleared. The rows are assigned again after UpdateTable, which would otherwise
                // replace them.
                labelPrintData.Rows = context.PrintCutContext.Rows;
		labelPrintData.Flags = labelPrintData.Flags.Remove(PrintDataFlags.Range).Remove(PrintDataFlags.All);
		labelPrintData.Flags = labelPrintData.Flags.Add(PrintDataFlags.Selection);
            }

            if (context.Templates.Values.Any(t => t.IsElteTix))
            {
                // This flag skips page sizing and the static-template check below, and lets
                // EndPrint tear down an aborted ElteTix job itself.
                labelPrintData.Flags = labelPrintData.Flags.Add(PrintDataFlags.ElteTixPrinting);
            }

            // Printer precedence is template printer, then XMT job-list printer, then cut-context
            // printer. SetPrinter switches only to names that exist, so the last existing one
            // wins. Example: a missing template printer and an existing XMT printer select the XMT
            // printer.
            if (!string.IsNullOrEmpty(labelTemplate.Printer))
            {
                this.SetPrinter(labelTemplate.Printer);
            }

            // An XMT job prints on the printer its job list names.
            if (tableViewModel != null && !string.IsNullOrEmpty(tableViewModel.XmtPrinter))
            {
                this.SetPrinter(tableViewModel.XmtPrinter);
            }

            /// check if there is a PrintCutContext for this job.
            if (context.PrintCutContext != null)
            {
                if (!string.IsNullOrEmpty(context.PrintCutContext.Printer))
                {
                    /// get the correct printer.
                    this.SetPrinter(context.PrintCutContext.Printer);

                }
            }


            // A direct non-ElteTix job whose templates have no table-bound, incremental or
            // sequential elements, on a one-row sheet, prints identical pages. It becomes a static
            // template: one rendered page, with CopyCount set to the page total.
            if (labelPrintData.Flags.HasFlag(PrintDataFlags.Direct))
            {
                if (!labelPrintData.Flags.HasFlag(PrintDataFlags.ElteTixPrinting))
                {
                    if (!context.Templates.Values.Any(t => t.DesignerView.AnyElementsRequireTable()))
                    {
                        if (!context.Templates.Values.Any(t => t.DesignerView.AnyElementsIncremental()))
                        {
                            if (!context.Templates.Values.Any(t => t.DesignerView.AnyElementsSequential()))
                            {
                                var sheetData = labelTemplate.SheetData;

                                if (sheetData.Rows == 1)
                                {
					labelPrintData.Flags = labelPrintData.Flags.Add(PrintDataFlags.StaticTemplate).Remove(PrintDataFlags.LabelSaver);
                                }
                            }
                        }
                    }
                }
            }

            // labelPrintData goes to the dialog. Flags read below, such as PrintLater,
            // DuplexPrinting, Range and ReverseOrder, are not set in this method.
            var printDialog = new CustomFormPrintDialog(this.printDialog, labelPrintData);

            var dialogResult = System.Windows.Forms.DialogResult.OK;
            // An exception from the dialog shows the print error message and ends the context.
            // With useDialog false the dialog is skipped and OK is assumed.
            try
            {
                dialogResult = useDialog ? printDialog.ShowDialog() : System.Windows.Forms.DialogResult.OK;
            }
            catch (Exception)
            {
                var applicationservice = container.Resolve<IApplicationServices>();

                var result = applicationservice.ShowMessageBox(Core.Resources.Strings.General.PrintErrorMessage, MessageBoxButton.OK);

                this.EndPrintJob(context, false);
                return;
            }

            if (dialogResult != System.Windows.Forms.DialogResult.OK)
            {
                this.EndPrintJob(context, false);
                return;
            }

            // If the dialog's queue name differs from the current selection, the setter replaces
            // the dialog's ticket with the driver's settings before the ticket is read below.
            var selectedPrinter = this.printDialog.PrintQueue;
            this.SelectedPrinter = selectedPrinter.Name;

            // SwiftMark printers use the queue's default ticket and other printers the dialog's.
            // Either ticket is made borderless and set as the queue's user ticket.
            var printTicket = this.IsSwiftMark() ? this.printDialog.PrintQueue.DefaultPrintTicket : this.printDialog.PrintTicket;
            printTicket.PageBorderless = PageBorderless.Borderless;
            selectedPrinter.UserPrintTicket = printTicket;

            logger.Info(m => m("Using printer @{0} : {1}", this.SelectedPrinter, selectedPrinter.FullName));

            // A continuous double-sided label type on the first template's designer makes the job
            // double-sided.
            var isDoubleSided = false;
            if (firstTemplate.DesignerView != null)
            {
                isDoubleSided = firstTemplate.DesignerView.DoubleSidedLabelType.LabelType == LabelType.Continuous;
            }

            // Overrule double sided settings for external attribute printing.
            if (context.XmtDoubleSided)
            {
                isDoubleSided = true;
            }

            // Continuous and XMT double-sided labels double the page width so both faces fit on one
            // page; a double-sided design's back has a page of its own. ElteTix jobs print on the
            // printer's own paper; their built-in template has no size.
            if (!labelPrintData.Flags.Has(PrintDataFlags.ElteTixPrinting))
            {
                SetPageSize(printTicket, labelTemplate, isDoubleSided ? 2.0d : 1.0d);
            }

            // For print-later jobs the user names the job. Cancelling that dialog sets AbortJob,
            // which the next check acts on.
            PrintJobInfo printJob = null;
            if (labelPrintData.Flags.Has(PrintDataFlags.PrintLater))
            {
                printJob = this.SendDownloadToDataBase(labelTemplate, this.SelectedPrinter, context);
            }

            if (context.AbortJob)
            {
                /// User has cancelled the print request.
                this.EndPrintJob(context, false);
                return;
            }

            // Duplex is requested only when the ticket already has a Duplexing value; a ticket
            // with none is left as is and this is logged.
            if (labelPrintData.Flags.Has(PrintDataFlags.DuplexPrinting))
            {
                if (printTicket.Duplexing.HasValue)
                {
                    printTicket.Duplexing = Duplexing.TwoSidedLongEdge;
                }
                else
                {
                    logger.Info(m => m("Duplex specified but no duplex support found for printer."));
                }
            }

            // The adjusted ticket is stored back in the shared dialog, so the next job starts from
            // it.
            this.printDialog.PrintTicket = printTicket;

            // The timestamp uses the short date/time form. The header holds left margin, label
            // width and label height, each multiplied by 300/25400 and truncated. Example: a width
            // of 25400 gives 300, and 12700 gives 150.
            if (this.IsSwiftMark())
            {
                /// get the file name from the user if they are printing with swiftmark.
                var swiftNameViewModel = container.Resolve<SwiftMarkFileViewModel>();
                swiftMark.UseSwiftMark = true;
                swiftMark.Timestamp = DateTime.Now.ToString("g");
                swiftMark.Header = $"{(int)((float)labelTemplate.SheetData.MarginLeft / 25400d * 300d)}, {(int)((float)labelTemplate.LabelData.Width / 25400d * 300d)} -{(int)((float)labelTemplate.LabelData.Height / 25400d * 300d)}";

                var modalService = container.Resolve<IModalDialogService>();
                // The file name is set only if the user confirms; otherwise it stays empty and
                // GenerateSwiftMarkElements leaves it out.
                modalService.ShowDialog(swiftNameViewModel, nameResult =>
                {
                    if (nameResult.DialogResult.HasValue && nameResult.DialogResult.Value)
                    {
                        swiftMark.FileName = swiftNameViewModel.FileName;
                    }

                    swiftNameViewModel.Dispose();
                });
            }

            // Turns the Table, Selection, Range and ReverseOrder flags into concrete rows; does
            // nothing for jobs without a table.
            UpdateTable(tableViewModel, labelPrintData);

            /// Update quantity based on PrintDataFlags
            if (context.PrintCutContext != null)
            {
                // Cut jobs keep the cut context's rows in place of what UpdateTable chose.
                labelPrintData.Rows = context.PrintCutContext.Rows;
            }

            // Must run after the rows are final, because table quantities multiply by the row
            // count.
            this.GetPrintingQuantity(labelPrintData, labelTemplate);


            // Static templates send one rendered page with CopyCount equal to TotalPages; other
            // jobs print one copy of each rendered page.
            printTicket.CopyCount = labelPrintData.Flags.HasFlag(PrintDataFlags.StaticTemplate) ? labelPrintData.TotalPages : 1;

            // Same empty-table exit as in the preview path, now applied to the final rows.
            if (labelPrintData.Flags.Has(PrintDataFlags.Table))
            {
                if (labelPrintData.Rows.Length == 0)
                {
                    this.ShowBlankTableMessage();
                    this.EndPrintJob(context, false);
                    return;
                }
            }

            // Print-later jobs keep the name the user entered; other jobs are named by the current
            // date and time.
            var jobName = printJob == null ? DateTime.Now.ToString("G") : printJob.Name;

            /// Add print job to list
            var job = new LandeVioJob(this)
            {
                Id = context.Instance,
                Printer = this.SelectedPrinter,
                Type = labelTemplate.Name,
                Name = jobName,
                Context = context,
                ShouldLog = logPrintJobs,
                LabelTemplate = labelTemplate,
                SwiftMarkData = swiftMark,
                LabelPrintData = labelPrintData,
                PrintTicket = printTicket,
                PrintQueue = selectedPrinter,
                PrintJob = printJob,
                PrintJobType = PrintJobType.Printer,
                IsPrintLater = printJob != null,
            };

            // Rendering does not start here; DoPrintJob does the printing when called with this
            // job.
            this.CreatePreview(Core.Resources.Strings.General.PrintBeginMessage, job);
        }

        /// <summary>
        /// Sends the document of the print job to the print engine for the current printer hardware.
        /// </summary>
        /// 
        /// <param name="job">The LandeVioJob for this job.</param>
        public void DoPrintJob(LandeVioJob job)
        {
            // A fresh print server for this job; GetPrintQueue and SetPrinter use it from now on.
            printServer = new LocalPrintServer();

            var context = job.Context;
            var shouldLog = job.ShouldLog;
            var labelTemplate = job.LabelTemplate;
            var swiftMark = job.SwiftMarkData;
            var printData = job.LabelPrintData;
            var printTicket = job.PrintTicket;
            var printQueue = job.PrintQueue;
            var printJob = job.PrintJob;

            // ElteTix jobs go to their own document, on the printer they were queued for, and skip
            // the engines and the printer settings.
            if (context.Templates.Values.Any(t => t.IsElteTix))
            {
                this.SetElteTixJobHeader(context, printData, job.Printer, job);

                return;
            }

            // A static template renders one page and relies on the ticket's CopyCount for repeats,
            // so the engine expects one page.
            var totalPages = printData.Flags.HasFlag(PrintDataFlags.StaticTemplate) ? 1 : printData.TotalPages;

            var applicationServices = container.Resolve<IApplicationServices>();
            var useDevMode = applicationServices.UseDevMode;

            // In End (cut last sheet) mode the cut interval is set to 9998, a count no job is expected to
            // reach, so only the final sheet is cut.
            var cutEvery = labelTemplate.CutterMode == CutterMode.End ? 9998 : labelTemplate.CutEvery;
            // Distances are multiplied by 10 and truncated to int. Example: a CutOffset1 of 1.5
            // becomes 15. CutBefore is 1 for tear operations and 0 otherwise.
            var printerPhysicalSettings = new LandeVioPrinterSettings
            {
                UseDevMode = useDevMode,
                Heat = (int)labelTemplate.HeatSetting,
                Speed = (int)labelTemplate.PrintSpeed,
                PerforateAfterLabels = (int)labelTemplate.PerforateAfter,
                PerforateBeforeLabels = (int)labelTemplate.PerforateBefore,
                PerfDepth = (int)labelTemplate.PerforationDepth,
                CutEvery = cutEvery,
                CutterMode = labelTemplate.CutterMode,
                CutBefore = labelTemplate.CutOperation == CutOperation.Tear ? 1 : 0,
                CutOffset1 = (int)(labelTemplate.CutOffset1 * 10),
                CutOffset2 = (int)(labelTemplate.CutOffset2 * 10),
                SensorType = (int)labelTemplate.SensorType,
                GapHeight = (int)(labelTemplate.GapHeight * 10),
                OffsetX = labelTemplate.OffsetX,
                OffsetY = labelTemplate.OffsetY,
            };

            // override cutting options if printing a cut label
            if (context.PrintCutContext != null && printerPhysicalSettings.CutterMode != CutterMode.Off)
            {
                // Unless the cutter is off, a cut job switches it to Each and cuts every
                // ceil(CutEach / LabelsPerSheet) sheets. Example: CutEach 5 with 2 labels per
                // sheet gives 2 remainder 1, so a cut every 3 sheets.
                printerPhysicalSettings.CutterMode = CutterMode.Each;
                Int32 cutAfter = context.PrintCutContext.CutEach / labelTemplate.LabelsPerSheet;
                if (context.PrintCutContext.CutEach % labelTemplate.LabelsPerSheet != 0)
                {
                    cutAfter++;
                }
                printerPhysicalSettings.CutEvery = cutAfter;
            }

            // SwiftMark jobs use PagePrintJob on the queue's full name. Print-later jobs use
            // PagePrintEngine, which gets no physical settings and no pages here. All others use
            // NativePrintJob with the physical settings.
            IPrintEngine printEngine;
            // The job's own printer decides, not the one selected since it was queued.
            if (swiftMark.UseSwiftMark)
            {
                printEngine = new PagePrintJob(printQueue, printTicket, printQueue.FullName, totalPages)
                {
                    Settings = printerPhysicalSettings,
                };
            }
            else if (printData.Flags.Has(PrintDataFlags.PrintLater))
            {
                printEngine = new PagePrintEngine(printQueue, printTicket, labelTemplate.Name);
            }
            else
            {
                printEngine = new NativePrintJob(printQueue, printTicket, labelTemplate.Name, totalPages)
                {
                    Settings = printerPhysicalSettings,
                };
            }

            // Stored on the job so SaveToDatabase can end and dispose the engine.
            job.PrintEngine = printEngine;

            // The job header holds only the SwiftMark elements, and is empty for other jobs.
            var swiftMarkHeader = GenerateSwiftMarkElements(printData, swiftMark).ToList();
            var jobHeader = new List<byte>();
            jobHeader.AddRange(swiftMarkHeader);

            printData.JobHeader = jobHeader.ToArray();

            // Print-later jobs never begin the engine; their pages go to an XPS archive in
            // SaveToDatabase.
            if (!printData.Flags.Has(PrintDataFlags.PrintLater))
            {
                printEngine.BeginPrint(printData.JobHeader);
            }

            // Runs once per rendered page. On abort it ends the context, stops the engine with the
            // abort flag and removes the queue entry; otherwise the page goes to the engine.
            var printDocument = this.GetPrintDocument(context, printData, visual =>
            {
                if (context.AbortJob)
                {
                    this.EndPrintJob(context, false);
                    printEngine.EndPrint(context.AbortJob);
                    this.EndPrintJob(Core.Resources.Strings.General.PrintEndMessage, job.Id);
                }
                else
                {
                    if (!printData.Flags.Has(PrintDataFlags.PrintLater))
                    {
                        // A pending cut switches the engine to cut after this page. Afterwards it
                        // sets End mode with interval 9998 and clears the request, so later pages
                        // are not cut.
                        if (printData.PrintCutOperation == PrintCutOperation.Cut)
                        {
                            printEngine.Settings.CutEvery = 1;
                            printEngine.Settings.CutterMode = CutterMode.Each;
                        }
                        printEngine.AddPage(visual, printData.MorePages, printData.PageHeader);

                        if (printData.PrintCutOperation == PrintCutOperation.Cut)
                        {
                            printEngine.Settings.CutEvery = 9998;
                            printEngine.Settings.CutterMode = CutterMode.End;
                            printData.PrintCutOperation = PrintCutOperation.Ignore;
                        }
                    }
                }
            }, printData.PrintMode == PrintMode.Preview);

            // Rendering continues page by page on the UI context, and EndPrint finishes the job.
            this.PrintPages(printData, printDocument, context, job);
        }

        /// <summary>
        /// Copies the context's current set into the print data before the document starts, so each
        /// set restart from EndPrint begins with the right set number.
        /// </summary>
        private void BeginPrint(LabelPrintData printData, IPrintDocument printDocument, PrintTemplateContext context)
        {
            printData.CurrentSet = context.CurrentSet;
            printDocument.BeginPrinting(printData);
        }

        /// <summary>
        /// Prints the next page on the UI thread and continues the job once the page is done.
        /// </summary>
        /// 
        /// <param name="printData">The LabelPrintData for this job.</param>
        /// <param name="printDocument">The document being printed.</param>
        /// <param name="context">The current print template context.</param>
        /// <param name="job">The current print job.</param>
        private void PrintPages(LabelPrintData printData, IPrintDocument printDocument, PrintTemplateContext context, LandeVioJob job)
        {
            // The calling thread must have a synchronization context;
            // TaskScheduler.FromCurrentSynchronizationContext throws without one. RenderPage and
            // EndPrint both run there, one posted task per page, and EndPrint runs even if
            // RenderPage threw.
            var scheduler = TaskScheduler.FromCurrentSynchronizationContext();

            Task.Factory.StartNew(() => this.RenderPage(printData, printDocument, context), CancellationToken.None, TaskCreationOptions.None, scheduler)
                .ContinueWith(task => this.EndPrint(printData, printDocument, context, job), scheduler);
        }

        /// <summary>
        /// Renders one page, then records in the context whether more pages follow and how many
        /// labels are printed so far.
        /// </summary>
        private void RenderPage(LabelPrintData printData, IPrintDocument printDocument, PrintTemplateContext context)
        {
            var currentSet = context.CurrentSet;
            // A static template stops after its first page whatever PrintPage returns.
            var morePages = printDocument.PrintPage(printData) && !printData.Flags.HasFlag(PrintDataFlags.StaticTemplate);

            // With LabelSaver, when a set ends on this page the following sets continue on it
            // while LabelsAvailable holds and the job is not aborted. Example: with 3 sets the
            // loop can advance from set 0 to 1 and then 2, restarting Current at 0 each time.
            if (printData.Flags.Has(PrintDataFlags.LabelSaver))
            {
                while (!morePages && currentSet < printData.Sets - 1 && printDocument.LabelsAvailable && !context.AbortJob)
                {
                    currentSet++;
                    printData.CurrentSet = currentSet;
                    printData.Current = 0;
                    context.CurrentSet = currentSet;
                    morePages = printDocument.PrintPage(printData);
                }
            }

            // The page is closed even after the loop; MoreToPrint then tells EndPrint whether to
            // render another page.
            printDocument.EndPage();
            context.LabelsPrinted = printData.PrintedLabelCount;
            context.MoreToPrint = morePages;
        }

        /// <summary>
        /// Continues with the next page or set, or finishes the job when everything has been printed.
        /// </summary>
        /// 
        /// <param name="printData">The LabelPrintData for this job.</param>
        /// <param name="printDocument">The document being printed.</param>
        /// <param name="context">The current print template context.</param>
        /// <param name="job">The current print job.</param>
        private void EndPrint(LabelPrintData printData, IPrintDocument printDocument, PrintTemplateContext context, LandeVioJob job)
        {
            // An aborted job with pages left falls through: CurrentSet is still raised, but no
            // further set starts and the document is ended.
            if (context.MoreToPrint)
            {
                if (!context.AbortJob)
                {
                    this.PrintPages(printData, printDocument, context, job);
                    return;
                }
            }

            /// proceed to next set.
            context.CurrentSet += 1;

            // Each new set publishes PrintSetIncrementEvent and restarts the document through
            // BeginPrint. Example: Sets 3 runs sets 0, 1 and 2; after set 2 CurrentSet becomes 3
            // and the job ends.
            if (context.CurrentSet < printData.Sets)
            {
                if (!context.AbortJob)
                {
                    this.eventAggregator.GetEvent<PrintSetIncrementEvent>().Publish(context.CurrentSet);
                    this.BeginPrint(printData, printDocument, context);
                    this.PrintPages(printData, printDocument, context, job);
                    return;
                }
            }

            /// No more data to print, end job
            printDocument.EndPrinting();

            // Only ElteTix jobs are torn down here on abort; other jobs are closed by SaveToDatabase
            // or the preview path below.
            if (context.AbortJob)
            {
                if (job.LabelPrintData.Flags.Has(PrintDataFlags.ElteTixPrinting))
                {
                    this.EndPrintJob(context, false);
                    printDocument.Dispose();
                    this.EndPrintJob(Core.Resources.Strings.General.PrintEndMessage, job.Id);
                    return;
                }
            }

            // Preview jobs go to the preview dialog. Printer jobs, including aborted non-ElteTix
            // ones, go to SaveToDatabase, and ElteTix jobs arrive there without an engine.
            if (job.PrintJobType == PrintJobType.Preview)
            {
                this.EndPrintJob(printData, printDocument, context, job);
            }
            else
            {
                this.SaveToDatabase(printData, printDocument, context, job);
            }
        }

        /// <summary>
        /// Finishes a printer job. Print-later jobs are archived as XPS and stored in the
        /// repository; others end their engine. Each path removes the queue entry, logs the print
        /// when ShouldLog is set, disposes the document and finishes the context.
        /// </summary>
        private void SaveToDatabase(LabelPrintData printData, IPrintDocument printDocument, PrintTemplateContext context, LandeVioJob job)
        {
            var shouldLog = job.ShouldLog;
            var labelTemplate = job.LabelTemplate;
            var printTicket = job.PrintTicket;
            var printJob = job.PrintJob;
            var printEngine = job.PrintEngine;

            if (!context.AbortJob)
            {
                try
                {
                    if (printData.Flags.Has(PrintDataFlags.PrintLater))
                    {
                        var abortPrintDocument = (PrintDocument)printDocument;
                        job.Type = labelTemplate.Name;

                        // The ticket's XML is captured now and saved with the job once the archive
                        // is written.
                        var xpsStream = printTicket.GetXmlStream();
                        var xpsPath = container.Resolve<string>("ArchiveDirectory");

                        /// Make sure the archive folder exists.
                        ApplicationServices.VerifyFolderExists(xpsPath);

                        // The archive is named after the job's Uid with an .xps extension, inside
                        // the ArchiveDirectory registered in the container.
                        xpsPath = System.IO.Path.Combine(xpsPath, $"{printJob.Uid}.xps");

                        FixedDocumentSequence fixedDocumentSequence = new FixedDocumentSequence();
                        DocumentReference docRef = new DocumentReference();
                        var xpsDocument = new XpsDocument(xpsPath, FileAccess.Write);

                        /// save the file as an .xps file that can be sent to the continous print queue later.
                        var xpsDocWriter = XpsDocument.CreateXpsDocumentWriter(xpsDocument);
                        // The rendered document's paginator is wrapped in a DocumentReference
                        // inside a fixed document sequence, which the XPS writer serializes.
                        docRef.BeginInit();
                        docRef.SetDocument(abortPrintDocument.DocumentPaginator);
                        docRef.EndInit();
                        ((IAddChild)fixedDocumentSequence).AddChild(docRef);

                        // Everything after the write runs here. The package is closed before its
                        // path is stored, then the job row is saved and the engine, queue entry,
                        // document and context are ended.
                        xpsDocWriter.WritingCompleted += (sender, e) =>
                        {
                            xpsDocument.Close();
                            // The stored label count is printData.Labels for static templates,
                            // whose single page is copied, and the printed-label count otherwise.
                            var printJobModel = new LandeVio.Data.Model.PrintJob
                            {
                                Name = job.Name,
                                Description = printJob.Description,
                                Type = job.Type,
                                Printer = printJob.PrinterName,
                                Labels = printData.Flags.HasFlag(PrintDataFlags.StaticTemplate) ? printData.Labels : printData.PrintedLabelCount,
                                XpsPath = xpsPath,
                            };

                            // Tickets shorter than 8000 bytes go into the row itself; larger ones
                            // leave the row's ticket empty.
                            if (xpsStream.Length < 8000)
                            {
                                printJobModel.Ticket = xpsStream.ToArray();
                            }
                            else
                            {
                                // The ticket goes beside the archive as <Uid>.dat, where the
                                // print-later engine looks for it.
                                var ticketPath = System.IO.Path.ChangeExtension(xpsPath, ".dat");
                                File.WriteAllBytes(ticketPath, xpsStream.ToArray());
                            }

                            printJobRepository.Add(printJobModel);
                            printJobRepository.SaveChanges();

                            printEngine.EndPrint(context.AbortJob);
                            this.EndPrintJob(Core.Resources.Strings.General.PrintEndMessage, job.Id);

                            if (!printData.Flags.Has(PrintDataFlags.PrintLater) && shouldLog)
                            {
                                var printLogService = container.Resolve<ILogWriter>();
                                printLogService.LogPrint(job.Printer, job.LabelTemplate.Name, printData.PrintedLabelCount);
                            }

                            this.EndPrintJob(context, true);
                            printDocument.Dispose();
                            printEngine.Dispose();
                        };

                        // WriteAsync returns at once, and the completion handler above finishes
                        // the job.
                        xpsDocWriter.WriteAsync(fixedDocumentSequence);
                    }
                    else
                    {
                        // The engine is null for ElteTix jobs. EndPrint receives the abort flag,
                        // which is false on this path.
                        if (printEngine != null)
                        {
                            printEngine.EndPrint(context.AbortJob);
                        }

                        this.EndPrintJob(Core.Resources.Strings.General.PrintEndMessage, job.Id);

                        if (!printData.Flags.Has(PrintDataFlags.PrintLater))
                        {
                            if (shouldLog)
                            {
                                var printLogService = container.Resolve<ILogWriter>();
                                printLogService.LogPrint(job.Printer, job.LabelTemplate.Name, printData.PrintedLabelCount);
                            }
                        }

                        printDocument.Dispose();
                        this.EndPrintJob(context, true);
                    }
                }
                catch (Exception)
                {
                    // A failure while finishing shows the print error message. On this path the
                    // context and queue entry are not ended.
                    var applicationservice = container.Resolve<IApplicationServices>();

                    var result = applicationservice.ShowMessageBox(Core.Resources.Strings.General.PrintErrorMessage, MessageBoxButton.OK);
                }
            }
            else
            {
                // An aborted job still ends its engine with the abort flag set, logs what was
                // printed and finishes the context with success true.
                if (printEngine != null)
                {
                    printEngine.EndPrint(context.AbortJob);
                }
                
                this.EndPrintJob(Core.Resources.Strings.General.PrintEndMessage, job.Id);

                if (!printData.Flags.Has(PrintDataFlags.PrintLater) && shouldLog)
                {
                    var printLogService = container.Resolve<ILogWriter>();
                    printLogService.LogPrint(job.Printer, job.LabelTemplate.Name, printData.PrintedLabelCount);
                }

                printDocument.Dispose();
                this.EndPrintJob(context, true);
            }

            // Forces a full collection, waits for finalizers, then collects again so objects
            // released by finalizers are freed too. For print-later jobs this runs while the XPS
            // write may still be pending.
            GC.Collect(2);
            GC.WaitForPendingFinalizers();
            GC.Collect(2);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Sets the media size based on label size and orientation.
        /// </summary>
        /// 
        /// <param name="printTicket">The PrintTicket used for this job.</param>
        /// <param name="labelTemplate">The current label template.</param>
        /// <param name="multiple">If multiple labels can be placed on the page.</param>
        private static void SetPageSize(PrintTicket printTicket, LabelTemplate labelTemplate, Double multiple)
        {
            // Only the width is multiplied by the factor; see GetPageSize.
            printTicket.PageMediaSize = GetPageSize(labelTemplate.SheetData, multiple);
        }

        /// <summary>
        /// Shows the print-later setup dialog, prefilled with the current time, the template
        /// description and the printer. Confirming returns the entered name, description and
        /// printer; cancelling sets AbortJob and returns null.
        /// </summary>
        private PrintJobInfo SendDownloadToDataBase(LabelTemplate labelTemplate, string printerName, PrintTemplateContext context)
        {
            PrintJobInfo printJob = null;
            var modalDialogService = container.Resolve<IModalDialogService>();
            var printNameViewModel = container.Resolve<PrintLaterSetupViewModel>();
            try
            {
                printNameViewModel.Name = DateTime.Now.ToString("G");
                printNameViewModel.Description = labelTemplate.Description;
                printNameViewModel.Printer = printerName;
                modalDialogService.ShowDialog(printNameViewModel, result =>
                {
                    if (result.DialogResult.HasValue && result.DialogResult.Value)
                    {
                        printJob = new PrintJobInfo
                        {
                            Name = result.Name,
                            Description = result.Description,
                            PrinterName = result.Printer,
                        };

                        result.Dispose();
                    }
                    else
                    {
                        context.AbortJob = true;
                        result.Dispose();
                    }
                });
            }
            finally
            {
                // The view model is disposed on every exit, including when the dialog throws.
                printNameViewModel?.Dispose();
            }
            return printJob;
        }

        /// <summary>
        /// Builds the SwiftMark header bytes; empty for print-later or non-SwiftMark jobs. Each
        /// present value is a two-byte escape prefix followed by UTF-8 text and 0x0D. The file name
        /// is instead preceded by its string Length as one byte and has no terminator. Empty values
        /// are left out.
        /// </summary>
        private IEnumerable<byte> GenerateSwiftMarkElements(LabelPrintData printData, SwiftMarkData swiftMark)
        {
            var result = new List<byte>();

            /// generate SwiftMarkElements
            if (!printData.Flags.Has(PrintDataFlags.PrintLater))
            {
                if (swiftMark.UseSwiftMark)
                {
                    // Set here from TotalLabels, so the label-count element is written for every
                    // SwiftMark job.
                    swiftMark.LabelCount = $"Label Count: {printData.TotalLabels}";

                    if (!string.IsNullOrEmpty(swiftMark.Timestamp))
                    {
                        /// Timestamp
                        result.AddRange(new byte[] { 0x1b, 0x74 });
                        result.AddRange(Encoding.UTF8.GetBytes(swiftMark.Timestamp));
                        result.Add(0x0D);
                    }

                    if (!string.IsNullOrEmpty(swiftMark.FileName))
                    {
                        /// SpoolName
                        result.AddRange(new byte[] { 0x1b, 0x6E });
                        result.Add((byte)(swiftMark.FileName.Length));
                        result.AddRange(Encoding.UTF8.GetBytes(swiftMark.FileName));
                    }

                    if (!string.IsNullOrEmpty(swiftMark.Header))
                    {
                        /// Header
                        result.AddRange(new byte[] { 0x1b, 0x31 });
                        result.AddRange(Encoding.UTF8.GetBytes(swiftMark.Header));
                        result.Add(0x0D);
                    }

                    if (!string.IsNullOrEmpty(swiftMark.LabelCount))
                    {
                        /// LabelCount
                        result.AddRange(new byte[] { 0x1b, 0x4A });
                        result.AddRange(Encoding.UTF8.GetBytes(swiftMark.LabelCount));
                        result.Add(0x0D);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Creates the document and starts it at once through BeginPrint, so callers get a document
        /// ready for PrintPages. The action receives each rendered visual.
        /// </summary>
        private PrintDocument GetPrintDocument(PrintTemplateContext context, LabelPrintData printData, Action<Visual> drawingContextAction, bool isPreview = true)
        {
            var print = new PrintDocument(context, container, drawingContextAction, isPreview);
            this.BeginPrint(printData, print, context);

            return print;
        }

        /// <summary>
        /// An ElteTixDocument is bound to the job's printer name and then follows the same
        /// BeginPrint and PrintPages loop as other documents.
        /// </summary>
        private void SetElteTixJobHeader(PrintTemplateContext context, LabelPrintData printData, string selectedPrinter, LandeVioJob job)
        {
            var document = new ElteTixDocument(context, selectedPrinter);
            this.BeginPrint(printData, document, context);
            this.PrintPages(printData, document, context, job);
        }

        /// <summary>
        /// Later steps override earlier ones: used rows, then the selection, then a range;
        /// ReverseOrder then reverses the result. Range bounds are 1-based and are swapped when
        /// reversed. Example: Start 5 and Stop 2 become RangeRows(1, 4).
        /// </summary>
        private static void UpdateTable(ITableViewModel tableViewModel, LabelPrintData printData)
        {
            if (!printData.Flags.Has(PrintDataFlags.Table)) return;

            printData.Rows = tableViewModel.UsedRows();
            printData.Table = tableViewModel;

            if (printData.Flags.Has(PrintDataFlags.Selection))
            {
                printData.Rows = tableViewModel.SelectedRows();
            }

            if (printData.Flags.Has(PrintDataFlags.Range))
            {
                var start = printData.Start - 1;
                var end = printData.Stop - 1;

                if (start > end)
                {
                    var prevEnd = end;
                    end = start;
                    start = prevEnd;
                }

                printData.Rows = tableViewModel.RangeRows(start, end);
            }


            if (printData.Flags.Has(PrintDataFlags.ReverseOrder))
            {
                var rows = new List<int>(printData.Rows);
                rows.Reverse();
                printData.Rows = rows.ToArray();
            }
        }

        /// <summary>
        /// The last matching case wins. Table jobs count NumberEach × Sets × rows, direct label
        /// jobs count Labels, and each count is at least 1. TotalPages is the count divided by
        /// labels per sheet, rounded up, and LabelsPerSheet must be nonzero. Example: 2 each, 1
        /// set, 5 rows and 4 per sheet give 10 labels and 3 pages.
        /// </summary>
        private void GetPrintingQuantity(LabelPrintData printData, LabelTemplate labelTemplate)
        {
            var totalLabelCount = 1;

            if (printData.Flags.Has(PrintDataFlags.Table))
            {
                totalLabelCount = Math.Max((printData.NumberEach * printData.Sets * printData.Rows.Length), 1);
            }

            if (printData.Flags.Has(PrintDataFlags.Direct) && printData.Flags.Has(PrintDataFlags.Labels))
            {
                totalLabelCount = Math.Max(printData.Labels, 1);
            }

            if (printData.Flags.Has(PrintDataFlags.Direct) && printData.Flags.Has(PrintDataFlags.Pages))
            {
                // Here Labels counts sheets. Example: 3 sheets of 4 labels with 2 skipped give 10
                // labels.
                totalLabelCount = Math.Max(((printData.Labels * labelTemplate.LabelsPerSheet) - printData.SkipCount), 1);
            }

            printData.TotalLabels = totalLabelCount;
            printData.TotalPages = (totalLabelCount % labelTemplate.LabelsPerSheet == 0) ? 0 : 1;
            printData.TotalPages += (totalLabelCount / labelTemplate.LabelsPerSheet);
        }

        private void ShowBlankTableMessage()
        {
            var applicationServices = container.Resolve<IApplicationServices>();
            var result = applicationServices.ShowMessageBox(Core.Resources.Strings.General.PrintEmptyTableMessage, MessageBoxButton.OK);
        }

        /// <summary>
        /// Fires when a print job is initiated.
        /// </summary>
        /// 
        /// <param name="message">The message to display in the LandeVioJobQueue.</param>
        /// <param name="job">The print job to add to the queue.</param>
        private void CreatePreview(string message, LandeVioJob job)
        {
            // publish to the print manager
            container.Resolve<LandeVioJobQueue>().AddJob(job);
            // The job is in LandeVioJobQueue before PrintBeginEvent is published.
            eventAggregator.GetEvent<PrintBeginEvent>().Publish(message);
        }

        /// <summary>
        /// Publishes PrintEndEvent with the message, then removes the queue entry whose id is the
        /// context's Instance number.
        /// </summary>
        private void EndPrintJob(string message, int instance)
        {
            eventAggregator.GetEvent<PrintEndEvent>().Publish(message);
            container.Resolve<LandeVioJobQueue>().RemoveJob(instance);
        }

        /// <summary>
        /// Only logs; cancellation itself travels through context.AbortJob, which this handler does
        /// not set.
        /// </summary>
        private void OnPrintCancelled(string message)
        {
            logger.Info(m => m("OnPrintCancelled called."));
        }

        private static PageMediaSize GetPageSize(LabelSheet labelSheetData, double multiple)
        {
            var labelSize = labelSheetData.GetPaperSizeMetrics();
            // A factor of 2 yields a page two label widths wide and one label high. Sizes are
            // converted by UoMHelper.UomToDip.
            return new PageMediaSize(UoMHelper.UomToDip(labelSize.Item1) * multiple, UoMHelper.UomToDip(labelSize.Item2));
        }

        /// <summary>
        /// A selected printer whose driver name contains "Bar Code" counts as SwiftMark; an unknown
        /// selected printer does not.
        /// </summary>
        private bool IsSwiftMark()
        {
            var printQueue = this.GetPrintQueue();
            if (printQueue == null)
            {
                return false;
            }

            var driver = printQueue.QueueDriver.Name;
            return driver.Contains("Bar Code");
        }

        private PrintQueue GetPrintQueue() => this.GetPrintQueue(SelectedPrinter);

        private PrintQueue GetPrintQueue(string printerName)
        {
            var printQueues = printServer.GetPrintQueues(new[] { EnumeratedPrintQueueTypes.Local, EnumeratedPrintQueueTypes.Connections });

            // An empty name returns the first local or connected queue. Otherwise the name must
            // match exactly, and null comes back when none does. printServer must already exist.
            return string.IsNullOrEmpty(printerName) ? printQueues.FirstOrDefault() : printQueues.FirstOrDefault(p => p.Name.Equals(printerName));
        }

        private IEnumerable<string> LocalAndLanPrinters()
        {
            // Created on first use, which lets the constructor list printers before any job runs.
            if (printServer == null)
            {
                printServer = new LocalPrintServer();
            }

            var printQueues = printServer.GetPrintQueues(new[] { EnumeratedPrintQueueTypes.Local, EnumeratedPrintQueueTypes.Connections });

            return printQueues.Select(p => p.Name).ToList();
        }

        private void SetPrinter(string printerName)
        {
            var printQueues = printServer.GetPrintQueues(new[] { EnumeratedPrintQueueTypes.Local, EnumeratedPrintQueueTypes.Connections });
            // Unknown names leave the selection unchanged, so a stale printer name falls back to
            // the current printer.
            this.SelectedPrinter = printQueues.Any(p => p.Name.Equals(printerName)) ? printerName : SelectedPrinter;
        }

        private int GetMaxLabelCount()
        {
            var applicationServices = container.Resolve<IApplicationServices>();
            // Read afresh for each preview, so a changed limit applies to the next preview.
            var limit = applicationServices.PrintPreviewLimit;

            return limit;
        }

        /// <summary>
        /// Raised when a property on this object has a new value.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        private void NotifyPropertyChanged(String info)
        {
            PropertyChangedEventHandler handler = this.PropertyChanged;

            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(info));
            }
        }

        #endregion

        #region Print Dialog Extensions

        /// <summary>
        /// Opens up the printer properties window.
        /// </summary>
        public void ShowPrinterProperties()
        {
            // Round-trips the dialog's ticket through DEVMODE bytes. The bytes are pinned so the
            // driver's properties dialog can read and rewrite them in place, and are then
            // converted back into the dialog's ticket.
            var printTicketConverter = new PrintTicketConverter(printDialog.PrintQueue.FullName, printDialog.PrintQueue.ClientPrintSchemaVersion);

            var handle = new WindowInteropHelper(Application.Current.MainWindow).Handle;
            var devMode = printTicketConverter.ConvertPrintTicketToDevMode(printDialog.PrintTicket, BaseDevModeType.UserDefault);

            // Marshal the bytes into a IntPtr for printer's DeviceMode 
            var gcDevMode = GCHandle.Alloc(devMode, GCHandleType.Pinned);
            // The same pinned buffer is passed as both input and output.
            var pDevMode = gcDevMode.AddrOfPinnedObject();

            int res = DocumentProperties(handle, IntPtr.Zero, printDialog.PrintQueue.FullName, pDevMode, pDevMode, 14); //DM_IN_BUFFER | DM_IN_PROMPT | DM_OUT_BUFFER
            printDialog.PrintTicket = printTicketConverter.ConvertDevModeToPrintTicket(devMode);

            // Done with our DeviceMode marshalling.
            gcDevMode.Free();
        }

        /// <summary>
        /// Asks the driver for its settings as a ticket. A DEVMODE from the default printer
        /// settings is fed in; fMode 0 returns the needed size, then the driver fills a buffer of
        /// that size. A result of 1 (IDOK) converts the bytes; otherwise the dialog's current
        /// ticket is returned.
        /// </summary>
        private PrintTicket GetPrintTicket(bool prompt)
        {
            IntPtr hDevMode = IntPtr.Zero;
            IntPtr pDevMode = IntPtr.Zero;

            try
            {
                var printTicketConverter = new PrintTicketConverter(printDialog.PrintQueue.FullName, printDialog.PrintQueue.ClientPrintSchemaVersion);
                var handle = new WindowInteropHelper(Application.Current.MainWindow).Handle;

                var defaultSettings = new System.Drawing.Printing.PrinterSettings();
                // GetHdevmode returns global memory that must be locked before use and released
                // with GlobalFree, which the finally block does.
                hDevMode = defaultSettings.GetHdevmode(defaultSettings.DefaultPageSettings);

                IntPtr pDevModeIn = GlobalLock(hDevMode);

                var sizeNeeded = DocumentProperties(handle, IntPtr.Zero, printDialog.PrintQueue.FullName, IntPtr.Zero, pDevModeIn, 0);

                pDevMode = Marshal.AllocHGlobal(sizeNeeded);
                // fMode 2 is DM_OUT_BUFFER, so no dialog appears; 14 adds DM_IN_BUFFER and
                // DM_IN_PROMPT and shows the driver's dialog.
                var result = DocumentProperties(handle, IntPtr.Zero, printDialog.PrintQueue.FullName, pDevMode, pDevModeIn, prompt ? 14 : 2);
                GlobalUnlock(hDevMode);

                if (result == 1)
                {
                    var devModeBytes = new byte[sizeNeeded];
                    Marshal.Copy(pDevMode, devModeBytes, 0, sizeNeeded);

                    return printTicketConverter.ConvertDevModeToPrintTicket(devModeBytes);
                }
            }
            finally
            {
                // Runs on every path, including the early return of a converted ticket.
                GlobalFree(hDevMode);
                Marshal.FreeHGlobal(pDevMode);
            }

            return printDialog.PrintTicket;
        }

        [DllImport("winspool.Drv", EntryPoint = "DocumentPropertiesW", SetLastError = true, ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
        private static extern int DocumentProperties(IntPtr hwnd, IntPtr hPrinter, [MarshalAs(UnmanagedType.LPWStr)] String pDeviceName, IntPtr pDevModeOutput, IntPtr pDevModeInput, Int32 fMode);

        [DllImport("kernel32.dll")]
        static extern IntPtr GlobalLock(IntPtr hMem);

        [DllImport("kernel32.dll")]
        static extern bool GlobalUnlock(IntPtr hMem);

        [DllImport("kernel32.dll")]
        static extern bool GlobalFree(IntPtr hMem);

        #endregion
    }
}
