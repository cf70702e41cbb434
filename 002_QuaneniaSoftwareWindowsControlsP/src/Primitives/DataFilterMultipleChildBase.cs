using QuaneniaSoftware.Windows;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows;
using System.Windows.Markup;

namespace QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives {
	/// <summary>Acts as the base class for all kinds of filter capable of filtering Data Access items.</summary>
	[ContentProperty("DataFilters")]
	public abstract class DataFilterMultipleChildBase : DataFilter {

		// Fields
		private DataFilterCollection dataFilters;

		/// <summary>Initializes a new instance of the <see cref="DataFilterMultipleChildBase" /> class.</summary>
		protected DataFilterMultipleChildBase() {
			// Create filters collection
			this.dataFilters = new DataFilterCollection(this);
			dataFilters.CollectionChanged += new NotifyCollectionChangedEventHandler(this.OnDataFiltersCollectionChanged);
		}


		// Event Handlers
		private void OnDataFiltersCollectionChanged(object sender, NotifyCollectionChangedEventArgs e) {
			OnFilterChanged();
		}

		/// <summary>Gets the collection of filters.</summary>
		/// <value>The collection of filters.</value>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public DataFilterCollection DataFilters { get { return this.dataFilters; } } // The filters collection


		/// <summary>Gets an enumerator to the logical children.</summary>
		protected override IEnumerator LogicalChildren {
			get { return LogicalTreeHelperExtended.Merge(base.LogicalChildren, this.DataFilters); }
		}
	}
}
