namespace QuaneniaSoftware.Windows.Controls.PropertyGrid {

	/// <summary>
	/// Identifies the expandability for properties in a <see cref="PropertyGrid"/>.
	/// </summary>
	public enum PropertyGridPropertyExpandability {

		/// <summary>
		/// Default expandability applies.
		/// </summary>
		Default,

		/// <summary>
		/// The property should show as not being expandable (e.g. simple text).
		/// </summary>
		None,

		/// <summary>
		/// The property should be forced to display simple text and be non-expandable.
		/// </summary>
		ForceSimple,

		/// <summary>
		/// The property should show with expansion entries.
		/// </summary>
		ForceAlways,
	}
}
