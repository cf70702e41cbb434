using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;


using LandeVio.Data;
using LandeVio.Data.Model;
using LandeVio.UI.Core.Resources.Strings;
using LandeVio.UI.DataSource;
using LandeVio.UI.Designer;
using LandeVio.UI.Designer.Composites;
using LandeVio.UI.Dialogs;

using LandeVio.UI.Modules.Core;
using LandeVio.UI.Modules.Core.Views;
using LandeVio.UI.Modules.Core.ViewModels;

using LandeVio.UI.Printing.Dialogs;
using App.Printing;

using System.ComponentModel;

using System.Windows.Documents;



namespace LandeVio.UI.Printing
{
    using Common.Logging;
    using Microsoft.Practices.Unity;

    /// <summary>
    /// A print engine capable of printing to file and printer in order to facilitate print automation
    /// </summary>
    public sealed class PrintAutomationPrintEngine : IPrintAutomationPrintEngine
    {
        #region Fields and Properties
        private readonly IUnityContainer Container = null;
        private readonly IApplicationServices AppServices = null;
        private readonly DockSiteView DockSite = null;
        #endregion

        #region Constructors
        
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="container">The container from which to resolve</param>
        public PrintAutomationPrintEngine(IUnityContainer container)
        {
            Container = container;

            // Services are resolved once here, so the engine must be built after
            // IApplicationServices and IDockSiteViewModel are registered in the container.
            AppServices = Container.Resolve<IApplicationServices>();

            DockSite = Container.Resolve<IDockSiteViewModel>().View;
        }

        #endregion

        #region Methods
        /// <summary>
        /// Print a single automation job
        /// </summary>
        /// <param name="job">The job to print</param>
        /// <param name="context">The automation context this job will belong to</param>
        public void PrintSingleJob(AutomationJob job, PrintAutomationContext context)
        {
            ITableViewModel tableViewModel = null;
            IDesignerViewModel designerViewModel = null;


            bool automationCancelled = false;

            if (job == null)
            { 
                return;
            }

            // A job whose context has zero sets opens no documents and prompts for nothing.
            if (context.Sets == 0)
            {
                return;
            }

            // Vertical grouping stays suspended while the table and template documents are opened,
            // and is turned back on before any dialog is shown.
            DockSite.SuspendVerticalGroups = true;            

            if (!string.IsNullOrEmpty(job.TablePath))
            {
                // An already open table is matched by file name ignoring case and reused instead
                // of loading the file a second time.
                TableView t = GetOpenDocumentsOfType<TableView>().FirstOrDefault(v => job.TablePath.Equals(
                    v.ViewModel.FileName, StringComparison.InvariantCultureIgnoreCase));

                if (t != null)
                {
                    tableViewModel = t.ViewModel;
                }
                else
                {
                    tableViewModel = AppServices.OpenViewModel(typeof(ITableViewModel))
                        as ITableViewModel;

                    if (tableViewModel != null)
                    {
                        // This call runs only for a newly created view model; a reused open table
                        // is not reloaded from disk.
                        tableViewModel.LoadFromFile(job.TablePath);
                    }
                }

                if (tableViewModel != null)
                {
                    tableViewModel.IsAutomation = true;
                }
            }

            if (!string.IsNullOrEmpty(job.TemplatePath))
            {
                DesignerView d = GetOpenDocumentsOfType<DesignerView>().FirstOrDefault(v => job.TemplatePath.Equals(
                    v.ViewModel.FileName, StringComparison.InvariantCultureIgnoreCase));
                if (d != null)
                {
                    designerViewModel = d.ViewModel;
                }
                else
                {
                    designerViewModel = AppServices.OpenViewModel(typeof(IDesignerViewModel))
                        as IDesignerViewModel;

                    if (designerViewModel != null)
                    {
                        // The second argument is true when the job also names a table, so the
                        // template loads knowing a table will be attached. A template that fails
                        // to load (its view is closed) cancels the job, so no other open design
                        // is printed in its place.
                        automationCancelled = !designerViewModel.LoadFromDsnxFile(job.TemplatePath,
                                !string.IsNullOrEmpty(job.TablePath));
                    }
                }
            }

            DockSite.SuspendVerticalGroups = false;


            string printer = job.Printer;

            if (string.IsNullOrEmpty(printer))
            {
                // Prompt for a printer

                IModalDialogService dialogService = Container.Resolve<IModalDialogService>();
                PrinterSelectionDialog dlg = Container.Resolve<PrinterSelectionDialog>();

                using (dlg)
                {
                    dialogService.ShowDialog(dlg);
                    // A dialog closed without a result counts as a cancel, the same as an explicit
                    // No.
                    if (dlg.DialogResult ?? false)
                    {
                        printer = dlg.SelectedPrinter;
                    }
                    else
                    {
                        automationCancelled = true;
                    }
                }
            }

            if (designerViewModel != null)
            {
                // On cancel only the document that would have printed is closed: the designer if
                // there is one, otherwise the table. A table opened for a template job stays open.
                if (automationCancelled)
                {
                    bool s = designerViewModel.View.Close();
                    return;
                }

                // Attach the table to the designer document
                if (!string.IsNullOrEmpty(job.TablePath))
                {
                    designerViewModel.View.AttachedTablePath = job.TablePath;
                }
                
                designerViewModel.View.IsAutomation = true;

                // This prompts once for every dynamic element, and returns -1 if any prompt is
                // cancelled.
                int sequenceRequired = GetMaxSequenceElementFillCount(designerViewModel.View);

                // Cancelling a tag prompt (-1) closes the template without printing.
                if (sequenceRequired <= 0)
                {
                    bool s = designerViewModel.View.Close();
                    return;
                }

                // The largest fill count sets how many sequence steps print. For example, with
                // fills of 3 and 5 values, five steps print.
                context.SequenceCount = sequenceRequired;
                // The ribbon prints the active document, so the job's design (also one that was
                // already open) is brought to the front first.
                designerViewModel.View.Activate(true);
                designerViewModel.RequestPrint(PrintOperation.QuickPrint, printer, context);
            }
            else if(tableViewModel != null) // Table only
            { 
                if(automationCancelled)
                {
                    tableViewModel.Close();
                    return;
                }

                // A job with no template prints the table on its own (the active one, so it is
                // brought to the front first).
                tableViewModel.View.Activate(true);
                tableViewModel.RequestPrint(PrintOperation.Print, printer, false, true);                
            }
        }

        /// <summary>
        /// Get the Sequence element with the greatest number of fill operands
        /// </summary>
        /// <param name="view">The designer view on which to operate</param>
        /// <returns>The number of fill operands maximum in the designer document</returns>
        private int GetMaxSequenceElementFillCount(DesignerView view)
        {
            // Starts at 1, so a template with no sequence elements still prints one step.
            int maxFill = 1;
            
            foreach (TextConstantShape textConstantShape in view.GetDynamicElements())
            {
                // Get the tag name
                string tag = textConstantShape.TextBox.Text.Substring(1);

                string validTagName = string.Empty;

                IModalDialogService dialogService = Container.Resolve<IModalDialogService>();
                AutomationTextViewModel dlg = Container.Resolve<AutomationTextViewModel>();

                using (dlg)
                {
                    dlg.Original = tag;
                    dlg.Replace = validTagName;

                    dialogService.ShowDialog(dlg);

                    if (dlg.DialogResult ?? false)
                    {
                        if (dlg.IsSequence)
                        {
                            textConstantShape.DataSource = new SequenceDataSource(dlg.Fill);
                            // Only sequence fills count toward the maximum. Plain replacement text
                            // counts as a single value.
                            maxFill = Math.Max(maxFill, dlg.Fill.Count());
                            textConstantShape.TextBox.Text = textConstantShape.DataSource.GetText(DrawCodes.None);
                        }
                        else
                        {
                            textConstantShape.TextBox.Text = dlg.Replace;
                        }
                    }
                    else
                    {
                        // The shapes already filled before the cancel keep their new text and data
                        // sources.
                        return -1;
                    }
                }
            }

            return maxFill;
        }

        /// <summary>
        /// Print a group of automation jobs
        /// </summary>
        /// <param name="jobs">The list of jobs to print</param>
        public void PrintGroupJobs(IEnumerable<KeyValuePair<AutomationGroupJobs, AutomationJob>> jobs)
        {
            PrintAutomationGroupContext groupContext = new PrintAutomationGroupContext();
            
            foreach (var group in jobs)
            {
                // Answering No to a pause prompt stops every remaining group, not only this one.
                if (group.Key.Pause)
                {
                    string message = Strings.General.PrintJobPrompt;

                    if(!string.IsNullOrEmpty(group.Key.CustomPrompt))
                    {
                        message = group.Key.CustomPrompt;
                    }

                    // The message is used as a format string, with the job name in {0} and the
                    // printer in {1}, so a custom prompt can contain either placeholder.
                    if(!AppServices.ShowMessageBox(string.Format(
                        message, group.Value.Name, group.Value.Printer), MessageBoxButton.YesNo ))
                    {
                        // Cancel automation
                        return;
                    }
                }

                int sets = PromptForSequenceAmount(group.Key, group.Value.Name, groupContext);

                // This is read after the prompt, which updates the shared context.
                int copies = groupContext.Copies;

                var pac = new PrintAutomationContext(sets, copies, group.Key.Prompt, group.Key.Pause, group.Value.Name,
                    group.Value.Printer);
                PrintSingleJob(group.Value, pac);

                // Pumping the dispatcher between groups lets the UI process queued work before the
                // next job's documents are opened.
                App.DoEvents();
            }
        }

        /// <summary>
        /// Get valid runtime group print settings
        /// </summary>
        /// <param name="target">The target print group</param>
        /// <param name="name">The name of the print group</param>
        /// <param name="groupContext">The context in which to store this group</param>
        private int PromptForSequenceAmount(AutomationGroupJobs target,
            string name, 
            PrintAutomationGroupContext groupContext)
        {
            int sequences = target.Sets;
            int copies = target.Copies;

            // A group that does not prompt uses its stored sets and copies. It updates the shared
            // copies but leaves the shared sets unchanged.
            if (!target.Prompt)
            {
                groupContext.Copies = copies;
                return sequences;
            }
            else if (groupContext.ApplySetsToAll)
            {
                // Once the user has chosen to apply sets to all, later prompting groups reuse the
                // last sets and copies without asking again.
                return groupContext.Sets;
            }

            var dlg = Container.Resolve<IModalDialogService>();

            using (var dialog = Container.Resolve<PrintAutomationSetsPromptViewModel>())
            {
                dialog.Name = name;
                // The boxes show the texts of StrSets and StrCopies, which set Sets and Copies.
                dialog.StrSets = target.Sets.ToString();
                dialog.StrCopies = target.Copies.ToString();
                // The checkbox starts ticked, so after the first prompt later groups are skipped
                // unless the user unticks it.
                dialog.ApplySetsToAll = true;
                // The dialog's result is not checked. Whatever values the dialog holds when it
                // closes are taken.
                dlg.ShowDialog(dialog);
                sequences = dialog.Sets;
                copies = dialog.Copies;
                groupContext.ApplySetsToAll = dialog.ApplySetsToAll;
            }
            
            // Negative values are clamped: copies to 1 and sets to 0. Zero sets then makes
            // PrintSingleJob skip the job.
            if (copies < 0)
            {
                copies = 1;
            }

            if (sequences < 0)
            {
                sequences = 0;
            }

            groupContext.Copies = copies;
            groupContext.Sets = sequences;

            return sequences;
        }

        /// <summary>
        /// Get open documents of the specified type
        /// </summary>
        /// <typeparam name="T">Document window type</typeparam>
        /// <returns>List of document windows of the specified type</returns>
        private T[] GetOpenDocumentsOfType<T>() where T : QuaneniaSoftware.Windows.Controls.Docking.DocumentWindow
        {
            // Only document windows are searched. Tool windows never match.
            return (from QuaneniaSoftware.Windows.Controls.Docking.DocumentWindow document in DockSite.DocumentWindows
                    where document is T
                    select document as T).ToArray();
        }
        #endregion
    }
}
