namespace QuaneniaSoftware.Products.PropertyGrid {

	/// <summary>
	/// Provides access to string resources.
	/// </summary>
	public sealed class SR : SRBase {

		private static readonly System.Resources.ResourceManager resourceManager = new System.Resources.ResourceManager("QuaneniaSoftware.Products.PropertyGrid.SR", typeof(SR).Assembly);
		private static volatile SR instance;
		private SR() {}

		/// <summary>
		/// Gets the current running instance of this class.
		/// </summary>
		private static SR Instance {
			get {
				if (instance == null)
					instance = new SR();
				return instance;
			}
		}

		/// <summary>
		/// Gets a resource string by its <see cref="SRName"/> value.
		/// </summary>
		public static string GetString(SRName name) {
			return Instance.GetStringCore(name.ToString(), null);
		}

		/// <summary>
		/// Gets a parameterized resource string by its <see cref="SRName"/> value.
		/// </summary>
		public static string GetString(SRName name, params object[] args) {
			return Instance.GetStringCore(name.ToString(), args);
		}

		/// <summary>
		/// Gets a resource string of the assembly's string table by its name.
		/// </summary>
		internal static string GetResourceString(string name) {
			return Instance.GetStringCore(name, null);
		}

		/// <summary>
		/// Gets the resource manager.
		/// </summary>
		/// <value>A <see cref="System.Resources.ResourceManager"/> instance.</value>
		public override System.Resources.ResourceManager ResourceManager {
			get {
				return resourceManager;
			}
		}

	}

}
