using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Shapes;

namespace QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives {
	///////////////////////////////////////////////////////////////////////////////////////////////
	/// <summary>Represents a presenter for headers.</summary>
	[DesignTimeVisible(false)]
	public class TreeListViewHeaderRowPresenter : TreeListViewRowPresenterBase {

		/// <summary>Creates an instance of the container that displays header.</summary>
		protected virtual UIElement CreateHeader(TreeListViewColumn column) {
			if (column == null) return null;
			TreeListViewColumnHeader result = new TreeListViewColumnHeader();
			result.Content = column.Header;
			result.ContentTemplate = column.HeaderTemplate;
			result.ContentTemplateSelector = column.HeaderTemplateSelector;
			if (column.HeaderContainerStyle != null)
				result.Style = column.HeaderContainerStyle;
			return result;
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
					if (column == null) continue;

					UIElement header = this.CreateHeader(column);

					// Place the header
					if (header != null) {
						TreeListViewRowPresenterBase.SetColumn(header, column.Index);
						this.Children.Add(header);
					}

					// Add a splitter
					if (column.IsResizable) {
						TreeListViewSplitter splitter = new TreeListViewSplitter();
						splitter.IsInHeader = true;
						TreeListViewRowPresenterBase.SetColumn(splitter, column.Index);
						splitter.SetBinding(Control.StyleProperty, splitterStyleBinding);
						splitter.SetBinding(Control.IsEnabledProperty, canResizeBinding);
						this.Children.Add(splitter);

						// Bind the IsMouseOverSplitter property to the splitter
						TreeListViewColumnHeader headerContainer = header as TreeListViewColumnHeader;
						if (headerContainer != null) {
							Binding isMouseOverBinding = new Binding("IsMouseOver");
							isMouseOverBinding.Source = splitter;
							headerContainer.SetBinding(TreeListViewColumnHeader.IsMouseOverSplitterProperty, isMouseOverBinding);
						}
					}
				}
			}
		}

		/// <summary>Initializes a new instance of the <see cref="TreeListViewHeaderRowPresenter"/> class.</summary>
		public TreeListViewHeaderRowPresenter() {}
	}
}
