using System.ComponentModel;

namespace QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives {
	/// <summary>
	/// Represents a data filter that applies its child filter to categories and category editors based on their contained accessors.
	/// </summary>
	[DesignTimeVisible(false)]
	public class EmptyAccessorFilterGroup : DataFilterSingleChildBase {

		/// <summary>
		/// Initializes a new instance of the <see cref="EmptyAccessorFilterGroup"/> class.
		/// </summary>
		public EmptyAccessorFilterGroup() : base(true) {
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="EmptyAccessorFilterGroup"/> class.
		/// </summary>
		/// <param name="setDataFilterAsLogicalChild">A value indicating whether the child filter is added as a logical child.</param>
		public EmptyAccessorFilterGroup(bool setDataFilterAsLogicalChild) : base(setDataFilterAsLogicalChild) {
		}

		/// <summary>
		/// Filters the specified data accessor.
		/// </summary>
		/// <param name="dataAccessor">The data accessor to filter.</param>
		/// <returns>The result of the filter.</returns>
		public override bool Filter(IDataAccessor dataAccessor) {
			if ((dataAccessor == null) || (this.DataFilter == null) || (!this.IsEnabled))
				return false;

			// Handle categories
			ICategoryDataAccessor categoryAccessor = dataAccessor as ICategoryDataAccessor;
			if (categoryAccessor != null) {
				bool hasRejectedAccessor = false;
				foreach (IDataAccessor childAccessor in categoryAccessor.Accessors) {
					if (!this.DataFilter.Filter(childAccessor)) {
						hasRejectedAccessor = true;
						break;
					}
				}

				if (!hasRejectedAccessor)
					return true;
				return this.DataFilter.Filter(categoryAccessor);
			}

			// Handle category editors
			ICategoryEditorDataAccessor categoryEditorAccessor = dataAccessor as ICategoryEditorDataAccessor;
			if (categoryEditorAccessor != null) {
				bool hasRejectedProperty = false;
				foreach (IPropertyDataAccessor propertyAccessor in categoryEditorAccessor.Properties) {
					if (!this.DataFilter.Filter(propertyAccessor)) {
						hasRejectedProperty = true;
						break;
					}
				}

				if (!hasRejectedProperty)
					return true;
				return this.DataFilter.Filter(categoryEditorAccessor);
			}

			return this.DataFilter.Filter(dataAccessor);
		}
	}
}
