/*
 * Passes raw byte data to a passthrough printer only while a page is printing: OnPrintPage sets
 * the flag and creates a fresh printer before the base handler raises PrintPage, so a page handler
 * can call RenderPageBytes.
 */
using Common.Logging;

namespace App.Printing
{
    internal sealed class LoggingPrintDocument : System.Drawing.Printing.PrintDocument
    {
        private static readonly ILog Log = LogManager.GetCurrentClassLogger();

        private PassthroughPrinter passthroughPrinter;
        private bool isPrintingPage;

        public LoggingPrintDocument()
        {
        }

        public void RenderPageBytes(System.Drawing.Graphics g, byte[] data)
        {
            if (isPrintingPage)
            {
                bool sent = passthroughPrinter.SendPassthroughData(g, data);
            }
        }

        protected override void OnPrintPage(System.Drawing.Printing.PrintPageEventArgs e)
        {
            Log.Debug(m => m("C#"));

            isPrintingPage = true;
            passthroughPrinter = new PassthroughPrinter();
            try
            {
                base.OnPrintPage(e);
            }
            finally
            {
                // Cleared in finally, so calls made after the page ends, or after a handler
                // throws, are ignored.
                isPrintingPage = false;
            }
        }
    }
}
