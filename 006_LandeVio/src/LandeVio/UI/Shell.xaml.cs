using System.Windows;
using Microsoft.Practices.Prism.Regions;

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
    }
}
