using System.ComponentModel;
using System.Linq;
using System.Windows;
using Microsoft.Practices.Prism.Regions;
using QuaneniaSoftware.Windows.Controls.Docking;

namespace LandeVio.UI
{
    /// <summary>
    /// The main window: three region hosts for the ribbon, the dock site and the status bar.
    /// </summary>
    public partial class Shell : Window
    {
        public Shell()
        {
            InitializeComponent();
            RegionManager.SetRegionName(RibbonHost, InfragisticsAppLayout.Regions.Ribbon);
            RegionManager.SetRegionName(DockSiteHost, InfragisticsAppLayout.Regions.DockSite);
            RegionManager.SetRegionName(StatusBarHost, InfragisticsAppLayout.Regions.StatusBar);
        }

        /// <summary>
        /// Closes the document windows as their own close does, so their save prompts run; a window
        /// kept open (Cancel) keeps the shell open.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            var dockSite = DockSiteHost.Content as DockSite;
            e.Cancel = dockSite != null && dockSite.DocumentWindows.ToList().Any(window => !window.Close());
            base.OnClosing(e);
        }
    }
}
