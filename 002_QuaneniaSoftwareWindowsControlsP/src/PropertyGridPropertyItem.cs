/*
 * Holds one value for a WPF property grid as dependency properties and exposes it through
 * IPropertyDataAccessor. Any attempt to set Value first passes through CoerceValue, where Notify
 * handlers may replace the incoming value. OnValueChanged then re-coerces the derived properties
 * and raises a changed notification. CanReset, IsModified, IsLimitedToStandardValues,
 * StandardValues, ValueName, ValueType and DisplayName keep any non-null value set on them;
 * otherwise their coerce callbacks compute a fallback from Value, DefaultValue, ValueType, the
 * Value binding or a TypeConverter. Strings convert to and from Value through the converter of
 * Value's runtime type, or of ValueType when Value is null. The CODE_ANALYSIS symbol keeps the
 * conditional SuppressMessage attributes in the build.
 */
#define CODE_ANALYSIS

using QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;
using QuaneniaSoftware.Windows.Controls.PropertyGrid;
using System.Windows.Threading;

namespace QuaneniaSoftware.Windows.Controls.PropertyGrid {
#region PropertyGridPropertyItem

/// <summary>
/// Represents a property grid item that holds a single value.
/// </summary>
public class PropertyGridPropertyItem : PropertyGridItem, IDataAccessorNotifier, IPropertyDataAccessor {

	// Dependency Properties
	[
		SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline")
	]
	static PropertyGridPropertyItem() {
		// The nullable bool properties use null to mean "compute it": a null base value lets the
		// coerce callback derive the effective value. That value is only recalculated when
		// CoerceValue is called on the property, as the change callbacks below do.
		CanResetProperty = DependencyProperty.Register("CanReset", typeof(bool?), typeof(PropertyGridPropertyItem), new FrameworkPropertyMetadata(null, new PropertyChangedCallback(OnCanResetChanged), new CoerceValueCallback(CoerceCanReset)));
		CategoryProperty = DependencyProperty.Register("Category", typeof(string), typeof(PropertyGridPropertyItem), new FrameworkPropertyMetadata(null));
		DefaultValueProperty = DependencyProperty.Register("DefaultValue", typeof(object), typeof(PropertyGridPropertyItem), new FrameworkPropertyMetadata(null, OnDefaultValueChanged));
		IsLimitedToStandardValuesProperty = DependencyProperty.Register("IsLimitedToStandardValues", typeof(bool?), typeof(PropertyGridPropertyItem), new FrameworkPropertyMetadata(null, OnIsLimitedToStandardValuesChanged, new CoerceValueCallback(CoerceIsLimitedToStandardValues)));
		IsModifiedProperty = DependencyProperty.Register("IsModified", typeof(bool?), typeof(PropertyGridPropertyItem), new FrameworkPropertyMetadata(null, OnIsModifiedChanged, new CoerceValueCallback(CoerceIsModified)));
		IsReadOnlyProperty = DependencyProperty.Register("IsReadOnly", typeof(bool), typeof(PropertyGridPropertyItem), new FrameworkPropertyMetadata(false, OnIsReadOnlyChanged));
		NameTemplateProperty = DependencyProperty.Register("NameTemplate", typeof(DataTemplate), typeof(PropertyGridPropertyItem), new FrameworkPropertyMetadata(null));
		NameTemplateSelectorProperty = DependencyProperty.Register("NameTemplateSelector", typeof(DataTemplateSelector), typeof(PropertyGridPropertyItem), new FrameworkPropertyMetadata(null));
		StandardValuesProperty = DependencyProperty.Register("StandardValues", typeof(IEnumerable), typeof(PropertyGridPropertyItem), new FrameworkPropertyMetadata(null, new PropertyChangedCallback(OnStandardValuesChanged), new CoerceValueCallback(CoerceStandardValues)));
		// Value binds two-way by default, so edits flow back to the bound source. Its coerce
		// callback runs on every set, even one that does not change the value.
		ValueProperty = DependencyProperty.Register("Value", typeof(object), typeof(PropertyGridPropertyItem), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnValueChanged, new CoerceValueCallback(CoerceValue)));
		// ValueName falls back to the path of the Value binding, and DisplayName in turn falls
		// back to ValueName.
		ValueNameProperty = DependencyProperty.Register("ValueName", typeof(string), typeof(PropertyGridPropertyItem), new FrameworkPropertyMetadata(null, OnValueNameChanged, CoerceValueName));
		ValueTemplateProperty = DependencyProperty.Register("ValueTemplate", typeof(DataTemplate), typeof(PropertyGridPropertyItem), new FrameworkPropertyMetadata(null));
		ValueTemplateSelectorProperty = DependencyProperty.Register("ValueTemplateSelector", typeof(DataTemplateSelector), typeof(PropertyGridPropertyItem), new FrameworkPropertyMetadata(null));
		ValueTypeProperty = DependencyProperty.Register("ValueType", typeof(Type), typeof(PropertyGridPropertyItem), new FrameworkPropertyMetadata(null, OnValueTypeChanged, CoerceValueType));

		// Override metadata
		PropertyGridItem.DisplayNameProperty.OverrideMetadata(typeof(PropertyGridPropertyItem), new FrameworkPropertyMetadata(null, new PropertyChangedCallback(OnDisplayNameChanged), new CoerceValueCallback(CoerceDisplayName)));
	}

	/// <summary>
	/// Occurs when the data accessor raises a notification.
	/// </summary>
	public event RoutedEventHandler Notify;

    /// <summary>
    /// Does nothing; this item never has children, which matches CanAddChild returning false.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes")]
    void IPropertyDataAccessor.AddChild() {
    }
    [SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes")]
    bool IPropertyDataAccessor.CanAddChild => false;
    [SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes")]
    bool IPropertyDataAccessor.CanRemove => false;
    /// <summary>
    /// Collapses the tri-state CanReset to a plain bool, with null read as false;
    /// IsLimitedToStandardValues and IsModified below do the same.
    /// </summary>
    bool IPropertyDataAccessor.CanReset => CanReset == true;

    string IPropertyDataAccessor.Category {
		get {
			// Dependency properties may only be read on the dispatcher's thread. On that thread
			// the getter is run directly; from any other thread Dispatcher.Invoke blocks until the
			// UI thread has run it.
			if (Dispatcher.CheckAccess())
				return ((string)((Converter<PropertyGridPropertyItem, string>)((item) => item.Category)).Invoke(this));
			else
				return (string)Dispatcher.Invoke(DispatcherPriority.Normal, (Converter<PropertyGridPropertyItem, string>)((item) => item.Category), this);
		}
	}
	
	[SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes")]
	TypeConverter IPropertyDataAccessor.Converter {
		get {
			// The lambda reads Value and ValueType from this instance, which is also the argument
			// passed in. The runtime type of a non-null Value is preferred over the declared
			// ValueType, so a derived-type value gets its own converter.
			Converter<PropertyGridPropertyItem, TypeConverter> del = (item) => {
                object itemValue = Value;
				if (itemValue != null)
					return TypeDescriptor.GetConverter(itemValue);

				Type itemType = ValueType;
				if (itemType != null)
					return TypeDescriptor.GetConverter(itemType);

				// Null is returned when both Value and ValueType are null. GetValueAsString and
				// GetStringAsValue then skip conversion.
				return null;
			};
			if (Dispatcher.CheckAccess())
				return del.Invoke(this);
			else
				return (TypeConverter)Dispatcher.Invoke(DispatcherPriority.Normal, del, this);
		}
	}

	bool IPropertyDataAccessor.IsLimitedToStandardValues => IsLimitedToStandardValues == true;
	bool IPropertyDataAccessor.IsModified => IsModified == true;

	[SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes")]
	void IPropertyDataAccessor.OnRemoved(IPropertyDataAccessor propertyDataAccessor) {
	}

	/// <summary>
	/// A single-value item has no parent accessor and no target object, so both return null.
	/// </summary>
	IPropertyDataAccessor IPropertyDataAccessor.Parent => null;

	[SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes")]
	void IPropertyDataAccessor.Refresh() {
		// Raises change notifications for DisplayName and its two case variants, so bindings to
		// any of them read the current name again.
		this.OnPropertyChanged("DisplayName");
		this.OnPropertyChanged("DisplayNameLowercase");
		this.OnPropertyChanged("DisplayNameUppercase");
	}

	[SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes")]
	void IPropertyDataAccessor.Remove() {
	}

    [SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes")]
    IEnumerable<string> IPropertyDataAccessor.StandardValuesAsStrings {
		get {
			// Each standard value is turned into text with the same converter as Value, and
			// entries that come out null are dropped. An empty result is reported as null, not as
			// an empty list.
			var standardValues = StandardValues;
			if (standardValues != null) {
				var list = new List<string>();
				foreach (var item in standardValues) {
					var itemAsString = GetValueAsString(item);
					if (itemAsString != null)
						list.Add(itemAsString);
				}
				if (list.Count > 0)
					return list;
			}

			return null;
		}
	}

	[SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes")]
	object IPropertyDataAccessor.Target => null;

	[SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes")]
	string IPropertyDataAccessor.ValueAsString {
		// The setter parses the text with the current converter and assigns the result, so it runs
		// through CoerceValue like any other set. When no converter can read a string, Value
		// becomes null.
		get => GetValueAsString(Value);
		set => Value = GetStringAsValue(value);
	}

	/// <summary>
	/// A new one-element array is built on each call.
	/// </summary>
	public object[] Values => new object[] { Value };

	// Coerce Value Callbacks
	private static object CoerceCanReset(DependencyObject d, object baseValue) {
		// Cases when nothing is set explicitly: Value 5 and DefaultValue 5 give false; Value 5 and
		// DefaultValue null give true; Value null and DefaultValue 3 give true; both null give
		// false. Equality uses Value.Equals, so a boxed int 5 does not equal a boxed long 5.
		if (baseValue != null)
			return baseValue;
		
		var item = (PropertyGridPropertyItem)d;
		if (item.Value != null)
			if (item.DefaultValue != null)
				return !item.Value.Equals(item.DefaultValue);
			else
				return true;
		else
			return item.DefaultValue != null;
	}
	/// <summary>
	/// An explicit DisplayName wins; otherwise ValueName is shown. OnValueNameChanged re-coerces
	/// this whenever ValueName changes.
	/// </summary>
	private static object CoerceDisplayName(DependencyObject d, object baseValue) {
		PropertyGridPropertyItem item = (PropertyGridPropertyItem)d;
		return baseValue ?? item.ValueName;
	}
	/// <summary>
	/// An explicit value wins. Otherwise the converter's exclusivity flag is used when it supports
	/// standard values, for example true for a bool Value with BooleanConverter. Without a
	/// converter, or without standard values, the result is false.
	/// </summary>
	private static object CoerceIsLimitedToStandardValues(DependencyObject d, object baseValue) {
		if (baseValue != null)
			return baseValue;
		
		var item = (PropertyGridPropertyItem)d;
		var typeConverter = (TypeConverter)null;
		if (item.Value != null)
			typeConverter = TypeDescriptor.GetConverter(item.Value);
		else if (item.ValueType != null)
			typeConverter = TypeDescriptor.GetConverter(item.ValueType);
		if (typeConverter != null) {
			if (typeConverter.GetStandardValuesSupported())
				return typeConverter.GetStandardValuesExclusive();
		}

		return false;
	}
	/// <summary>
	/// Cases when nothing is set explicitly: DefaultValue null and Value null give false;
	/// DefaultValue null and Value set give true; DefaultValue set and Value null give false; both
	/// set give true only when DefaultValue.Equals(Value) is false.
	/// </summary>
	private static object CoerceIsModified(DependencyObject d, object baseValue) {
		if (baseValue != null)
			return baseValue;
		
		var item = (PropertyGridPropertyItem)d;
		var defaultValue = item.DefaultValue;
		var value = item.Value;
		if (defaultValue == null)
			if (value == null)
				return false;
			else
				return true;
		else if (value == null)
			return false;
		else
			return !defaultValue.Equals(value);
	}
	/// <summary>
	/// An explicit collection wins. Otherwise the converter's standard values are copied into a
	/// fresh object array. An empty or missing collection gives null, so StandardValues is never an
	/// empty array from this path.
	/// </summary>
	private static object CoerceStandardValues(DependencyObject d, object baseValue) {
		if (baseValue != null)
			return baseValue;

		var item = (PropertyGridPropertyItem)d;
		var typeConverter = (TypeConverter)null;
		if (item.Value != null)
			typeConverter = TypeDescriptor.GetConverter(item.Value);
		else if (item.ValueType != null)
			typeConverter = TypeDescriptor.GetConverter(item.ValueType);
		if (typeConverter != null) {
			if (typeConverter.GetStandardValuesSupported()) {
				var standardValues = typeConverter.GetStandardValues();
				if ((standardValues != null) && (standardValues.Count > 0)) {
					var values = new object[standardValues.Count];
					standardValues.CopyTo(values, 0);
					return values;
				}
			}
		}

		return null;
	}
	/// <summary>
	/// Before a value is stored, a changing event carrying the proposed value is raised through
	/// Notify. Whatever RawValue holds after the handlers return becomes the stored value, so a
	/// handler can substitute a different value. Reset and the ValueAsString setter also go through
	/// here.
	/// </summary>
	private static object CoerceValue(DependencyObject d, object baseValue) {
		var item = (PropertyGridPropertyItem)d;
		var eventArgs = new PropertyDataAccessorChangingRoutedEventArgs(PropertyGrid.PropertyChangingEvent, item, baseValue, false);
		item.OnNotify(eventArgs);
		return eventArgs.RawValue;
	}
	/// <summary>
	/// Without an explicit name, a non-null Value bound with a path supplies that path, for example
	/// a binding with path Width gives "Width". A null Value or an unbound Value gives null.
	/// </summary>
	private static object CoerceValueName(DependencyObject d, object baseValue) {
		if (baseValue != null)
			return baseValue;
		
		var item = (PropertyGridPropertyItem)d;
		if (item.Value != null) {
			var bindingExpression = item.GetBindingExpression(ValueProperty);
			if (bindingExpression != null) {
				if ((bindingExpression.ParentBinding != null) && (bindingExpression.ParentBinding.Path != null))
					return bindingExpression.ParentBinding.Path.Path;
			}
		}

		return null;
	}
	/// <summary>
	/// Without an explicit type, the runtime type of Value is used. ValueType goes back to null
	/// when Value becomes null.
	/// </summary>
	private static object CoerceValueType(DependencyObject d, object baseValue) {
		if (baseValue != null)
			return baseValue;
		
		var item = (PropertyGridPropertyItem)d;
		if (item.Value != null)
			return item.Value.GetType();

		return null;
	}

	/// <summary>
	/// Returns null when there is no converter or it cannot read strings. Any exception thrown by
	/// ConvertFrom for unreadable text reaches the caller, such as the ValueAsString setter.
	/// </summary>
	private object GetStringAsValue(string value) {
		var typeConverter = ((IPropertyDataAccessor)this).Converter;
		if ((typeConverter != null) && (typeConverter.CanConvertFrom(typeof(string))))
			return typeConverter.ConvertFrom(value);
		return null;
	}

	/// <summary>
	/// The converter is tried first. Without a usable converter a non-null value falls back to
	/// ToString, and a null value gives null.
	/// </summary>
	private string GetValueAsString(object value) {
		var typeConverter = ((IPropertyDataAccessor)this).Converter;
		if ((typeConverter != null) && (typeConverter.CanConvertTo(typeof(string))))
			return (string)typeConverter.ConvertTo(value, typeof(string));
		else if (value != null)
			return value.ToString();
		return null;
	}

	// Property Changed Callbacks
	private static void OnCanResetChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
		var item = (PropertyGridPropertyItem)d;
		item.OnPropertyChanged("CanReset");
	}

	/// <summary>
	/// CanReset and IsModified both compare Value with DefaultValue, so both are re-coerced here
	/// before the change is announced.
	/// </summary>
	private static void OnDefaultValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
		var item = (PropertyGridPropertyItem)d;
		item.CoerceValue(CanResetProperty);
		item.CoerceValue(IsModifiedProperty);
		item.OnPropertyChanged("DefaultValue");
	}

	private static void OnDisplayNameChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
		var item = (PropertyGridPropertyItem)d;
		item.OnPropertyChanged("DisplayName");
	}

	private static void OnIsLimitedToStandardValuesChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
		var item = (PropertyGridPropertyItem)d;
		item.OnPropertyChanged("IsLimitedToStandardValues");
	}

	private static void OnIsModifiedChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
		var item = (PropertyGridPropertyItem)d;
		item.OnPropertyChanged("IsModified");
	}

	private static void OnIsReadOnlyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
		var item = (PropertyGridPropertyItem)d;
		item.OnPropertyChanged("IsReadOnly");
	}

	private static void OnStandardValuesChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
		var item = (PropertyGridPropertyItem)d;
		item.OnPropertyChanged("StandardValues");
	}

	/// <summary>
	/// Runs only after the coerced value has actually changed. All six derived properties depend on
	/// Value, so they are re-coerced first. Refresh then updates the name bindings, and the changed
	/// notification carrying the new value is sent last.
	/// </summary>
	private static void OnValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
		var item = (PropertyGridPropertyItem)d;
		item.CoerceValue(CanResetProperty);
		// IsLimitedToStandardValues and StandardValues read ValueType only when Value is null. If
		// ValueType changes below, OnValueTypeChanged coerces both of them again.
		item.CoerceValue(IsLimitedToStandardValuesProperty);
		item.CoerceValue(IsModifiedProperty);
		item.CoerceValue(StandardValuesProperty);
		// A changed ValueName triggers OnValueNameChanged, which in turn re-coerces DisplayName.
		item.CoerceValue(ValueNameProperty);
		item.CoerceValue(ValueTypeProperty);
		((IPropertyDataAccessor)item).Refresh();
		item.OnNotify(new PropertyDataAccessorChangedRoutedEventArgs(PropertyGrid.PropertyChangedEvent, item, e.NewValue, false));
	}

	private static void OnValueNameChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
		var item = (PropertyGridPropertyItem)d;
		item.CoerceValue(PropertyGridPropertyItem.DisplayNameProperty);
		item.OnPropertyChanged("ValueName");
	}

	/// <summary>
	/// ValueType picks the converter when Value is null, so the two converter-derived properties
	/// are recomputed.
	/// </summary>
	private static void OnValueTypeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
		var item = (PropertyGridPropertyItem)d;
		item.CoerceValue(IsLimitedToStandardValuesProperty);
		item.CoerceValue(StandardValuesProperty);
		item.OnPropertyChanged("ValueType");
	}

	///<summary>
	///Raises the <see cref="Notify"/> event.
	///</summary>
	///<param name="e">The event data.</param>
	protected virtual void OnNotify(RoutedEventArgs e) {
		// The handler is copied to a local so that it cannot become null between the check and the
		// call.
		var eventHandler = Notify;
		if (eventHandler != null)
			eventHandler(this, e);
	}

	/// <summary>
	/// Resets the property to its default value.
	/// </summary>
	public virtual void Reset() {
		// Assigns DefaultValue through the normal Value path, so Notify handlers still see and may
		// alter the change. CanReset is not checked here.
		Value = DefaultValue;
	}

	/// <summary>
	/// These fields are assigned in the static constructor instead of inline, which is what the
	/// CA1810 suppression on it covers.
	/// </summary>
	public static readonly DependencyProperty CanResetProperty;
	public static readonly DependencyProperty CategoryProperty;
	public static readonly DependencyProperty DefaultValueProperty;
	public static readonly DependencyProperty IsLimitedToStandardValuesProperty;
	public static readonly DependencyProperty IsModifiedProperty;
	public static readonly DependencyProperty IsReadOnlyProperty;
	public static readonly DependencyProperty NameTemplateProperty;
	public static readonly DependencyProperty NameTemplateSelectorProperty;
	public static readonly DependencyProperty StandardValuesProperty;
	public static readonly DependencyProperty ValueProperty;
	public static readonly DependencyProperty ValueNameProperty;
	public static readonly DependencyProperty ValueTemplateProperty;
	public static readonly DependencyProperty ValueTemplateSelectorProperty;
	public static readonly DependencyProperty ValueTypeProperty;

	/// <summary>
	/// Null leaves the value to CoerceCanReset; true or false set here overrides the computed
	/// answer.
	/// </summary>
	public virtual System.Nullable<bool> CanReset {
		get {
			return (System.Nullable<bool>)GetValue(PropertyGridPropertyItem.CanResetProperty); }
		set {
			SetValue(PropertyGridPropertyItem.CanResetProperty, value); }
	}
	
	public virtual string Category {
		get { return (string)GetValue(PropertyGridPropertyItem.CategoryProperty); }
		set { SetValue(PropertyGridPropertyItem.CategoryProperty, value); }
	}

	public virtual object DefaultValue {
		get { return GetValue(PropertyGridPropertyItem.DefaultValueProperty); }
		set { SetValue(PropertyGridPropertyItem.DefaultValueProperty, value); }
	}

	public virtual System.Nullable<bool> IsLimitedToStandardValues {
		get { return (System.Nullable<bool>)GetValue(PropertyGridPropertyItem.IsLimitedToStandardValuesProperty); }
		set { SetValue(PropertyGridPropertyItem.IsLimitedToStandardValuesProperty, value); }
	}

	public virtual System.Nullable<bool> IsModified {
		get {
			return (System.Nullable<bool>)GetValue(PropertyGridPropertyItem.IsModifiedProperty); }
		set {
			SetValue(PropertyGridPropertyItem.IsModifiedProperty, value); }
	}

	public virtual bool IsReadOnly {
		get { return (bool)GetValue(PropertyGridPropertyItem.IsReadOnlyProperty); }
		set { SetValue(PropertyGridPropertyItem.IsReadOnlyProperty, value); }
	}

	/// <summary>
	/// Constant false. Neither this nor the two template keys below is backed by a dependency
	/// property, so none of them raises change notifications.
	/// </summary>
	[Browsable(false)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public bool IsMergable => false;

	[Browsable(false)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public object NameTemplateKey => null;

	public virtual DataTemplate NameTemplate {
		get { return (DataTemplate)GetValue(PropertyGridPropertyItem.NameTemplateProperty); }
		set { SetValue(PropertyGridPropertyItem.NameTemplateProperty, value); }
	}

	public virtual DataTemplateSelector NameTemplateSelector {
		get { return (DataTemplateSelector)GetValue(PropertyGridPropertyItem.NameTemplateSelectorProperty); }
		set { SetValue(PropertyGridPropertyItem.NameTemplateSelectorProperty, value); }
	}

	public virtual IEnumerable StandardValues {
		get { return (IEnumerable)GetValue(PropertyGridPropertyItem.StandardValuesProperty); }
		set { SetValue(PropertyGridPropertyItem.StandardValuesProperty, value); }
	}

	/// <summary>
	/// Setting this runs CoerceValue and then, on an actual change, OnValueChanged with its cascade
	/// of re-coercions.
	/// </summary>
	public virtual object Value {
		get { return GetValue(PropertyGridPropertyItem.ValueProperty); }
		set { SetValue(PropertyGridPropertyItem.ValueProperty, value); }
	}

	public virtual string ValueName {
		get { return (string)GetValue(PropertyGridPropertyItem.ValueNameProperty); }
		set { SetValue(PropertyGridPropertyItem.ValueNameProperty, value); }
	}

	public virtual DataTemplate ValueTemplate {
		get { return (DataTemplate)GetValue(PropertyGridPropertyItem.ValueTemplateProperty); }
		set { SetValue(PropertyGridPropertyItem.ValueTemplateProperty, value); }
	}

	public virtual DataTemplateSelector ValueTemplateSelector {
		get { return (DataTemplateSelector)GetValue(PropertyGridPropertyItem.ValueTemplateSelectorProperty); }
		set { SetValue(PropertyGridPropertyItem.ValueTemplateSelectorProperty, value); }
	}

	[Browsable(false)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public object ValueTemplateKey => null;

	/// <summary>
	/// A type set here replaces the runtime type of Value and is kept even when Value becomes null.
	/// </summary>
	public virtual Type ValueType {
		get { return (Type)GetValue(PropertyGridPropertyItem.ValueTypeProperty); }
		set { SetValue(PropertyGridPropertyItem.ValueTypeProperty, value); }
	}

}
#endregion // PropertyGridPropertyItem

}
