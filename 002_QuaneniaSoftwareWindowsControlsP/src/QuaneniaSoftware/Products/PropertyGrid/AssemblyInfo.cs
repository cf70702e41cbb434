namespace QuaneniaSoftware.Products.PropertyGrid {
	/// <summary>
	/// Represents information about the current assembly.
	/// </summary>
	public sealed class AssemblyInfo : QuaneniaSoftware.Products.AssemblyInfo {
	
		private static AssemblyInfo instance;

		private AssemblyInfo() {}

		/// <summary>
		/// Gets a shared <see cref="AssemblyInfo"/> instance.
		/// </summary>
		public static AssemblyInfo Instance {
			get {
				if (instance == null)
					instance = new AssemblyInfo();
				return instance;
			}
		}

		public override AssemblyLicenseType LicenseType {
			get { return AssemblyLicenseType.Professional; }
		}

		public override AssemblyPlatform Platform {
			get { return AssemblyPlatform.Wpf; }
		}

		// The product code and ID of this product are not in the checkout.
		public override sealed string ProductCode {
			get { return @"PG"; }
		}

		public override sealed int ProductId {
			get { return 0; }
		}
	
	}

}
