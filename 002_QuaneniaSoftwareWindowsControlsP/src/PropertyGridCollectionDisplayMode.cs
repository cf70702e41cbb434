namespace QuaneniaSoftware.Windows.Controls.PropertyGrid {

	/// <summary>
	/// Identifies a display mode for collections in a <see cref="PropertyGrid"/> control.
	/// </summary>
	public enum PropertyGridCollectionDisplayMode {

		/// <summary>
		/// The default mode should be used, converting the collection to a string in single line mode.
		/// </summary>
		Default,

		/// <summary>
		/// The collections should be displayed as read-only expandable.
		/// </summary>
		Expandable,

		/// <summary>
		/// The collections should be displayed as editable inline.
		/// </summary>
		EditableInline,
	}
}
