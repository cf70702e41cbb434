using QuaneniaSoftware.Windows;

namespace QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives {

	/// <summary>
	/// Represents a collection of <see cref="IPropertyDataAccessor"/> instances.
	/// </summary>
	public class PropertyDataAccessorCollection: LogicalChildrenCollection<IPropertyDataAccessor> {

		/// <summary>
		/// Initializes a new instance of the <see cref="PropertyDataAccessorCollection"/> class.
		/// </summary>
		public PropertyDataAccessorCollection() : base(null) {
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="PropertyDataAccessorCollection"/> class.
		/// </summary>
		public PropertyDataAccessorCollection(ILogicalParent parent) : base(parent) {
		}

		/// <summary>
		/// Gets the item with the specified name.
		/// </summary>
		public IPropertyDataAccessor this[string name] {
			get {
				foreach (IPropertyDataAccessor dataAccessor in this) {
					if ((dataAccessor != null) && (dataAccessor.ValueName == name)) {
						return dataAccessor;
					}
				}
				return null;
			}
		}
	}

}
