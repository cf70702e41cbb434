using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using QuaneniaSoftware.Windows.Data;

namespace QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives {
	///////////////////////////////////////////////////////////////////////////////////////////////
	/// <summary>
	/// Represents a presenter into which cells are placed.  If applied to a <see cref="TreeListViewColumnHeader"/>,
	/// generates a column header for each column.
	/// </summary>
	[DesignTimeVisible(false)]
	public abstract class TreeListViewRowPresenterBase : Panel {

		private static readonly DependencyPropertyKey canResizePropertyKey					= DependencyProperty.RegisterReadOnly(
			"CanResize",
			typeof(bool),
			typeof(TreeListViewRowPresenterBase),
			new FrameworkPropertyMetadata(true));												// Indicates if the columns can be resized (i.e. there is enough space to accommodate all columns

		/// <summary>
		/// Identifies the <see cref="CanResize"/> dependency property.
		/// </summary>
		/// <remarks>To be used with <see cref="TreeListViewRowPresenterBase"/> objects.  This <see cref="DependencyProperty"/> is read-only.</remarks>
		public static readonly DependencyProperty							CanResizeProperty					= canResizePropertyKey.DependencyProperty;
		
		/// <summary>
		/// Identifies the Column attached dependency property.
		/// </summary>
		/// <remarks>To be used with <see cref="TreeListViewRowPresenterBase"/> objects.</remarks>
		public static readonly DependencyProperty							ColumnProperty						= DependencyProperty.RegisterAttached(
			"Column",
			typeof(int),
			typeof(TreeListViewRowPresenterBase),
			new FrameworkPropertyMetadata(0));	// The index of the column for the cell to which the property is attached

		/// <summary>
		/// Identifies the <see cref="Columns"/> dependency property.
		/// </summary>
		/// <remarks>To be used with <see cref="TreeListViewRowPresenterBase"/> objects.</remarks>
		public static readonly DependencyProperty							ColumnsProperty						= TreeListView.ColumnsProperty.AddOwner(
			typeof(TreeListViewRowPresenterBase), 
			new FrameworkPropertyMetadata(null, OnColumnsChanged));							// Specifies the columns of the presenter
		
		/// <summary>
		/// Identifies the <see cref="SplitterStyle"/> dependency property.
		/// </summary>
		/// <remarks>To be used with <see cref="TreeListViewRowPresenterBase"/> objects.</remarks>
		public static readonly DependencyProperty							SplitterStyleProperty				= TreeListView.SplitterStyleProperty.AddOwner(typeof(TreeListViewRowPresenterBase));

		/// <summary>Initializes the <see cref="TreeListViewRowPresenterBase"/> class.</summary>
		[SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline")]
		static TreeListViewRowPresenterBase() {
			UIElement.FocusableProperty.OverrideMetadata(typeof(TreeListViewRowPresenterBase), new FrameworkPropertyMetadata(false));
		}

		/// <summary>Called when a property of a column changes.</summary>
		private void OnColumnsItemPropertyChanged(object sender, PropertyChangedEventArgs e) {
			if (this.Columns == null) return;
			TreeListViewColumn column = sender as TreeListViewColumn;
			// Width specific properties
			if ((column != null) && 
				((e.PropertyName == "Width") || 
				(e.PropertyName == "MinWidth") || 
				(e.PropertyName == "MaxWidth"))) {
				this.InvalidateMeasure();
				return;
			}
			// Header/content container specific properties
			if ((e.PropertyName == "HeaderContainerStyle") || 
				(e.PropertyName == "HeaderTemplate") || 
				(e.PropertyName == "HeaderTemplateSelector")) this.UpdateChildren();
		}

		/// <summary>Called when the value on the <see cref="ColumnsProperty"/> property changes.</summary>
		private static void OnColumnsChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e) {
			TreeListViewRowPresenterBase presenter = sender as TreeListViewRowPresenterBase;
			if (presenter == null) return;
			TreeListViewColumnCollection oldValue = e.OldValue as TreeListViewColumnCollection;
			if (oldValue != null) oldValue.ItemPropertyChanged -= presenter.OnColumnsItemPropertyChanged;
			TreeListViewColumnCollection newValue = e.NewValue as TreeListViewColumnCollection;
			if (newValue != null) newValue.ItemPropertyChanged += presenter.OnColumnsItemPropertyChanged;
			presenter.UpdateChildren();
		}

		/// <summary>Provides the behavior for the Arrange pass of WPF layout. Classes can override this method to define their own Arrange pass behavior.</summary>
		protected override Size ArrangeOverride(Size finalSize) {
			TreeListViewColumnCollection columns = this.Columns;
			if ((columns != null) && (columns.Count > 0)) {
				columns.InternalPerformArrangeLogic(finalSize.Width);
				// Arrange each child within its column
				foreach (UIElement child in this.Children) {
					TreeListViewColumn column = columns[MathHelper.Range(TreeListViewRowPresenterBase.GetColumn(child), 0, columns.Count - 1)];
					child.Arrange(new Rect(column.ArrangeOffset, 0, column.ArrangeWidth, finalSize.Height));
				}
			}
			else {
				Rect finalRect = new Rect(finalSize);
				foreach (UIElement child in this.Children) child.Arrange(finalRect);
			}
			return finalSize;
		}

		/// <summary>
		/// Gets a value indicating whether the columns can be resized (i.e. there is enough space to accommodate all columns.
		/// </summary>
		/// <value>
		/// <c>true</c> if the columns can be resized; otherwise, <c>false</c>.
		/// </value>
		/// <exception cref="InvalidOperationException">An attempt was made to specify a value for a read-only dependency property.</exception>
		public bool CanResize {
			get { return (bool)this.GetValue(CanResizeProperty); }
			private set { this.SetValue(canResizePropertyKey, value); }
		}

		/// <summary>Gets the index of the column for the cell to which the property is attached.</summary>
		/// <param name="obj">The dependency object that is being attached.</param>
		/// <returns>The index of the column for the cell to which the property is attached.</returns>
		/// <exception cref="ArgumentNullException">The <paramref name="obj"/> parameter is null.</exception>
		[AttachedPropertyBrowsableForChildren(IncludeDescendants = true)]
		public static int GetColumn(DependencyObject obj) {
			if (obj == null) throw new ArgumentNullException("obj");
			return (int)obj.GetValue(ColumnProperty);
		}

		/// <summary>Sets the index of the column for the cell to which the property is attached.</summary>
		/// <param name="obj">The dependency object that is being attached.</param>
		/// <param name="value">The index of the cell.</param>
		/// <exception cref="ArgumentNullException">The <paramref name="obj"/> parameter is null.</exception>
		public static void SetColumn(DependencyObject obj, int value) {
			if (obj == null) throw new ArgumentNullException("obj");
			obj.SetValue(ColumnProperty, value);
		}

		/// <summary>
		/// Gets or sets the columns specified for the presenter.
		/// </summary>
		/// <value>
		/// The columns on the presenter.
		/// </value>
		[SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly")]
		public TreeListViewColumnCollection Columns {
			get { return (TreeListViewColumnCollection)this.GetValue(ColumnsProperty); }
			set { this.SetValue(ColumnsProperty, value); }
		}

		/// <summary>Provides the behavior for the Measure pass of WPF layout. Classes can override this method to define their own Measure pass behavior.</summary>
		protected override Size MeasureOverride(Size availableSize) {
			Size size = new Size();
			TreeListViewColumnCollection columns = this.Columns;
			if ((columns != null) && (columns.Count > 0)) {

				// Determine if we can allow resizing
				bool isInfiniteWidth = Double.IsInfinity(availableSize.Width);
				this.CanResize = !isInfiniteWidth;

				// Fit as much content as possible
				columns.InternalPerformMeasureLogic(availableSize.Width);

				// Iterate through all of the elements.
				// We want to give the cell as much room as the column is resized to, in this 
				// way, Multiline word wrap will work in a Grid.
				foreach (UIElement child in this.Children) {
					// Determine the column for the child
					TreeListViewColumn column = columns[MathHelper.Range(TreeListViewRowPresenterBase.GetColumn(child), 0, columns.Count - 1)];

					// For consistency with the framework, let it fail if there's more children than column definitions
					child.Measure(new Size(MathHelper.Range(column.MeasureAvailableWidth, column.MinWidth, column.MaxWidth), availableSize.Height));

					// Save the largest height of all children
					size.Height = Math.Max(size.Height, child.DesiredSize.Height);

					// Reset the column width when the cell that determined it has shrunk
					if (isInfiniteWidth) {
						TreeListViewCell cell = child as TreeListViewCell;
						if (cell != null) {
							Size? previousDesiredSize = cell.PreviousDesiredSize;
							if ((previousDesiredSize != null) && 
								(column.ArrangeMinWidth == previousDesiredSize.Value.Width) && 
								(child.DesiredSize.Width < previousDesiredSize.Value.Width)) {
								column.ArrangeMinWidth = column.ArrangeWidth = 0;
							}
							cell.PreviousDesiredSize = child.DesiredSize;
						}
					}

					// Determine the width requirements for each column by checking with the child's desired size
					column.ArrangeMinWidth = Math.Max(column.ArrangeMinWidth, MathHelper.Range(child.DesiredSize.Width, column.MinWidth, column.MaxWidth));
				}

				// Then, calculate the horizontal area needed by the columns with their minimum width applied
				foreach (TreeListViewColumn column in this.Columns) size.Width += column.ArrangeMinWidth;
			}
			else {
				foreach (UIElement child in this.Children) {
					child.Measure(availableSize);
					size.Width = Math.Max(size.Width, child.DesiredSize.Width);
					size.Height = Math.Max(size.Height, child.DesiredSize.Height);
				}
			}
			return size;
		}

		/// <summary>
		/// Gets or sets a style to be applied to each splitter.
		/// </summary>
		/// <value>
		/// A <see cref="Style"/> object to be applied to each splitter.
		/// </value>
		public Style SplitterStyle {
			get { return (Style)this.GetValue(SplitterStyleProperty); }
			set { this.SetValue(SplitterStyleProperty, value); }
		}

		/// <summary>Updates the children of the presenter.</summary>
		protected abstract void UpdateChildren();

	}
}
