namespace LandeVio.UI.Core.Resources.Strings
{

    /// <summary>
    /// Names of the strings dictionaries
    /// </summary>
    public static class DictionaryNames
    {
        /// <summary>
        /// Name of the enumeration resource dictionary
        /// </summary>
        public const string EnumDictionary = "LandeVio.UI.Core.Resources.Strings.General";
    } // end class DictionaryNames
}
