using System.Collections.Generic;

namespace QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives {

	/// <summary>
	/// Represents a <see cref="PropertyGridDataPopulator"/> data source factory.
	/// </summary>
	public interface IDataFactory {

		#pragma warning disable 441
	
		/// <summary>
		/// Gets the property data accessors for the collection of values.
		/// </summary>
		/// <param name="values">An <see cref="object"/> array.</param>
		/// <param name="options">A <see cref="DataFactoryOptions"/> object.</param>
		/// <returns>An <see cref="IList{T}">IList(IDataAccessor)</see> object.</returns>
		IList<IDataAccessor> GetDataAccessors(object[] values, DataFactoryOptions options);
		
		#pragma warning restore 441
	}
}
