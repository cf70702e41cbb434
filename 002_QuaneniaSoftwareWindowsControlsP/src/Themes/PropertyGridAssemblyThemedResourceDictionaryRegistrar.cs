namespace QuaneniaSoftware.Windows.Controls.PropertyGrid.Themes {
    using QuaneniaSoftware.Windows.Themes;

    using System;

    /// <summary>
    /// Registers all themed resource dictionaries contained in this assembly.
    /// </summary>
    public class PropertyGridAssemblyThemedResourceDictionaryRegistrar : AssemblyThemedResourceDictionaryRegistrar {
        private static Boolean registered;

        /// <summary>
        /// Performs the registration.
        /// </summary>
        public override void Register() {
            // Enforce the fact that this assembly can only be registered once
            if (registered == true) return;
            registered = true;

            String groupName = PropertyGridBaseDictionary.GroupName;
            ThemeManager.Register(CommonThemeName.AeroNormalColor.ToString(), groupName, typeof(PropertyGridAeroNormalColorDictionary));
            ThemeManager.Register(CommonThemeName.Classic.ToString(), groupName, typeof(PropertyGridClassicDictionary));
            ThemeManager.Register(CommonThemeName.Default.ToString(), groupName, typeof(PropertyGridClassicDictionary));
            ThemeManager.Register(CommonThemeName.LunaHomestead.ToString(), groupName, typeof(PropertyGridLunaHomesteadDictionary));
            ThemeManager.Register(CommonThemeName.LunaMetallic.ToString(), groupName, typeof(PropertyGridLunaMetallicDictionary));
            ThemeManager.Register(CommonThemeName.LunaNormalColor.ToString(), groupName, typeof(PropertyGridLunaNormalColorDictionary));
            ThemeManager.Register(CommonThemeName.Office2007Black.ToString(), groupName, typeof(PropertyGridOffice2007BlackDictionary));
            ThemeManager.Register(CommonThemeName.Office2007Blue.ToString(), groupName, typeof(PropertyGridOffice2007BlueDictionary));
            ThemeManager.Register(CommonThemeName.Office2007Silver.ToString(), groupName, typeof(PropertyGridOffice2007SilverDictionary));
            ThemeManager.Register(CommonThemeName.Office2010Black.ToString(), groupName, typeof(PropertyGridOffice2010BlackDictionary));
            ThemeManager.Register(CommonThemeName.Office2010Blue.ToString(), groupName, typeof(PropertyGridOffice2010BlueDictionary));
            ThemeManager.Register(CommonThemeName.Office2010Silver.ToString(), groupName, typeof(PropertyGridOffice2010SilverDictionary));
            ThemeManager.Register(CommonThemeName.RoyaleNormalColor.ToString(), groupName, typeof(PropertyGridRoyaleNormalColorDictionary));

            groupName = TreeListViewBaseDictionary.GroupName;
            ThemeManager.Register(CommonThemeName.AeroNormalColor.ToString(), groupName, typeof(TreeListViewAeroNormalColorDictionary));
            ThemeManager.Register(CommonThemeName.Classic.ToString(), groupName, typeof(TreeListViewClassicDictionary));
            ThemeManager.Register(CommonThemeName.Default.ToString(), groupName, typeof(TreeListViewClassicDictionary));
            ThemeManager.Register(CommonThemeName.LunaHomestead.ToString(), groupName, typeof(TreeListViewLunaHomesteadDictionary));
            ThemeManager.Register(CommonThemeName.LunaMetallic.ToString(), groupName, typeof(TreeListViewLunaMetallicDictionary));
            ThemeManager.Register(CommonThemeName.LunaNormalColor.ToString(), groupName, typeof(TreeListViewLunaNormalColorDictionary));
            ThemeManager.Register(CommonThemeName.RoyaleNormalColor.ToString(), groupName, typeof(TreeListViewRoyaleNormalColorDictionary));
        }
    }
}
