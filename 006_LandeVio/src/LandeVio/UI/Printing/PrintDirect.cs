/*
 * Declares the Windows print spooler functions from winspool.drv so raw data can be sent straight
 * to a printer. The handle that OpenPrinter fills in is the one every other call takes. Per the
 * Win32 API, the calls run in order: open, start document, start page, write, end page, end
 * document, close.
 */
using System;
using System.Printing;
using System.Windows;
using System.Windows.Controls;


using LandeVio.Core;


namespace LandeVio.UI.Printing
{
    using System.Runtime.InteropServices;

    public sealed class PrintDirect
    {
        /// <summary>
        /// phPrinter receives the spooler handle, which stays open until it is passed to
        /// ClosePrinter.
        /// </summary>
        [DllImport("winspool.drv", EntryPoint = "OpenPrinter", CallingConvention = CallingConvention.StdCall,
            CharSet = CharSet.Unicode)]
        public static extern long OpenPrinter(string pPrinterName, ref IntPtr phPrinter, int pDefault);

        /// <summary>
        /// Level chooses which DOCINFO layout the spooler reads from pDocInfo.
        /// </summary>
        [DllImport("winspool.drv", EntryPoint = "StartDocPrinter", CallingConvention = CallingConvention.StdCall,
            CharSet = CharSet.Unicode)]
        public static extern long StartDocPrinter(IntPtr hPrinter, Int32 Level, ref DOCINFO pDocInfo);

        [DllImport("winspool.drv", EntryPoint = "StartPagePrinter", CallingConvention = CallingConvention.StdCall,
            CharSet = CharSet.Unicode, ExactSpelling = true)]
        public static extern long StartPagePrinter(IntPtr hPrinter);

        /// <summary>
        /// With CharSet.Ansi the string is marshalled as ANSI text, so buf counts bytes and
        /// pcWritten returns how many bytes the spooler accepted.
        /// </summary>
        [DllImport("winspool.drv", EntryPoint = "WritePrinter", CallingConvention = CallingConvention.StdCall,
            CharSet = CharSet.Ansi, ExactSpelling = true)]
        public static extern long WritePrinter(IntPtr hPrinter, string data, Int32 buf, ref Int32 pcWritten);

        [DllImport("winspool.drv", EntryPoint = "EndPagePrinter", CallingConvention = CallingConvention.StdCall,
            CharSet = CharSet.Unicode, ExactSpelling = true)]
        public static extern long EndPagePrinter(IntPtr hPrinter);

        /// <summary>
        /// Each StartDocPrinter needs a matching EndDocPrinter before the handle is closed.
        /// </summary>
        [DllImport("winspool.drv", EntryPoint = "EndDocPrinter", CallingConvention = CallingConvention.StdCall,
            CharSet = CharSet.Unicode, ExactSpelling = true)]
        public static extern long EndDocPrinter(IntPtr hPrinter);

        [DllImport("winspool.drv", EntryPoint = "ClosePrinter", CallingConvention = CallingConvention.StdCall,
            CharSet = CharSet.Unicode, ExactSpelling = true)]
        public static extern long ClosePrinter(IntPtr hPrinter);

    }
}
