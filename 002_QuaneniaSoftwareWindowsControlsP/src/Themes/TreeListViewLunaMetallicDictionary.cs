using System;
using System.Globalization;
using System.Reflection;
using QuaneniaSoftware.Windows.Themes;

namespace QuaneniaSoftware.Windows.Controls.PropertyGrid.Themes
{
    /// <summary>
    /// Implements the LunaMetallic resource dictionary for themed controls.
    /// </summary>
    public sealed class TreeListViewLunaMetallicDictionary : TreeListViewCommonDictionary
    {
        #region Fields

        private static TreeListViewLunaMetallicDictionary _instance;

        #endregion

        #region Public Members

        #region Instance (Static Property)

        /// <summary>
        /// Gets the singleton instance of the resource dictionary.
        /// </summary>
        /// <returns>The singleton instance of the resource dictionary.</returns>
        public static TreeListViewLunaMetallicDictionary Instance
        {
            get
            {
                if (_instance == null)
                    _instance = new TreeListViewLunaMetallicDictionary();
                return _instance;
            }
        }

        #endregion

        #region LocationUri (Property)

        /// <summary>
        /// Gets the URI providing the location of the resource dictionary.
        /// </summary>
        /// <returns>A <see cref="Uri"/> for the dictionary location.</returns>
        public override Uri LocationUri
        {
            get { return GetLocationUri(Assembly.GetExecutingAssembly(), "Themes/Generic.xaml"); }
        }

        #endregion

        #region Theme (Property)

        /// <summary>
        /// Gets the theme name the control is designed to support.
        /// </summary>
        /// <returns>A string containing the theme name the control is designed to support.</returns>
        public override string Theme
        {
            get { return CommonThemeName.LunaMetallic.ToString(); }
        }

        #endregion

        #endregion
    }
}
