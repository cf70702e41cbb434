/*
 * Prism region names for placing views in the shell. As const strings they are copied into callers
 * at build time, and a view reaches a region only if its string matches the registered one.
 */
namespace LandeVio.UI
{
    public static class RegionNames
    {
        public const string RibbonRegion = "RibbionRegion";
        public const string WorkspaceRegion = "WorkspaceRegion";
        public const string DockSiteRegion = "DockSiteRegion";
        public const string MainContentRegion = "MainContentRegion";
        public const string PropertiesControlRegion = "PropertiesControlRegion";
        public const string MessagesControlRegion = "MessagesControlRegion";
        public const string StatusBarRegion = "StatusBarRegion";
        public const string OverlayRegion = "OverlayRegion";
        /// <summary>
        /// The dock site's region, which holds the document and tool windows.
        /// </summary>
        public const string ApplicationWindowContainer = "ApplicationWindowContainer";
    }
}
