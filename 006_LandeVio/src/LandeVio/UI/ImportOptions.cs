using LandeVio.Core;

namespace LandeVio.UI
{
    /// <summary>
    /// Decides how imported items merge with existing ones; the attributes give the display text
    /// keys.
    /// </summary>
    public enum ImportOptions
    {
        [DictionaryString(ResourceKey = "ImportOptionsClearAll")]
        ClearAll,
        [DictionaryString(ResourceKey = "ImportOptionsClearCollection")]
        ClearCollection,
        [DictionaryString(ResourceKey = "ImportOptionsOverwriteExisting")]
        OverwriteExisting,
        [DictionaryString(ResourceKey = "ImportOptionsSkipExisting")]
        SkipExisting
    }
}
