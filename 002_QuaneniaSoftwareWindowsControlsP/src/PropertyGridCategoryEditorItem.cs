namespace QuaneniaSoftware.Windows.Controls.PropertyGrid {

	/// <summary>
	/// Represents a category that focuses specifically on one <see cref="QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives.PropertyDataAccessor"/> implemented column item.
	/// </summary>
	[System.Windows.Markup.ContentProperty("Properties")]
	public class PropertyGridCategoryEditorItem : QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives.PropertyGridItem, QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives.ICategoryEditorDataAccessor {

		private QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives.PropertyDataAccessorCollection properties;

		/// <summary>
		/// Identifies the <see cref="EditorTemplate"/> dependency property.
		/// </summary>
		public static readonly System.Windows.DependencyProperty EditorTemplateProperty = System.Windows.DependencyProperty.Register("EditorTemplate", typeof(System.Windows.DataTemplate), typeof(PropertyGridCategoryEditorItem), new System.Windows.FrameworkPropertyMetadata(null, new System.Windows.PropertyChangedCallback(PropertyGridCategoryEditorItem.EditorTemplateProperty_Changed)));

		/// <summary>
		/// Identifies the <see cref="EditorTemplateKey"/> dependency property.
		/// </summary>
		public static readonly System.Windows.DependencyProperty EditorTemplateKeyProperty = System.Windows.DependencyProperty.Register("EditorTemplateKey", typeof(System.Windows.ResourceKey), typeof(PropertyGridCategoryEditorItem), new System.Windows.FrameworkPropertyMetadata(null, new System.Windows.PropertyChangedCallback(PropertyGridCategoryEditorItem.HeaderTemplateKeyProperty_Changed)));

		/// <summary>
		/// Initializes static members of the <see cref="PropertyGridCategoryEditorItem"/> class.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline")]
		static PropertyGridCategoryEditorItem() {
			QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives.PropertyGridItem.SortImportanceProperty.OverrideMetadata(typeof(PropertyGridCategoryEditorItem), new System.Windows.FrameworkPropertyMetadata(PropertyGridSortImportance.CategoryEditor));
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="PropertyGridCategoryEditorItem"/> class.
		/// </summary>
		public PropertyGridCategoryEditorItem() {
			this.properties = new QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives.PropertyDataAccessorCollection(this);
		}

		/// <summary>
		/// Gets or sets the template that defines the appearance of the item editor value presenter.
		/// </summary>
		/// <value>
		/// A <see cref="System.Windows.DataTemplate"/> that fills the entire column width, used to customize the appearance of the item editor.  The default is <see langword="null"/>.
		/// </value>
		public System.Windows.DataTemplate EditorTemplate {
			get { return (System.Windows.DataTemplate)this.GetValue(PropertyGridCategoryEditorItem.EditorTemplateProperty); }
			set { this.SetValue(PropertyGridCategoryEditorItem.EditorTemplateProperty, value); }
		}

		/// <summary>
		/// Gets or sets the <see cref="System.Windows.ResourceKey"/> associated with the template.  The default is <see langword="null"/>.
		/// </summary>
		/// <value>The <see cref="System.Windows.ResourceKey"/> that represents the <see cref="System.Windows.DataTemplate"/> in a resource dictionary.  The default is <see langword="null"/>.</value>
		public object EditorTemplateKey {
			get { return this.GetValue(PropertyGridCategoryEditorItem.EditorTemplateKeyProperty); }
			set { this.SetValue(PropertyGridCategoryEditorItem.EditorTemplateKeyProperty, value); }
		}

		/// <summary>
		/// Gets the properties collection.
		/// </summary>
		/// <value>The properties collection.</value>
		[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
		public QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives.PropertyDataAccessorCollection Properties {
			get { return this.properties; }
		}

		/// <summary>
		/// Gets an enumerator to logical child elements of this element.
		/// </summary>
		/// <value>An enumerator to logical child elements of this element.</value>
		protected override System.Collections.IEnumerator LogicalChildren {
			get {
				return QuaneniaSoftware.Windows.LogicalTreeHelperExtended.Merge(
					base.LogicalChildren,
					this.Properties
				);
			}
		}

		/// <summary>
		/// Occurs when the value of the <see cref="EditorTemplateProperty"/> changes.
		/// </summary>
		/// <param name="d">The <see cref="System.Windows.DependencyObject"/> on which the dependency property value changed.</param>
		/// <param name="e">The <see cref="System.Windows.DependencyPropertyChangedEventArgs"/> instance containing the event data.</param>
		private static void EditorTemplateProperty_Changed(System.Windows.DependencyObject d, System.Windows.DependencyPropertyChangedEventArgs e) {
			((PropertyGridCategoryEditorItem)d).OnPropertyChanged("EditorTemplate");
		}

		/// <summary>
		/// Occurs when the value of the <see cref="EditorTemplateKeyProperty"/> changes.
		/// </summary>
		/// <param name="d">The <see cref="System.Windows.DependencyObject"/> on which the dependency property value changed.</param>
		/// <param name="e">The <see cref="System.Windows.DependencyPropertyChangedEventArgs"/> instance containing the event data.</param>
		private static void HeaderTemplateKeyProperty_Changed(System.Windows.DependencyObject d, System.Windows.DependencyPropertyChangedEventArgs e) {
			((PropertyGridCategoryEditorItem)d).OnPropertyChanged("EditorTemplateKey");
		}
	}
}
