namespace QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives {

	/// <summary>
	/// Identifies a type of <see cref="IDataAccessor"/>.
	/// </summary>
	public enum DataAccessorType {

		/// <summary>
		/// No data accessor to exclude.
		/// </summary>
		None,

		/// <summary>
		/// <see cref="ICategoryDataAccessor"/>
		/// </summary>
		Category,

		/// <summary>
		/// <see cref="ICategoryEditorDataAccessor"/>
		/// </summary>
		CategoryEditor,

		/// <summary>
		/// <see cref="IPropertyDataAccessor"/>
		/// </summary>
		Property,
	}
}
