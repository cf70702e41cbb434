using System.ComponentModel;

namespace QuaneniaSoftware.Products.SyntaxEditor {
	/// <summary>
	/// Represents an Quanenia product license.
	/// </summary>
	[LicenseProvider(typeof(WpfStudioLicenseProvider<AssemblyInfo>))]
	public sealed class SyntaxEditorLicenseToken : QuaneniaLicenseToken {

		/// <summary>
		/// Initializes a new instance of the <see cref="SyntaxEditorLicenseToken"/> class.
		/// </summary>
		public SyntaxEditorLicenseToken() : this(null) {}

		/// <summary>
		/// Initializes a new instance of the <see cref="SyntaxEditorLicenseToken"/> class.
		/// </summary>
		/// <param name="owner">The object that owns the license.</param>
		public SyntaxEditorLicenseToken(object owner) : base(owner) {
			QuaneniaLicenseProvider.EnsureLicenseProvider(this, typeof(WpfStudioLicenseProvider<AssemblyInfo>));
			this.License = LicenseManager.Validate(typeof(SyntaxEditorLicenseToken), this) as QuaneniaLicense;
		}

	}

}
