using System;
using System.Windows;

namespace QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives {

	/// <summary>
	/// Represents an <see cref="PropertyGridDataPopulator"/> data filter.
	/// </summary>
	public interface IDataFilter {

		/// <summary>
		/// Gets a value indicating whether the filter is enabled.
		/// </summary>
		/// <value><c>true</c> if the filter is enabled; otherwise, <c>false</c>.</value>
		bool IsEnabled { get; }

		#pragma warning disable 441
	
		/// <summary>
		/// Returns a value indicating whether the data accessor should be included.
		/// </summary>
		/// <param name="dataAccessor">An <see cref="IDataAccessor"/>.</param>
		/// <returns><c>true</c> if the data accessor should be included; otherwise, <c>false</c>.</returns>
		bool Filter(IDataAccessor dataAccessor);
		
		#pragma warning restore 441
	
		/// <summary>
		/// Occurs when the filter changes.
		/// </summary>
		event EventHandler<RoutedEventArgs> FilterChanged;
	}
}
