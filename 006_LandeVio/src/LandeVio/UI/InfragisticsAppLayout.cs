namespace LandeVio.UI
{
    /// <summary>
    /// The shell's layout: the region names its three hosts carry.
    /// </summary>
    public static class InfragisticsAppLayout
    {
        public static class Regions
        {
            public const string Ribbon = RegionNames.RibbonRegion;
            public const string DockSite = RegionNames.DockSiteRegion;
            public const string StatusBar = RegionNames.StatusBarRegion;
        }
    }
}
