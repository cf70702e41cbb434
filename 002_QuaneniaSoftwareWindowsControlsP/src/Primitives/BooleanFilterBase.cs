using System;
using System.Windows;

namespace QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives {

	/// <summary>Acts as the base class for all kinds of filter capable of filtering Boolean Data Access items.</summary>
	public abstract class BooleanFilterBase : DataFilter {

		// Dependency Properties
		public static readonly DependencyProperty OperationProperty;
		public static readonly DependencyProperty ValueProperty;

		static BooleanFilterBase() {
			// Register the dependency properties
			BooleanFilterBase.OperationProperty = DependencyProperty.Register("Operation", typeof(BooleanFilterOperation), typeof(BooleanFilterBase), new FrameworkPropertyMetadata(BooleanFilterOperation.Equals, new PropertyChangedCallback(OnOperationChanged)));
			BooleanFilterBase.ValueProperty = DependencyProperty.Register("Value", typeof(Boolean), typeof(BooleanFilterBase), new FrameworkPropertyMetadata(true, new PropertyChangedCallback(OnValueChanged)));
		}


		// Properties

		/// <summary>Gets or sets the filter operation to perform.</summary>
		/// <value>One of the <see cref="BooleanFilterOperation" /> values specifying the filter operation to perform.</value>
		public BooleanFilterOperation Operation { get { return (BooleanFilterOperation)base.GetValue(BooleanFilterBase.OperationProperty); } set { base.SetValue(BooleanFilterBase.OperationProperty, value); } }

		/// <summary>Gets or sets the value to be used in the filter operation.</summary>
		/// <value>Value to be used in the filter operation.</value>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1721:PropertyNamesShouldNotMatchGetMethods")]
		public Boolean Value { get { return (Boolean)base.GetValue(BooleanFilterBase.ValueProperty); } set { base.SetValue(BooleanFilterBase.ValueProperty, value); } }


		// Methods

		/// <summary>Returns a value indicating whether the specified value fails the filter operation.</summary>
		/// <param name="source">The value to evaluate.</param>
		/// <returns>A value indicating whether the specified value fails the filter operation; <b>false</b> for an unknown operation.</returns>
		protected bool Filter(bool source){
			bool target = Value;

			// Compare the source Boolean
			switch (Operation) {
				case BooleanFilterOperation.Equals:
					return !(source == target);
				case BooleanFilterOperation.NotEquals:
					return !(source != target);
				case BooleanFilterOperation.And:
					return !(source & target);
				case BooleanFilterOperation.Or:
					return !(source | target);
				case BooleanFilterOperation.Xor:
					return !(source ^ target);
				default:
					return false;
			}
		}

		
		// Event Handlers
		private static void OnOperationChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			BooleanFilterBase instance = d as BooleanFilterBase; // Get the underlying BooleanFilterBase instance
			instance.OnFilterChanged(); // Raise the OnFilterChanged event
		}

		private static void OnValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			BooleanFilterBase instance = d as BooleanFilterBase; // Get the underlying BooleanFilterBase instance
			instance.OnFilterChanged(); // Raise the OnFilterChanged event
		}
	}
}
