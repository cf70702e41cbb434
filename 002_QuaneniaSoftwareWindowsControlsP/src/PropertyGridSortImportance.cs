namespace QuaneniaSoftware.Windows.Controls.PropertyGrid {

	/// <summary>
	/// Identifies how <see cref="IDataAccessor"/> objects should be sorted in relation to categories.
	/// </summary>
	public enum PropertyGridSortImportance {

		/// <summary>
		/// Data accessors should be sorted before categories.
		/// </summary>
		BeforeCategory,

		/// <summary>
		/// Data accessors should be sorted with categories.
		/// </summary>
		Category,

		/// <summary>
		/// Data accessors should be sorted after categories.
		/// </summary>
		AfterCategory,

		/// <summary>
		/// Data accessors should be sorted before category editors.
		/// </summary>
		BeforeCategoryEditor,

		/// <summary>
		/// Data accessors should be sorted with category editors.
		/// </summary>
		CategoryEditor,

		/// <summary>
		/// Data accessors should be sorted after category editors.
		/// </summary>
		AfterCategoryEditor,

		/// <summary>
		/// Data accessors should be sorted before properties.
		/// </summary>
		BeforeProperties,

		/// <summary>
		/// Data accessors should be sorted with properties.
		/// </summary>
		Properties,

		/// <summary>
		/// Data accessors should be sorted after properties.
		/// </summary>
		AfterProperties,
	}
}
