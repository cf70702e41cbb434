namespace QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives {

	/// <summary>
	/// Represents a <see cref="System.ComponentModel.TypeConverter"/> that supports adding and removing collection items.
	/// </summary>
	public interface ICollectionTypeConverter {

		#pragma warning disable 441

		/// <summary>
		/// Adds the specified item to the collection.
		/// </summary>
		/// <param name="propertyDataAccessor">An <see cref="IPropertyDataAccessor"/>.</param>
		/// <param name="item">An object.</param>
		/// <returns><c>true</c> if the add operation was successful; otherwise, <c>false</c>.</returns>
		bool AddItem(IPropertyDataAccessor propertyDataAccessor, object item);

		/// <summary>
		/// Returns whether the type supports adding a new item to the collection.
		/// </summary>
		/// <param name="propertyDataAccessor">An <see cref="IPropertyDataAccessor"/>.</param>
		/// <returns><c>true</c> if the collection supports adding new items; otherwise, <c>false</c>.</returns>
		bool CanAddItem(IPropertyDataAccessor propertyDataAccessor);

		/// <summary>
		/// Creates a new item for the collection.
		/// </summary>
		/// <param name="propertyDataAccessor">An <see cref="IPropertyDataAccessor"/>.</param>
		/// <returns>A new object.</returns>
		object CreateItem(IPropertyDataAccessor propertyDataAccessor);
		
		#pragma warning restore 441
	}
}
