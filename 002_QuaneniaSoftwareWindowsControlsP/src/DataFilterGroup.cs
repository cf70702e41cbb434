using System.ComponentModel;
using System.Windows;
using QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives;

namespace QuaneniaSoftware.Windows.Controls.PropertyGrid {
	/// <summary>
	/// Represents a <see cref="DataFilter"/> that contains multiple child filters.
	/// </summary>
	[DesignTimeVisible(false)]
	public class DataFilterGroup : DataFilterMultipleChildBase {

		#region Private Static Methods

		private static void OnOperationPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			DataFilterGroup instance = (DataFilterGroup)d;
			instance.OnFilterChanged();
		}

		#endregion

		#region Dependency Properties

		/// <summary>
		/// Identifies the <see cref="Operation"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty OperationProperty = DependencyProperty.Register(
			"Operation",
			typeof(DataFilterGroupOperation),
			typeof(DataFilterGroup),
			new FrameworkPropertyMetadata(DataFilterGroupOperation.And, new PropertyChangedCallback(OnOperationPropertyChanged))
		);
		#endregion

		#region Constructors

		/// <summary>
		/// Initializes the <see cref="DataFilterGroup"/> class.
		/// </summary>
		static DataFilterGroup() {
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="DataFilterGroup"/> class.
		/// </summary>
		public DataFilterGroup() {
		}

		#endregion

		/// <summary>
		/// Returns a value indicating if the specified <see cref="IDataAccessor"/> should be shown based on the current filter.
		/// </summary>
		/// <param name="dataAccessor">The <see cref="IDataAccessor"/> on which to evaluate the filter.</param>
		/// <returns>
		/// true if the specified <see cref="IDataAccessor"/> should be shown; otherwise, false.
		/// </returns>
		public override bool Filter(IDataAccessor dataAccessor) {
			if (this.IsEnabled == false) return false;

			// AND Operation
			if (this.Operation == DataFilterGroupOperation.And) {
				bool result = false;
				foreach (IDataFilter filter in this.DataFilters) {
					if (filter != null) {
						if (filter.IsEnabled) {
							if (filter.Filter(dataAccessor) == false) return false;
							result = true;
						}
					}
				}
				return result;
			}
			
			// OR Operation
			else {
				bool result = false;
				foreach (IDataFilter filter in this.DataFilters) {
					if (filter != null) {
						if (filter.IsEnabled) {
							if (filter.Filter(dataAccessor)) {
								result = true;
								break;
							}
						}
					}
				}
				return result;
			}
		}

		#region Public Properties

		/// <summary>
		/// Gets or sets the <see cref="DataFilterGroupOperation"/> applied to the sub-filters.
		/// </summary>
		/// <value>The <see cref="DataFilterGroupOperation"/> applied to the sub-filters. The default is <see cref="DataFilterGroupOperation.And"/>.</value>
		public DataFilterGroupOperation Operation {
			get { return (DataFilterGroupOperation)GetValue(OperationProperty); }
			set { SetValue(OperationProperty, value); }
		}
		#endregion

	}

}
