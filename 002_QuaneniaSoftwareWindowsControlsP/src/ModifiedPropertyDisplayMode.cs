namespace QuaneniaSoftware.Windows.Controls.PropertyGrid {

	/// <summary>
	/// Identifies ways to display text in properties that have had their value modified.
	/// </summary>
	public enum ModifiedPropertyDisplayMode {

		/// <summary>
		/// No visual indication is made that properties values were modified.
		/// </summary>
		None,

		/// <summary>
		/// The property value text is rendered as bold.
		/// </summary>
		BoldValue,

		/// <summary>
		/// The property name text is rendered as bold.
		/// </summary>
		BoldName,

		/// <summary>
		/// The property value text is rendered as italics.
		/// </summary>
		ItalicValue,

		/// <summary>
		/// The property name text is rendered as italics.
		/// </summary>
		ItalicName,
	}
}
