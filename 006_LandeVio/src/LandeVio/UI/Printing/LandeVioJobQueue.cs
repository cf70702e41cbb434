using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;

namespace LandeVio.UI.Printing
{
    /// <summary>
    /// Runs jobs so that at most one job that is not print-later is active per printer name.
    /// Print-later jobs start without waiting.
    /// </summary>
    public sealed class LandeVioJobQueue
    {
        private readonly ObservableCollection<LandeVioJob> jobs = new ObservableCollection<LandeVioJob>();
        private readonly List<string> busyPrinters = new List<string>();

        private readonly object syncRoot = new object();

        public LandeVioJobQueue()
        {
            
        }

        public ObservableCollection<LandeVioJob> Jobs
        {
            get
            {
                return this.jobs;
            }
        }

        /// <summary>
        /// The Add happens outside the lock, while ProcessQueue takes it.
        /// </summary>
        public void AddJob(LandeVioJob job)
        {
            this.jobs.Add(job);

            this.ProcessQueue();
        }

        public void RemoveJob(int id)
        {
            lock (this.syncRoot)
            {
                var job = this.jobs.FirstOrDefault(
                    candidate => candidate.Id == id);

                if (job != null)
                {
                    var jobToRemove = this.jobs
                        .First(
                            candidate =>
                            candidate.Id == id);
                    var removed = this.jobs.Remove(
                        jobToRemove);

                    // Only a started job that is not print-later holds its printer, so only
                    // such a job releases it here; one still waiting leaves it to the running job.
                    if (!job.IsPrintLater && job.IsStarted)
                    {
                        var printerReleased =
                            this.busyPrinters.Remove(
                                job.Printer);
                    }
                }
            }

            // Freeing a printer can let a waiting job on it start.
            this.ProcessQueue();
        }

        private void ProcessQueue()
        {
            lock (this.syncRoot)
            {
                foreach (var job in this.Jobs)
                {
                    if (!job.IsStarted)
                    {
                        if (!job.IsPrintLater
                            && !this.busyPrinters.Contains(job.Printer))
                        {
                            // The printer is reserved at once, so later jobs for it in the same
                            // pass are skipped until RemoveJob releases it.
                            this.busyPrinters.Add(job.Printer);

                            // Start is deferred to the UI thread. Until it runs, IsStarted is
                            // false; the reserved printer keeps a new pass from queuing it again.
                            Application.Current.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Render, new Action(() => StartJob(job)));
                        }
                        else if (job.IsPrintLater)
                        {
                            // Marked started when queued, so a new pass does not start it twice.
                            job.IsStarted = true;
                            Application.Current.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Render, new Action(() => StartJob(job)));
                        }
                    }
                }
            }
        }

        private static void StartJob(LandeVioJob job)
        {
            // Runs before IsStarted is set (a print-later job has it already). If BeginPrint
            // throws, the job stays unstarted and its printer stays reserved.
            job.Context.BeginPrint();
            job.IsStarted = true;

            if (job.PrintJobType == PrintJobType.Preview)
            {
                job.LandeVioPrinterInstance.DoPreviewJob(job);
            }
            else
            {
                job.LandeVioPrinterInstance.DoPrintJob(job);
            }
        }
    }
}
