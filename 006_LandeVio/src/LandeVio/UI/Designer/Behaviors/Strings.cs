namespace LandeVio.UI.Designer.Behaviors
{
    /// <summary>
    /// Argument names the behaviours report in ArgumentNullException.
    /// </summary>
    internal static class Strings
    {
        public const string line = "line";
        public const string input = "input";
        public const string view = "view";
        public const string rectangle = "rectangle";
    }
}
