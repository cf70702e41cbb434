using System.ComponentModel;

namespace QuaneniaSoftware.Products.PropertyGrid {
	/// <summary>
	/// Represents a Quanenia product license.
	/// </summary>
	[LicenseProvider(typeof(WpfStudioLicenseProvider<AssemblyInfo>))]
	public sealed class PropertyGridLicenseToken : QuaneniaLicenseToken {

		/// <summary>
		/// Initializes a new instance of the <see cref="PropertyGridLicenseToken"/> class.
		/// </summary>
		/// <param name="owner">The object that owns the license.</param>
		public PropertyGridLicenseToken(object owner) : base(owner) {
			QuaneniaLicenseProvider.EnsureLicenseProvider(this, typeof(WpfStudioLicenseProvider<AssemblyInfo>));
			this.License = LicenseManager.Validate(typeof(PropertyGridLicenseToken), this) as QuaneniaLicense;
		}

	}

}
