namespace App.EmbeddedAssemblies
{
    /// <summary>
    /// Stands in for the packer's hidden string table, which no file of the checkout holds. It is
    /// not decoded: every id gives an empty string, so callers compile and fall back to what they
    /// can do without the name (RepositoryBase and the containers find entity sets by type).
    /// </summary>
    internal static class ResourceStrings
    {
        internal static string GetString(int id)
        {
            return string.Empty;
        }

        internal static string c62a28f4a7f45dad9b7008c49fbe20072(int id)
        {
            return string.Empty;
        }
    }
}
