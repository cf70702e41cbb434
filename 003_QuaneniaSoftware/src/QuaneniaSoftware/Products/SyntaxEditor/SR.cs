namespace QuaneniaSoftware.Products.SyntaxEditor {

	/// <summary>
	/// Provides access to string resources.
	/// </summary>
	public sealed class SR : SRBase {

		private static volatile SR instance;
		private SR() {}

		/// <summary>
		/// Gets the current running instance of this class.
		/// </summary>
		/// <value>A reference to a static <see cref="SR"/> object.  Since this object is a reference type, it will
		/// never be <see langword="null"/>.</value>
		private static SR Instance {
			get {
				if (instance == null)
					instance = new SR();
				return instance;
			}
		}

		/// <summary>
		/// Clears all custom strings.
		/// </summary>
		public static void ClearCustomStrings() {
			Instance.ClearCustomStringsCore();
		}

		/// <summary>
		/// Returns whether the name is a valid resource string name.
		/// </summary>
		/// <param name="name">The case-insensitive name of the string resource.</param>
		/// <returns>
		/// <see langword="true"/> if the indicated name represents a valid resource string; otherwise, <see langword="false"/>.
		/// </returns>
		public static bool ContainsCustomString(string name) {
			return Instance.ContainsCustomStringCore(name);
		}

		/// <summary>
		/// Gets a custom resource string.
		/// </summary>
		/// <param name="name">The case-insensitive name of the string resource.</param>
		/// <returns>The resource string or <see langword="null"/> if not assigned.</returns>
		public static string GetCustomString(string name) {
			return Instance.GetCustomStringCore(name);
		}

		/// <summary>
		/// Gets a resource string.
		/// </summary>
		/// <param name="name">The case-insensitive name of the string resource.</param>
		/// <returns>The resource string.</returns>
		public static string GetString(string name) {
			return Instance.GetStringCore(name, null);
		}

		/// <summary>
		/// Gets a resource string by its <see cref="SRName"/> value.
		/// </summary>
		public static string GetString(SRName name) {
			return GetString(name.ToString());
		}

		/// <summary>
		/// Gets a parameterized resource string.
		/// </summary>
		/// <param name="name">The case-insensitive name of the string resource.</param>
		/// <param name="args">Zero or more objects to format using the string resource as the format control.</param>
		/// <returns>The resource string.</returns>
		public static string GetString(string name, params object[] args) {
			return Instance.GetStringCore(name, args);
		}

		/// <summary>
		/// Gets a parameterized resource string by its <see cref="SRName"/> value.
		/// </summary>
		public static string GetString(SRName name, params object[] args) {
			return GetString(name.ToString(), args);
		}

		/// <summary>
		/// Removes a custom resource string.
		/// </summary>
		/// <param name="name">The case-insensitive name of the string resource.</param>
		public static void RemoveCustomString(string name) {
			Instance.RemoveCustomStringCore(name);
		}

		/// <summary>
		/// Gets the resource manager.
		/// </summary>
		/// <value>A <see cref="System.Resources.ResourceManager"/> instance.</value>
		public override System.Resources.ResourceManager ResourceManager {
			get {
				return Resources.ResourceManager;
			}
		}

		/// <summary>
		/// Sets a custom resource string.
		/// </summary>
		/// <param name="name">The case-insensitive name of the string resource.</param>
		/// <param name="value">The string to associate with the resource.</param>
		public static void SetCustomString(string name, string value) {
			Instance.SetCustomStringCore(name, value);
		}

	}

}
