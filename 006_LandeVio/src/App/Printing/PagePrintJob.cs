/*
 * Renders WPF visuals to PNG bitmaps at the printer's resolution and feeds them to a native print
 * engine from a thread-pool worker. BeginPrint converts the print ticket to a pinned DEVMODE and
 * starts the worker. The worker opens the native job, sends the optional header, prints queued
 * pages until told to stop, then finishes the job and unpins the DEVMODE. AddPage runs on the
 * caller's thread and enqueues encoded pages under syncLock while signalling _pageEvent, so pages
 * added before or after BeginPrint wait in the queue. EndPrint either aborts the worker or nudges
 * it to drain what is left.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Printing;
using System.Printing.Interop;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Common.Logging;
using LandeVio.UI.Printing;

namespace App.Printing
{
    internal sealed class PagePrintJob : IPrintEngine, IDisposable
    {
        private readonly PrintTicket printTicket;
        private readonly PrintQueue printQueue;
        /// <summary>
        /// Taken from the ticket's horizontal resolution only, and used for both axes when
        /// rasterising pages.
        /// </summary>
        private readonly double dpi;
        private readonly string printerName;
        private readonly int jobId;
        /// <summary>
        /// Held until the worker sends it once, before the first page.
        /// </summary>
        private byte[] header;
        /// <summary>
        /// Written by EndPrint and read by the worker each time it wakes.
        /// </summary>
        private bool abort;
        /// <summary>
        /// Keeps the DEVMODE array from moving while native code holds pDevMode; the worker frees
        /// it after FinishPrint.
        /// </summary>
        private GCHandle handle;
        private IntPtr pDevMode;
        private bool disposed;

        [System.Runtime.InteropServices.DllImport("NativePrintEngine.dll")]
        private static extern void
          StartPrint(
            IntPtr pDevMode,
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPTStr)] string printerName,
            int bufLength);

        [System.Runtime.InteropServices.DllImport("NativePrintEngine.dll")]
        private static extern void FinishPrint();

        [System.Runtime.InteropServices.DllImport("NativePrintEngine.dll")]
        private static extern void PrintPage(IntPtr pData, int length);

        [System.Runtime.InteropServices.DllImport("NativePrintEngine.dll")]
        private static extern int PrintEscape(int command, int length, IntPtr pData);

        /// <summary>
        /// Manual-reset event that stays signalled while pages are pending; AddPage and EndPrint
        /// set it, and the worker resets it once the queue is empty.
        /// </summary>
        private readonly ManualResetEvent _pageEvent = new ManualResetEvent(false);
        /// <summary>
        /// The initial capacity is only a hint; the queue grows past 1000. It is read and written
        /// only inside Lock.
        /// </summary>
        private readonly Queue<PendingPage> _printQueue = new Queue<PendingPage>(1000);
        private readonly object syncLock = new object();


        public PagePrintJob(PrintQueue printQueue, PrintTicket printTicket,
            string printerName, int jobId)
        {
            this.printQueue=printQueue;
            this.printTicket = printTicket;
            this.printerName = printerName;
            this.jobId = jobId;
            // For example, a 600 dpi ticket gives 600, and a ticket without a resolution falls
            // back to 96, which matches one WPF unit per pixel.
            if (printTicket.PageResolution != null && printTicket.PageResolution.X.HasValue)
                dpi = printTicket.PageResolution.X.Value;
            else
                dpi = 96;
        }

        private static readonly Common.Logging.ILog LOG = LogManager.GetCurrentClassLogger();

        public LandeVioPrinterSettings Settings { get; set; }

        public void BeginPrint(byte[] header = null)
        {
            this.header = header;

            PrintTicketConverter ptc =
              new PrintTicketConverter(
                printQueue.FullName,
                printQueue.ClientPrintSchemaVersion);
            // UserDefault supplies the printer's default values for settings the ticket leaves
            // unspecified.
            byte[] devMode =
              ptc.ConvertPrintTicketToDevMode(
                printTicket, BaseDevModeType.UserDefault);

            handle =  GCHandle.Alloc(devMode, GCHandleType.Pinned);

            pDevMode = handle.AddrOfPinnedObject();
            // The whole job runs on the worker, so BeginPrint returns at once.
            var isUsed = ThreadPool.QueueUserWorkItem(StartPrinting);            
        }

        private void StartPrinting(Object stateInfo)
        {
            // The native calls must run in this order: start the job, send the header, print
            // pages, then finish.
            StartPrint(pDevMode, printerName, jobId);
            SendHeader();
            while(PrintQueuedPage()) ;
            FinishPrint();
            handle.Free();
                
        }

        private void SendHeader()
        {
            if (header != null)
            {
                if (header.Length > 0)
                {
                    // Two-byte length prefix in machine byte order followed by the header; a
                    // 300-byte header becomes 302 bytes starting 0x2C 0x01 on little-endian
                    // machines.
                    var bytes = new List<byte>(BitConverter.GetBytes((Int16) header.Length));
                    bytes.AddRange(header);
                    var dataptr = System.Runtime.InteropServices.Marshal.AllocHGlobal(bytes.Count);
                    int i = 0;
                    // Copies each byte into the unmanaged buffer at an increasing offset.
                    bytes.ForEach(b => System.Runtime.InteropServices.Marshal.WriteByte(dataptr, i++, b));
                    int result;

                    try
                    {
                        result = PrintEscape(19, bytes.Count, dataptr);
                    }
                    finally
                    {
                        // The buffer is released even if the escape call throws.
                        System.Runtime.InteropServices.Marshal.FreeHGlobal(dataptr);
                    }                    
                }
            }
            
        }

        public void EndPrint(bool abort = false)
        {
            this.abort = abort;
            if (abort)
            {
                // Wakes the worker so that it sees abort and returns false, skipping any pages
                // still queued.
                _pageEvent.Set();
            }
            else
            {
                Lock(() =>
                {
                    // With no pages pending, the event is left as it is.
                    if (_printQueue.Count == 0)
                    {
                        return;
                    }
                    LOG.Debug(_ => _("Waiting for Print Queue to empty. Print Queue Count = {0}",
                                     _printQueue.Count));
                    _pageEvent.Set();
                });
            }
        }

        public void AddPage(Visual page, bool morePages, byte[] headerBytes = null)
        {
            var sw = new Stopwatch();
            sw.Start();

            var fe = (FrameworkElement) page;

            // Converts the element's device-independent size (1/96 inch) to device pixels,
            // rounding up; an 816-unit width at 600 dpi gives 816/96*600 = 5100 pixels.
            var rtb = new RenderTargetBitmap((int) Math.Ceiling(fe.ActualWidth/96 * dpi),
                                             (int) Math.Ceiling(fe.ActualHeight/96 * dpi), dpi, dpi,
                                             PixelFormats.Pbgra32);
            rtb.Render(fe);

            var pe = new PngBitmapEncoder();
            pe.Frames.Add(BitmapFrame.Create(rtb));
            LOG.Debug(_ => _("Time to Encode Bitmap: {0} millieseconds", sw.ElapsedMilliseconds));

            byte[] data;
            using (var ms = new MemoryStream())
            {
                pe.Save(ms);
                ms.Seek(0, SeekOrigin.Begin);
                data = ms.ToArray();
            }
            LOG.Debug(_ => _("Time to Encode Bitmap PNG: {0} millieseconds", sw.ElapsedMilliseconds));
            // Enqueueing and signalling under the same lock as the worker's empty-check-and-reset
            // keeps a new page's signal from being lost.
            Lock(() =>
                     {
                         _printQueue.Enqueue(new PendingPage(data, morePages, headerBytes));
                         _pageEvent.Set();
                     });

            LOG.Debug(_ => _("Time to Encode Bitmap after _pageEvent.Set: {0} millieseconds", sw.ElapsedMilliseconds));

            sw.Stop();
        }

        private bool PrintQueuedPage()
        {
            var morePages = false;
            // Blocks until a page is queued or EndPrint signals.
            _pageEvent.WaitOne();

            if (abort)
            {
                return false;
            }

            var sw = new Stopwatch();
            sw.Start();

            PendingPage pendingPage = null;

            // Takes at most one page per call; pendingPage stays null if the worker woke to an
            // empty queue.
            Lock(() =>
                     {
                         if (_printQueue.Count > 0)
                         {
                             pendingPage = _printQueue.Dequeue();
                         }
                     });
            LOG.Debug(_ => _("Time to Lock: {0} millieseconds", sw.ElapsedMilliseconds));

            if (pendingPage != null)
            {
                if (pendingPage.PageStream != null)
                {
                    using (var ms = new MemoryStream(pendingPage.PageStream))
                    {
                        int length = (int)ms.Length;

                        // Copies the PNG bytes into unmanaged memory for the native call.
                        IntPtr destData = System.Runtime.InteropServices.Marshal.AllocHGlobal(length);
                        System.Runtime.InteropServices.Marshal.Copy(ms.ToArray(), 0, destData, length);
                        PrintPage(destData, length);
                        System.Runtime.InteropServices.Marshal.FreeHGlobal(destData);
                    }
                    // A page without data leaves morePages false, which ends the print loop.
                    morePages = pendingPage.MorePages;
                }
            }
            LOG.Debug(_ => _("Time to Dequeue: {0} millieseconds", sw.ElapsedMilliseconds));
            // Resetting only when the queue is empty keeps the signal up for pages added during
            // printing.
            Lock(() =>
                     {
                         if (_printQueue.Count == 0)
                         {
                             _pageEvent.Reset();
                         }
                         else
                         {
                             LOG.Debug(_ => _("Pages left in Print Queue: {0}", _printQueue.Count));
                         }
                     });

            LOG.Debug(_ => _("Time to All: {0} millieseconds", sw.ElapsedMilliseconds));
            sw.Stop();
            return morePages;
        }

        static string GetDeviceCapabilities(byte[] devMode)
        {
            return System.Text.Encoding.UTF8.GetString(devMode, 0, devMode.Length);    
        }

        /// <summary>
        /// Using the ref overload means Exit runs only if Enter actually acquired the lock.
        /// </summary>
        private void Lock(Action action)
        {
            var lockWasTaken = false;
            try
            {
                Monitor.Enter(syncLock, ref lockWasTaken);

                action();
            }
            finally
            {
                if (lockWasTaken)
                    Monitor.Exit(syncLock);
            }
        }

        #region IDisposable

        /// <summary>
        /// Only the flag is set here; the pinned DEVMODE is released by the worker.
        /// </summary>
        protected void MarkDisposed(bool disposing)
        {
            if (disposed)
                return;

            if (disposing)
            {
                disposed = true;
            }
        }

        public void Dispose()
        {
            MarkDisposed(true);
            GC.SuppressFinalize(this);
        }
        #endregion

        /// <summary>
        /// Immutable holder for one encoded page and its continuation flag, passed from AddPage to
        /// the worker through the queue.
        /// </summary>
        private sealed class PendingPage
        {
            public PendingPage(byte[] pageStream, bool morePages, byte[] headerBytes = null)
            {
                this.PageStream = pageStream;
                this.HeaderBytes = headerBytes;
                this.MorePages = morePages;
            }

            public bool MorePages { get; private set; }
            public byte[] PageStream { get; private set; }
            public byte[] HeaderBytes { get; private set; }
        }
    }
}
