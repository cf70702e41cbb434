using System.Globalization;
using System.Resources;

namespace LandeVio.UI.Designer
{
    /// <summary>
    /// Localized texts of the designer (property grid names and messages); a missing text gives
    /// the key back.
    /// </summary>
    public static class ResourceHelper
    {
        public static string LookupResource(string cultureName, ResourceManager resourceManager, string resourceKey)
        {
            CultureInfo culture;
            try
            {
                culture = string.IsNullOrEmpty(cultureName) ? CultureInfo.CurrentUICulture : CultureInfo.GetCultureInfo(cultureName);
            }
            catch (CultureNotFoundException)
            {
                culture = CultureInfo.CurrentUICulture;
            }

            try
            {
                // Keys are written "Dictionary.Name"; the resource may be stored under either.
                var text = resourceManager.GetString(resourceKey, culture);
                if (text == null)
                {
                    var dot = resourceKey.LastIndexOf('.');
                    if (dot >= 0)
                    {
                        text = resourceManager.GetString(resourceKey.Substring(dot + 1), culture);
                    }
                }
                return text ?? resourceKey;
            }
            catch (MissingManifestResourceException)
            {
                return resourceKey;
            }
        }

        public static string GetResourceString(string resourceKey)
        {
            return LookupResource(CultureInfo.CurrentUICulture.Name, LandeVio.UI.Core.Resources.Strings.General.ResourceManager, resourceKey);
        }
    }
}
