using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives {
	/// <summary>
	/// Serves as a base class for property definition accessors that cache their results.
	/// </summary>
	public abstract class CachedPropertyDataAccessorBase : PropertyDataAccessorBase {
		private enum Flags {
			CanAddChild				= 0,
			CanRemove				= 1,
			Category				= 2,
			Converter				= 3,
			Description				= 4,
			DisplayName				= 5,
			IsLimitedToStandardValues = 6,
			IsMergable				= 7,
			IsModified				= 8,
			IsReadOnly				= 9,
			NameTemplate			= 10,
			NameTemplateKey			= 11,
			NameTemplateSelector	= 12,
			SortImportance			= 13,
			StandardValues			= 14,
			StandardValuesAsStrings	= 15,
			Value					= 16,
			ValueAsString			= 17,
			ValueName				= 18,
			Values					= 19,
			ValueTemplate			= 20,
			ValueTemplateKey		= 21,
			ValueTemplateSelector	= 22,
			ValueType				= 23,
		}

		private bool canAddChild;
		private bool canRemove;
		private string category;
		private TypeConverter converter;
		private string description;
		private string displayName;
		private bool isLimitedToStandardValues;
		private bool isMergable = true;
		private bool isModified;
		private bool isReadOnly;
		private DataTemplate nameTemplate;
		private object nameTemplateKey;
		private DataTemplateSelector nameTemplateSelector;
		private PropertyGridSortImportance sortImportance = PropertyGridSortImportance.Properties;
		private IEnumerable standardValues;
		private IEnumerable<string> standardValuesAsStrings;
		private object value;
		private string valueAsString;
		private string valueName;
		private object[] values;
		private DataTemplate valueTemplate;
		private object valueTemplateKey;
		private DataTemplateSelector valueTemplateSelector;
		private Type valueType;
		private BitArray flags = new BitArray(64);

		/// <summary>
		/// Initializes a new instance of the <see cref="CachedPropertyDataAccessorBase"/> class.
		/// </summary>
		protected CachedPropertyDataAccessorBase() {
		}

		/// <summary>
		/// Adds a child into the definition.
		/// </summary>
		public override void AddChild() {
			// Do nothing
		}

		/// <summary>
		/// Gets a value indicating whether a child can be added.
		/// </summary>
		public override bool CanAddChild {
			get {
				if (!flags.Get((int)Flags.CanAddChild)) {
					canAddChild = this.CanAddChildInternal;
					flags.Set((int)Flags.CanAddChild, true);
				}
				return canAddChild;
			}
		}
		/// <summary>
		/// Gets a value indicating whether a child can be added.
		/// </summary>
		/// <returns>
		/// <c>True</c> if a child can be added; otherwise, <c>false</c>.
		/// </returns>
		protected virtual bool CanAddChildInternal {
			get { return false; }
		}

		/// <summary>
		/// Gets a value indicating whether the definition can be removed.
		/// </summary>
		public override bool CanRemove {
			get {
				if (!flags.Get((int)Flags.CanRemove)) {
					canRemove = this.CanRemoveInternal;
					flags.Set((int)Flags.CanRemove, true);
				}
				return canRemove;
			}
		}
		/// <summary>
		/// Gets a value indicating whether the definition can be removed.
		/// </summary>
		/// <returns>
		/// <c>True</c> if the value can be removed; otherwise, <c>false</c>.
		/// </returns>
		protected virtual bool CanRemoveInternal {
			get { return false; }
		}

		/// <summary>
		/// Gets the category for the definition.
		/// </summary>
		public override string Category {
			get {
				if (!flags.Get((int)Flags.Category)) {
					category = this.CategoryInternal;
					flags.Set((int)Flags.Category, true);
				}
				return category;
			}
		}
		/// <summary>
		/// Gets the category for the definition.
		/// </summary>
		protected virtual string CategoryInternal {
			get { return null; }
		}

		/// <summary>
		/// Gets the <see cref="TypeConverter"/> used for converting the associated object.
		/// </summary>
		public override TypeConverter Converter {
			get {
				if (!flags.Get((int)Flags.Converter)) {
					converter = this.ConverterInternal;
					flags.Set((int)Flags.Converter, true);
				}
				return converter;
			}
		}
		/// <summary>
		/// Gets the <see cref="TypeConverter"/> used for converting the associated object.
		/// </summary>
		protected virtual TypeConverter ConverterInternal {
			get { 
				object val = this.Value;
				Type valType = this.ValueType;
				if (val == null) {
					if (valType != null)
						return TypeDescriptor.GetConverter(valType);
				}
				else
					return TypeDescriptor.GetConverter(val);

				return null;
			}
		}
		
		/// <summary>
		/// Converts the specified string into a value.
		/// </summary>
		/// <param name="value">The value to convert.</param>
		/// <returns>
		/// The converted value, or <c>null</c> if the <see cref="Converter"/> cannot convert from a string.
		/// </returns>
		[SuppressMessage("Microsoft.Maintainability", "CA1500:VariableNamesShouldNotMatchFieldNames", MessageId = "value")]
		[SuppressMessage("Microsoft.Maintainability", "CA1500:VariableNamesShouldNotMatchFieldNames", MessageId = "converter")]
		protected virtual object ConvertFromString(string value) {
			TypeConverter converter = this.Converter;
			if ((converter != null) && converter.CanConvertFrom(this as ITypeDescriptorContext, typeof(string)))
				return converter.ConvertFrom(this as ITypeDescriptorContext, null, value);
			return null;
		}

		/// <summary>
		/// Converts the specified value into a string.
		/// </summary>
		/// <param name="value">The value to convert.</param>
		/// <returns>
		/// The string converted by the <see cref="Converter"/> if possible; otherwise the result of 
		/// <see cref="object.ToString"/>, or <c>null</c> if <paramref name="value"/> is <c>null</c>.
		/// </returns>
		[SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
		[SuppressMessage("Microsoft.Maintainability", "CA1500:VariableNamesShouldNotMatchFieldNames", MessageId = "value")]
		[SuppressMessage("Microsoft.Maintainability", "CA1500:VariableNamesShouldNotMatchFieldNames", MessageId = "converter")]
		protected virtual string ConvertToString(object value) {
			// Default to support string or null if no type converter exists.
			TypeConverter converter = this.Converter;
			ITypeDescriptorContext context = this as ITypeDescriptorContext;
			if (converter != null) {
				bool success = false;
				bool specialBetterLuck = false;
				if (
					(converter is GeometryConverter) ||
					(converter is ImageSourceConverter) ||
					(converter is KeyConverter) ||
					(converter is KeyGestureConverter) ||
					(converter is TransformConverter) ||
					(converter is FontFamilyConverter) ||
					(converter is BrushConverter) ||
					(converter is PathFigureCollectionConverter) ||
					(converter is InputScopeNameConverter) ||
					(converter is ModifierKeysConverter) ||
					(converter is MouseActionConverter) ||
					(converter is MouseGestureConverter)
				) {
					specialBetterLuck = true;
				}
				else {
					try {
						success = converter.CanConvertTo(context, typeof(string));
					}
					catch (ArgumentException) {
						specialBetterLuck = true;
					}
					catch (Exception) { }
				}

				if (specialBetterLuck && !success) {
					try {
						CustomTypeDescriptorContext context2 = new CustomTypeDescriptorContext() {
							Container = (context != null ? context.Container : null),
							Instance = value,
							PropertyDescriptor = (context != null ? context.PropertyDescriptor : null),
						};
						success = converter.CanConvertTo(context2, typeof(string));
					}
					catch (Exception) { }
				}

				if (success) {
					try {
						string result = (string)converter.ConvertTo(context, null, value, typeof(string));
						return result;
					}
					catch (Exception) { }
				}
			}

			if (value == null)
				return null;
			return value.ToString();
		}

		/// <summary>
		/// Gets the description for the definition.
		/// </summary>
		public override string Description {
			get {
				if (!flags.Get((int)Flags.Description)) {
					description = this.DescriptionInternal;
					flags.Set((int)Flags.Description, true);
				}
				return description;
			}
		}
		/// <summary>
		/// Gets the description for the definition.
		/// </summary>
		protected virtual string DescriptionInternal {
			get { return null; }
		}

		/// <summary>
		/// Gets the display name for the definition.
		/// </summary>
		public override string DisplayName {
			get {
				if (!flags.Get((int)Flags.DisplayName)) {
					displayName = this.DisplayNameInternal;
					flags.Set((int)Flags.DisplayName, true);
				}
				return displayName;
			}
		}
		/// <summary>
		/// Gets the display name for the definition.
		/// </summary>
		/// <remarks>By default, <see cref="ValueName"/> is returned.</remarks>
		protected virtual string DisplayNameInternal {
			get { return this.ValueName; }
		}

		/// <summary>
		/// Gets a value indicating whether values must be retrieved from the standard values and exclusive 
		/// of direct user input.
		/// </summary>
		/// <returns>
		/// <c>True</c> if the values must be retrieved from the standard values; 
		/// otherwise, <c>false</c>.
		/// </returns>
		public override bool IsLimitedToStandardValues {
			get {
				if (!flags.Get((int)Flags.IsLimitedToStandardValues)) {
					isLimitedToStandardValues = this.IsLimitedToStandardValuesInternal;
					flags.Set((int)Flags.IsLimitedToStandardValues, true);
				}
				return isLimitedToStandardValues;
			}
		}
		/// <summary>
		/// Gets a value indicating whether values must be retrieved from the standard values and exclusive 
		/// of direct user input.
		/// </summary>
		protected abstract bool IsLimitedToStandardValuesInternal { get; }

		/// <summary>
		/// Gets a value indicating whether the object associated with this definition can be merged with 
		/// other objects.
		/// </summary>
		/// <returns>
		/// <c>True</c> if the object can be merged with other objects; otherwise, <c>false</c>.
		/// </returns>
		public override bool IsMergable {
			get {
				if (!flags.Get((int)Flags.IsMergable)) {
					isMergable = this.IsMergableInternal;
					flags.Set((int)Flags.IsMergable, true);
				}
				return isMergable;
			}
		}
		/// <summary>
		/// Gets a value indicating whether the object associated with this definition can be merged with 
		/// other objects.
		/// </summary>
		protected abstract bool IsMergableInternal { get; }

		/// <summary>
		/// Gets a value indicating whether the definition's value has been modified.
		/// </summary>
		public override bool IsModified {
			get {
				if (!flags.Get((int)Flags.IsModified)) {
					isModified = this.IsModifiedInternal;
					flags.Set((int)Flags.IsModified, true);
				}
				return isModified;
			}
		}
		/// <summary>
		/// Gets a value indicating whether the definition's value has been modified.
		/// </summary>
		protected abstract bool IsModifiedInternal { get; }

		/// <summary>
		/// Gets a value indicating whether the associated object's value is read-only.
		/// </summary>
		public override bool IsReadOnly {
			get {
				if (!flags.Get((int)Flags.IsReadOnly)) {
					isReadOnly = this.IsReadOnlyInternal;
					flags.Set((int)Flags.IsReadOnly, true);
				}
				return isReadOnly;
			}
		}
		/// <summary>
		/// Gets a value indicating whether the associated object's value is read-only.
		/// </summary>
		protected abstract bool IsReadOnlyInternal { get; }

		/// <summary>
		/// Gets the template to be applied to the name portion of the item.
		/// </summary>
		public override DataTemplate NameTemplate {
			get {
				if (!flags.Get((int)Flags.NameTemplate)) {
					nameTemplate = this.NameTemplateInternal;
					flags.Set((int)Flags.NameTemplate, true);
				}
				return nameTemplate;
			}
		}
		/// <summary>
		/// Gets the template to be applied to the name portion of the item.
		/// </summary>
		protected virtual DataTemplate NameTemplateInternal {
			get { return null; }
		}

		/// <summary>
		/// Gets the resource key of the template to be used to represent the name of the object associated 
		/// with this definition.
		/// </summary>
		/// <returns>An object that represents the key of the template.</returns>
		public override object NameTemplateKey {
			get {
				if (!flags.Get((int)Flags.NameTemplateKey)) {
					nameTemplateKey = this.NameTemplateKeyInternal;
					flags.Set((int)Flags.NameTemplateKey, true);
				}
				return nameTemplateKey;
			}
		}
		/// <summary>
		/// Gets the resource key of the template to be used to represent the name of the object associated 
		/// with this definition.
		/// </summary>
		/// <returns>An object that represents the key of the template.</returns>
		protected virtual object NameTemplateKeyInternal {
			get { return null; }
		}

		/// <summary>
		/// Gets the template selector for the name portion of the item.
		/// </summary>
		public override DataTemplateSelector NameTemplateSelector {
			get {
				if (!flags.Get((int)Flags.NameTemplateSelector)) {
					nameTemplateSelector = this.NameTemplateSelectorInternal;
					flags.Set((int)Flags.NameTemplateSelector, true);
				}
				return nameTemplateSelector;
			}
		}
		/// <summary>
		/// Gets the template selector for the name portion of the item.
		/// </summary>
		protected virtual DataTemplateSelector NameTemplateSelectorInternal {
			get { return null; }
		}

		/// <summary>
		/// Called when <see cref="CanRemove"/> changed.
		/// </summary>
		protected void OnCanRemoveChanged() {
			const string propertyName = "CanRemove";
			this.flags.Set((int)Flags.CanRemove, false);
			this.OnPropertyChanged(propertyName);
		}

		/// <summary>
		/// Called when the <see cref="CanReset"/> has changed.
		/// </summary>
		protected void OnCanResetChanged() {
			const string propertyName = "CanReset";
			this.OnPropertyChanged(propertyName);
		}

		/// <summary>
		/// Called when the <see cref="IsModified"/> has changed.
		/// </summary>
		protected void OnIsModifiedChanged() {
			const string propertyName = "IsModified";
			this.flags.Set((int)Flags.IsModified, false);
			this.OnPropertyChanged(propertyName);
		}

		/// <summary>
		/// Called when the definition is removed.
		/// </summary>
		/// <param name="propertyDataAccessor">The <see cref="IPropertyDataAccessor"/> to which this definition was added.</param>
		public override void OnRemoved(IPropertyDataAccessor propertyDataAccessor) {
			// Do nothing
		}

		/// <summary>
		/// Called when the <see cref="Value"/> has changed.
		/// </summary>
		public virtual void OnValueChanged() {
			const string valuePropertyName = "Value";
			const string valueAsStringPropertyName = "ValueAsString";
			this.flags.Set((int)Flags.Value, false);
			this.flags.Set((int)Flags.ValueAsString, false);
			this.OnPropertyChanged(valuePropertyName);
			this.OnPropertyChanged(valueAsStringPropertyName);
			this.OnValuesChanged();
			IPropertyDataAccessor parent = this.Parent;
			if (parent != null) {
				if (this.ShouldNotifyParent)
					parent.Refresh();
			}
		}

		/// <summary>
		/// Called when the <see cref="Values"/> has changed.
		/// </summary>
		protected void OnValuesChanged() {
			const string propertyName = "Values";
			this.flags.Set((int)Flags.Values, false);
			this.OnPropertyChanged(propertyName);
		}

		/// <summary>
		/// Gets the parent definition, or <c>null</c> if no parent exists.
		/// </summary>
		/// <returns>
		/// The parent <see cref="IPropertyDataAccessor"/>, or <c>null</c> if no parent exists.
		/// </returns>
		public override IPropertyDataAccessor Parent {
			get { return null; }
		}
		
		/// <summary>
		/// Refreshes the property value from its accessor(s).
		/// </summary>
		public override void Refresh() {
			this.OnValueChanged();
			this.OnIsModifiedChanged();
		}

		/// <summary>
		/// Removes a child from the definition.
		/// </summary>
		public override void Remove() {
			// Do nothing
		}

		/// <summary>
		/// Gets a value indicating whether the definition should notify the parent when it is changed.
		/// </summary>
		protected virtual bool ShouldNotifyParent {
			get { return false; }
		}

		/// <summary>
		/// Gets a value indicating the entry's sort importance relative to other entries.
		/// </summary>
		public override PropertyGridSortImportance SortImportance {
			get {
				if (!flags.Get((int)Flags.SortImportance)) {
					sortImportance = this.SortImportanceInternal;
					flags.Set((int)Flags.SortImportance, true);
				}
				return sortImportance;
			}
		}
		/// <summary>
		/// Gets a value indicating the item's sort importance relative to other items.
		/// </summary>
		protected virtual PropertyGridSortImportance SortImportanceInternal {
			get { return PropertyGridSortImportance.Properties; }
		}

		/// <summary>
		/// Returns a collection of standard values for the object associated with this instance.
		/// </summary>
		public override IEnumerable StandardValues {
			get {
				if (!flags.Get((int)Flags.StandardValues)) {
					standardValues = this.StandardValuesInternal;
					flags.Set((int)Flags.StandardValues, true);
				}
				return standardValues;
			}
		}
		/// <summary>
		/// Returns a collection of standard values for the object associated with this instance.
		/// </summary>
		protected virtual IEnumerable StandardValuesInternal {
			get { return null; }
		}

		/// <summary>
		/// Returns a collection of standard values (as strings) for the object associated with this instance.
		/// </summary>
		public override IEnumerable<string> StandardValuesAsStrings {
			get {
				if (!flags.Get((int)Flags.StandardValuesAsStrings)) {
					standardValuesAsStrings = this.StandardValuesAsStringsInternal;
					flags.Set((int)Flags.StandardValuesAsStrings, true);
				}
				return standardValuesAsStrings;
			}
		}
		/// <summary>
		/// Returns a collection of standard values (as strings) for the object associated with this instance.
		/// </summary>
		[SuppressMessage("Microsoft.Maintainability", "CA1500:VariableNamesShouldNotMatchFieldNames", MessageId = "value")]
		[SuppressMessage("Microsoft.Maintainability", "CA1500:VariableNamesShouldNotMatchFieldNames", MessageId = "standardValues")]
		protected virtual IEnumerable<string> StandardValuesAsStringsInternal {
			get {
				IEnumerable standardValues = this.StandardValuesInternal;
				if (standardValues != null) {
					List<string> results = new List<string>();
					foreach (object value in standardValues) {
						string newValue = this.ConvertToString(value);
						if (newValue != null)
							results.Add(newValue);
					}
					if (results.Count > 0)
						return results;
				}
				return null;
			}
		}

		/// <summary>
		/// Gets or sets the associated object's value.
		/// </summary>
		/// <returns>The <see cref="Object"/> representing the property value of the associated object.</returns>
		[SuppressMessage("Microsoft.Maintainability", "CA1500:VariableNamesShouldNotMatchFieldNames", MessageId = "value")]
		public override object Value {
			get {
				if (!flags.Get((int)Flags.Value)) {
					this.value = this.ValueInternal;
					flags.Set((int)Flags.Value, true);
				}
				return this.value;
			}
			set {
				PropertyDataAccessorChangingRoutedEventArgs e = new PropertyDataAccessorChangingRoutedEventArgs(PropertyGrid.PropertyChangingEvent, this, value, false);
				this.OnNotify(e);
				try {
					this.ValueInternal = e.RawValue;
					this.Refresh();
				}
				finally {
					this.OnNotify(new PropertyDataAccessorChangedRoutedEventArgs(PropertyGrid.PropertyChangedEvent, this, e.RawValue, false));
				}
			}
		}
		/// <summary>
		/// Gets or sets the associated object's value.
		/// </summary>
		[SuppressMessage("Microsoft.Maintainability", "CA1500:VariableNamesShouldNotMatchFieldNames", MessageId = "value")]
		protected abstract object ValueInternal { get; set; }

		/// <summary>
		/// Gets or sets the object's value represented as a <see cref="String"/>.
		/// </summary>
		/// <returns>The <see cref="String"/> representing the property value of the associated object.</returns>
		[SuppressMessage("Microsoft.Maintainability", "CA1500:VariableNamesShouldNotMatchFieldNames", MessageId = "value")]
		public override string ValueAsString {
			get {
				if (!flags.Get((int)Flags.ValueAsString)) {
					valueAsString = this.ValueAsStringInternal;
					flags.Set((int)Flags.ValueAsString, true);
				}
				return valueAsString;
			}
			set {
				PropertyDataAccessorChangingRoutedEventArgs e = new PropertyDataAccessorChangingRoutedEventArgs(PropertyGrid.PropertyChangingEvent, this, value, true);
				this.OnNotify(e);
				try {
					this.ValueAsStringInternal = e.RawValue as string;
					this.Refresh();
				}
				finally {
					this.OnNotify(new PropertyDataAccessorChangedRoutedEventArgs(PropertyGrid.PropertyChangedEvent, this, e.RawValue, false));
				}
			}
		}
		/// <summary>
		/// Gets or sets the object's value represented as a <see cref="String"/>.
		/// </summary>
		/// <returns>The <see cref="String"/> representing the property value of the associated object.</returns>
		[SuppressMessage("Microsoft.Maintainability", "CA1500:VariableNamesShouldNotMatchFieldNames", MessageId = "value")]
		protected virtual string ValueAsStringInternal {
			get { return this.ConvertToString(this.ValueInternal); }
			set { this.ValueInternal = this.ConvertFromString(value); }
		}

		/// <summary>
		/// Gets the description for the associated object's value.
		/// </summary>
		/// <returns>
		/// The string for the description for the associated object's value or <c>null</c> if none are found.
		/// </returns>
		/// <remarks>
		/// Typically, this simply returns the name of the property.  For example, for the <c>Text</c> property of 
		/// the <see cref="TextBox"/> class, this method returns "Text".
		/// </remarks>
		public override string ValueName {
			get {
				if (!flags.Get((int)Flags.ValueName)) {
					valueName = this.ValueNameInternal;
					flags.Set((int)Flags.ValueName, true);
				}
				return valueName;
			}
		}
		/// <summary>
		/// Gets the description for the associated object's value.
		/// </summary>
		/// <returns>
		/// The string for the description for the associated object's value or <c>null</c> if none are found.
		/// </returns>
		/// <remarks>
		/// Typically, this simply returns the name of the property.  For example, for the <c>Text</c> property of 
		/// the <see cref="TextBox"/> class, this method returns "Text".
		/// </remarks>
		protected abstract string ValueNameInternal { get; }

		/// <summary>
		/// Gets the values being viewed.
		/// </summary>
		/// <returns>
		/// An array that contains the values being viewed.
		/// </returns>
		public override object[] Values {
			get {
				if (!flags.Get((int)Flags.Values)) {
					values = this.ValuesInternal;
					flags.Set((int)Flags.Values, true);
				}
				return values;
			}
		}
		/// <summary>
		/// Gets the values being viewed.
		/// </summary>
		/// <returns>
		/// An array that contains the values being viewed; by default, only <see cref="Value"/>.
		/// </returns>
		[SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays")]
		protected virtual object[] ValuesInternal {
			get { return new object[] { this.Value }; }
		}

		/// <summary>
		/// Gets the template to use to display the object's value.
		/// </summary>
		/// <remarks>If <see langword="null"/>, the <see cref="ValueTemplateKey"/> is used.</remarks>
		public override DataTemplate ValueTemplate {
			get {
				if (!flags.Get((int)Flags.ValueTemplate)) {
					valueTemplate = this.ValueTemplateInternal;
					flags.Set((int)Flags.ValueTemplate, true);
				}
				return valueTemplate;
			}
		}
		/// <summary>
		/// Gets the template to use to display the object's value.
		/// </summary>
		/// <remarks>If <see langword="null"/>, the <see cref="ValueTemplateKey"/> is used.</remarks>
		protected virtual DataTemplate ValueTemplateInternal {
			get { return null; }
		}

		/// <summary>
		/// Gets the resource key of the template to be used to represent the object associated with this 
		/// definition.
		/// </summary>
		/// <returns>An object that represents the key of the template.</returns>
		public override object ValueTemplateKey {
			get {
				if (!flags.Get((int)Flags.ValueTemplateKey)) {
					valueTemplateKey = this.ValueTemplateKeyInternal;
					flags.Set((int)Flags.ValueTemplateKey, true);
				}
				return valueTemplateKey;
			}
		}
		/// <summary>
		/// Gets the resource key of the template to be used to represent the object associated with this 
		/// definition.
		/// </summary>
		/// <returns>An object that represents the key of the template.</returns>
		protected virtual object ValueTemplateKeyInternal {
			get { return null; }
		}

		/// <summary>
		/// Gets the template selector for the value portion of the item.
		/// </summary>
		public override DataTemplateSelector ValueTemplateSelector {
			get {
				if (!flags.Get((int)Flags.ValueTemplateSelector)) {
					valueTemplateSelector = this.ValueTemplateSelectorInternal;
					flags.Set((int)Flags.ValueTemplateSelector, true);
				}
				return valueTemplateSelector;
			}
		}
		/// <summary>
		/// Gets the template selector for the value portion of the item.
		/// </summary>
		protected virtual DataTemplateSelector ValueTemplateSelectorInternal {
			get { return null; }
		}

		/// <summary>
		/// Gets the <see cref="Type"/> of the value associated with this definition.
		/// </summary>
		/// <returns>The <see cref="Type"/> of the associated value.</returns>
		public override Type ValueType {
			get {
				if (!flags.Get((int)Flags.ValueType)) {
					valueType = this.ValueTypeInternal;
					flags.Set((int)Flags.ValueType, true);
				}
				return valueType;
			}
		}
		/// <summary>
		/// Gets the <see cref="Type"/> of the value associated with this definition.
		/// </summary>
		/// <returns>The <see cref="Type"/> of the associated value.</returns>
		protected abstract Type ValueTypeInternal { get; }
	}
}
