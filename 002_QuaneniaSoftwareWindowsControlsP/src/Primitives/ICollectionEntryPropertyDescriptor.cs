namespace QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives {

	/// <summary>
	/// Represents a <see cref="System.ComponentModel.PropertyDescriptor"/> based on items in a collection.
	/// </summary>
	public interface ICollectionEntryPropertyDescriptor {
	
		#pragma warning disable 441

		/// <summary>
		/// Gets a value indicating whether this instance can be removed from the collection.
		/// </summary>
		/// <value>
		/// <c>true</c> if the entry can be removed; otherwise, <c>false</c>.
		/// </value>
		bool CanRemove { get; }

		/// <summary>
		/// Removes this entry from the collection.
		/// </summary>
		void Remove();
		
		#pragma warning restore 441
	}
}
