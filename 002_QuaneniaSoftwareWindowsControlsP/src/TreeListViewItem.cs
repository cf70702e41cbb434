namespace QuaneniaSoftware.Windows.Controls.PropertyGrid {
	using System;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Data;
	using System.Windows.Automation.Peers;
	using System.Windows.Media.TextFormatting;
	using System.Diagnostics.CodeAnalysis;
	using System.ComponentModel;
	using QuaneniaSoftware.Windows.Controls.PropertyGrid;
	using QuaneniaSoftware.Windows.Controls.PropertyGrid.Automation.Peers;

	/// <devdoc>
	/// Represents an item within a <see cref="TreeListView"/> control.
	/// </devdoc>
	[DesignTimeVisible(false)]
	public class TreeListViewItem : TreeViewItem {
		
		// Fields
		private Binding columnsBinding;
		private Binding indentationIncrementBinding;
		private Binding splitterStyleBinding;

		private static readonly DependencyPropertyKey DepthPropertyKey;
		/// <devdoc>
		/// Identifies the <see cref="Columns"/> dependency property.
		/// </devdoc>
		public static readonly DependencyProperty ColumnsProperty;
		/// <devdoc>
		/// Identifies the <see cref="Depth"/> dependency property.
		/// </devdoc>
		public static readonly DependencyProperty DepthProperty;
		/// <devdoc>
		/// Identifies the <see cref="IndentationIncrement"/> dependency property.
		/// </devdoc>
		public static readonly DependencyProperty IndentationIncrementProperty;
		/// <devdoc>
		/// Identifies the <see cref="IndentationWidth"/> dependency property.
		/// </devdoc>
		public static readonly DependencyProperty IndentationWidthProperty;
		/// <devdoc>
		/// Identifies the <see cref="SplitterStyle"/> dependency property.
		/// </devdoc>
		public static readonly DependencyProperty SplitterStyleProperty;

		/// <devdoc>
		/// Initializes the <see cref="TreeListViewItem"/> class.
		/// </devdoc>
		[SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline")]
		static TreeListViewItem() {
			DepthPropertyKey = DependencyProperty.RegisterReadOnly("Depth", typeof(int), typeof(TreeListViewItem), new FrameworkPropertyMetadata(0));

			ColumnsProperty = TreeListView.ColumnsProperty.AddOwner(typeof(TreeListViewItem), new FrameworkPropertyMetadata((PropertyChangedCallback)null));
			DepthProperty = DepthPropertyKey.DependencyProperty;
			IndentationIncrementProperty = TreeListView.IndentationIncrementProperty.AddOwner(typeof(TreeListViewItem));
			IndentationWidthProperty = DependencyProperty.Register("IndentationWidth", typeof(double), typeof(TreeListViewItem), new FrameworkPropertyMetadata(0.0));
			SplitterStyleProperty = TreeListView.SplitterStyleProperty.AddOwner(typeof(TreeListViewItem));

			// Set the default style key
			FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(TreeListViewItem), new FrameworkPropertyMetadata(typeof(TreeListViewItem)));
		}
		
		/// <devdoc>
		/// Clears the container for the specified item overriding <see cref="ItemsControl.ClearContainerForItemOverride(DependencyObject,Object)"/>
		/// </devdoc>
		protected override void ClearContainerForItemOverride(DependencyObject element, object item) {
			// Check whether the container is a TreeListViewItem
			TreeListViewItem containerAsTreeListViewItem = element as TreeListViewItem;
			if (containerAsTreeListViewItem != null) {
				// Clear dependency properties set during PrepareContainerForItemOverride
				containerAsTreeListViewItem.ClearValue(TreeListViewItem.ColumnsProperty);
				containerAsTreeListViewItem.ClearValue(TreeListViewItem.IndentationIncrementProperty);
				containerAsTreeListViewItem.ClearValue(TreeListViewItem.SplitterStyleProperty);
				containerAsTreeListViewItem.ClearValue(TreeListViewItem.DepthPropertyKey);
			}
			
			// Call the base method
			base.ClearContainerForItemOverride(element, item);
		}
		
		/// <devdoc>
		/// Gets the columns collection for this item.
		/// </devdoc>
		[SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly")]
		public TreeListViewColumnCollection Columns {
			get { return (TreeListViewColumnCollection)GetValue(TreeListViewItem.ColumnsProperty); }
			set { SetValue(TreeListViewItem.ColumnsProperty, value); }
		}
		
		/// <devdoc>
		/// Gets the nesting depth of this item.  This is a dependency property.
		/// </devdoc>
		public int Depth {
			get { return (int)GetValue(TreeListViewItem.DepthProperty); }
	        protected set { SetValue(TreeListViewItem.DepthPropertyKey, value); }
		}
		
		/// <devdoc>
		/// Gets or sets how much each nesting level will be indented.  This is a dependency property.
		/// </devdoc>
		public double IndentationIncrement {
			get { return (double)GetValue(TreeListViewItem.IndentationIncrementProperty); }
			set { SetValue(TreeListViewItem.IndentationIncrementProperty, value); }
		}

		/// <devdoc>
		/// Gets the indentation width of this item.  This is a dependency property.
		/// </devdoc>
		public double IndentationWidth {
			get { return (double)GetValue(TreeListViewItem.IndentationWidthProperty); }
			set { SetValue(TreeListViewItem.IndentationWidthProperty, value); }
		}
		
		/// <devdoc>
		/// Returns an object that is used to render the container of an item overriding <see cref="ItemsControl.GetContainerForItemOverride()"/>. 
		/// </devdoc>
		protected override DependencyObject GetContainerForItemOverride() {
			return new TreeListViewItem();
		}
		
		/// <devdoc>
		/// Determines if an object is its own container overriding <see cref="ItemsControl.IsItemItsOwnContainerOverride(Object)"/>.
		/// </devdoc>
		protected override bool IsItemItsOwnContainerOverride(object item) {
			return item is TreeListViewItem;
		}
		
		/// <devdoc>
		/// Creates the appropriate <see cref="AutomationPeer"/> for this TreeListViewItem overriding <see cref="UIElement.OnCreateAutomationPeer()"/>.
		/// </devdoc>
		protected override AutomationPeer OnCreateAutomationPeer() {
			return new TreeListViewItemAutomationPeer(this);
		}

		/// <devdoc>
		/// Prepares the specified element to display the specified item overriding <see cref="ItemsControl.PrepareContainerForItemOverride"/>. 
		/// </devdoc>
		[SuppressMessage("Microsoft.Portability", "CA1903:UseOnlyApiFromTargetedFramework", MessageId = "System.Windows.Controls.TreeViewItem.#PrepareContainerForItemOverride(System.Windows.DependencyObject,System.Object)")]
		protected override void PrepareContainerForItemOverride(DependencyObject element, object item) {
			TreeListViewItem containerAsTreeListViewItem = element as TreeListViewItem;
			if (containerAsTreeListViewItem != null) {
				// Bind dependency properties to the values of this item
				{
					if (columnsBinding == null) columnsBinding = new Binding("Columns") { Source = this };
					containerAsTreeListViewItem.SetBinding(TreeListViewItem.ColumnsProperty, columnsBinding);
				}
				{
					if (indentationIncrementBinding == null) indentationIncrementBinding = new Binding("IndentationIncrement") { Source = this };
					containerAsTreeListViewItem.SetBinding(TreeListViewItem.IndentationIncrementProperty, indentationIncrementBinding);
				}
				{
					if (splitterStyleBinding == null) splitterStyleBinding = new Binding("SplitterStyle") { Source = this };
					containerAsTreeListViewItem.SetBinding(TreeListViewItem.SplitterStyleProperty, splitterStyleBinding);
				}
				containerAsTreeListViewItem.Depth = this.Depth + 1;
				containerAsTreeListViewItem.IndentationWidth = containerAsTreeListViewItem.Depth * this.IndentationIncrement;
			}

			// Call the base method
			base.PrepareContainerForItemOverride(element, item);
		}
		
		/// <devdoc>
		/// Gets or sets the style used to display <see cref="TreeListViewItem"/> splitters.  This is a dependency property.
		/// </devdoc>
		public Style SplitterStyle {
			get { return (Style)GetValue(TreeListViewItem.SplitterStyleProperty); }
			set { SetValue(TreeListViewItem.SplitterStyleProperty, value); }
		}
	}
}
