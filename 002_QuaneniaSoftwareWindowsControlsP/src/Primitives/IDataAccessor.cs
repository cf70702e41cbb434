namespace QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives {

	/// <summary>
	/// Represents a data accessor for a <see cref="PropertyGrid"/>.
	/// </summary>
	public interface IDataAccessor {

		/// <summary>
		/// Gets the description used for the data accessor.
		/// </summary>
		/// <value>A <see cref="string"/>.</value>
		string Description { get; }

		/// <summary>
		/// Gets the display name used for the data accessor.
		/// </summary>
		/// <value>A <see cref="string"/>.</value>
		string DisplayName { get; }

		/// <summary>
		/// Gets how to sort the data accessor in relation to the display of categories.
		/// </summary>
		/// <value>A <see cref="PropertyGridSortImportance"/> value.</value>
		PropertyGridSortImportance SortImportance { get; }
	}
}
