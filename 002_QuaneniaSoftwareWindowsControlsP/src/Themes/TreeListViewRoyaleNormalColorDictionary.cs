using System;
using System.Globalization;
using System.Reflection;
using System.Windows;

namespace QuaneniaSoftware.Windows.Controls.PropertyGrid.Themes
{
	// Royale Normal

	#region TreeListViewRoyaleNormalColorDictionary

	/// <summary>
	/// Represents a parameterized resource dictionary that contains color definitions for theming.
	/// </summary>
	public sealed class TreeListViewRoyaleNormalColorDictionary : TreeListViewCommonDictionary
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="TreeListViewRoyaleNormalColorDictionary"/> class.
		/// </summary>
		#pragma warning disable 109
		public
			TreeListViewRoyaleNormalColorDictionary
			() 
		{ }
		#pragma warning restore 109

		/// <summary>
		/// Gets a value that indicates the location of the XAML resources.
		/// </summary>
		/// <value>A value that indicates the location of the XAML resources.</value>
		public override System.Uri LocationUri {
			get {
		        return GetLocationUri(Assembly.GetExecutingAssembly(), "Themes/Generic.xaml");
			}
		} 

		/// <summary>
	    /// Gets the theme name for which the dictionary is intended.
	    /// </summary>
	    /// <value>A value that indicates the name of the theme for which the dictionary is intended.</value>
	    public override string Theme {
	      get { return QuaneniaSoftware.Windows.Themes.CommonThemeName.RoyaleNormalColor.ToString(); }
	    } 
		private static TreeListViewRoyaleNormalColorDictionary _instance;

		/// <summary>
		/// Gets the only instance of this class.
		/// </summary>
	    public static TreeListViewRoyaleNormalColorDictionary Instance {
	      get {
			 if (_instance == null) _instance = new TreeListViewRoyaleNormalColorDictionary();
			 return _instance;
	      }
	    } 
	}
	#endregion TreeListViewRoyaleNormalColorDictionary
}
