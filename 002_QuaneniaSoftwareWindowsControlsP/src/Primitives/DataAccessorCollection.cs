using System;
using System.Windows;
using QuaneniaSoftware.Properties.Shared;
using QuaneniaSoftware.Utilities;
using QuaneniaSoftware.Windows.Controls.PropertyGrid.Editors;

namespace QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives {
	/// <summary>
	/// Represents a collection of <see cref="IDataAccessor"/> instances.
	/// </summary>
	public class DataAccessorCollection : LogicalChildrenCollection<IDataAccessor> {

		/// <summary>
		/// Initializes a new instance of the <see cref="DataAccessorCollection"/> class.
		/// </summary>
		public DataAccessorCollection() : base(null) {}

		/// <summary>
		/// Initializes a new instance of the <see cref="DataAccessorCollection"/> class.
		/// </summary>
		/// <param name="parent">The owner of the instance.</param>
		public DataAccessorCollection(ILogicalParent parent) : base(parent) {}

		/// <summary>
		/// Gets the child accessor of the specified name.
		/// </summary>
		/// <value>
		/// The child accessor of the specified name; otherwise, a null reference.
		/// </value>
		public IDataAccessor this[String name] {
			get {
				foreach (IDataAccessor item in this)
					if ((item != null) && (item.DisplayName == name))
						return item;

				return null;
			}
		}

	}
}
