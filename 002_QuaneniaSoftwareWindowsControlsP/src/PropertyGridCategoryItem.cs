using QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives;

namespace QuaneniaSoftware.Windows.Controls.PropertyGrid {

	/// <summary>
	/// Represents a category that are arranged by related <see cref="QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives.DataAccessor"/> items.
	/// </summary>
	[System.Windows.Markup.ContentProperty("Accessors")]
	public class PropertyGridCategoryItem : QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives.PropertyGridItem, QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives.ICategoryDataAccessor {

		private QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives.DataAccessorCollection dataAccessors;

		/// <summary>
		/// Initializes static members of the <see cref="PropertyGridCategoryItem"/> class.
		/// </summary>
		static PropertyGridCategoryItem() {
			QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives.PropertyGridItem.SortImportanceProperty.OverrideMetadata(typeof(PropertyGridCategoryItem), new System.Windows.FrameworkPropertyMetadata(PropertyGridSortImportance.Category));
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="PropertyGridCategoryItem"/> class.
		/// </summary>
		public PropertyGridCategoryItem() {
			this.dataAccessors = new QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives.DataAccessorCollection(this);
		}

		/// <summary>
		/// Gets the data accessors collection.
		/// </summary>
		/// <value>The data accessors collection.</value>
		[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
		public QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives.DataAccessorCollection Accessors {
			get { return this.dataAccessors; }
		}

		/// <summary>
		/// Gets an enumerator to logical child elements of this element.
		/// </summary>
		/// <value>An enumerator to logical child elements of this element.</value>
		protected override System.Collections.IEnumerator LogicalChildren {
			get {
				return QuaneniaSoftware.Windows.LogicalTreeHelperExtended.Merge(
					base.LogicalChildren,
					this.Accessors
				);
			}
		}
	}
}
