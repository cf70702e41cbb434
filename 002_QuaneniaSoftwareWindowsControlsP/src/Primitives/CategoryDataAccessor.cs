using System;
using QuaneniaSoftware.Properties.Shared;
using QuaneniaSoftware.Utilities;

namespace QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives {

	/// <summary>
	/// A data accessor for property accessors organized within a category.
	/// </summary>
	public class CategoryDataAccessor : DataAccessorBase, ICategoryDataAccessor {

		// Member variables
		private DataAccessorCollection childAccessors;
		private String displayName;

		/// <summary>
		/// Initializes a new instance of the <see cref="CategoryDataAccessor"/> class.
		/// </summary>
		/// <param name="displayName">The display name of the category.</param>
		public CategoryDataAccessor(String displayName) {
			this.displayName = displayName;
		}

		/// <summary>
		/// Gets the child accessors.
		/// </summary>
		public DataAccessorCollection Accessors {
			get {
				if (this.childAccessors == null)
					this.childAccessors = new DataAccessorCollection();

				return this.childAccessors;
			}
		}

		/// <summary>
		/// Gets the display name.
		/// </summary>
		public override String DisplayName { get { return this.displayName; } }

		/// <summary>
		/// Gets the description string.
		/// </summary>
		public override String Description { get { return String.Empty; } }

		/// <summary>
		/// Gets the sort importance of the category.
		/// </summary>
		public override PropertyGridSortImportance SortImportance { get { return PropertyGridSortImportance.Category; } }

	}
}
