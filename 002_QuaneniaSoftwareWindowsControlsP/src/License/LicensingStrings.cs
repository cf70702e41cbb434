using QuaneniaSoftware.Products.PropertyGrid;

namespace QuaneniaSoftware.Windows.Controls.PropertyGrid.License {
	/// <summary>
	/// Provides the texts of the licensing message.
	/// </summary>
	internal static class LicensingStrings {
		internal static string UnlicensedMessage1 { get { return SR.GetResourceString("UnlicensedMessage1"); } }
		internal static string UnlicensedMessage2 { get { return SR.GetResourceString("UnlicensedMessage2"); } }
		internal static string LicenseVersionNoun { get { return SR.GetResourceString("LicenseVersionNoun"); } }
	}
}
