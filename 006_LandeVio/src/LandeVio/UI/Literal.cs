namespace LandeVio.UI
{
    /// <summary>
    /// Fixed names: the container key of the start folder and the property grid value names the
    /// properties panel reacts to.
    /// </summary>
    public static class Literal
    {
        public const string StartupDirectory = "StartupDirectory";

        public const string PropertyGrid_DateFormat = "UserDateFormat";
        public const string PropertyGrid_File = "AttachedTemplate";
        public const string PropertyGrid_CsvFile = "CsvFile";
        public const string PropertyGrid_TableFile = "TableFile";
        public const string PropertyGrid_WatermarkAngle = "WatermarkAngle";
        public const string PropertyGrid_LeftMargin = "LeftMargin";
        public const string PropertyGrid_TopMargin = "TopMargin";
        public const string PropertyGrid_TopScreenMarginMm = "TopScreenMarginMm";
        public const string PropertyGrid_LeftScreenMarginMm = "LeftScreenMarginMm";
        public const string PropertyGrid_DefaultDpi = "DefaultDpi";
        public const string PropertyGrid_Opacity = "Opacity";
        public const string PropertyGrid_Bind = "Bind";
    }

    /// <summary>
    /// Container keys of named values.
    /// </summary>
    public static class ResolverKeys
    {
        public const string StartPathKey = "StartPath";
    }
}
