/*
 * Prints saved print jobs from their XPS files to each job's named printer queue, using one
 * PrintServer and one PrintDialog kept for the engine's lifetime. PrintGroupJobs walks group-link
 * and job pairs, such as those built by GetGroupJobs. For each pair it may ask for confirmation
 * (Pause) and a set count (Prompt), then calls PrintSingleJob once per set. PrintSingleJob picks a
 * print ticket, sets the queue and ticket on the shared dialog, prints, and logs the print when
 * logging is enabled. Because the dialog is shared, a job with no ticket of its own prints with
 * whatever ticket the previous print left on it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Printing;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Xps.Packaging;
using App.Printing;
using Microsoft.Practices.Unity;
using LandeVio.Data.Model;
using LandeVio.UI.Core.Resources;
using LandeVio.UI.Dialogs;

namespace LandeVio.UI.Printing
{
    public sealed class PrintLaterPrintEngine : IPrintLaterPrintEngine
    {
        private readonly IUnityContainer _container;
        private readonly PrintServer _printServer = new PrintServer();
        private readonly PrintDialog _printDialog = new PrintDialog();

        public PrintLaterPrintEngine(IUnityContainer container)
        {
            _container = container;
        }

        public void PrintSingleJob(PrintJob job)
        {
            // A missing XPS file returns without printing or logging. Inside a group, every set of
            // that job is skipped the same way.
            if (!File.Exists(job.XpsPath))
            {
                return;
            }

            var printTicket = GetPrintTicket(job);

            using (var doc = new XpsDocument(job.XpsPath, FileAccess.Read))
            {
                var fixedDoc = doc.GetFixedDocumentSequence();
                if (fixedDoc == null)
                {
                    return;
                }

                var paginator = fixedDoc.DocumentPaginator;
                var printQueue = _printServer.GetPrintQueue(job.Printer);
                _printDialog.PrintQueue = printQueue;
                _printDialog.PrintTicket = printTicket;
                _printDialog.PrintDocument(paginator, job.Name);
                // Logging happens after each printed copy, so a job printed in three sets is
                // logged three times.
                var applicationServices = _container.Resolve<IApplicationServices>();
                if (applicationServices.LogPrintJobs)
                {
                    var logger = _container.Resolve<ILogWriter>();
                    logger.LogPrint(job.Printer, job.Type, job.Labels);
                }
            }
        }

        public void PrintGroupJobs(IEnumerable<KeyValuePair<GroupJob, PrintJob>> jobs)
        {
            foreach (var jobPair in jobs)
            {
                if (jobPair.Key.Pause)
                {
                    var services = _container.Resolve<IApplicationServices>();
                    var res = services.ShowMessageBox(string.Format(Strings.General.PrintJobPrompt, jobPair.Value.Name), MessageBoxButton.YesNo);
                    // Answering No ends the whole group, so the jobs after this one are not
                    // printed either.
                    if (!res)
                    {
                        return;
                    }
                }
                var sets = PromptSets(jobPair.Key);

                // A count of zero or less prints nothing. A count of 3 calls PrintSingleJob three
                // times, and each call reopens the file.
                for (var i = 0; i < sets; i++)
                {
                    PrintSingleJob(jobPair.Value); 
                }
            }
        }

        private short PromptSets(GroupJob job)
        {
            var initialSets = job.Sets;

            if (!job.Prompt)
            {
                return initialSets;
            }

            var dialogContent = _container.Resolve<PrintLaterSetsPromptViewModel>();
            // The box shows the text of StrSets, which sets Sets.
            dialogContent.StrSets = job.Sets.ToString();
            dialogContent.Name = job.Name;
            var dialogService = _container.Resolve<IModalDialogService>();
            dialogService.ShowDialog(dialogContent);
            // The dialog's result is not checked, so whatever Sets holds after it closes is used.
            // For example, a stored count of 2 changed to "5" prints five sets.
            initialSets = dialogContent.Sets;
            // The view model is disposed only after Sets has been read.
            dialogContent.Dispose();
            return initialSets;
        }

        private PrintTicket GetPrintTicket(PrintJob job)
        {
            // This is the fallback: the ticket left on the shared dialog by the previous print, or
            // the dialog's own default.
            var ticket = _printDialog.PrintTicket;
            // The ticket file sits beside the XPS file under the same base name, so jobs\label.xps
            // looks for jobs\label.dat.
            var ticketFile = Path.Combine(Path.GetDirectoryName(job.XpsPath), Path.GetFileNameWithoutExtension(job.XpsPath) + ".dat");

            // The .dat file takes precedence over the ticket bytes stored on the job, which are
            // used only when no such file exists.
            if (File.Exists(ticketFile))
            {
                byte[] ticketBytes = File.ReadAllBytes(ticketFile);
                var ms = new MemoryStream(ticketBytes);
                ticket = new PrintTicket(ms);
            }
            else if (job.Ticket != null)
            {
                ticket = new PrintTicket(new MemoryStream(job.Ticket));
            }
            return ticket;
        }
    }
}
