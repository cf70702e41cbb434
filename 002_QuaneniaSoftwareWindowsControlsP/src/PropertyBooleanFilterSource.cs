namespace QuaneniaSoftware.Windows.Controls.PropertyGrid {

	/// <summary>
	/// Identifies a boolean filter source.
	/// </summary>
	public enum PropertyBooleanFilterSource {

		/// <summary>
		/// The CanReset property boolean source.
		/// </summary>
		CanReset,

		/// <summary>
		/// The IsLimitedToStandardValues property boolean source.
		/// </summary>
		IsLimitedToStandardValues,

		/// <summary>
		/// The IsMergable property boolean source.
		/// </summary>
		IsMergable,

		/// <summary>
		/// The IsModified property boolean source.
		/// </summary>
		IsModified,

		/// <summary>
		/// The IsReadOnly property boolean source.
		/// </summary>
		IsReadOnly,
	}
}
