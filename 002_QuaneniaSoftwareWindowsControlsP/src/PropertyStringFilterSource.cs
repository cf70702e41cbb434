namespace QuaneniaSoftware.Windows.Controls.PropertyGrid {

	/// <summary>
	/// Identifies a text filter source.
	/// </summary>
	public enum PropertyStringFilterSource {

		/// <summary>
		/// The Category property text source.
		/// </summary>
		Category,

		/// <summary>
		/// The DisplayName property text source.
		/// </summary>
		DisplayName,

		/// <summary>
		/// The Description property text source.
		/// </summary>
		Description,

		/// <summary>
		/// The ValueName property text source.
		/// </summary>
		ValueName,

		/// <summary>
		/// The ValueType property text source.
		/// </summary>
		ValueType,
	}
}
