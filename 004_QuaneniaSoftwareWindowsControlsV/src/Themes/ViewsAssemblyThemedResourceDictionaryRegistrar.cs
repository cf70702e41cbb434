namespace QuaneniaSoftware.Windows.Controls.Views.Themes {
    using QuaneniaSoftware.Windows.Themes;

    using System;

    /// <summary>
    /// Registers all themed resource dictionaries contained in this assembly.
    /// </summary>
    public class ViewsAssemblyThemedResourceDictionaryRegistrar : AssemblyThemedResourceDictionaryRegistrar {
        private static Boolean registered;

        /// <summary>
        /// Performs the registration.
        /// </summary>
        public override void Register() {
            // Enforce the fact that this assembly can only be registered once
            if (registered == true) return;
            registered = true;

            String groupName = "Book";

            // Register the Aero (normal) theme
            ThemeManager.Register(CommonThemeName.AeroNormalColor.ToString(), groupName, typeof(BookAeroNormalColorDictionary));

            // Register the Classic theme
            ThemeManager.Register(CommonThemeName.Classic.ToString(), groupName, typeof(BookClassicDictionary));
            ThemeManager.Register(CommonThemeName.Default.ToString(), groupName, typeof(BookClassicDictionary));

            // Register the Luna (homestead) theme
            ThemeManager.Register(CommonThemeName.LunaHomestead.ToString(), groupName, typeof(BookLunaHomesteadDictionary));

            // Register the Luna (metallic) theme
            ThemeManager.Register(CommonThemeName.LunaMetallic.ToString(), groupName, typeof(BookLunaMetallicDictionary));

            // Register the Luna (normal) theme
            ThemeManager.Register(CommonThemeName.LunaNormalColor.ToString(), groupName, typeof(BookLunaNormalColorDictionary));

            // Register the Office2007 (black) theme
            ThemeManager.Register(CommonThemeName.Office2007Black.ToString(), groupName, typeof(BookOffice2007BlackDictionary));

            // Register the Office2007 (blue) theme
            ThemeManager.Register(CommonThemeName.Office2007Blue.ToString(), groupName, typeof(BookOffice2007BlueDictionary));

            // Register the Office2007 (silver) theme
            ThemeManager.Register(CommonThemeName.Office2007Silver.ToString(), groupName, typeof(BookOffice2007SilverDictionary));

            // Register the Office 2010 (black) theme
            ThemeManager.Register(CommonThemeName.Office2010Black.ToString(), groupName, typeof(BookOffice2010BlackDictionary));

            // Register the Office 2010 (blue) theme
            ThemeManager.Register(CommonThemeName.Office2010Blue.ToString(), groupName, typeof(BookOffice2010BlueDictionary));

            // Register the Office 2010 (silver) theme
            ThemeManager.Register(CommonThemeName.Office2010Silver.ToString(), groupName, typeof(BookOffice2010SilverDictionary));

            // Register the Royale (normal) theme
            ThemeManager.Register(CommonThemeName.RoyaleNormalColor.ToString(), groupName, typeof(BookRoyaleNormalColorDictionary));
        }
    }
}
