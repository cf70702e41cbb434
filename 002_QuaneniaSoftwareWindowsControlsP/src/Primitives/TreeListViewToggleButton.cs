using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.ComponentModel;

namespace QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives
{
	/// <summary>
	/// Represents a <see cref="ToggleButton"/> used by the <see cref="TreeListView"/>.
	/// </summary>
	[DesignTimeVisible(false)]
	public class TreeListViewToggleButton : ToggleButton
	{

		// Fields
		public static readonly DependencyProperty IndentationIncrementProperty;
		public static readonly DependencyProperty IsAutoIndentationEnabledProperty;

		#region Constructors

		/// <summary>
		/// Initializes the <see cref="TreeListViewToggleButton"/> class.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline")]
		static TreeListViewToggleButton()
		{
			IndentationIncrementProperty = TreeListView.IndentationIncrementProperty.AddOwner(typeof(TreeListViewToggleButton));
			IsAutoIndentationEnabledProperty = DependencyProperty.Register("IsAutoIndentationEnabled", typeof(bool), typeof(TreeListViewToggleButton), new FrameworkPropertyMetadata(true));

			FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(TreeListViewToggleButton), new FrameworkPropertyMetadata(typeof(TreeListViewToggleButton)));
			UIElement.FocusableProperty.OverrideMetadata(typeof(TreeListViewToggleButton), new FrameworkPropertyMetadata(false));
			Control.IsTabStopProperty.OverrideMetadata(typeof(TreeListViewToggleButton), new FrameworkPropertyMetadata(false));
		}

		#endregion

		#region Public Properties

		/// <summary>
		/// Gets or sets the indentation factor.
		/// </summary>
		/// <value>The indentation factor.</value>
		public double IndentationIncrement
		{
			get { return (double)this.GetValue(IndentationIncrementProperty); }
			set { this.SetValue(IndentationIncrementProperty, value); }
		}

		/// <summary>
		/// Gets or sets a value indicating whether auto indentation is enabled.
		/// </summary>
		/// <value>
		/// <see langword="true"/> if auto indentation is enabled; otherwise, <see langword="false"/>.
		/// The default is <see langword="true"/>.
		/// </value>
		public bool IsAutoIndentationEnabled
		{
			get { return (bool)this.GetValue(IsAutoIndentationEnabledProperty); }
			set { this.SetValue(IsAutoIndentationEnabledProperty, value); }
		}
		#endregion

	}
}
