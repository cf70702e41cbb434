using QuaneniaSoftware.Products.PropertyGrid;

namespace QuaneniaSoftware.Windows.Controls.PropertyGrid {
	/// <summary>
	/// Provides the assembly's exception texts.
	/// </summary>
	internal static class Resources {
		internal static string GetString(string name) {
			return SR.GetResourceString(name);
		}
	}
}
