/*
 * Setting keys for stored folders; each value matches its constant's name. As const strings they
 * are copied into callers at build time, so a changed value needs those callers rebuilt.
 */
namespace LandeVio.UI
{
    public static class PathNames
    {
		public const string WorkingPath = "WorkingPath";
        public const string PrintLaterPath = "PrintLaterPath";
        public const string ScriptPath = "ScriptPath";
        public const string ImagePath = "ImagePath";
        public const string AppDataPath = "AppDataPath";
        public const string XmtSearchPath = "XmtSearchPath";
    }
}
