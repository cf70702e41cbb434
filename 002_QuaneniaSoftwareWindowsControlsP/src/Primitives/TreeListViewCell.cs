namespace QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives {
	using System.ComponentModel;
	using System.Diagnostics.CodeAnalysis;
	using System.Windows;
	using System.Windows.Controls;
	using QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives;

	/// <devdoc>
	/// Represents a cell within a <see cref="TreeListViewRow"/> control.
	/// </devdoc>
	[DesignTimeVisible(false)]
	public class TreeListViewCell : ContentControl {
		
		// Fields
		private Size? previousDesiredSize;

		/// <devdoc>
		/// Identifies the <see cref="IndentationIncrement"/> dependency property.
		/// </devdoc>
		public static readonly DependencyProperty IndentationIncrementProperty;
		/// <devdoc>
		/// Identifies the <see cref="IsExpanderVisible"/> dependency property.
		/// </devdoc>
		public static readonly DependencyProperty IsExpanderVisibleProperty;

		/// <devdoc>
		/// Initializes the <see cref="TreeListViewCell"/> class.
		/// </devdoc>
		[SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline")]
		static TreeListViewCell() {
			IndentationIncrementProperty = TreeListView.IndentationIncrementProperty.AddOwner(typeof(TreeListViewCell));
			IsExpanderVisibleProperty = DependencyProperty.Register("IsExpanderVisible", typeof(bool), typeof(TreeListViewCell), new FrameworkPropertyMetadata(false));

			// Set the default style key
			FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(TreeListViewCell), new FrameworkPropertyMetadata(typeof(TreeListViewCell)));
			UIElement.FocusableProperty.OverrideMetadata(typeof(TreeListViewCell), new FrameworkPropertyMetadata(false));
			Control.IsTabStopProperty.OverrideMetadata(typeof(TreeListViewCell), new FrameworkPropertyMetadata(false));
			Control.HorizontalContentAlignmentProperty.OverrideMetadata(typeof(TreeListViewCell), new FrameworkPropertyMetadata(HorizontalAlignment.Stretch));
			Control.VerticalContentAlignmentProperty.OverrideMetadata(typeof(TreeListViewCell), new FrameworkPropertyMetadata(VerticalAlignment.Stretch));
		}

		/// <devdoc>
		/// Gets or sets the previously captured desired size of the cell.
		/// </devdoc>
		internal Size? PreviousDesiredSize { get { return this.previousDesiredSize; } set { previousDesiredSize = value; } }

		/// <devdoc>
		/// Gets or sets how much to indent the expander (if the cell has one).  This is a dependency property.
		/// </devdoc>
		public double IndentationIncrement {
			get { return (double)this.GetValue(TreeListViewCell.IndentationIncrementProperty); }
			set { this.SetValue(TreeListViewCell.IndentationIncrementProperty, value); }
		}

		/// <devdoc>
		/// Gets or sets whether the expander can be displayed.  This is a dependency property.
		/// </devdoc>
		public bool IsExpanderVisible {
			get { return (bool)this.GetValue(TreeListViewCell.IsExpanderVisibleProperty); }
			set { this.SetValue(TreeListViewCell.IsExpanderVisibleProperty, value); }
		}
    }
}
