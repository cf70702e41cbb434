using System;
using System.Reflection;
using QuaneniaSoftware.Windows.Themes;

namespace QuaneniaSoftware.Windows.Controls.PropertyGrid.Themes {
	/// <summary>
	/// Implements the Luna Metallic resource dictionary for themed controls.
	/// </summary>
	public sealed class PropertyGridLunaMetallicDictionary : PropertyGridCommonDictionary {

		// Fields
		private static PropertyGridLunaMetallicDictionary _instance;

		/// <summary>
		/// Gets the singleton instance of the resource dictionary.
		/// </summary>
		/// <returns>The singleton instance of the resource dictionary.</returns>

		public static PropertyGridLunaMetallicDictionary Instance {
			get {
				if (_instance == null) {
					_instance = new PropertyGridLunaMetallicDictionary();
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
				return CommonThemeName.LunaMetallic.ToString();
			}
		}
	}
}
