/*
 * Holds the settings and run state of one print or preview job as plain read-write properties with
 * no logic of its own. LandeVioJobQueue reads Printer, IsPrintLater and IsStarted to decide when
 * to start the job. At start it calls BeginPrint on Context and hands the job to
 * LandeVioPrinterInstance as a preview or a print according to PrintJobType.
 */
using System;
using System.Printing;
using LandeVio.Core.Label;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using LandeVio.Core.Helpers;
using LandeVio.UI.Extensions;
using Point = System.Windows.Point;

namespace LandeVio.UI.Printing
{
    public sealed class LandeVioJob
    {
        private int id;
        private IPrintJobCallback printerInstance;
        private PrintJobType printJobType;
        private string name;
        private string type;
        private string printer;
        private PrintTemplateContext context;
        private bool shouldLog;

        private LabelTemplate labelTemplate;

        private SwiftMarkData swiftMarkData;
        private LabelPrintData labelPrintData;

        private PrintTicket printTicket;

        private PrintQueue printQueue;
        private PrintJobInfo printJob;

        private bool isPrintLater;

        private bool isStarted;

        private IPrintEngine printEngine;

        public LandeVioJob(IPrintJobCallback instance)
        {
            this.LandeVioPrinterInstance = instance;
        }

        /// <summary>
        /// RemoveJob finds jobs by this value and removes only the first match, so a duplicate id
        /// leaves the other jobs queued.
        /// </summary>
        public int Id
        {
            get { return this.id; }
            set { this.id = value; }
        }

        /// <summary>
        /// Set only by the constructor, which does not check for null. The queue calls DoPreviewJob
        /// or DoPrintJob on it when the job starts.
        /// </summary>
        public IPrintJobCallback LandeVioPrinterInstance
        {
            get { return this.printerInstance; }
            private set { this.printerInstance = value; }
        }

        /// <summary>
        /// Preview routes the job to DoPreviewJob; every other value routes it to DoPrintJob.
        /// </summary>
        public PrintJobType PrintJobType
        {
            get
            {
                return this.printJobType;
            }
            set
            {
                this.printJobType = value;
            }
        }

        public string Name
        {
            get
            {
                return this.name;
            }
            set
            {
                this.name = value;
            }
        }

        public string Type
        {
            get
            {
                return this.type;
            }
            set
            {
                this.type = value;
            }
        }

        /// <summary>
        /// Serves as the key in the queue's busy-printer list under ordinary string equality, so
        /// names differing only in case count as different printers.
        /// </summary>
        public string Printer
        {
            get
            {
                return this.printer;
            }
            set
            {
                this.printer = value;
            }
        }

        /// <summary>
        /// The queue calls BeginPrint on this before marking the job started, so it must be set
        /// before the job is queued.
        /// </summary>
        public PrintTemplateContext Context
        {
            get
            {
                return this.context;
            }
            set
            {
                this.context = value;
            }
        }

        public bool ShouldLog
        {
            get
            {
                return this.shouldLog;
            }
            set
            {
                this.shouldLog = value;
            }
        }

        public LabelTemplate LabelTemplate
        {
            get
            {
                return this.labelTemplate;
            }
            set
            {
                this.labelTemplate = value;
            }
        }

        public SwiftMarkData SwiftMarkData
        {
            get
            {
                return this.swiftMarkData;
            }
            set
            {
                this.swiftMarkData = value;
            }
        }

        public LabelPrintData LabelPrintData
        {
            get
            {
                return this.labelPrintData;
            }
            set
            {
                this.labelPrintData = value;
            }
        }

        public PrintTicket PrintTicket
        {
            get
            {
                return this.printTicket;
            }
            set
            {
                this.printTicket = value;
            }
        }

        public PrintQueue PrintQueue
        {
            get
            {
                return this.printQueue;
            }
            set
            {
                this.printQueue = value;
            }
        }

        public PrintJobInfo PrintJob
        {
            get
            {
                return this.printJob;
            }
            set
            {
                this.printJob = value;
            }
        }

        /// <summary>
        /// A print-later job skips the busy-printer check and reserves no printer. It is also
        /// marked started as soon as the queue schedules it.
        /// </summary>
        public bool IsPrintLater
        {
            get { return this.isPrintLater; }
            set { this.isPrintLater = value; }
        }

        /// <summary>
        /// The queue starts only jobs with this false. RemoveJob releases the printer only for a
        /// started job that is not print-later.
        /// </summary>
        public bool IsStarted
        {
            get { return this.isStarted; }
            set { this.isStarted = value; }
        }

        public IPrintEngine PrintEngine
        {
            get { return this.printEngine; }
            set { this.printEngine = value; }
        }
    }
}
