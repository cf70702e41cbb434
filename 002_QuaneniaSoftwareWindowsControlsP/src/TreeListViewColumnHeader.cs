using QuaneniaSoftware.Products.PropertyGrid;
using System.ComponentModel;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace QuaneniaSoftware.Windows.Controls.PropertyGrid {
	/// <summary>
	/// Represents the header for a <see cref="TreeListViewColumnHeader"/>.
	/// </summary>
	[DesignTimeVisible(false)]
	public class TreeListViewColumnHeader : ButtonBase {

		/// <summary>
		/// Identifies the <see cref="IsMouseOverSplitter"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty IsMouseOverSplitterProperty;

		/// <summary>
		/// Initializes the <see cref="TreeListViewColumnHeader"/> class.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline")]
		static TreeListViewColumnHeader() {
			IsMouseOverSplitterProperty = DependencyProperty.Register(Module.a("", 12), typeof(bool), typeof(TreeListViewColumnHeader), new FrameworkPropertyMetadata(false));
			DefaultStyleKeyProperty.OverrideMetadata(typeof(TreeListViewColumnHeader), new FrameworkPropertyMetadata(typeof(TreeListViewColumnHeader)));
		}

		/// <summary>
		/// Gets or sets a value indicating whether the mouse is hovering over a splitter.
		/// </summary>
		/// <value>
		/// <c>true</c> if the mouse is hovering over a splitter; otherwise, <c>false</c>.
		/// </value>
		public bool IsMouseOverSplitter {
			get { return (bool)GetValue(IsMouseOverSplitterProperty); }
			set { SetValue(IsMouseOverSplitterProperty, value); }
		}
	}
}
