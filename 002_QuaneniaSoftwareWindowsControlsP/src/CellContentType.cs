namespace QuaneniaSoftware.Windows.Controls.PropertyGrid {

	/// <summary>
	/// Identifies the content type for a cell.
	/// </summary>
	public enum CellContentType {

		/// <summary>
		/// A None type that leaves the cell blank.
		/// </summary>
		None,

		/// <summary>
		/// An Auto content type that displays content based on the expansion state.
		/// </summary>
		Auto,

		/// <summary>
		/// A DisplayMemberOnly content type that always displays the <see cref="PropertyGridCellCustomizationEventArgs.DisplayMember">DisplayMember</see> property value.
		/// </summary>
		DisplayMemberOnly,

		/// <summary>
		/// A PresenterContentOnly content type that always displays the <see cref="PropertyGridCellCustomizationEventArgs.PresenterContent">PresenterContent</see> property value.
		/// </summary>
		PresenterContentOnly,
	}
}
