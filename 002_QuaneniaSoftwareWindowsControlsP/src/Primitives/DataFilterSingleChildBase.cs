using System.Collections;
using System.Windows;
using System.Windows.Markup;

namespace QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives {
	/// <summary>
	/// Represents a base class for data filters that wrap a single child <see cref="IDataFilter"/>.
	/// </summary>
	[ContentProperty("DataFilter")]
	public abstract class DataFilterSingleChildBase : DataFilter {

		private bool setDataFilterAsLogicalChild;

		/// <summary>
		/// Identifies the <see cref="DataFilter"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty DataFilterProperty = DependencyProperty.Register("DataFilter", typeof(IDataFilter), typeof(DataFilterSingleChildBase),
			new FrameworkPropertyMetadata(null, new PropertyChangedCallback(OnDataFilterPropertyValueChanged)));

		/// <summary>
		/// Initializes a new instance of the <see cref="DataFilterSingleChildBase"/> class.
		/// </summary>
		/// <param name="setDataFilterAsLogicalChild">A value indicating whether the child filter is added as a logical child.</param>
		protected DataFilterSingleChildBase(bool setDataFilterAsLogicalChild) {
			this.setDataFilterAsLogicalChild = setDataFilterAsLogicalChild;
		}

		/// <summary>
		/// Occurs when the <see cref="DataFilterProperty"/> value is changed.
		/// </summary>
		/// <param name="obj">The <see cref="DependencyObject"/> whose property is changed.</param>
		/// <param name="e">A <see cref="DependencyPropertyChangedEventArgs"/> that contains the event data.</param>
		private static void OnDataFilterPropertyValueChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e) {
			DataFilterSingleChildBase filter = (DataFilterSingleChildBase)obj;

			// Update the logical children
			if (filter.setDataFilterAsLogicalChild) {
				if (e.OldValue != null)
					filter.RemoveLogicalChild(e.OldValue);
				if (e.NewValue != null)
					filter.AddLogicalChild(e.NewValue);
			}

			filter.OnFilterChanged();
		}

		/// <summary>
		/// Gets or sets the child data filter.
		/// </summary>
		/// <value>The child data filter.</value>
		public IDataFilter DataFilter {
			get { return (IDataFilter)this.GetValue(DataFilterProperty); }
			set { this.SetValue(DataFilterProperty, value); }
		}

		/// <summary>
		/// Gets an enumerator for the logical child objects of this element.
		/// </summary>
		/// <value>An enumerator for the logical child objects of this element.</value>
		protected override IEnumerator LogicalChildren {
			get {
				return LogicalTreeHelperExtended.Merge(new object[] { base.LogicalChildren, this.DataFilter });
			}
		}
	}
}
