namespace QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives {

	/// <summary>
	/// Represents a data accessor for categories.
	/// </summary>
	public interface ICategoryDataAccessor : IDataAccessor {

		/// <summary>
		/// Gets the accessors for the category.
		/// </summary>
		/// <value>A <see cref="DataAccessorCollection"/> object.</value>
		DataAccessorCollection Accessors { get; }
	}
}
