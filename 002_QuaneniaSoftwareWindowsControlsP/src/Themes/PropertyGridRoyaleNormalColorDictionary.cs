using System;
using System.Reflection;
using QuaneniaSoftware.Windows.Themes;

namespace QuaneniaSoftware.Windows.Controls.PropertyGrid.Themes {
	/// <summary>
	/// Implements the Royale Normal Color resource dictionary for themed controls.
	/// </summary>
	public sealed class PropertyGridRoyaleNormalColorDictionary : PropertyGridCommonDictionary {

		// Fields
		private static PropertyGridRoyaleNormalColorDictionary _instance;

		/// <summary>
		/// Gets the singleton instance of the resource dictionary.
		/// </summary>
		/// <returns>The singleton instance of the resource dictionary.</returns>

		public static PropertyGridRoyaleNormalColorDictionary Instance {
			get {
				if (_instance == null) {
					_instance = new PropertyGridRoyaleNormalColorDictionary();
				}
				return _instance;
			}
		}

		/// <summary>
		/// Gets the URI providing the location of the resource dictionary.
		/// </summary>
		/// <returns>A <see cref="System.Uri"/> for the dictionary location.</returns>

		public override Uri LocationUri {
			get {
				return GetLocationUri(Assembly.GetExecutingAssembly(), "Themes/Generic.xaml");
			}
		}

		/// <summary>
		/// Gets the theme name the control is designed to support.
		/// </summary>
		/// <returns>A string containing the theme name the control is designed to support.</returns>

		public override string Theme {
			get {
				return CommonThemeName.RoyaleNormalColor.ToString();
			}
		}
	}
}
