namespace QuaneniaSoftware.Products.SyntaxEditor {
	/// <summary>
	/// Represents information about the current assembly.
	/// </summary>
	public sealed class AssemblyInfo : QuaneniaSoftware.Products.AssemblyInfo {
	
		private static AssemblyInfo instance;

		/// <summary>
		/// Initializes a new instance of the <see cref="AssemblyInfo"/> class.
		/// </summary>
		private AssemblyInfo() {}

		/// <summary>
		/// Gets a shared <see cref="AssemblyInfo"/> instance.
		/// </summary>
		/// <value>An <see cref="AssemblyInfo"/> instance.</value>
		public static AssemblyInfo Instance {
			get {
				if (instance == null)
					instance = new AssemblyInfo();
				return instance;
			}
		}

		/// <summary>
		/// Gets the license type of this assembly.
		/// </summary>
		/// <value>One of the <see cref="AssemblyLicenseType"/> values.</value>
		public override AssemblyLicenseType LicenseType {
			get { return AssemblyLicenseType.Professional; }
		}

		/// <summary>
		/// Gets the platform type of this assembly.
		/// </summary>
		/// <value>One of the <see cref="AssemblyPlatform"/> values.</value>
		public override AssemblyPlatform Platform {
			get { return AssemblyPlatform.Wpf; }
		}

		/// <summary>
		/// Gets the product code.
		/// </summary>
		/// <value>The product code.</value>
		public override sealed string ProductCode {
			get { return @"SE"; }
		}

		/// <summary>
		/// Gets the product ID.
		/// </summary>
		/// <value>The product ID.</value>
		public override sealed int ProductId {
			get { return 2; }
		}
	
	}

}
