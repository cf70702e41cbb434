/*
 * Times how long the standard print controller takes to finish each page and writes the elapsed
 * milliseconds to the debug log. Apart from that timing it behaves exactly as
 * StandardPrintController.
 */
using System.Windows;
using System.Windows.Controls;

using System.Windows.Threading;

using LandeVio.Core;
using LandeVio.Data;
using LandeVio.Data.Model;
using LandeVio.UI.Core.Resources.Strings;
using LandeVio.UI.Designer;
using LandeVio.UI.Dialogs;
using LandeVio.UI.Modules.Core.Views;
using LandeVio.UI.Modules.Core.ViewModels;

using System.Drawing.Printing;


namespace App.Printing
{
    using System.Diagnostics;
    using Common.Logging;

    internal sealed class LoggingPrintController : StandardPrintController
    {
        public LoggingPrintController()
        {
        }

        #region Fields and Properties
        private static readonly ILog logger = LogManager.GetCurrentClassLogger();
        #endregion


        public override void OnEndPage(PrintDocument document, PrintPageEventArgs e)
        {
            Stopwatch sw = new Stopwatch();
            sw.Start();

            // Only the base end-of-page work is timed. The page's own PrintPage drawing runs
            // before OnEndPage is called.
            base.OnEndPage(document, e);

            sw.Stop();

            logger.Debug(l => l("Render Time Elapsed: {0}", sw.ElapsedMilliseconds));
        }
    }
}
