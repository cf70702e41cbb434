using System;
using System.Windows;
using System.Windows.Threading;

namespace LandeVio.UI
{
    /// <summary>
    /// The program's start: runs the bootstrapper, which builds the container, the modules and the
    /// shell window.
    /// </summary>
    public partial class App : Application
    {
        [STAThread]
        public static void Main()
        {
            var app = new App();
            app.InitializeComponent();
            app.Run();
        }

        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
            new Bootstrapper().Run();
        }

        /// <summary>
        /// Lets the dispatcher process all pending work (layout, rendering, input) before returning.
        /// </summary>
        public static void DoEvents()
        {
            var frame = new DispatcherFrame();
            Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.Background,
                new DispatcherOperationCallback(f => { ((DispatcherFrame)f).Continue = false; return null; }), frame);
            Dispatcher.PushFrame(frame);
        }
    }
}
