using System.Printing;

namespace LandeVio.UI.Printing
{
    /// <summary>
    /// Holds the queue and ticket chosen for printing. Unlike the WPF PrintDialog it carries no
    /// dispatcher affinity, so print threads and dialogs may read and write it; access is locked.
    /// </summary>
    public sealed class ThreadSafePrintDialog
    {
        private readonly object sync = new object();
        private PrintQueue printQueue;
        private PrintTicket printTicket;

        public PrintQueue PrintQueue
        {
            get { lock (this.sync) { return this.printQueue; } }
            set { lock (this.sync) { this.printQueue = value; } }
        }

        /// <summary>
        /// Until a ticket is set, the queue's user ticket is returned.
        /// </summary>
        public PrintTicket PrintTicket
        {
            get
            {
                lock (this.sync)
                {
                    if (this.printTicket == null && this.printQueue != null)
                    {
                        this.printTicket = this.printQueue.UserPrintTicket ?? this.printQueue.DefaultPrintTicket;
                    }

                    return this.printTicket;
                }
            }
            set { lock (this.sync) { this.printTicket = value; } }
        }
    }
}
