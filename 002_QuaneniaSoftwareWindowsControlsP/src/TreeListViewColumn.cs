using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;
using System.Diagnostics.CodeAnalysis;
using QuaneniaSoftware.Windows;
using QuaneniaSoftware.Windows.Data;
using System.Windows.Controls;
using System.ComponentModel;
using System.ComponentModel.Design;
using QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives;

namespace QuaneniaSoftware.Windows.Controls.PropertyGrid {
	/// <summary>
	/// Represents a column within a <see cref="TreeListView"/> control.
	/// </summary>
	[ContentProperty("Header")]
	[StyleTypedProperty(Property = "HeaderContainerStyle", StyleTargetType = typeof(TreeListViewColumnHeader))]
	[StyleTypedProperty(Property = "CellContainerStyle", StyleTargetType = typeof(TreeListViewCell))]
	[DesignTimeVisible(false)]
	public class TreeListViewColumn : DependencyObject, INotifyPropertyChanged {

		private double arrangeWidth = 0;
		private BindingBase displayMemberBinding = null;
		private int index = -1;

		// CLR properties
		private double arrangeMinWidth = 0;
		private double arrangeOffset = 0;
		private bool arrangeWidthIsSet = false;
		private bool measureAvailableWidthIsSet = false;
		private double measureAvailableWidth = 0;

		/// <summary>
		/// Occurs when a property value changes.
		/// </summary>
		[Description("Occurs when a property value changes")]
		public event PropertyChangedEventHandler PropertyChanged;

		// DependencyProperty fields
		public static readonly DependencyProperty CellContainerStyleProperty;
		public static readonly DependencyProperty CellContentTypeProperty;
		public static readonly DependencyProperty CellTemplateProperty;
		public static readonly DependencyProperty CellTemplateSelectorProperty;
		public static readonly DependencyProperty HeaderContainerStyleProperty;
		public static readonly DependencyProperty HeaderProperty;
		public static readonly DependencyProperty HeaderTemplateProperty;
		public static readonly DependencyProperty HeaderTemplateSelectorProperty;
		public static readonly DependencyProperty IsResizableProperty;
		public static readonly DependencyProperty MaxWidthProperty;
		public static readonly DependencyProperty MinWidthProperty;
		public static readonly DependencyProperty WidthProperty;

		/// <summary>
		/// Initializes the <see cref="TreeListViewColumn"/> class.
		/// </summary>
		static TreeListViewColumn() {
			CellContainerStyleProperty = DependencyProperty.Register("CellContainerStyle", typeof(System.Windows.Style), typeof(TreeListViewColumn), new FrameworkPropertyMetadata((System.Windows.PropertyChangedCallback)null));
			CellContentTypeProperty = DependencyProperty.Register("CellContentType", typeof(CellContentType), typeof(TreeListViewColumn), new FrameworkPropertyMetadata(CellContentType.Auto));
			CellTemplateProperty = DependencyProperty.Register("CellTemplate", typeof(System.Windows.DataTemplate), typeof(TreeListViewColumn), new FrameworkPropertyMetadata((System.Windows.PropertyChangedCallback)null));
			CellTemplateSelectorProperty = DependencyProperty.Register("CellTemplateSelector", typeof(System.Windows.Controls.DataTemplateSelector), typeof(TreeListViewColumn), new FrameworkPropertyMetadata((System.Windows.PropertyChangedCallback)null));
			HeaderContainerStyleProperty = DependencyProperty.Register("HeaderContainerStyle", typeof(System.Windows.Style), typeof(TreeListViewColumn), new FrameworkPropertyMetadata((System.Windows.PropertyChangedCallback)null));
			HeaderProperty = DependencyProperty.Register("Header", typeof(object), typeof(TreeListViewColumn), new FrameworkPropertyMetadata((System.Windows.PropertyChangedCallback)null));
			HeaderTemplateProperty = DependencyProperty.Register("HeaderTemplate", typeof(System.Windows.DataTemplate), typeof(TreeListViewColumn), new FrameworkPropertyMetadata((System.Windows.PropertyChangedCallback)null));
			HeaderTemplateSelectorProperty = DependencyProperty.Register("HeaderTemplateSelector", typeof(System.Windows.Controls.DataTemplateSelector), typeof(TreeListViewColumn), new FrameworkPropertyMetadata((System.Windows.PropertyChangedCallback)null));
			IsResizableProperty = DependencyProperty.Register("IsResizable", typeof(bool), typeof(TreeListViewColumn), new FrameworkPropertyMetadata(true));
			MaxWidthProperty = DependencyProperty.Register("MaxWidth", typeof(double), typeof(TreeListViewColumn), new FrameworkPropertyMetadata(double.PositiveInfinity), TreeListViewColumn.IsValidMaxWidth);
			MinWidthProperty = DependencyProperty.Register("MinWidth", typeof(double), typeof(TreeListViewColumn), new FrameworkPropertyMetadata((double)0), new ValidateValueCallback(ValidationHelper.ValidateDoubleIsPositive));
			WidthProperty = DependencyProperty.Register("Width", typeof(System.Windows.GridLength), typeof(TreeListViewColumn), new FrameworkPropertyMetadata(new System.Windows.GridLength(1, GridUnitType.Star)), TreeListViewColumn.IsValidWidth);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="TreeListViewColumn"/> class.
		/// </summary>
		[SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
		public TreeListViewColumn() {
			this.Reset();
		}

		/// <summary>
		/// Gets or sets the <see cref="Style"/> that is applied to the <see cref="TreeListViewColumn"/> cell's container.
		/// </summary>
		/// <value>The <see cref="Style"/> that is applied to the <see cref="TreeListViewColumn"/> cell's container.</value>
		public System.Windows.Style CellContainerStyle {
			get { return (System.Windows.Style)this.GetValue(CellContainerStyleProperty); }
			set { this.SetValue(CellContainerStyleProperty, value); }
		}

		/// <summary>
		/// Gets or sets the <see cref="CellContentType"/> of the column.
		/// </summary>
		/// <value>The <see cref="CellContentType"/> of the column.</value>
		public CellContentType CellContentType {
			get { return (CellContentType)this.GetValue(CellContentTypeProperty); }
			set { this.SetValue(CellContentTypeProperty, value); }
		}

		/// <summary>
		/// Gets or sets the <see cref="DataTemplate"/> that is used to display each value.
		/// </summary>
		/// <value>The <see cref="DataTemplate"/> that is used to display each value.</value>
		public DataTemplate CellTemplate {
			get { return (DataTemplate)this.GetValue(CellTemplateProperty); }
			set { this.SetValue(CellTemplateProperty, value); }
		}

		/// <summary>
		/// Gets or sets the <see cref="DataTemplateSelector"/> that is used to display each value.
		/// </summary>
		/// <value>The <see cref="DataTemplateSelector"/> that is used to display each value.</value>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public DataTemplateSelector CellTemplateSelector {
			get { return (DataTemplateSelector)this.GetValue(CellTemplateSelectorProperty); }
			set { this.SetValue(CellTemplateSelectorProperty, value); }
		}

		/// <summary>
		/// Gets or sets the <see cref="BindingBase"/> that is used to display each value.
		/// </summary>
		/// <value>The <see cref="BindingBase"/> that is used to display each value.</value>
		public BindingBase DisplayMemberBinding {
			get { return this.displayMemberBinding; }
			set {
				if (value != this.displayMemberBinding) {
					this.displayMemberBinding = value;
					this.OnPropertyChanged("DisplayMemberBinding");
				}
			}
		}

		/// <summary>
		/// Gets or sets the <see cref="Style"/> that is applied to the <see cref="TreeListViewColumn"/> header's container.
		/// </summary>
		/// <value>The <see cref="Style"/> that is applied to the <see cref="TreeListViewColumn"/> header's container.</value>
		public System.Windows.Style HeaderContainerStyle {
			get { return (System.Windows.Style)this.GetValue(HeaderContainerStyleProperty); }
			set { this.SetValue(HeaderContainerStyleProperty, value); }
		}

		/// <summary>
		/// Gets or sets the column <see cref="Header"/> object.
		/// </summary>
		/// <value>The column <see cref="Header"/> object.</value>
		public object Header {
			get { return this.GetValue(HeaderProperty); }
			set { this.SetValue(HeaderProperty, value); }
		}

		/// <summary>
		/// Gets or sets the <see cref="DataTemplate"/> that is applied to the column <see cref="TreeListViewColumn.Header"/>.
		/// </summary>
		/// <value>The <see cref="DataTemplate"/> that is applied to the column <see cref="TreeListViewColumn.Header"/>.</value>
		public DataTemplate HeaderTemplate {
			get { return (DataTemplate)this.GetValue(HeaderTemplateProperty); }
			set { this.SetValue(HeaderTemplateProperty, value); }
		}

		/// <summary>
		/// Gets or sets the <see cref="DataTemplateSelector"/> that is applied to the column <see cref="TreeListViewColumn.Header"/>.
		/// </summary>
		/// <value>The <see cref="DataTemplateSelector"/> that is applied to the column <see cref="TreeListViewColumn.Header"/>.</value>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public DataTemplateSelector HeaderTemplateSelector {
			get { return (DataTemplateSelector)this.GetValue(HeaderTemplateSelectorProperty); }
			set { this.SetValue(HeaderTemplateSelectorProperty, value); }
		}

		/// <summary>
		/// Gets the column's index within the collection.
		/// </summary>
		/// <value>The column's index within the collection.</value>
		public int Index {
			get { return this.index; }
			internal set {
				if (value != this.index) {
					this.index = value;
					this.OnPropertyChanged("Index");
				}
			}
		}

		/// <summary>
		/// Gets or sets whether the column is resizable by the user.
		/// </summary>
		/// <value>True if the column is resizable by the user; otherwise, false.</value>
		public bool IsResizable {
			get { return (bool)this.GetValue(IsResizableProperty); }
			set { this.SetValue(IsResizableProperty, value); }
		}

		/// <summary>
		/// Gets or sets the maximum width of the column.
		/// </summary>
		/// <value>The maximum width of the column.</value>
		[TypeConverter(typeof(LengthConverter))]
		public double MaxWidth {
			get { return (double)this.GetValue(MaxWidthProperty); }
			set { this.SetValue(MaxWidthProperty, value); }
		}

		/// <summary>
		/// Gets or sets the minimum width of the column.
		/// </summary>
		/// <value>The minimum width of the column.</value>
		[TypeConverter(typeof(LengthConverter))]
		public double MinWidth {
			get { return (double)this.GetValue(MinWidthProperty); }
			set { this.SetValue(MinWidthProperty, value); }
		}

		/// <summary>
		/// Called when a dependency property value changes.
		/// </summary>
		/// <param name="e">The event arguments.</param>
		protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e) {
			base.OnPropertyChanged(e);
			this.OnPropertyChanged(e.Property.Name);
		}

		/// <summary>
		/// Raises the <see cref="PropertyChanged"/> event.
		/// </summary>
		/// <param name="e">The event arguments.</param>
		protected virtual void OnPropertyChanged(PropertyChangedEventArgs e) {
			if (this.PropertyChanged != null) this.PropertyChanged(this, e);
		}

		/// <summary>
		/// Gets or sets the width of the column.
		/// </summary>
		/// <value>The width of the column.</value>
		public System.Windows.GridLength Width {
			get { return (System.Windows.GridLength)this.GetValue(WidthProperty); }
			set { this.SetValue(WidthProperty, value); }
		}

		internal double ArrangeMinWidth {
			get { return this.arrangeMinWidth; }
			set { this.arrangeMinWidth = value; }
		}

		internal double ArrangeOffset {
			get { return this.arrangeOffset; }
			set { this.arrangeOffset = value; }
		}

		internal double ArrangeWidth {
			get { return this.arrangeWidth; }
			set {
				if (value != this.arrangeWidth) {
					this.arrangeWidth = value;
					this.OnPropertyChanged("ArrangeWidth");
				}
			}
		}

		internal bool IsArrangeWidthSet {
			get { return this.arrangeWidthIsSet; }
			set { this.arrangeWidthIsSet = value; }
		}

		internal bool IsMeasureAvailableWidthSet {
			get { return this.measureAvailableWidthIsSet; }
			set { this.measureAvailableWidthIsSet = value; }
		}

		private bool IsWidthEffectivelyAuto {
			get {
				if (this.Width.IsAuto) return true;
				if (this.IsMeasureAvailableWidthSet && (this.Width.IsStar)) return (double.IsInfinity(this.MeasureAvailableWidth));
				return false;
			}
		}

		internal double MeasureAvailableWidth {
			get { return this.measureAvailableWidth; }
			set { this.measureAvailableWidth = value; }
		}

		/// <summary>
		/// Returns whether a change to the specified property affects the presentation of the column.
		/// </summary>
		/// <param name="propertyName">The name of the property that changed.</param>
		/// <returns><c>true</c> if the property affects the presentation; otherwise, <c>false</c>.</returns>
		internal static bool AffectsPresentation(string propertyName) {
			return (propertyName == "")
				|| (propertyName == "")
				|| (propertyName == "")
				|| (propertyName == "")
				|| (propertyName == "")
				|| (propertyName == "")
				|| (propertyName == "");
		}

		/// <summary>
		/// Returns whether a change to the specified property affects the width of the column.
		/// </summary>
		/// <param name="propertyName">The name of the property that changed.</param>
		/// <returns><c>true</c> if the property affects the width; otherwise, <c>false</c>.</returns>
		internal bool AffectsWidth(string propertyName) {
			if ((propertyName == "") && (this.IsWidthEffectivelyAuto)) return true;
			return (propertyName == "")
				|| (propertyName == "")
				|| (propertyName == "");
		}

		private void OnPropertyChanged(string propertyName) {
			this.OnPropertyChanged(new PropertyChangedEventArgs(propertyName));
		}

		/// <summary>
		/// Returns whether a change to the specified property affects the layout of the column.
		/// </summary>
		internal static bool IsLayoutPropertyName(string propertyName) {
			return (propertyName == "Width") || (propertyName == "MinWidth") || (propertyName == "MaxWidth")
				|| (propertyName == "HeaderContainerStyle") || (propertyName == "HeaderTemplate") || (propertyName == "HeaderTemplateSelector");
		}

		/// <summary>
		/// Returns whether the specified property is a sort property of the column; these columns do not sort.
		/// </summary>
		internal bool IsSortIndexPropertyName(string propertyName) {
			return false;
		}

		internal void Reset() {
			this.index = -1;
			this.ArrangeMinWidth = 0;
			this.ArrangeOffset = 0;
			this.ArrangeWidth = 0;
			this.MeasureAvailableWidth = 0;
		}

		// Validation handlers
		private static bool IsValidMaxWidth(object value) {
			double val = (double)value;
			return ((val >= 0) || double.IsPositiveInfinity(val));
		}
		private static bool IsValidWidth(object value) {
			return (((System.Windows.GridLength)value).Value >= 0);
		}
	}

}
