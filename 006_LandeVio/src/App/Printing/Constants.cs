namespace App.Printing
{
    internal static class Constants
    {
        /// <summary>
        /// Separates the folders of a search path list, as in Windows path lists.
        /// </summary>
        public const string DELIMITER = ";";
    }
}
