namespace QuaneniaSoftware.Windows.Controls.PropertyGrid {

	/// <summary>
	/// Identifies a data filter group different operations.
	/// </summary>
	public enum DataFilterGroupOperation {

		/// <summary>
		/// Applies to display only items that pass all filters.
		/// </summary>
		And,

		/// <summary>
		/// Applies to display items that pass any of the filters.
		/// </summary>
		Or,
	}
}
