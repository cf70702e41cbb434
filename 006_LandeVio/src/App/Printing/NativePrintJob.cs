/*
 * Renders WPF visuals into PNG page images and passes them one at a time to a native print engine,
 * which is called through P/Invoke. BeginPrint turns the print ticket into an unmanaged DEVMODE
 * buffer and starts a thread-pool worker. The caller then calls AddPage for each page and EndPrint
 * at the end. AddPage and the worker share a page queue and a manual-reset event, both guarded by
 * one lock: AddPage enqueues and signals, while the worker waits, dequeues, sends each page and
 * resets the event once the queue is empty.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Printing;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Common.Logging;
using LandeVio.UI.Printing;

namespace App.Printing
{
    /// <summary>
    /// One instance serves one print job; the native engine handle it owns is created in the
    /// constructor and released only by Dispose.
    /// </summary>
    internal sealed class NativePrintJob : IPrintEngine, IDisposable
    {
        private readonly PrintTicket _printTicket;
        private readonly PrintQueue _printQueue;
        /// <summary>
        /// Horizontal page resolution in dots per inch; it sets the bitmap scale in AddPage and
        /// converts both the X and Y offsets in ApplySettings.
        /// </summary>
        private readonly double _xDpi;
        private readonly string _printerName;
        private readonly string _documentName;
        private readonly int _jobId;
        /// <summary>
        /// Integer handle from CreateEngine, passed as the last argument of every native call.
        /// </summary>
        private readonly int _engine;
        /// <summary>
        /// Set by BeginPrint on the caller's thread and read later by the worker in SendHeader.
        /// </summary>
        private byte[] _header;
        /// <summary>
        /// Written by EndPrint and checked by the worker each time it wakes from the event.
        /// </summary>
        private bool _abort;
        /// <summary>
        /// Allocated in BeginPrint and freed by the worker after FinishPrint, so it must stay valid
        /// for the worker's whole run.
        /// </summary>
        private IntPtr _devModePtr;
        /// <summary>
        /// Upper limit applied to the Heat setting, set to either 20 or 10 in BeginPrint.
        /// </summary>
        private int _maxSpeed;
        /// <summary>
        /// Must be assigned before BeginPrint and AddPage, because ApplySettings dereferences it on
        /// both the worker and the caller thread.
        /// </summary>
        public LandeVioPrinterSettings Settings { get; set; }

        public NativePrintJob(PrintQueue printQueue, PrintTicket printTicket, string documentName,
                                int jobId)
        {
            _printQueue = printQueue;
            _printTicket = printTicket;
            _printerName = printQueue.FullName;
            _documentName = documentName;
            _jobId = jobId;

            // With a ticket resolution of 203 on X, _xDpi is 203; if the resolution or its X value
            // is missing, it falls back to 96, which makes the render scale in AddPage exactly 1.
            _xDpi = (_printTicket.PageResolution != null && _printTicket.PageResolution.X.HasValue) ? _printTicket.PageResolution.X.Value : 96;
            // The engine exists from construction on, so every instance needs Dispose even if
            // printing never starts.
            _engine = CreateEngine();
        }

        #region Native Methods

        /// <summary>
        /// Every native entry point uses the Cdecl convention and takes the engine handle as its
        /// final argument.
        /// </summary>
        [DllImport("NativePrintEngine.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern int CreateEngine();

        [DllImport("NativePrintEngine.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern void ReleaseEngine(int engine);

        [DllImport("NativePrintEngine.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern void SetUseDevMode(int useDevMode, int engine);

        /// <summary>
        /// Both strings are marshalled as LPTStr, and the DEVMODE pointer must stay valid for the
        /// duration of the job.
        /// </summary>
        [DllImport("NativePrintEngine.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern void StartPrint(IntPtr devMode, [MarshalAs(UnmanagedType.LPTStr)] string printerName,
                                              [MarshalAs(UnmanagedType.LPTStr)] String docName, int jobId,
                                              int engine);

        [DllImport("NativePrintEngine.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern void FinishPrint(int engine);

        /// <summary>
        /// Receives an unmanaged buffer holding one PNG-encoded page together with its length in
        /// bytes.
        /// </summary>
        [DllImport("NativePrintEngine.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern void PrintPage(IntPtr pageData, int length, int engine);

        /// <summary>
        /// Sends a raw buffer tagged with an escape code; SendHeader ignores the returned value.
        /// </summary>
        [DllImport("NativePrintEngine.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern int PrintEscape(int escapeCode, int length, IntPtr pageData, int engine);


        /// <summary>
        /// The setters below are called only from ApplySettings, and only when Settings.UseDevMode
        /// is true.
        /// </summary>
        [DllImport("NativePrintEngine.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern void SetSpeed(int value, int engine);
        [DllImport("NativePrintEngine.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern void SetHeat(int value, int engine);
        [DllImport("NativePrintEngine.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern void SetPerfDepth(int value, int engine);
        [DllImport("NativePrintEngine.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern void SetPerfAfter(int value, int engine);
        [DllImport("NativePrintEngine.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern void SetPerfBefore(int value, int engine);
        [DllImport("NativePrintEngine.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern void SetCutter(int value, int engine);
        [DllImport("NativePrintEngine.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern void SetCutOffset1(int value, int engine);
        [DllImport("NativePrintEngine.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern void SetCutOffset2(int value, int engine);
        [DllImport("NativePrintEngine.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern void SetCutBefore(int value, int engine);
        [DllImport("NativePrintEngine.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern void SetSensorType(int value, int engine);
        [DllImport("NativePrintEngine.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern void SetGapHeight(int value, int engine);
        [DllImport("NativePrintEngine.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern void SetOffsetX(int value, int engine);
        [DllImport("NativePrintEngine.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern void SetOffsetY(int value, int engine);

        #endregion

        #region print printenginepages queue and thread

        /// <summary>
        /// Manual-reset and initially unsignalled; it stays set while pages are queued, so the
        /// worker does not block between consecutive pages.
        /// </summary>
        private readonly ManualResetEvent _packageReadyPage = new ManualResetEvent(false);
        /// <summary>
        /// The capacity only preallocates space; the queue has no upper bound.
        /// </summary>
        private readonly Queue<QueuedPage> _pages = new Queue<QueuedPage>(20000);
        private static readonly ILog _log = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Guards the page queue and every Set or Reset of the event, so that checking the queue
        /// and changing the event happen as one step.
        /// </summary>
        private readonly object _lock = new object();
        /// <summary>
        /// Starts the print process.
        /// </summary>
        /// <param name="header">Optional.  Header bytes sent to the printer before the pages.</param>
        public void BeginPrint(byte[] header = null)
        {
            _header = header;
            // The converter targets this queue by name and by its client print-schema version.
            var converter = new System.Printing.Interop.PrintTicketConverter(_printQueue.FullName, _printQueue.ClientPrintSchemaVersion);

            _maxSpeed = 20;
            // If the driver name contains either of the two model strings, the heat limit drops
            // from 20 to 10.
            if (_printQueue.QueueDriver.Name.Contains("ZD420") || _printQueue.QueueDriver.Name.Contains("ZD620"))
            {
                _maxSpeed = 10;
            }

            // UserDefault supplies the base DEVMODE values for anything the ticket leaves unset.
            var bytes = converter.ConvertPrintTicketToDevMode(_printTicket,
                System.Printing.Interop.BaseDevModeType.UserDefault);
            // The bytes are copied to unmanaged memory because StartPrint takes a raw pointer; the
            // worker frees this block.
            _devModePtr = Marshal.AllocHGlobal(bytes.Length);
            Marshal.Copy(bytes, 0, _devModePtr, bytes.Length);
            // BeginPrint returns without waiting, and all native job calls after this point run on
            // the pool thread.
            var thread = ThreadPool.QueueUserWorkItem(m =>
                {
                    BeginPrintWorker();
                });
        }

        private void ApplySettings()
        {
            // When UseDevMode is false, only the flag is cleared and the engine keeps whatever
            // other values it already holds.
            if (Settings.UseDevMode)
            {
                SetUseDevMode(1, _engine);
                // For example, a Heat of 15 becomes 10 under the lower limit and stays 15 under
                // the limit of 20.
                var heat = Math.Min(this.Settings.Heat, _maxSpeed);
                SetHeat(heat, _engine);
                // A zero Speed or PerfDepth is not sent, which leaves the engine's current value
                // in place.
                if (Settings.Speed != 0)
                {
                    SetSpeed(Settings.Speed, _engine);
                }
                if (Settings.PerfDepth != 0) 
                {
                    SetPerfDepth(Settings.PerfDepth, _engine);
                }

                SetPerfAfter(Settings.PerforateAfterLabels, _engine);
                SetPerfBefore(Settings.PerforateBeforeLabels, _engine);
                // Off maps to 0, TearOff90Labels to -1, and both Each and End to CutEvery; any
                // other mode keeps 0.
                int cut = 0;
                if (Settings.CutterMode == LandeVio.Core.Label.CutterMode.Off)
                {
                    cut = 0;
                }
                if (Settings.CutterMode == LandeVio.Core.Label.CutterMode.TearOff90Labels)
                {
                    cut = -1;
                }
                if (Settings.CutterMode == LandeVio.Core.Label.CutterMode.Each)
                {
                    cut = Settings.CutEvery;
                }
                if (Settings.CutterMode == LandeVio.Core.Label.CutterMode.End)
                {
                    cut = Settings.CutEvery;
                }

                SetCutter(cut, _engine);
                SetCutOffset1(Settings.CutOffset1, _engine);
                SetCutOffset2(Settings.CutOffset2, _engine);
                SetCutBefore(Settings.CutBefore, _engine);
                SetSensorType(Settings.SensorType, _engine);
                SetGapHeight(Settings.GapHeight, _engine);
                // Offsets are converted from millimetres to dots: 5 mm at 203 dpi gives 5 / 25.4 *
                // 203 = 39.96, which truncates to 39.
                SetOffsetX((int)(Settings.OffsetX / 25.4 * _xDpi), _engine);
                SetOffsetY((int)(Settings.OffsetY / 25.4 * _xDpi), _engine);
            }
            else
            {
                SetUseDevMode(0, _engine);
            }
        }

        /// <summary>
        /// Runs the whole native job in a fixed order: settings, StartPrint, header, pages,
        /// FinishPrint, then freeing the DEVMODE; the header must come after StartPrint so that it
        /// goes into the open job.
        /// </summary>
        private void BeginPrintWorker()
        {
            ApplySettings();

            StartPrint(_devModePtr, _printerName, _documentName, _jobId, _engine);

            SendHeader();

            bool morePages;
            do
            {
                // Each call blocks until a page arrives or EndPrint signals, and the loop ends
                // once a page reports no further pages or the job is aborted.
                morePages = SendNextPage();
            } while (morePages);

            FinishPrint(_engine);
            Marshal.FreeHGlobal(_devModePtr);
        }

        private void SendHeader()
        {
            if (_header != null)
            {
                if (_header.Length > 0)
                {
                    var packet = new List<byte>();
                    // The packet is a two-byte length prefix in machine byte order followed by the
                    // header bytes; a 3-byte header on a little-endian machine gives 03 00
                    // followed by those 3 bytes.
                    packet.AddRange(BitConverter.GetBytes((Int16)_header.Length));
                    packet.AddRange(_header);
                    var pointer = Marshal.AllocHGlobal(packet.Count);
                    int i = 0;
                    // The packet is copied byte by byte into the unmanaged block, and the finally
                    // clause frees that block even if PrintEscape throws.
                    packet.ForEach(b => Marshal.WriteByte(pointer, i++, b));
                    try
                    {
                        PrintEscape(19, packet.Count, pointer, _engine);
                    } 
                    finally
                    {
                        Marshal.FreeHGlobal(pointer);
                    }
                }
            }
        }

        /// <summary>
        /// Ends the print process.
        /// </summary>
        /// <param name="abort"><value>True</value> to abort the print job, otherwise <value>False</value>.</param>
        public void EndPrint(bool abort = false)
        {
            // The flag is written before the event is set, so a worker woken by that Set sees the
            // abort.
            _abort = abort;
            if (!abort)
            {
                InvokeMemberInThreadSafeWay(() =>
                                                {
                                                    // With an empty queue nothing is signalled; the
                                                    // worker then ends only because the last page it
                                                    // took had MorePages set to false.
                                                    if (_pages.Count == 0)
                                                    {
                                                        return;
                                                    }
                                                    _log.Debug(m => m("{0} pages added",_pages.Count));
                                                    _packageReadyPage.Set();
                                                });
            }
            else
            {
                // An abort wakes the worker unconditionally, so it stops without sending the pages
                // still queued and goes on to FinishPrint.
                _packageReadyPage.Set();
            }
        }

    

    /// <summary>
    /// Adds a page to the printenginepages queue
    /// </summary>
    /// <param name="page">Visual to render into the page image</param>
    public void AddPage(Visual page, bool morePages, byte[] headerBytes = null)
    {
        // Engine settings are pushed again on the caller's thread before each page is rendered.
        ApplySettings();

        var sw = new Stopwatch();
        sw.Start();

        // At 203 dpi the scale is about 2.1146, so a 400 × 300 visual becomes an 845 × 634 bitmap
        // once both sizes are truncated.
        var scale = _xDpi / 96;

        // The cast throws if the visual is not a FrameworkElement.
        var element = (FrameworkElement) page;
        element.UseLayoutRounding = true;
        // The bitmap size comes from the bounds of the element's descendants, not from its layout
        // size.
        var bounds = VisualTreeHelper.GetDescendantBounds(element as Visual);

        var bitmap = new RenderTargetBitmap((int)(bounds.Width * scale), (int)(bounds.Height * scale),
            _xDpi, _xDpi, PixelFormats.Pbgra32);

        // The element is painted through a VisualBrush into a bounds-sized rectangle at the
        // origin, so its content lands at the top-left corner of the bitmap.
        var drawingVisual = new DrawingVisual();
        using (var ctx = drawingVisual.RenderOpen())
        {
            var vb = new VisualBrush(element as Visual);
            ctx.DrawRectangle(vb, null, new Rect(new Point(), bounds.Size));
        }

        bitmap.Render(drawingVisual);
        // Freezing makes the bitmap immutable before it is encoded.
        bitmap.Freeze();

        var pngEncoder = new PngBitmapEncoder();
        pngEncoder.Frames.Add(BitmapFrame.Create(bitmap));
                
        _log.Debug(m => m("encoder.Frames.add: {0}",sw.ElapsedMilliseconds));


        byte[] streamBytes;
        using (var stream = new MemoryStream())
        {
            pngEncoder.Save(stream);
            var offset = stream.Seek(0, SeekOrigin.Begin);
            // ToArray copies every written byte into a new array that outlives the stream.
            streamBytes = stream.ToArray();
        }

        _log.Debug(m => m("encoder.Save: {0}", sw.ElapsedMilliseconds));

        // Enqueueing and setting the event under the same lock the worker uses for its empty check
        // and Reset prevents a page from arriving unnoticed between those two steps.
        InvokeMemberInThreadSafeWay(() =>
        {
            _pages.Enqueue(new QueuedPage(streamBytes, morePages, headerBytes));
            _packageReadyPage.Set();
        });
        _log.Debug(m => m("add queue: {0}", sw.ElapsedMilliseconds));
        sw.Stop();
    }

        /// <summary>
        /// Sends the next queued page to the native print engine.
        /// </summary>
        /// <returns><value>True</value> if the job has more pages to send, otherwise <value>False</value>.</returns>
        private bool SendNextPage()
        {
            var morePages = false;
            // With a manual-reset event this returns at once while the event is still set, and
            // blocks only after the queue was found empty and the event reset.
            var waited = _packageReadyPage.WaitOne();
            // The abort check comes right after waking, before anything is dequeued, so queued
            // pages are dropped.
            if (_abort)
            {
                return false;  // all done with print job, so don't send done page
            }

            var sw = new Stopwatch();
            sw.Start();
            QueuedPage popPage = null;
            // popPage stays null if the queue is already empty when the worker wakes; morePages
            // then stays false and the job finishes.
            InvokeMemberInThreadSafeWay(() =>
                                            {
                                                if (_pages.Count > 0)
                                                {
                                                    popPage = _pages.Dequeue();
                                                }
                                            });
            _log.Debug(m => m("dequeue ms: {0}", sw.ElapsedMilliseconds));
            if (popPage != null)
            {
                if (popPage.PageStream != null)
                {
                    var stream = new MemoryStream(popPage.PageStream);
                    try
                    {
                        int count = (int)stream.Length;
                        // The page bytes are copied into unmanaged memory of the same length,
                        // which PrintPage consumes before the block is freed.
                        var pagePointer = Marshal.AllocHGlobal(count);
                        Marshal.Copy(stream.ToArray(), 0, pagePointer, count);
                        PrintPage(pagePointer, count, _engine);
                        Marshal.FreeHGlobal(pagePointer);
                    }
                    finally
                    {
                        stream.Dispose();
                    }
                    // A page added with morePages set to false ends the worker loop after that
                    // page has been sent.
                    morePages = popPage.MorePages;
                }
            }
            _log.Debug(m => m("print page ms: {0}", sw.ElapsedMilliseconds));
            // Resetting only when the queue is empty, and under the lock, makes the next wait
            // block until AddPage or EndPrint sets the event again.
            InvokeMemberInThreadSafeWay(() =>
                                            {
                                                if (_pages.Count == 0)
                                                {
                                                    _packageReadyPage.Reset();
                                                    return;
                                                }
                                                _log.Debug(m => m("{0} pages remaining", _pages.Count));
                                            });
            _log.Debug(m => m("reset ms: {0}", sw.ElapsedMilliseconds));
            sw.Stop(); 
            return morePages;
        }

        private void InvokeMemberInThreadSafeWay(Action action)
        {
            // Use a dynamically allocated object instead of the string "lock", because a single shared string
            // might be used elsewhere for a completely different (non-threadsafe) purpose.
            lock (_lock)
            {
    action();
            }
        }

#region IDisposable Members

        /// <summary>
        /// Releases resources for the specified engine.
        /// </summary>
        /// <param name="disposing">Determines whether to release or to continue using these resources.</param>
        void Dispose(bool disposing)
        {
            // The guard makes repeated Dispose calls release the engine only once.
            if (_disposed)
                return;
            // When disposing is false, nothing is released and _disposed stays false.
            if (disposing)
            {
                ReleaseEngine(_engine);
                _disposed = true;
            }
        }

        bool _disposed;

        /// <summary>
        /// Releases the unmanaged resources used by this class.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion

        #endregion

        /// <summary>
        /// Immutable holder for one encoded page, its continuation flag and optional header bytes,
        /// created by AddPage and consumed by SendNextPage.
        /// </summary>
        private sealed class QueuedPage
        {
            public QueuedPage(byte[] pageBytes, bool morePages, byte[] headerBytes = null)
            {
                this.PageStream = pageBytes;
                this.HeaderBytes = headerBytes;
                this.MorePages = morePages;
            }

            /// <summary>
            /// False marks the final page of the job; SendNextPage returns this value to end the
            /// worker loop.
            /// </summary>
            public bool MorePages { get; private set; }

            public byte[] PageStream { get; private set; }
            public byte[] HeaderBytes { get; private set; }
        }
    }
}
