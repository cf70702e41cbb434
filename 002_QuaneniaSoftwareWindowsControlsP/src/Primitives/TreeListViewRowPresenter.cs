using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives {
	///////////////////////////////////////////////////////////////////////////////////////////////
	/// <summary>Represents a presenter for a <see cref="TreeListViewItem"/>.</summary>
	[DesignTimeVisible(false)]
	public class TreeListViewRowPresenter : TreeListViewRowPresenterBase {

		/// <summary>
		/// Identifies the <see cref="Content"/> dependency property.
		/// </summary>
		/// <remarks>To be used with <see cref="TreeListViewRowPresenter"/> objects.</remarks>
		public static readonly DependencyProperty							ContentProperty						= ContentControl.ContentProperty.AddOwner(typeof(TreeListViewRowPresenter));
		
		/// <summary>
		///     Identifies the <see cref="TreeListViewRowPresenter.IndentationIncrement"/> dependency property.
		/// </summary>
		/// <remarks>To be used with <see cref="TreeListViewRowPresenter"/> objects.</remarks>
		public static readonly DependencyProperty							IndentationIncrementProperty		= TreeListView.IndentationIncrementProperty.AddOwner(typeof(TreeListViewRowPresenter));

		/// <summary>
		/// Gets or sets the content to be displayed in the row.
		/// </summary>
		/// <value>
		/// The content to be displayed in the row.
		/// </value>
		public object Content {
			get { return this.GetValue(ContentProperty); }
			set { this.SetValue(ContentProperty, value); }

		}
		
		/// <summary>Creates an instance of the container that displays a cell.</summary>
		protected virtual UIElement CreateCell(TreeListViewColumn column) {
			if (column == null) return null;
			TreeListViewCell result = new TreeListViewCell();
			if ((column.DisplayMemberBinding != null) && 
				((column.CellContentType == CellContentType.DisplayMemberOnly) || (column.CellContentType == CellContentType.Auto))) {
				TextBlock tb = new TextBlock();
				tb.DataContext = this.Content;
				tb.SetBinding(TextBlock.TextProperty, column.DisplayMemberBinding);
				result.Content = tb;
			}
			else if ((this.Content != null) && 
				((column.CellContentType == CellContentType.PresenterContentOnly) || (column.CellContentType == CellContentType.Auto))) {
				result.Content = this.Content;
				if (column.CellTemplate != null)
					result.ContentTemplate = column.CellTemplate;
				if (column.CellTemplateSelector != null)
					result.ContentTemplateSelector = column.CellTemplateSelector;
			}

			// Bind special properties on the first cell
			if (column.Index == 0) {
				result.IsExpanderVisible = true;
				Binding indentationIncrementBinding = new Binding("IndentationIncrement");
				indentationIncrementBinding.Source = this;
				result.SetBinding(TreeListViewCell.IndentationIncrementProperty, indentationIncrementBinding);
			}

			// Bind the cell container style to the column
			Binding bindingCellContainerStyle = new Binding("CellContainerStyle");
			bindingCellContainerStyle.Source = column;
			result.SetBinding(Control.StyleProperty, bindingCellContainerStyle);
			
			return result;
		}

		/// <summary>
		/// Gets or sets the increment to use when calculating the indentation depth of an item.
		/// </summary>
		/// <value>The indentation increment to use when calculating the indentation depth of an item.</value>
		public double IndentationIncrement {
			get { return (double)this.GetValue(IndentationIncrementProperty); }
			set { this.SetValue(IndentationIncrementProperty, value); }
		}

		/// <summary>Updates the children of the presenter.</summary>
		protected override void UpdateChildren() {
			if (this.Children.Count != 0)
				this.Children.Clear();

			Binding splitterStyleBinding = new Binding();
			splitterStyleBinding.Path = new PropertyPath(TreeListViewRowPresenterBase.SplitterStyleProperty);
			splitterStyleBinding.Source = this;

			Binding canResizeBinding = new Binding();
			canResizeBinding.Path = new PropertyPath(TreeListViewRowPresenterBase.CanResizeProperty);
			canResizeBinding.Source = this;

			TreeListViewColumnCollection columns = this.Columns;
			if (columns != null) {
				foreach (TreeListViewColumn column in columns) {
					// Create a new cell
					UIElement cell = this.CreateCell(column);

					// Place the cell
					if (cell != null) {
						TreeListViewRowPresenterBase.SetColumn(cell, column.Index);
						this.Children.Add(cell);
					}

					// Add a splitter
					if (column.IsResizable) {
						TreeListViewSplitter splitter = new TreeListViewSplitter();
						splitter.ResizeBehavior = GridResizeBehavior.CurrentAndNext;
						TreeListViewRowPresenterBase.SetColumn(splitter, column.Index);
						splitter.SetBinding(Control.StyleProperty, splitterStyleBinding);
						splitter.SetBinding(Control.IsEnabledProperty, canResizeBinding);
						this.Children.Add(splitter);
					}
				}
			}
		}

		/// <summary>Initializes a new instance of the <see cref="TreeListViewRowPresenter"/> class.</summary>
		public TreeListViewRowPresenter() {}
	}
}
