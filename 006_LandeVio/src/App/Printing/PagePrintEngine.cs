using Common.Logging;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Printing;
using System.Printing.Interop;
using System.Runtime.InteropServices;
using System.Threading;
using LandeVio.UI.Printing;

namespace App.Printing
{
    /// <summary>
    /// Print engine based on System.Drawing.Printing.PrintDocument that buffers rendered pages and
    /// applies a PrintTicket to the printer settings.
    /// </summary>
    internal sealed class PagePrintEngine :
        IPrintEngine, IDisposable
    {
        #region Implementation
        private readonly PrintTicket printTicket;
        private readonly PrintQueue printQueue;
        private readonly LoggingPrintDocument document;
        private byte[] jobHeaderBytes;
        private bool aborted;
        private Point pageOffset;
        private bool disposed;

        private LandeVioPrinterSettings settings;

        /// <summary>
        /// Gets or sets the settings.
        /// </summary>
        /// <value>The settings.</value>
        public LandeVioPrinterSettings Settings
        {
            get
            {
                return this.settings;
            }
            set
            {
                this.settings = value;
            }
        }

        [DllImport("kernel32.dll")]
        private static extern IntPtr GlobalLock(IntPtr hHandle);

        [DllImport("kernel32.dll")]
        private static extern Boolean GlobalUnlock(IntPtr hHandle);

        [DllImport("kernel32.dll")]
        private static extern Boolean GlobalFree(IntPtr hHandle);

        /// <summary>
        /// This signal is used to pause printing pending the availability of another page in the
        /// buffer.
        /// </summary>
        private readonly ManualResetEvent pageAvailable = new ManualResetEvent(false);
        /// <summary>
        /// Shared between the thread calling AddPage and the print thread. Access it only through
        /// RunLocked.
        /// </summary>
        private readonly Queue<RenderedPage> pageBuffer = new Queue<RenderedPage>(1000);
        private readonly Object bufferLock = new Object();

        public PagePrintEngine(PrintQueue printQueue,
                               PrintTicket printTicket,
                               String documentName)
        {
            this.printQueue = printQueue;
            this.printTicket = printTicket;
            this.document = new LoggingPrintDocument
            {
                DocumentName = documentName,
                PrintController = new StandardPrintController()
            };
            this.document.BeginPrint += this.OnBeginPrint;
            this.document.PrintPage += this.OnPrintPage;
            this.document.EndPrint += this.OnEndPrint;
        }

        private static readonly ILog Log = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Begins a print cycle with the print queue and print ticket given to the constructor.
        /// Applies the print ticket to the printer settings and starts printing on a worker thread.
        /// </summary>
        /// <param name="byteHeader">Optional header data sent before the first page.</param>
        public void BeginPrint(byte[] byteHeader = null)
        {
            this.jobHeaderBytes = byteHeader;
            this.document.PrinterSettings = this.CreatePrinterSettings(this.printQueue, this.printTicket);
            // OriginAtMargins false puts the Graphics origin at the printable area, which
            // GetPageOffset compensates for.
            this.document.OriginAtMargins = false;
            this.pageOffset = Point.Empty;
            // Print blocks until EndPrint fires, so it runs on a pool thread. Pages are then fed
            // through AddPage from the caller's thread.
            ThreadPool.QueueUserWorkItem(this.PrintWorker);
        }

        /// <summary>
        /// Ends the print session.
        /// </summary>
        /// <param name="aborted">if set to <c>true</c> the method is called to abort the
        /// current print session and the waiting print page handler is released without
        /// printing further pages.</param>
        public void EndPrint(bool aborted = false)
        {
            this.aborted = aborted;

            if (this.aborted)
            {
                // Wakes a print thread blocked in OnPrintPage so it can see the abort flag and end
                // the job.
                this.pageAvailable.Set();
            }
            else
            {
                // A normal end only wakes the print thread if pages remain. Otherwise the thread
                // keeps waiting until the producer or an abort sets the event.
                this.RunLocked(this.ReleasePendingPages);
            }
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// Handles the BeginPrint event of the print document.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Drawing.Printing.PrintEventArgs"/> instance containing the event data.</param>
        private void OnBeginPrint(object sender,
                                  PrintEventArgs e)
        {
        }

        /// <summary>
        /// Handles the EndPrint event of the print document.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Drawing.Printing.PrintEventArgs"/> instance containing the event data.</param>
        private void OnEndPrint(object sender,
                                PrintEventArgs e)
        {
            // The handlers are detached and the document disposed when the job finishes. A new
            // engine is needed for each print session.
            this.document.BeginPrint -= new PrintEventHandler(this.OnBeginPrint);
            this.document.PrintPage -= new PrintPageEventHandler(this.OnPrintPage);
            this.document.EndPrint -= this.OnEndPrint;
            this.document.Dispose();
        }

        /// <summary>
        /// Queues a new page for the current print task.
        /// The page is defined by the Media.Visual, which is rendered at 300 dpi and buffered
        /// until the print thread prints it.
        /// </summary>
        /// <param name="page">The <see cref="Media.Visual"/> that defines the content of the
        /// next printed page.</param>
        /// <param name="morePages">Boolean that when true indicates that more pages should be
        /// expected for printing or false to indicate that no more pages should be expected.</param>
        /// <param name="headerBytes">Optional header data sent before this page.</param>
        public void AddPage(System.Windows.Media.Visual page, bool morePages, byte[] headerBytes = null)
        {
            var stopwatch = new Stopwatch();
            stopwatch.Start();

            // The cast throws if the visual is not a FrameworkElement. Layout rounding keeps edges
            // on whole pixels at the higher resolution.
            var fe = (System.Windows.FrameworkElement)page;
            fe.UseLayoutRounding = true;
            var bounds = System.Windows.Media.VisualTreeHelper.GetDescendantBounds(fe);
            // WPF device-independent units are 1/96 inch, so scaling by 300/96 = 3.125 gives
            // pixels at 300 dpi. For example, a 384-unit-wide visual becomes a 1200-pixel-wide
            // bitmap. The cast truncates fractional pixels.
            var bmp = new System.Windows.Media.Imaging.RenderTargetBitmap((int)(bounds.Width * 3.125),
                //Parameters for 300dpi.
                (int)(bounds.Height * 3.125), 
                //Parameters for 300dpi.
                300, 300, System.Windows.Media.PixelFormats.Pbgra32);

            // The visual is drawn through a VisualBrush into a rectangle at the origin. This
            // renders the content from (0,0) even when the element's own bounds are offset.
            var dv = new System.Windows.Media.DrawingVisual();
            using (var ctx = dv.RenderOpen()) {
                var r2 = new System.Windows.Media.VisualBrush(fe);
                ctx.DrawRectangle(r2, null, new System.Windows.Rect(new System.Windows.Point(), bounds.Size));
            }

            bmp.Render(dv);
            // Freezing makes the bitmap read-only so the encoder can use it.
            bmp.Freeze();
            var pngEncoder = new System.Windows.Media.Imaging.PngBitmapEncoder();
            pngEncoder.Frames.Add(System.Windows.Media.Imaging.BitmapFrame.Create(bmp));

            //Save bytes to buffer so we can dispose of the visual (free up memory)
            Log.Debug(m => m("Converting BitmapFrame to bytes. Stopwatch: {0}ms", stopwatch.ElapsedMilliseconds));
            byte[] imgBytes;
            using (var pngBufferStrm = new MemoryStream())
            {
                // The page is kept only as PNG bytes. The print thread rebuilds an Image from
                // them, so no WPF object crosses threads.
                pngEncoder.Save(pngBufferStrm);
                pngBufferStrm.Seek(0, SeekOrigin.Begin);
                imgBytes = pngBufferStrm.ToArray();
            }
            Log.Debug(m => m("Finished converting BitmapFrame to bytes. Stopwatch: {0}ms", stopwatch.ElapsedMilliseconds));

            // Enqueue happens before Set. This way the print thread never wakes to an empty buffer
            // for a page that is already being added.
            this.RunLocked(() =>
            {
                this.pageBuffer.Enqueue(new RenderedPage(imgBytes, morePages, headerBytes));
                this.pageAvailable.Set();
            });
            Log.Debug(m => m("Exiting AddPage. Stopwatch: {0}ms", stopwatch.ElapsedMilliseconds));
            stopwatch.Stop();
        }

        /// <summary>
        /// Handles the PrintPage event of the print document.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Drawing.Printing.PrintPageEventArgs"/> instance containing the event data.</param>
        private void OnPrintPage(object sender,
                                 PrintPageEventArgs e)
        {
            // Blocks the print thread until AddPage queues a page or EndPrint signals. The event
            // stays set while the buffer is non-empty, so consecutive pages print without waiting.
            // It is reset only under the buffer lock once the buffer is empty.
            var set = this.pageAvailable.WaitOne();

            // An aborted session ends the job at once, even if pages are still buffered. Nothing
            // is dequeued and HasMorePages is false.
            if (this.aborted)
            {
                //Abort.
                e.HasMorePages = false;
                return;
            }

            var sw = new Stopwatch();
            sw.Start();

            RenderedPage nextPage = null;

            this.RunLocked(() =>
            {
                if (this.pageBuffer.Count > 0)
                {
                    nextPage = this.pageBuffer.Dequeue();
                }
            });
            Log.Debug(m => m("Finished selecting next page in buffer. Stopwatch: {0}ms", sw.ElapsedMilliseconds));

            // The buffer can be empty here when EndPrint set the event without an abort. In that
            // case nothing is drawn and HasMorePages keeps its default, so the job ends on the
            // page the framework already started.
            if (null != nextPage && (null != nextPage.PageStream))
            {
                // The job header goes out once, before the first printed page. It is cleared
                // afterwards so later pages get only their own header.
                if (null != this.jobHeaderBytes && this.jobHeaderBytes.Length > 0)
                {
                    this.document.RenderPageBytes(e.Graphics, this.jobHeaderBytes);
                    this.jobHeaderBytes = null;
                }

                if (null != nextPage.HeaderBytes && nextPage.HeaderBytes.Length > 0)
                {
                    this.document.RenderPageBytes(e.Graphics, nextPage.HeaderBytes);
                }

                //Retrieve offsets properly regardless of orientation
                var offset = this.GetPageOffset(e.PageSettings);

                using (var img = new MemoryStream(nextPage.PageStream))
                using (var image = Image.FromStream(img))
                {
                    e.Graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.High;
                    e.Graphics.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
                    e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                    // With OriginAtMargins false, the Graphics origin sits at the printable area.
                    // Drawing at the negative hard margin puts the image's top-left at the
                    // physical corner of the paper.
                    e.Graphics.DrawImageUnscaled(image, -offset.X, -offset.Y);
                    // The producer decides when the job ends. The last page added with morePages
                    // false stops the PrintDocument loop after it is drawn.
                    e.HasMorePages = nextPage.MorePages;
                }

                nextPage.Dispose();
            }

            Log.Debug(m => m("Finished printing page to queue. Stopwatch: {0}ms", sw.ElapsedMilliseconds));

            // Checking the count and resetting the event happen under the same lock AddPage uses
            // to enqueue. This keeps a page added between the check and the reset from being left
            // in the buffer with the event unset.
            this.RunLocked(() =>
            {
                if (this.pageBuffer.Count == 0)
                {
                    var set2 = this.pageAvailable.Reset(); //No more pages so wait for one to be added.

                }
                else
                {
                    Log.Debug(m => m("There are {0} pages in the buffer.", this.pageBuffer.Count));
                }
            });

            Log.Debug(m => m("Exiting print page event handler. Stopwatch: {0}ms", sw.ElapsedMilliseconds));
            sw.Stop();
        }
        #endregion

        #region Implementation
        private Point GetPageOffset(PageSettings pageSettings)
        {
            // The offset is computed once per job, on the first page, and reused. A printer whose
            // hard margins round to zero is looked up again on every page.
            if (this.pageOffset == Point.Empty)
            {
                //Retrieve offsets properly regardless of orientation
                var hardMx = (Int32)Math.Ceiling(pageSettings.HardMarginX);
                var hardMy = (Int32)Math.Ceiling(pageSettings.HardMarginY);
                // In landscape the hard margins are reported for the unrotated page, so X and Y
                // are swapped to match the rotated drawing surface.
                this.pageOffset = pageSettings.Landscape ? new Point(hardMy, hardMx) : new Point(hardMx, hardMy);
            }

            return this.pageOffset;
        }

        private void RunLocked(Action action)
        {
            lock (this.bufferLock)
            {
                action();
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread. All PrintDocument events, including OnPrintPage, are
        /// raised on this thread.
        /// </summary>
        private void PrintWorker(object state)
        {
            this.document.Print();
        }

        private void ReleasePendingPages()
        {
            if (this.pageBuffer.Count == 0)
            {
                return;
            }

            Log.Debug(m => m(StringLookup.c62a28f4a7f45dad9b7008c49fbe20072(12541), this.pageBuffer.Count));
            var set = this.pageAvailable.Set();
        }

        /// <summary>
        /// Converts the PrintTicket into a DEVMODE and copies it over the one PrinterSettings
        /// produced. SetHdevmode then applies it to the PrinterSettings instance.
        /// </summary>
        private PrinterSettings CreatePrinterSettings(PrintQueue printQueue, PrintTicket printTicket)
        {
            var ps = this.document.PrinterSettings;
            ps.PrinterName = printQueue.FullName;
            var pdmHandle = ps.GetHdevmode(ps.DefaultPageSettings);
            var pdmPtr = GlobalLock(pdmHandle);
            var converter = new PrintTicketConverter(printQueue.FullName, printQueue.ClientPrintSchemaVersion);
            var dmBuffer = converter.ConvertPrintTicketToDevMode(printTicket, BaseDevModeType.UserDefault);

            // The converted DEVMODE bytes are written straight into the locked block. They are
            // assumed to fit within the block GetHdevmode allocated.
            for (var i = 0; i < dmBuffer.Length; i++)
            {
                Marshal.WriteByte(pdmPtr, i, dmBuffer[i]);
            }

            var g = GlobalUnlock(pdmHandle);

            // SetHdevmode reads the DEVMODE into the settings. After that the handle is no longer
            // needed and is freed.
            ps.SetHdevmode(pdmHandle);

            var gbh = GlobalFree(pdmHandle);

            return ps;
        }
        #endregion

        #region IDisposable Implementation

        /// <summary>
        /// Performs cleanup of resources from users code.
        /// </summary>
        /// <param name="disposing">
        /// Indicates whether the call is from a user calling <see cref="Dispose()"/> or
        /// from the object's finalizer.
        /// </param>
        /// <remarks>
        /// If filter <paramref name="disposing"/> is true only clean up release the resources
        /// being held. The presence of unmanaged resources implies that a base class
        /// finalizer will also be required for proper resource cleanup.
        /// </remarks>
        protected void Dispose(Boolean disposing)
        {
            // Repeated calls do nothing. The flag is set only on the disposing path.
            if (this.disposed)
            {
                return;
            }

            if (disposing)
            {
                // Occurs here when user called Dispose().
                // Release other "managed" disposable objects and set pointer properties
                // to null.
                this.document.BeginPrint -= new PrintEventHandler(this.OnBeginPrint);
                this.document.PrintPage -= new PrintPageEventHandler(this.OnPrintPage);
                this.document.EndPrint -= new PrintEventHandler(this.OnEndPrint);

                this.disposed = true;
            }
        }

        /// <summary>
        /// Cleanup unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        private sealed class RenderedPage : IDisposable
        {
            private bool disposed;

            #region Constructors
            public RenderedPage(byte[] page, Boolean morePages, byte[] headerBytes = null)
            {
                this.PageStream = page;
                this.HeaderBytes = headerBytes;
                this.MorePages = morePages;
            }
            #endregion

            #region Public Properties
            public Boolean MorePages
            {
                get;
                private set;
            }
            public Byte[] PageStream
            {
                get;
                private set;
            }
            public byte[] HeaderBytes
            {
                get;
                private set;
            }
            #endregion

            #region IDisposable Implementation
            /// <summary>
            /// Performs cleanup of resources from users code.
            /// </summary>
            /// <param name="disposing">
            /// Indicates whether the call is from a user calling <see cref="Dispose()"/> or
            /// from the object's finalizer.
            /// </param>
            /// <remarks>
            /// If filter <paramref name="disposing"/> is true only clean up release the resources
            /// being held. The presence of unmanaged resources implies that a base class
            /// finalizer will also be required for proper resource cleanup.
            /// </remarks>
            private void Dispose(Boolean disposing)
            {
                // Releasing the byte arrays lets the page's memory be collected, even if the page
                // object is still referenced.
                if (this.disposed)
                {
                    return;
                }

                if (!disposing) return;

                // Occurs here when user called Dispose().
                // Release other "managed" disposable objects and set pointer properties to null.
                this.PageStream = null;
                this.HeaderBytes = null;

                this.disposed = true;
            }
            #endregion

            /// <summary>
            /// Cleanup unmanaged resources.
            /// </summary>
            public void Dispose()
            {
                this.Dispose(true);
                GC.SuppressFinalize(this);
            }
        }
        #endregion
    }
}
