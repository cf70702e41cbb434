using QuaneniaSoftware.Windows.Markup;
using QuaneniaSoftware.Windows.Media;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Threading;

namespace QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives {
	
	/// <summary>
	/// Represents an item within the <see cref="PropertyGrid"/>.
	/// </summary>
	[SuppressMessage("Microsoft.Design", "CA1001:TypesThatOwnDisposableFieldsShouldBeDisposable")]
	[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
	[DesignTimeVisible(false)]
	[StyleTypedProperty(Property = "ItemContainerStyle", StyleTargetType = typeof(PropertyGridDataAccessorItem))]
	[TemplatePart(Name = "PART_HeaderContainer", Type = typeof(UIElement))]
	public class PropertyGridDataAccessorItem : TreeListViewItem, ICategoryDataAccessor, ICategoryEditorDataAccessor, IDataErrorInfo, INotifyPropertyChanged, IPropertyDataAccessor, ITypeDescriptorContext, IWeakEventListener {

		private const string HeaderContainerPartName = "PART_HeaderContainer";

		private PropertyGeneratorMetadata propertyGeneratorMetadata;
		private DisposableListCollectionView collectionViewSource;

		private ICategoryDataAccessor categoryDataAccessor;
		private ICategoryEditorDataAccessor categoryEditorDataAccessor;
		private IPropertyDataAccessor propertyDataAccessor;
		private bool requiresUpdate;
		private SortDescriptionCollection sortDescriptionCollection;

		#region Custompropertyfields

		private static readonly DependencyPropertyKey CategoryDepthPropertyKey = DependencyProperty.RegisterReadOnly("CategoryDepth", typeof(int), typeof(PropertyGridDataAccessorItem), new FrameworkPropertyMetadata(0));
		private static readonly DependencyPropertyKey DataAccessorTypePropertyKey = DependencyProperty.RegisterReadOnly("DataAccessorType", typeof(DataAccessorType), typeof(PropertyGridDataAccessorItem), new FrameworkPropertyMetadata(DataAccessorType.None));
		private static readonly DependencyPropertyKey IsKeyboardFocusWithinHeaderPropertyKey = DependencyProperty.RegisterReadOnly("IsKeyboardFocusWithinHeader", typeof(bool), typeof(PropertyGridDataAccessorItem), new FrameworkPropertyMetadata(false));
		private static readonly DependencyPropertyKey SubPropertyDepthPropertyKey = DependencyProperty.RegisterReadOnly("SubPropertyDepth", typeof(int), typeof(PropertyGridDataAccessorItem), new FrameworkPropertyMetadata(0));

		#endregion

		/// <summary>
		/// Identifies the <see cref="CategoryDepth"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty CategoryDepthProperty = CategoryDepthPropertyKey.DependencyProperty;

		/// <summary>
		/// Identifies the <see cref="DataAccessorType"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty DataAccessorTypeProperty = DataAccessorTypePropertyKey.DependencyProperty;

		/// <summary>
		/// Identifies the <see cref="IsKeyboardFocusWithinHeader"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty IsKeyboardFocusWithinHeaderProperty = IsKeyboardFocusWithinHeaderPropertyKey.DependencyProperty;

		/// <summary>
		/// Identifies the <see cref="SortComparer"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty SortComparerProperty = PropertyGrid.SortComparerProperty.AddOwner(typeof(PropertyGridDataAccessorItem), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits, OnSortComparerChanged));

		/// <summary>
		/// Identifies the <see cref="SubPropertyDepth"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty SubPropertyDepthProperty = SubPropertyDepthPropertyKey.DependencyProperty;

		/// <summary>
		/// Identifies the <see cref="AreSortDescriptionsInherited"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty AreSortDescriptionsInheritedProperty = DependencyProperty.Register("AreSortDescriptionsInherited", typeof(bool), typeof(PropertyGridDataAccessorItem), new FrameworkPropertyMetadata(true, OnAreSortDescriptionsInheritedChanged));

		/// <summary>
		/// Identifies the <see cref="CategoryIndentationWidth"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty CategoryIndentationWidthProperty = DependencyProperty.Register("CategoryIndentationWidth", typeof(double), typeof(PropertyGridDataAccessorItem), new FrameworkPropertyMetadata(0.0));

		/// <summary>
		/// Identifies the <see cref="CollapsedVisibility"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty CollapsedVisibilityProperty = DependencyProperty.RegisterAttached("CollapsedVisibility", typeof(Visibility), typeof(PropertyGridDataAccessorItem), new FrameworkPropertyMetadata(Visibility.Collapsed));

		/// <summary>
		/// Identifies the <see cref="SubPropertyIndentationWidth"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty SubPropertyIndentationWidthProperty = DependencyProperty.Register("SubPropertyIndentationWidth", typeof(double), typeof(PropertyGridDataAccessorItem), new FrameworkPropertyMetadata(0.0));

		#region Static Constructor

		/// <summary>
		/// Static constructor for the <see cref="PropertyGridDataAccessorItem"/> class.
		/// </summary>
		[SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline")]
		static PropertyGridDataAccessorItem() {
			FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(PropertyGridDataAccessorItem), new FrameworkPropertyMetadata(typeof(PropertyGridDataAccessorItem)));

			FrameworkElement.DataContextProperty.AddOwner(typeof(PropertyGridDataAccessorItem), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits, OnDataContextChanged));

			Control.IsTabStopProperty.OverrideMetadata(typeof(PropertyGridDataAccessorItem), new FrameworkPropertyMetadata(true));

			PropertyGrid.AreAttachedPropertiesBrowsableProperty.OverrideMetadata(typeof(PropertyGridDataAccessorItem), new FrameworkPropertyMetadata(OnAreAttachedPropertiesBrowsableChanged, OnCoerceAreAttachedPropertiesBrowsable));
			PropertyGrid.AreInheritedPropertiesBrowsableProperty.OverrideMetadata(typeof(PropertyGridDataAccessorItem), new FrameworkPropertyMetadata(OnAreInheritedPropertiesBrowsableChanged, OnCoerceAreInheritedPropertiesBrowsable));
			PropertyGrid.BrowsableAttributesProperty.OverrideMetadata(typeof(PropertyGridDataAccessorItem), new FrameworkPropertyMetadata(OnBrowsableAttributesChanged, OnCoerceBrowsableAttributes));
			PropertyGrid.CollectionDisplayModeProperty.OverrideMetadata(typeof(PropertyGridDataAccessorItem), new FrameworkPropertyMetadata(OnCollectionDisplayModeChanged, OnCoerceCollectionDisplayMode));
			PropertyGrid.DataFactoryProperty.OverrideMetadata(typeof(PropertyGridDataAccessorItem), new FrameworkPropertyMetadata(OnDataFactoryChanged, OnCoerceDataFactory));
			PropertyGrid.PropertyExpandabilityProperty.OverrideMetadata(typeof(PropertyGridDataAccessorItem), new FrameworkPropertyMetadata(OnPropertyExpandabilityChanged, OnCoercePropertyExpandability));
		}

		#endregion

		/// <summary>
		/// Initializes a new instance of the <see cref="PropertyGridDataAccessorItem" /> class.
		/// </summary>
		public PropertyGridDataAccessorItem() :
			base() {
			
			this.requiresUpdate = true;

			this.Loaded += this.OnLoaded;
		}
		
		#region ICategoryDataAccessor

		/// <summary>
		/// Gets the collection of <see cref="IDataAccessor"/> objects that are children of this object.
		/// </summary>
		public DataAccessorCollection Accessors {
			get {
				if (this.categoryDataAccessor != null)
					return this.categoryDataAccessor.Accessors;
				return null;
			}
		}

		#endregion
		
		#region ICategoryEditorDataAccessor

		/// <summary>
		/// Gets the <see cref="DataTemplate"/> used to represent the meta content of the <see cref="IDataAccessor"/> in an editing state.
		/// </summary>
		/// <value>The <see cref="DataTemplate"/> used to represent the meta content of the <see cref="IDataAccessor"/> in an editing state.</value>
		public DataTemplate EditorTemplate {
			get {
				if ((this.categoryEditorDataAccessor != null) && (this.categoryEditorDataAccessor.EditorTemplate != null))
					return this.categoryEditorDataAccessor.EditorTemplate;
				
				var editorTemplateKey = this.EditorTemplateKey;
				if (editorTemplateKey != null) return this.TryFindResource(editorTemplateKey) as DataTemplate;
				return null;
			}
		}

		/// <summary>
		/// Gets the key used to look up the <see cref="DataTemplate"/> used to represent the meta content of the <see cref="IDataAccessor"/> in an editing state.
		/// </summary>
		/// <value>The key used to look up the <see cref="DataTemplate"/> used to represent the meta content of the <see cref="IDataAccessor"/> in an editing state.</value>
		public object EditorTemplateKey {
			get {
				if (this.categoryEditorDataAccessor != null) return this.categoryEditorDataAccessor.EditorTemplateKey;
				return null;
			}
		}

		/// <summary>
		/// Gets the collection of <see cref="IPropertyDataAccessor"/> objects that are children of this object.
		/// </summary>
		public PropertyDataAccessorCollection Properties {
			get {
				if (this.categoryEditorDataAccessor != null)
					return this.categoryEditorDataAccessor.Properties;
				return null;
			}
		}

		#endregion
		
		#region IDataAccessor

		/// <summary>
		/// Gets the text to present as a description for the <see cref="IDataAccessor"/>.
		/// </summary>
		/// <value>The text to present as a description for the <see cref="IDataAccessor"/>.</value>
		public string Description {
			get {
				if (this.categoryDataAccessor != null)
					return this.categoryDataAccessor.Description;
				if (this.categoryEditorDataAccessor != null)
					return this.categoryEditorDataAccessor.Description;
				if (this.propertyDataAccessor != null)
					return this.propertyDataAccessor.Description;
				return string.Empty;
			}
		}

		/// <summary>
		/// Gets the text to present as a display name for the <see cref="IDataAccessor"/>.
		/// </summary>
		/// <value>The text to present as a display name for the <see cref="IDataAccessor"/>.</value>
		public string DisplayName {
			get {
				if (this.categoryDataAccessor != null)
					return this.categoryDataAccessor.DisplayName;
				if (this.categoryEditorDataAccessor != null)
					return this.categoryEditorDataAccessor.DisplayName;
				if (this.propertyDataAccessor != null)
					return this.propertyDataAccessor.DisplayName;
				return string.Empty;
			}
		}

		/// <summary>
		/// Gets the importance used in determining the sorting of sibling properties.
		/// </summary>
		/// <value>The importance used in determining the sorting of sibling properties.</value>
		public PropertyGridSortImportance SortImportance {
			get {
				if (this.categoryDataAccessor != null)
					return this.categoryDataAccessor.SortImportance;
				if (this.categoryEditorDataAccessor != null)
					return this.categoryEditorDataAccessor.SortImportance;
				if (this.propertyDataAccessor != null)
					return this.propertyDataAccessor.SortImportance;
				return PropertyGridSortImportance.Properties;
			}
		}
		#endregion IDataAccessor

		#region IDataErrorInfo Members

		/// <summary>
		/// Gets an error message indicating what is wrong with this object.
		/// </summary>
		[SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes")]
		string IDataErrorInfo.Error {
			get {
				var dataErrorInfo = this.propertyDataAccessor as IDataErrorInfo;
				if (dataErrorInfo != null)
					return dataErrorInfo.Error;
				return null;
			}
		}

		/// <summary>
		/// Gets the error message for the property with the given name.
		/// </summary>
		[SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes")]
		string IDataErrorInfo.this[string columnName] {
			get {
				var dataErrorInfo = this.propertyDataAccessor as IDataErrorInfo;
				if (dataErrorInfo != null)
					return dataErrorInfo[columnName];
				return null;
			}
		}

		#endregion

		/// <summary>
		/// Occurs when a property value changes.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;

		#region IPropertyDataAccessor

		/// <summary>
		/// Adds a child element.
		/// </summary>
		[SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes")]
		void IPropertyDataAccessor.AddChild() {
			if (this.propertyDataAccessor != null)
				this.propertyDataAccessor.AddChild();
		}

		/// <summary>
		/// Determines whether this object can add a child element.
		/// </summary>
		/// <value><see langword="true" /> if this object can add a child element; otherwise, <see langword="false" />.</value>
		public bool CanAddChild {
			get {
				if (this.propertyDataAccessor != null)
					return this.propertyDataAccessor.CanAddChild;
				return false;
			}
		}

		/// <summary>
		/// Determines whether the child element associated with this object can be removed from the array.
		/// </summary>
		/// <value><see langword="true" /> if the child element can be removed; otherwise, <see langword="false" />.</value>
		public bool CanRemove {
			get {
				if (this.propertyDataAccessor != null)
					return this.propertyDataAccessor.CanRemove;
				return false;
			}
		}

		/// <summary>
		/// Determines whether the value associated with this object can be reset.
		/// </summary>
		/// <value><see langword="true" /> if the value of this object can be reset; otherwise, <see langword="false" />.</value>
		public bool CanReset {
			get {
				if (this.propertyDataAccessor != null)
					return this.propertyDataAccessor.CanReset;
				return false;
			}
		}

		/// <summary>
		/// Gets the name of the category that the property belongs to.
		/// </summary>
		/// <value>The name of the category that the property belongs to.</value>
		public string Category {
			get {
				if (this.propertyDataAccessor != null)
					return this.propertyDataAccessor.Category;
				return string.Empty;
			}
		}

		/// <summary>
		/// Gets the <see cref="TypeConverter"/> used in conversion operations.
		/// </summary>
		/// <value>The <see cref="TypeConverter"/> used in conversion operations.</value>
		public TypeConverter Converter {
			get {
				if (this.propertyDataAccessor != null)
					return this.propertyDataAccessor.Converter;
				return null;
			}
		}

		/// <summary>
		/// Determines whether the property is limited to standard values.
		/// </summary>
		/// <value><see langword="true" /> if the property is limited to standard values; otherwise, <see langword="false" />.</value>
		public bool IsLimitedToStandardValues {
			get {
				if (this.propertyDataAccessor != null)
					return this.propertyDataAccessor.IsLimitedToStandardValues;
				return false;
			}
		}

		/// <summary>
		/// Determines whether the property can be merged including multiple selection.
		/// </summary>
		/// <value><see langword="true" /> if the property can be merged; otherwise, <see langword="false" />.</value>
		public bool IsMergable {
			get { return false; }
		}

		/// <summary>
		/// Determines whether the value associated with this object has been modified since instantiation.
		/// </summary>
		/// <value><see langword="true" /> if the value associated with this object has been modified; otherwise, <see langword="false" />.</value>
		public bool IsModified {
			get {
				if (this.propertyDataAccessor != null)
					return this.propertyDataAccessor.IsModified;
				return true;
			}
		}

		/// <summary>
		/// Gets a value that indicates whether this <see cref="IPropertyDataAccessor"/> is a read-only property.
		/// </summary>
		/// <value><see langword="true" /> if the property is read-only; otherwise, <see langword="false" />.</value>
		public bool IsReadOnly {
			get {
				if (this.propertyDataAccessor != null)
					return this.propertyDataAccessor.IsReadOnly;
				return false;
			}
		}

		/// <summary>
		/// Gets the <see cref="DataTemplate"/> for the name.
		/// </summary>
		/// <value>The <see cref="DataTemplate"/> for the name.</value>
		public DataTemplate NameTemplate {
			get {
				if (this.propertyDataAccessor != null)
					return this.propertyDataAccessor.NameTemplate;
				return null;
			}
		}

		/// <summary>
		/// Gets the resource key to use to search for templates.
		/// </summary>
		/// <value>The resource key to use to search for templates.</value>
		public object NameTemplateKey {
			get {
				if (this.propertyDataAccessor != null)
					return this.propertyDataAccessor.NameTemplateKey;
				return null;
			}
		}

		/// <summary>
		/// Gets a <see cref="DataTemplateSelector"/> to support more logic in selecting templates.
		/// </summary>
		/// <value>A <see cref="DataTemplateSelector"/> to support more logic in selecting templates.</value>
		public DataTemplateSelector NameTemplateSelector {
			get {
				if (this.propertyDataAccessor != null)
					return this.propertyDataAccessor.NameTemplateSelector;
				return null;
			}
		}

		/// <summary>
		/// Called after this instance is removed from the specified <see cref="IPropertyDataAccessor"/> parent.
		/// </summary>
		/// <param name="propertyDataAccessor">The parent <see cref="IPropertyDataAccessor"/> from which this instance was removed.</param>
		[SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes")]
		[SuppressMessage("Microsoft.Maintainability", "CA1500:VariableNamesShouldNotMatchFieldNames", MessageId = "propertyDataAccessor")]
		void IPropertyDataAccessor.OnRemoved(IPropertyDataAccessor propertyDataAccessor) {
			if (this.propertyDataAccessor != null)
				this.propertyDataAccessor.OnRemoved(propertyDataAccessor);
		}

		/// <summary>
		/// Gets the parent <see cref="IPropertyDataAccessor"/>, if any.
		/// </summary>
		/// <value>The parent <see cref="IPropertyDataAccessor"/>.</value>
		IPropertyDataAccessor IPropertyDataAccessor.Parent {
			get {
				if (this.propertyDataAccessor != null)
					return this.propertyDataAccessor.Parent;
				return null;
			}
		}

		/// <summary>
		/// Refreshes the <see cref="IPropertyDataAccessor"/> data.
		/// </summary>
		public void Refresh() {
			if (this.propertyDataAccessor != null)
				this.propertyDataAccessor.Refresh();
		}

		/// <summary>
		/// Removes the child element associated with this object from the array.
		/// </summary>
		public void Remove() {
			if (this.propertyDataAccessor != null)
				this.propertyDataAccessor.Remove();
		}

		/// <summary>
		/// Resets the value associated with this object.
		/// </summary>
		public void Reset() {
			if (this.propertyDataAccessor != null)
				this.propertyDataAccessor.Reset();
		}

		/// <summary>
		/// Gets an enumerable collection of standard values.
		/// </summary>
		/// <value>An enumerable collection of standard values.</value>
		public IEnumerable StandardValues {
			get {
				if (this.propertyDataAccessor != null)
					return this.propertyDataAccessor.StandardValues;
				return null;
			}
		}

		/// <summary>
		/// Gets a collection of standard values for strings.
		/// </summary>
		/// <value>A collection of standard values for strings.</value>
		public IEnumerable<string> StandardValuesAsStrings {
			get {
				if (this.propertyDataAccessor != null)
					return this.propertyDataAccessor.StandardValuesAsStrings;
				return null;
			}
		}

		/// <summary>
		/// Gets the target of the <see cref="IPropertyDataAccessor"/> object.
		/// </summary>
		/// <value>The target of the <see cref="IPropertyDataAccessor"/> object.</value>
		[SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes")]
		object IPropertyDataAccessor.Target {
			get {
				if (this.propertyDataAccessor != null)
					return this.propertyDataAccessor.Target;
				return null;
			}
		}

		/// <summary>
		/// Gets or sets the value associated with this <see cref="IPropertyDataAccessor"/> object.
		/// </summary>
		/// <value>The value.</value>
		public object Value {
			get {
				if (this.propertyDataAccessor != null)
					return this.propertyDataAccessor.Value;
				return null;
			}
			set {
				if (this.propertyDataAccessor != null) {
					this.propertyDataAccessor.Value = value;
					this.OnPropertyChanged("Value");
					this.OnPropertyChanged("ValueAsString");
				}
			}
		}

		/// <summary>
		/// Gets or sets the value associated with this <see cref="IPropertyDataAccessor"/> object.
		/// </summary>
		/// <value>The value.</value>
		public string ValueAsString {
			get {
				if (this.propertyDataAccessor != null)
					return this.propertyDataAccessor.ValueAsString;
				return null;
			}
			set {
				if (this.propertyDataAccessor != null) {
					this.propertyDataAccessor.ValueAsString = value;
					this.OnPropertyChanged("Value");
					this.OnPropertyChanged("ValueAsString");
				}
			}
		}

		/// <summary>
		/// Gets the name of the value associated with this <see cref="IPropertyDataAccessor"/> object.
		/// </summary>
		/// <value>The name of the value.</value>
		public string ValueName {
			get {
				if (this.propertyDataAccessor != null)
					return this.propertyDataAccessor.ValueName;
				return string.Empty;
			}
		}

		/// <summary>
		/// Gets an array of values for multiple selection scenarios.
		/// </summary>
		/// <value>An array of values for multiple selection scenarios.</value>
		public object[] Values {
			get {
				if (this.propertyDataAccessor != null)
					return this.propertyDataAccessor.Values;
				return null;
			}
		}

		/// <summary>
		/// Gets the <see cref="DataTemplate"/> for the value.
		/// </summary>
		/// <value>The <see cref="DataTemplate"/> for the value.</value>
		public DataTemplate ValueTemplate {
			get {
				if (this.propertyDataAccessor != null)
					return this.propertyDataAccessor.ValueTemplate;
				return null;
			}
		}

		/// <summary>
		/// Gets the resource key to use to search for templates.
		/// </summary>
		/// <value>The resource key to use to search for templates.</value>
		public object ValueTemplateKey {
			get {
				if (this.propertyDataAccessor != null)
					return this.propertyDataAccessor.ValueTemplateKey;
				return null;
			}
		}

		/// <summary>
		/// Gets a <see cref="DataTemplateSelector"/> to support more logic in selecting templates.
		/// </summary>
		/// <value>A <see cref="DataTemplateSelector"/> to support more logic in selecting templates.</value>
		public DataTemplateSelector ValueTemplateSelector {
			get {
				if (this.propertyDataAccessor != null)
					return this.propertyDataAccessor.ValueTemplateSelector;
				return null;
			}
		}

		/// <summary>
		/// Gets the type associated with this <see cref="IPropertyDataAccessor"/> object.
		/// </summary>
		/// <value>The type of the property.</value>
		public Type ValueType {
			get {
				if (this.propertyDataAccessor != null)
					return this.propertyDataAccessor.ValueType;
				return null;
			}
		}

		#endregion

		#region IServiceProvider

		/// <summary>
		/// Gets the service object of the specified type.
		/// </summary>
		[SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes")]
		object IServiceProvider.GetService(Type serviceType) {
			var serviceProvider = (this.categoryDataAccessor as IServiceProvider) ?? (this.categoryEditorDataAccessor as IServiceProvider) ?? (this.propertyDataAccessor as IServiceProvider);
			if (serviceProvider != null)
				return serviceProvider.GetService(serviceType);
			return null;
		}

		#endregion

		#region ITypeDescriptorContext Members

		/// <summary>
		/// Gets the container representing this TypeDescriptor request.
		/// </summary>
		[SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes")]
		IContainer ITypeDescriptorContext.Container {
			get {
				var typeDescriptorContext = (this.categoryDataAccessor as ITypeDescriptorContext) ?? (this.categoryEditorDataAccessor as ITypeDescriptorContext) ?? (this.propertyDataAccessor as ITypeDescriptorContext);
				if (typeDescriptorContext != null)
					return typeDescriptorContext.Container;
				return null;
			}
		}

		/// <summary>
		/// Gets the object that is connected with this type descriptor request.
		/// </summary>
		[SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes")]
		object ITypeDescriptorContext.Instance {
			get {
				var typeDescriptorContext = (this.categoryDataAccessor as ITypeDescriptorContext) ?? (this.categoryEditorDataAccessor as ITypeDescriptorContext) ?? (this.propertyDataAccessor as ITypeDescriptorContext);
				if (typeDescriptorContext != null)
					return typeDescriptorContext.Instance;
				return null;
			}
		}

		/// <summary>
		/// Raises the <see cref="IPropertyDataAccessor"/> ComponentChanged event.
		/// </summary>
		[SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes")]
		void ITypeDescriptorContext.OnComponentChanged() {
			var typeDescriptorContext = (this.categoryDataAccessor as ITypeDescriptorContext) ?? (this.categoryEditorDataAccessor as ITypeDescriptorContext) ?? (this.propertyDataAccessor as ITypeDescriptorContext);
			if (typeDescriptorContext != null)
				typeDescriptorContext.OnComponentChanged();
		}

		/// <summary>
		/// Raises the <see cref="IPropertyDataAccessor"/> ComponentChanging event.
		/// </summary>
		/// <returns><see langword="true" /> if the component can be changed; otherwise, <see langword="false" />.</returns>
		[SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes")]
		bool ITypeDescriptorContext.OnComponentChanging() {
			var typeDescriptorContext = (this.categoryDataAccessor as ITypeDescriptorContext) ?? (this.categoryEditorDataAccessor as ITypeDescriptorContext) ?? (this.propertyDataAccessor as ITypeDescriptorContext);
			if (typeDescriptorContext != null)
				return typeDescriptorContext.OnComponentChanging();
			return true;
		}

		/// <summary>
		/// Gets the current property value descriptor for this context.
		/// </summary>
		[SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes")]
		PropertyDescriptor ITypeDescriptorContext.PropertyDescriptor {
			get {
				var typeDescriptorContext = (this.categoryDataAccessor as ITypeDescriptorContext) ?? (this.categoryEditorDataAccessor as ITypeDescriptorContext) ?? (this.propertyDataAccessor as ITypeDescriptorContext);
				if (typeDescriptorContext != null)
					return typeDescriptorContext.PropertyDescriptor;
				return null;
			}
		}

		#endregion

		#region IWeakEventListener Members

		/// <summary>
		/// Receives a weak event.
		/// </summary>
		public bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e) {
			if (!this.Dispatcher.CheckAccess())
				return (bool)this.Dispatcher.Invoke(DispatcherPriority.Send, new Func<bool>(() => this.ReceiveWeakEvent(managerType, sender, e)));

			if (managerType == typeof(PropertyChangedEventManager)) {
				var propertyChangedEventArgs = e as PropertyChangedEventArgs;
				if (propertyChangedEventArgs == null) return true;

				if (propertyChangedEventArgs.PropertyName == "") {
					this.requiresUpdate = true;
					this.InvalidateAccessor();
				}
				this.OnPropertyChanged(propertyChangedEventArgs);
				return true;
			}
			else if (managerType == typeof(DataAccessorNotifierEventManager)) {
				var routedEventArgs = e as RoutedEventArgs;
				if (routedEventArgs == null) return true;

				routedEventArgs.Source = this;
				this.RaiseEvent(routedEventArgs);
				return true;
			}
			else
				return false;
		}

		#endregion

		/// <summary>
		/// Releases the data accessors of this item and of its generated child items.
		/// </summary>
		internal void ClearDataAccessors() {
			for (var index = 0; index < this.Items.Count; index++) {
				var item = this.ItemContainerGenerator.ContainerFromIndex(index) as PropertyGridDataAccessorItem;
				if (item == null) continue;
				item.ClearDataAccessors();
			}
			this.UpdateItemsSource(null);
		}

		#region OnAreAttachedPropertiesBrowsableChanged

		private static object OnCoerceAreAttachedPropertiesBrowsable(DependencyObject dependencyObject, object e) {
			var item = dependencyObject as PropertyGridDataAccessorItem;
			if ((item == null) || (item.PropertyGeneratorMetadata == null)) return e;

			var valueSource = DependencyPropertyHelper.GetValueSource(item, PropertyGrid.AreAttachedPropertiesBrowsableProperty);
			if (valueSource.BaseValueSource == BaseValueSource.Default)
				return item.PropertyGeneratorMetadata.AreAttachedPropertiesBrowsable;

			return e;
		}

		private static void OnAreAttachedPropertiesBrowsableChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e) {
			var item = (PropertyGridDataAccessorItem)dependencyObject;
			item.requiresUpdate = true;
			item.InvalidateAccessor();
		}

		#endregion

		#region OnAreInheritedPropertiesBrowsableChanged

		private static object OnCoerceAreInheritedPropertiesBrowsable(DependencyObject dependencyObject, object e) {
			var item = dependencyObject as PropertyGridDataAccessorItem;
			if ((item == null) || (item.PropertyGeneratorMetadata == null)) return e;

			var valueSource = DependencyPropertyHelper.GetValueSource(item, PropertyGrid.AreInheritedPropertiesBrowsableProperty);
			if (valueSource.BaseValueSource == BaseValueSource.Default)
				return item.PropertyGeneratorMetadata.AreInheritedPropertiesBrowsable;

			return e;
		}

		private static void OnAreInheritedPropertiesBrowsableChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e) {
			var item = (PropertyGridDataAccessorItem)dependencyObject;
			item.requiresUpdate = true;
			item.InvalidateAccessor();
		}

		#endregion

		#region OnAreSortDescriptionsInheritedChanged

		private static void OnAreSortDescriptionsInheritedChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e) {
			var item = (PropertyGridDataAccessorItem)dependencyObject;
			item.PrepareSortDescriptions();
		}

		#endregion

		#region OnBrowsableAttributesChanged

		private static object OnCoerceBrowsableAttributes(DependencyObject dependencyObject, object e) {
			var item = dependencyObject as PropertyGridDataAccessorItem;
			if ((item == null) || (item.PropertyGeneratorMetadata == null)) return e;

			var valueSource = DependencyPropertyHelper.GetValueSource(item, PropertyGrid.BrowsableAttributesProperty);
			if (valueSource.BaseValueSource == BaseValueSource.Default)
				return item.PropertyGeneratorMetadata.BrowsableAttributes;

			return e;
		}

		private static void OnBrowsableAttributesChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e) {
			var item = (PropertyGridDataAccessorItem)dependencyObject;
			item.requiresUpdate = true;
			item.InvalidateAccessor();
		}

		#endregion

		#region OnCollectionDisplayModeChanged

		private static object OnCoerceCollectionDisplayMode(DependencyObject dependencyObject, object e) {
			var item = dependencyObject as PropertyGridDataAccessorItem;
			if ((item == null) || (item.PropertyGeneratorMetadata == null)) return e;

			var valueSource = DependencyPropertyHelper.GetValueSource(item, PropertyGrid.CollectionDisplayModeProperty);
			if (valueSource.BaseValueSource == BaseValueSource.Default)
				return item.PropertyGeneratorMetadata.CollectionDisplayMode;

			return e;
		}

		private static void OnCollectionDisplayModeChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e) {
			var item = dependencyObject as PropertyGridDataAccessorItem;
			if (item == null) return;
			item.requiresUpdate = true;
			item.InvalidateAccessor();
		}

		#endregion

		#region OnDataFactoryChanged

		private static object OnCoerceDataFactory(DependencyObject dependencyObject, object e) {
			var item = dependencyObject as PropertyGridDataAccessorItem;
			if ((item == null) || (item.PropertyGeneratorMetadata == null)) return e;

			var valueSource = DependencyPropertyHelper.GetValueSource(item, PropertyGrid.DataFactoryProperty);
			if (valueSource.BaseValueSource == BaseValueSource.Default)
				return item.PropertyGeneratorMetadata.DataFactory;

			return e;
		}

		private static void OnDataFactoryChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e) {
			var item = dependencyObject as PropertyGridDataAccessorItem;
			if (item == null) return;
			item.requiresUpdate = true;
			item.InvalidateAccessor();
		}

		#endregion

		#region OnDataContextChanged

		private static void OnDataContextChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e) {
			var item = (PropertyGridDataAccessorItem)dependencyObject;

			if (item.categoryDataAccessor is IDataAccessorNotifier)
				DataAccessorNotifierEventManager.RemoveListener((IDataAccessorNotifier)item.categoryDataAccessor, item);

			if (item.categoryEditorDataAccessor is IDataAccessorNotifier)
				DataAccessorNotifierEventManager.RemoveListener((IDataAccessorNotifier)item.categoryEditorDataAccessor, item);

			if (item.propertyDataAccessor is IDataAccessorNotifier)
				DataAccessorNotifierEventManager.RemoveListener((IDataAccessorNotifier)item.propertyDataAccessor, item);

			if (item.propertyDataAccessor is INotifyPropertyChanged)
				PropertyChangedEventManager.RemoveListener((INotifyPropertyChanged)item.propertyDataAccessor, item, string.Empty);

			item.categoryDataAccessor = null;
			item.categoryEditorDataAccessor = null;
			item.propertyDataAccessor = null;

			item.categoryDataAccessor = item.DataContext as ICategoryDataAccessor;

			if (item.categoryDataAccessor == null)
				item.categoryEditorDataAccessor = item.DataContext as ICategoryEditorDataAccessor;

			if ((item.categoryDataAccessor == null) && (item.categoryEditorDataAccessor == null))
				item.propertyDataAccessor = item.DataContext as IPropertyDataAccessor;

			if (item.categoryDataAccessor != null) {
				item.DataAccessorType = DataAccessorType.Category;

				if (item.categoryDataAccessor is IDataAccessorNotifier)
					DataAccessorNotifierEventManager.AddListener((IDataAccessorNotifier)item.categoryDataAccessor, item);
			}
			else if (item.categoryEditorDataAccessor != null) {
				item.DataAccessorType = DataAccessorType.CategoryEditor;

				if (item.categoryEditorDataAccessor is IDataAccessorNotifier)
					DataAccessorNotifierEventManager.AddListener((IDataAccessorNotifier)item.categoryEditorDataAccessor, item);
			}
			else if (item.propertyDataAccessor != null) {
				item.DataAccessorType = DataAccessorType.Property;

				if (item.propertyDataAccessor is IDataAccessorNotifier)
					DataAccessorNotifierEventManager.AddListener((IDataAccessorNotifier)item.propertyDataAccessor, item);

				if (item.propertyDataAccessor is INotifyPropertyChanged)
					PropertyChangedEventManager.AddListener((INotifyPropertyChanged)item.propertyDataAccessor, item, string.Empty);
			}
			else {
				item.DataAccessorType = DataAccessorType.None;
			}

			item.requiresUpdate = true;
			item.InvalidateAccessor();
		}
		
		#endregion

		#region OnPropertyExpandabilityChanged
		
		private static object OnCoercePropertyExpandability(DependencyObject dependencyObject, object e) {
			var item = dependencyObject as PropertyGridDataAccessorItem;
			if ((item == null) || (item.PropertyGeneratorMetadata == null)) return e;

			var valueSource = DependencyPropertyHelper.GetValueSource(item, PropertyGrid.PropertyExpandabilityProperty);
			if (valueSource.BaseValueSource == BaseValueSource.Default)
				return item.PropertyGeneratorMetadata.PropertyExpandability;

			return e;
		}

		private static void OnPropertyExpandabilityChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e) {
			var item = dependencyObject as PropertyGridDataAccessorItem;
			if (item == null) return;
			item.requiresUpdate = true;
			item.InvalidateAccessor();
		}

		#endregion

		#region OnSortComparerChanged

		private static void OnSortComparerChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e) {
			var item = dependencyObject as PropertyGridDataAccessorItem;
			if (item != null)
				item.PrepareSortDescriptions();
		}

		#endregion

		private DataFactoryOptions CreateDataFactoryOptions() {
			return new DataFactoryOptions {
				AreAttachedPropertiesBrowsable = this.AreAttachedPropertiesBrowsable,
				AreInheritedPropertiesBrowsable = this.AreInheritedPropertiesBrowsable,
				BrowsableAttributes = this.BrowsableAttributes.ToArray(),
				CollectionDisplayMode = this.CollectionDisplayMode,
				ParentAccessor = this,
				PropertyExpandability = this.PropertyExpandability
			};
		}

		/// <summary>
		/// Gets or sets the header container element of the template.
		/// </summary>
		private UIElement HeaderContainer { get; set; }

		/// <summary>
		/// Gets or sets the <see cref="PropertyGeneratorMetadata"/>.
		/// </summary>
		internal PropertyGeneratorMetadata PropertyGeneratorMetadata {
			get { return this.propertyGeneratorMetadata; }
			set {
				if (this.propertyGeneratorMetadata == value) return;
				this.propertyGeneratorMetadata = value;
				this.CoerceValue(PropertyGrid.AreAttachedPropertiesBrowsableProperty);
				this.CoerceValue(PropertyGrid.AreInheritedPropertiesBrowsableProperty);
				this.CoerceValue(PropertyGrid.BrowsableAttributesProperty);
				this.CoerceValue(PropertyGrid.CollectionDisplayModeProperty);
				this.CoerceValue(PropertyGrid.DataFactoryProperty);
				this.CoerceValue(PropertyGrid.PropertyExpandabilityProperty);
			}
		}

		/// <summary>
		/// Gets the owner <see cref="PropertyGrid"/>.
		/// </summary>
		private PropertyGrid PropertyGrid {
			get { return VisualTreeHelperExtended.GetAncestor(this, typeof(PropertyGrid)) as PropertyGrid; }
		}

		private void SetItemsSource(object accessors) {
			
			if (accessors == null)
				this.ClearValue(ItemsControl.ItemsSourceProperty);
			else {
				var itemsSourceBinding = new Binding();
				itemsSourceBinding.Source = accessors;
				this.SetBinding(ItemsControl.ItemsSourceProperty, itemsSourceBinding);
			}
		}

		private void PrepareSortDescriptions() {
			if (this.collectionViewSource == null) return;

			using (this.collectionViewSource.DeferRefresh()) {
				if (this.SortComparer != null) {
					this.collectionViewSource.CustomSort = this.SortComparer;
				}
				else {
					this.collectionViewSource.SortDescriptions.Clear();

					if (this.AreSortDescriptionsInherited) {
						var propertyGrid = this.PropertyGrid;
						if (propertyGrid != null) {
							using (var enumerator = propertyGrid.SortDescriptions.GetEnumerator())
								while (enumerator.MoveNext()) {
									var sortDescription = enumerator.Current;
									this.collectionViewSource.SortDescriptions.Add(sortDescription);
								}
						}
					}

					if (this.sortDescriptionCollection != null) {
						using (var enumerator = this.sortDescriptionCollection.GetEnumerator())
							while (enumerator.MoveNext()) {
								var sortDescription = enumerator.Current;
								this.collectionViewSource.SortDescriptions.Add(sortDescription);
							}
					}
				}
			}
		}

		private void PrepareStateForSelection() {
			var isKeyboardFocused = this.IsKeyboardFocused;
			if ((!isKeyboardFocused) && (this.HeaderContainer != null))
				isKeyboardFocused = this.HeaderContainer.IsKeyboardFocusWithin;

			this.IsKeyboardFocusWithinHeader = isKeyboardFocused;

			if (isKeyboardFocused && !this.IsSelected)
				this.IsSelected = true;
		}

		private void InvalidateAccessor() {
			this.InvalidateAccessor(false);
		}

		internal void InvalidateAccessor(bool sync) {
			if (!sync) {
				if ((!this.IsLoaded) || (!this.requiresUpdate))
					return;
			}

			this.requiresUpdate = false;

			// If this is a property
			if (this.DataAccessorType == DataAccessorType.Property) {
				var updateItemsSourceData = new UpdateItemsSourceData {
					DataFactory = this.DataFactory,
					DataFactoryOptions = this.CreateDataFactoryOptions(),
					State = this.Values
				};

				if (this.IsAsynchronous)
					ThreadPool.QueueUserWorkItem(new WaitCallback(this.UpdateItemsSource), updateItemsSourceData);
				else
					this.UpdateItemsSource(updateItemsSourceData);
			}
			// If this is a category
			else if (this.DataAccessorType == DataAccessorType.Category) {
				this.UpdateItemsSource(this.Accessors);
			}
			else {
				this.UpdateItemsSource(null);
			}
		}

		private void UpdateItemsSource(object state) {
			IList<IDataAccessor> synchronousDataAccessors = null;

			if (state != null) {
				synchronousDataAccessors = state as IList<IDataAccessor>;
				if ((synchronousDataAccessors == null) && (state is UpdateItemsSourceData)) {
					var updateItemsSourceData = (UpdateItemsSourceData)state;
					if (updateItemsSourceData.DataFactory != null)
						synchronousDataAccessors = updateItemsSourceData.DataFactory.GetDataAccessors(updateItemsSourceData.State, updateItemsSourceData.DataFactoryOptions);
				}
			}

			Action<IList<IDataAccessor>> action = this.InvalidateAccessorSynchronously;
			if (this.Dispatcher.CheckAccess())
				action(synchronousDataAccessors);
			else
				this.Dispatcher.BeginInvoke(DispatcherPriority.DataBind, action, synchronousDataAccessors);
		}

		private void InvalidateAccessorSynchronously(IList<IDataAccessor> dataAccessors) {
			if (this.collectionViewSource != null) {
				this.collectionViewSource.Dispose();
				this.collectionViewSource = null;
			}

			if (dataAccessors != null) {
				this.collectionViewSource = new DisposableListCollectionView((IList)dataAccessors);
				using (this.collectionViewSource.DeferRefresh()) {
					this.collectionViewSource.Filter = this.AccessorFilter;
					this.PrepareSortDescriptions();
				}
			}

			this.SetItemsSource(this.collectionViewSource);
		}

		private bool AccessorFilter(object item) {
			var accessor = item as IDataAccessor;
			if (accessor == null)
				return true;

			var dataFilter = this.DataFilter;
			if (this.AreEmptyAccessorsFiltered)
				dataFilter = new EmptyAccessorFilterGroup(false) { DataFilter = dataFilter };
			else if (dataFilter == null)
				return true;
			return !(dataFilter.Filter(accessor));
		}

		#region Coercion Caching

		protected bool AreAttachedPropertiesBrowsable {
			get { return PropertyGrid.GetAreAttachedPropertiesBrowsable(this); }
		}

		protected bool AreEmptyAccessorsFiltered {
			get { return PropertyGrid.GetAreEmptyAccessorsFiltered(this); }
		}

		protected bool AreInheritedPropertiesBrowsable {
			get { return PropertyGrid.GetAreInheritedPropertiesBrowsable(this); }
		}

		protected IEnumerable<Attribute> BrowsableAttributes {
			get { return PropertyGrid.GetBrowsableAttributes(this); }
		}

		protected PropertyGridCollectionDisplayMode CollectionDisplayMode {
			get { return PropertyGrid.GetCollectionDisplayMode(this); }
		}

		protected IDataFactory DataFactory {
			get { return PropertyGrid.GetDataFactory(this); }
		}

		protected IDataFilter DataFilter {
			get { return PropertyGrid.GetDataFilter(this); }
		}

		protected bool IsAsynchronous {
			get { return PropertyGrid.GetIsAsynchronous(this); }
		}

		protected PropertyGridPropertyExpandability PropertyExpandability {
			get { return PropertyGrid.GetPropertyExpandability(this); }
		}

		#endregion

		#region TemplatedParent Overrides

		/// <summary>
		/// When overridden in a derived class, is invoked whenever application code or internal processes (such as a rebuilding layout pass) call <see cref="M:System.Windows.Controls.Control.ApplyTemplate"/>. In simplest terms, this means the method is called just before a UI element displays in an application. For more information, see Remarks.
		/// </summary>
		public override void OnApplyTemplate() {
			base.OnApplyTemplate();
			this.HeaderContainer = this.GetTemplateChild(HeaderContainerPartName) as UIElement;
			if (this.HeaderContainer != null) {
				this.HeaderContainer.IsKeyboardFocusWithinChanged += this.HeaderContainer_IsKeyboardFocusWithinChanged;
				this.HeaderContainer.PreviewMouseRightButtonDown += this.OnHeaderContainerPreviewMouseRightButtonDown;
				this.PrepareStateForSelection();
			}
		}

		/// <summary>
		/// Called before the <see cref="E:System.Windows.Controls.Control.ContextMenuOpening"/> event occurs.
		/// </summary>
		/// <param name="e">The data for the event.</param>
		protected override void OnContextMenuOpening(ContextMenuEventArgs e) {
			var propertyGrid = this.PropertyGrid;

			if (PropertyGrid.GetIsItemDefaultContextMenuEnabled(this)) {
				var contextMenu = new ContextMenu();
				var menuItem = new MenuItem();
				menuItem.Command = PropertyGrid.ResetPropertyValueCommand;
				menuItem.CommandParameter = this;
				contextMenu.Items.Add(menuItem);
				contextMenu.Items.Add(new Separator());
				menuItem = new MenuItem();
				menuItem.Command = PropertyGrid.ToggleSummaryVisibilityCommand;

				// Create the binding for the IsChecked property
				if (propertyGrid != null) {
					var binding = new Binding("IsSummaryVisible");
					binding.Source = propertyGrid;
					menuItem.SetBinding(MenuItem.IsCheckedProperty, binding);
				}

				contextMenu.Items.Add(menuItem);
				this.ContextMenu = contextMenu;
			}
			else
				this.ContextMenu = null;

			if (propertyGrid != null)
				propertyGrid.OnItemContextMenuOpening(this, e);

			base.OnContextMenuOpening(e);
		}

		/// <summary>
		/// Called when the <see cref="UIElement.IsKeyboardFocused"/> property changes.
		/// </summary>
		protected override void OnIsKeyboardFocusedChanged(DependencyPropertyChangedEventArgs e) {
			this.PrepareStateForSelection();

			base.OnIsKeyboardFocusedChanged(e);
		}

		/// <summary>
		/// Called before the <see cref="E:System.Windows.UIElement.KeyDown"/> event occurs.
		/// </summary>
		/// <param name="e">The data for the event.</param>
		protected override void OnKeyDown(KeyEventArgs e) {
			if (e == null) throw new ArgumentNullException("e");
			if (!e.Handled) {
				switch (e.Key) {
					case Key.Add:
					case Key.Subtract:
						return;
				}
			}

			base.OnKeyDown(e);
		}

		/// <summary>
		/// Invoked when an unhandled PreviewTextInput attached event reaches an element in its route that is derived from this class. Implement this method to add class handling for this event.
		/// </summary>
		/// <remarks>This customized version tries to send focus to a descendant that accepts input.</remarks>
		protected override void OnPreviewTextInput(TextCompositionEventArgs e) {
			base.OnPreviewTextInput(e);

			if (!this.IsKeyboardFocused)
				return;

			if (this.DataAccessorType != DataAccessorType.Property)
				return;

			if (PropertyGrid.TextInputFocusDelegates.Count == 0)
				return;

			var headerContainer = this.HeaderContainer;
			if (headerContainer == null)
				return;

			var focusableChild = VisualTreeHelperExtended.GetFirstFocusableDescendant(headerContainer);
			if (focusableChild == null)
				return;

			if (focusableChild.IsKeyboardFocusWithin)
				return;

			var propertyGrid = this.PropertyGrid;
			if (propertyGrid == null)
				return;

			// Lookup the text input focus delegate
			Action<UIElement, TextCompositionEventArgs> delegate_ = null;
			var type = focusableChild.GetType();
			while (type != null) {
				if (PropertyGrid.TextInputFocusDelegates.TryGetValue(type, out delegate_))
					break;
				type = type.BaseType;
			}

			if (delegate_ == null)
				return;

			// Invoke the text input focus delegate
			delegate_(focusableChild, e);
		}

		/// <summary>
		/// Raises the <see cref="PropertyChanged"/> event.
		/// </summary>
		protected virtual void OnPropertyChanged(PropertyChangedEventArgs e) {
			var handler = this.PropertyChanged;
			if (handler != null)
				handler(this, e);
		}

		/// <summary>
		/// Called when the <see cref="Control.Template"/> property changes.
		/// </summary>
		protected override void OnTemplateChanged(ControlTemplate oldTemplate, ControlTemplate newTemplate) {
			base.OnTemplateChanged(oldTemplate, newTemplate);

			if (this.HeaderContainer != null) {
				this.HeaderContainer.IsKeyboardFocusWithinChanged -= this.HeaderContainer_IsKeyboardFocusWithinChanged;
				this.HeaderContainer.PreviewMouseRightButtonDown -= this.OnHeaderContainerPreviewMouseRightButtonDown;
				this.HeaderContainer = null;
			}
		}

		/// <summary>
		/// Invoked when the parent of this element in the visual tree is changed.
		/// </summary>
		/// <param name="oldParent">The old parent element.</param>
		protected override void OnVisualParentChanged(DependencyObject oldParent) {
			this.UpdateCategoryDepth();
			this.UpdateSubPropertyDepth();
			base.OnVisualParentChanged(oldParent);
		}

		/// <summary>
		/// Creates or identifies the element used to display a specified item.
		/// </summary>
		/// <returns>A new <see cref="PropertyGridDataAccessorItem"/>.</returns>
		protected override DependencyObject GetContainerForItemOverride() {
			return new PropertyGridDataAccessorItem();
		}

		/// <summary>
		/// Determines if the specified item is (or is eligible to be) its own container.
		/// </summary>
		/// <param name="item">The item to check.</param>
		/// <returns><see langword="true" /> if the item is a <see cref="PropertyGridDataAccessorItem"/>; otherwise, <see langword="false" />.</returns>
		protected override bool IsItemItsOwnContainerOverride(object item) {
			return (item is PropertyGridDataAccessorItem);
		}

		/// <summary>
		/// Prepares the specified element to display the specified item.
		/// </summary>
		protected override void PrepareContainerForItemOverride(DependencyObject element, object item) {
			var container = element as PropertyGridDataAccessorItem;
			if (container != null) {
				if ((DependencyPropertyHelper.GetValueSource(this, PropertyGrid.AreAttachedPropertiesBrowsableProperty).BaseValueSource == BaseValueSource.Default) &&
					(DependencyPropertyHelper.GetValueSource(this, PropertyGrid.AreInheritedPropertiesBrowsableProperty).BaseValueSource == BaseValueSource.Default) &&
					(DependencyPropertyHelper.GetValueSource(this, PropertyGrid.BrowsableAttributesProperty).BaseValueSource == BaseValueSource.Default) &&
					(DependencyPropertyHelper.GetValueSource(this, PropertyGrid.CollectionDisplayModeProperty).BaseValueSource == BaseValueSource.Default) &&
					(DependencyPropertyHelper.GetValueSource(this, PropertyGrid.DataFactoryProperty).BaseValueSource == BaseValueSource.Default) &&
					(DependencyPropertyHelper.GetValueSource(this, PropertyGrid.PropertyExpandabilityProperty).BaseValueSource == BaseValueSource.Default)) {
					container.PropertyGeneratorMetadata = this.PropertyGeneratorMetadata;
				}
				else {
					container.PropertyGeneratorMetadata = new PropertyGeneratorMetadata {
						AreAttachedPropertiesBrowsable = this.AreAttachedPropertiesBrowsable,
						AreInheritedPropertiesBrowsable = this.AreInheritedPropertiesBrowsable,
						BrowsableAttributes = this.BrowsableAttributes,
						CollectionDisplayMode = this.CollectionDisplayMode,
						DataFactory = this.DataFactory,
						PropertyExpandability = this.PropertyExpandability,
					};
				}

				container.InvalidateAccessor(true);
			}
			
			base.PrepareContainerForItemOverride(element, item);
		}

		/// <summary>
		/// Clears the container for item override.
		/// </summary>
		/// <param name="element">The element.</param>
		/// <param name="item">The item.</param>
		protected override void ClearContainerForItemOverride(DependencyObject element, object item) {
			if ((item != element) && (element is PropertyGridDataAccessorItem)) {
				var container = (PropertyGridDataAccessorItem)element;
				container.ClearDataAccessors();
			}
			base.ClearContainerForItemOverride(element, item);
		}

		#endregion

		#region DependencyProperty Additions

		/// <summary>
		/// Gets the depth of this item's parent <see cref="Primitives.DataAccessorType.Category"/> items in the item tree.
		/// </summary>
		/// <value>The depth of this item's parent <see cref="PropertyGridDataAccessorItem"/> items with the <see cref="DataAccessorType"/> set to <see cref="Primitives.DataAccessorType.Category"/> in the item tree.</value>
		public int CategoryDepth {
			get { return (int)this.GetValue(CategoryDepthProperty); }
			protected set { this.SetValue(CategoryDepthPropertyKey, value); }
		}

		/// <summary>
		/// Gets or sets the indentation width of items at every <see cref="CategoryDepth"/> level.
		/// </summary>
		/// <value>The indentation width of items at every <see cref="CategoryDepth"/> level.</value>
		public double CategoryIndentationWidth {
			get { return (double)this.GetValue(CategoryIndentationWidthProperty); }
			set { this.SetValue(CategoryIndentationWidthProperty, value); }
		}

		/// <summary>
		/// Gets the <see cref="Primitives.DataAccessorType"/> of this <see cref="PropertyGridDataAccessorItem"/>.
		/// </summary>
		/// <value>The <see cref="Primitives.DataAccessorType"/> of this <see cref="PropertyGridDataAccessorItem"/>.</value>
		public DataAccessorType DataAccessorType {
			get { return (DataAccessorType)this.GetValue(DataAccessorTypeProperty); }
			protected set { this.SetValue(DataAccessorTypePropertyKey, value); }
		}

		/// <summary>
		/// Gets or sets a value indicating whether <see cref="IDataAccessor"/> elements with the <see cref="Primitives.DataAccessorType.Category"/> <see cref="DataAccessorType"/> should have their <see cref="SortDescriptions"/> inherited.
		/// </summary>
		/// <value><see langword="true" /> if the <see cref="SortDescriptions"/> for <see cref="IDataAccessor"/> elements with the <see cref="Primitives.DataAccessorType.Category"/> <see cref="DataAccessorType"/> are inherited; otherwise, <see langword="false" />.</value>
		public bool AreSortDescriptionsInherited {
			get { return (bool)this.GetValue(AreSortDescriptionsInheritedProperty); }
			set { this.SetValue(AreSortDescriptionsInheritedProperty, value); }
		}


		/// <summary>
		/// Gets or sets the visibility of this item when it otherwise would be collapsed.
		/// </summary>
		/// <value>The visibility of this item, when it would be collapsed.</value>
		public Visibility CollapsedVisibility {
			get { return (Visibility)this.GetValue(CollapsedVisibilityProperty); }
			set { this.SetValue(CollapsedVisibilityProperty, value); }
		}

		/// <summary>
		/// Gets a value indicating whether the item has keyboard focus within its header container.
		/// </summary>
		/// <value><see langword="true" /> if the item has keyboard focus within its header container; otherwise, <see langword="false" />.</value>
		public bool IsKeyboardFocusWithinHeader {
			get { return (bool)this.GetValue(IsKeyboardFocusWithinHeaderProperty); }
			protected set { this.SetValue(IsKeyboardFocusWithinHeaderPropertyKey, value); }
		}

		/// <summary>
		/// Gets or sets the <see cref="IComparer"/> used to sort the child items.
		/// </summary>
		/// <value>The <see cref="IComparer"/> used to sort the child items.</value>
		public IComparer SortComparer {
			get { return (IComparer)this.GetValue(SortComparerProperty); }
			set { this.SetValue(SortComparerProperty, value); }
		}

		/// <summary>
		/// Gets the collection of <see cref="SortDescription"/> objects used to sort the child items.
		/// </summary>
		/// <value>The collection of <see cref="SortDescription"/> objects used to sort the child items.</value>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public SortDescriptionCollection SortDescriptions {
			get {
				if (this.sortDescriptionCollection == null) {
					this.sortDescriptionCollection = new SortDescriptionCollection();
					((INotifyCollectionChanged)this.sortDescriptionCollection).CollectionChanged += this.OnSortDescriptionsCollectionChanged;
				}
				return this.sortDescriptionCollection;
			}
		}

		/// <summary>
		/// Gets the depth of this item's parent <see cref="Primitives.DataAccessorType.Property"/> items in the item tree.
		/// </summary>
		/// <value>The depth of this item's parent <see cref="PropertyGridDataAccessorItem"/> items with the <see cref="DataAccessorType"/> set to <see cref="Primitives.DataAccessorType.Property"/> in the item tree.</value>
		public int SubPropertyDepth {
			get { return (int)this.GetValue(SubPropertyDepthProperty); }
			protected set { this.SetValue(SubPropertyDepthPropertyKey, value); }
		}

		/// <summary>
		/// Gets or sets the indentation width of items at every <see cref="SubPropertyDepth"/> level.
		/// </summary>
		/// <value>The indentation width of items at every <see cref="SubPropertyDepth"/> level.</value>
		public double SubPropertyIndentationWidth {
			get { return (double)this.GetValue(SubPropertyIndentationWidthProperty); }
			set { this.SetValue(SubPropertyIndentationWidthProperty, value); }
		}

		#endregion

		#region Protected Routines

		/// <summary>
		/// Updates the depth of the <see cref="CategoryDepth"/> property.
		/// </summary>
		protected virtual void UpdateCategoryDepth() {
			var containerParent = VisualTreeHelperExtended.GetAncestor(this, typeof(PropertyGridDataAccessorItem)) as PropertyGridDataAccessorItem;
			if (containerParent == null) {
				this.ClearValue(CategoryDepthPropertyKey);
				return;
			}

			if (this.DataAccessorType == DataAccessorType.Category)
				this.CategoryDepth = containerParent.CategoryDepth + 1;
			else
				this.CategoryDepth = containerParent.CategoryDepth;
		}

		/// <summary>
		/// Updates the depth of the <see cref="SubPropertyDepth"/> property.
		/// </summary>
		protected virtual void UpdateSubPropertyDepth() {
			if (this.DataAccessorType != DataAccessorType.Property) {
				this.ClearValue(SubPropertyDepthPropertyKey);
				return;
			}

			var containerParent = VisualTreeHelperExtended.GetAncestor(this, typeof(PropertyGridDataAccessorItem)) as PropertyGridDataAccessorItem;
			if ((containerParent == null) ||
				(containerParent.DataAccessorType != DataAccessorType.Property))
				return;

			this.SubPropertyDepth = containerParent.SubPropertyDepth + 1;
		}

		#endregion

		#region Private Event Handlers

		/// <summary>
		/// Is called when the <see cref="UIElement.IsKeyboardFocusWithin"/> property changes.
		/// </summary>
		private void HeaderContainer_IsKeyboardFocusWithinChanged(object sender, DependencyPropertyChangedEventArgs e) {
			this.PrepareStateForSelection();
		}

		/// <summary>
		/// Raised when an unhandled PreviewMouseRightButtonDown routed event reaches an element in its route that is derived from this class. Implement this method to add class handling for this event.
		/// </summary>
		/// <param name="e">The data for the event.</param>
		private void OnHeaderContainerPreviewMouseRightButtonDown(object sender, MouseButtonEventArgs e) {
			if (!this.HeaderContainer.IsKeyboardFocusWithin)
				this.Focus();
		}

		/// <summary>
		/// Is called when this item is loaded.
		/// </summary>
		private void OnLoaded(object sender, RoutedEventArgs e) {
			this.InvalidateAccessor();
		}

		private void OnPropertyChanged(string propertyName) {
			this.OnPropertyChanged(new PropertyChangedEventArgs(propertyName));
		}

		private void OnPropertyDataAccessorPropertyChanged(object sender, PropertyChangedEventArgs e) {
			this.OnPropertyChanged(e);
		}

		private void OnSortDescriptionsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e) {
			this.PrepareSortDescriptions();
		}

		#endregion

		#region Private Structs
		
		private struct UpdateItemsSourceData {

			public IDataFactory DataFactory;
			public DataFactoryOptions DataFactoryOptions;
			public object[] State;

		}

		#endregion

	}
}
