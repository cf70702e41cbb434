namespace QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives {
	/// <summary>
	/// Represents a collection of <see cref="IDataFilter"/> objects.
	/// </summary>
	public class DataFilterCollection : QuaneniaSoftware.Windows.LogicalChildrenCollection<IDataFilter> {

		/// <summary>
		/// Initializes a new instance of the <see cref="DataFilterCollection"/> class.
		/// </summary>
		public DataFilterCollection() : base((QuaneniaSoftware.Windows.ILogicalParent)null) {
		}
		
		/// <summary>
		/// Initializes a new instance of the <see cref="DataFilterCollection"/> class.
		/// </summary>
		/// <param name="parent">The parent for the instance.</param>
		public DataFilterCollection(QuaneniaSoftware.Windows.ILogicalParent parent) : base(parent) { 
		}
	}
}
