using QuaneniaSoftware.Windows.Controls.PropertyGrid.Editors;
using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;

namespace QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives
{
	/// <summary>
	/// Represents a base class for a <see cref="IPropertyDataAccessor"/> associated with a <see cref="PropertyDescriptor"/>.
	/// </summary>
	[SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "Property")]
	public abstract class PropertyDescriptorDataAccessorBase : CachedPropertyDataAccessorBase, IDataErrorInfo, ITypeDescriptorContext
	{
		#region PropertyDescriptor

		/// <summary>
		/// Gets the <see cref="PropertyDescriptor"/> instance.
		/// </summary>
		public abstract PropertyDescriptor PropertyDescriptor {
			get;
		}
		#endregion

		#region IDataErrorInfo Interface

		/// <summary>
		/// Gets an error message indicating what is wrong with this object.
		/// </summary>
		/// <returns>An error message indicating what is wrong with this object. The default is an empty string ("").</returns>
		[SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes")]
		string IDataErrorInfo.Error {
			get {
				var dataErrorInfo = this.Target as IDataErrorInfo;
				if (dataErrorInfo != null)
					return dataErrorInfo.Error;
				return null;
			}
		}

		/// <summary>
		/// Gets the error message for the property with the given name.
		/// </summary>
		/// <param name="columnName">The name of the property whose error message to get.</param>
		/// <returns>The error message for the property. The default is an empty string ("").</returns>
		[SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes")]
		string IDataErrorInfo.this[string columnName] {
			get {
				var dataErrorInfo = this.Target as IDataErrorInfo;
				if ((dataErrorInfo != null) && (this.ValueName == columnName))
					return dataErrorInfo[this.ValueName];
				return null;
			}
		}
		#endregion

		#region ITypeDescriptorContext Interface

		/// <summary>
		/// Gets an object that defines the container that contains a collection of components.
		/// </summary>
		[SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes")]
		IContainer ITypeDescriptorContext.Container {
			get { return null; }
		}

		/// <summary>
		/// Gets the object that is connected with this type descriptor request.
		/// </summary>
		[SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes")]
		object ITypeDescriptorContext.Instance {
			get { return this.Target; }
		}

		/// <summary>
		/// Raises the event that indicates that a control of a component has been changed.
		/// </summary>
		/// <exception cref="NotSupportedException">Always thrown.</exception>
		[SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes")]
		void ITypeDescriptorContext.OnComponentChanged() {
			throw new NotSupportedException();
		}

		/// <summary>
		/// Returns whether changing a value on this object requires a call to <see cref="ComponentDesigner.OnComponentChanging"/> to create a transaction.
		/// </summary>
		/// <exception cref="NotSupportedException">Always thrown.</exception>
		[SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes")]
		bool ITypeDescriptorContext.OnComponentChanging() {
			throw new NotSupportedException();
		}

		/// <summary>
		/// Gets the <see cref="PropertyDescriptor"/> instance.
		/// </summary>
		PropertyDescriptor ITypeDescriptorContext.PropertyDescriptor {
			get { return this.PropertyDescriptor; }
		}

		/// <summary>
		/// Gets a service object of the specified type.
		/// </summary>
		/// <param name="serviceType">An object that specifies the type of service object to get. </param>
		/// <returns>A service object of type serviceType.-or- null if there is no service object of type serviceType.</returns>
		[SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes")]
		object IServiceProvider.GetService(Type serviceType) {
			return null;
		}
		#endregion

		#region CanRemoveInternal

		/// <summary>
		/// Gets whether this property definition's data can be removed completely.
		/// </summary>
		/// <returns>
		/// true if the data can be removed; otherwise, false.
		/// </returns>
		protected override bool CanRemoveInternal {
			get {
				var collectionEntryPropertyDescriptor = this.PropertyDescriptor as ICollectionEntryPropertyDescriptor;
				if (collectionEntryPropertyDescriptor != null)
					return collectionEntryPropertyDescriptor.CanRemove;
				return false;
			}
		}
		#endregion

		#region CanReset

		/// <summary>
		/// Gets whether this property definition's data can be reset to its defaults.
		/// </summary>
		/// <value>
		/// true if the data can be reset; otherwise, false.
		/// </value>
		public override bool CanReset {
			get { return this.PropertyDescriptor.CanResetValue(this.Target); }
		}
		#endregion

		#region CategoryInternal

		/// <summary>
		/// Gets the category name.
		/// </summary>
		/// <returns>
		/// The category name.
		/// </returns>
		protected override string CategoryInternal {
			get { return this.PropertyDescriptor.Category; }
		}
		#endregion

		#region ConverterInternal

		/// <summary>
		/// Gets the type converter.
		/// </summary>
		/// <value>
		/// The type converter.
		/// </value>
		protected override TypeConverter ConverterInternal {
			get { return this.PropertyDescriptor.Converter ?? TypeDescriptor.GetConverter(this.ValueType); }
		}
		#endregion

		#region DescriptionInternal

		/// <summary>
		/// Gets the description.
		/// </summary>
		/// <returns>
		/// The description.
		/// </returns>
		protected override string DescriptionInternal {
			get { return this.PropertyDescriptor.Description; }
		}
		#endregion

		#region DisplayNameInternal

		/// <summary>
		/// Gets the display name.
		/// </summary>
		protected override string DisplayNameInternal {
			get {
				string result = this.PropertyDescriptor.DisplayName;
				if (((ParenthesizePropertyNameAttribute)this.PropertyDescriptor.Attributes[typeof(ParenthesizePropertyNameAttribute)]).NeedParenthesis)
					result = "(" + result + ")";
				return result;
			}
		}
		#endregion

		#region IsLimitedToStandardValuesInternal

		/// <summary>
		/// Gets whether the property's value is limited to standard values.
		/// </summary>
		protected override bool IsLimitedToStandardValuesInternal {
			get {
				TypeConverter converter = this.PropertyDescriptor.Converter;
				if (converter == null)
					return false;
				return converter.GetStandardValuesExclusive(this);
			}
		}
		#endregion

		#region IsMergableInternal

		/// <summary>
		/// Gets whether the property is mergable.
		/// </summary>
		protected override bool IsMergableInternal {
			get {
				var attribute = this.PropertyDescriptor.Attributes[typeof(MergablePropertyAttribute)] as MergablePropertyAttribute;
				return attribute.IsDefaultAttribute();
			}
		}
		#endregion

		#region IsModifiedInternal

		/// <summary>
		/// Gets whether the property has been modified.
		/// </summary>
		protected override bool IsModifiedInternal {
			get { return this.PropertyDescriptor.ShouldSerializeValue(this.Target); }
		}
		#endregion

		#region IsReadonlyInternal

		/// <summary>
		/// Gets whether the property is read-only.
		/// </summary>
		protected override bool IsReadOnlyInternal {
			get { return this.PropertyDescriptor.IsReadOnly; }
		}
		#endregion

		#region NameTemplateInternal

		/// <summary>
		/// Gets the name template.
		/// </summary>
		protected override DataTemplate NameTemplateInternal {
			get {
				var editor = this.PropertyDescriptor.GetEditor(typeof(PropertyEditor)) as PropertyEditor;
				if (editor == null)
					return null;
				return editor.NameTemplate;
			}
		}
		#endregion

		#region NameTemplateKeyInternal

		/// <summary>
		/// Gets the name template key.
		/// </summary>
		protected override object NameTemplateKeyInternal {
			get {
				var editor = this.PropertyDescriptor.GetEditor(typeof(PropertyEditor)) as PropertyEditor;
				if (editor == null)
					return null;
				return editor.NameTemplateKey;
			}
		}
		#endregion

		#region NameTemplateSelectorInternal

		/// <summary>
		/// Gets the name template selector.
		/// </summary>
		protected override DataTemplateSelector NameTemplateSelectorInternal {
			get {
				var editor = this.PropertyDescriptor.GetEditor(typeof(PropertyEditor)) as PropertyEditor;
				if (editor == null)
					return null;
				return editor.NameTemplateSelector;
			}
		}
		#endregion

		#region OnRemoved

		/// <summary>
		/// Called when the accessor has been removed from the specified <see cref="IPropertyDataAccessor"/>.
		/// </summary>
		/// <param name="propertyDataAccessor">The <see cref="IPropertyDataAccessor"/> that the data accessor was removed from.</param>
		public override void OnRemoved(IPropertyDataAccessor propertyDataAccessor) {
			this.Refresh();
		}
		#endregion

		#region Remove

		/// <summary>
		/// Removes this property definition's data completely.
		/// </summary>
		/// <exception cref="InvalidOperationException">The data cannot be removed.</exception>
		/// <remarks>
		/// 	<para>
		/// The <see cref="PropertyDescriptorDataAccessor.Remove"/> method does not cause the data to be removed if
		/// <see cref="PropertyDescriptorDataAccessor.CanRemove"/> is false.
		/// </para>
		/// </remarks>
		public override void Remove() {
			var collectionEntryPropertyDescriptor = this.PropertyDescriptor as ICollectionEntryPropertyDescriptor;
			if (collectionEntryPropertyDescriptor == null)
				return;

			var parent = this.Parent;

			var eventArgs = new PropertyDataAccessorChildRemovingRoutedEventArgs(PropertyGrid.PropertyChildRemovingEvent, parent, this);
			this.OnNotify(eventArgs);
			if (eventArgs.Cancel)
				return;

			collectionEntryPropertyDescriptor.Remove();
			if (parent != null)
				parent.OnRemoved(this);

			this.OnNotify(new PropertyDataAccessorChildRemovedRoutedEventArgs(PropertyGrid.PropertyChildRemovedEvent, parent, this));
		}
		#endregion

		#region Reset

		/// <summary>
		/// Resets the value on this property definition's data to its defaults.
		/// </summary>
		/// <exception cref="InvalidOperationException">The data cannot be reset.</exception>
		/// <remarks>
		/// 	<para>
		/// The <see cref="IPropertyDataAccessor.Reset"/> method does not cause the data to be reset if
		/// <see cref="IPropertyDataAccessor.CanReset"/> is false.
		/// </para>
		/// </remarks>
		public override void Reset() {
			this.PropertyDescriptor.ResetValue(this.Target);

			this.OnCanResetChanged();
			this.OnIsModifiedChanged();
			this.OnValueChanged();
		}
		#endregion

		#region ShouldNotifyParent

		/// <summary>
		/// Gets whether to notify the parent.
		/// </summary>
		/// <returns>true if the parent should be notified; otherwise, false.</returns>
		/// <seealso cref="IPropertyDataAccessor.Notify"/>
		protected override bool ShouldNotifyParent {
			get {
				var attribute = this.PropertyDescriptor.Attributes[typeof(NotifyParentPropertyAttribute)] as NotifyParentPropertyAttribute;
				return !attribute.IsDefaultAttribute();
			}
		}
		#endregion

		#region StandardValuesInternal

		/// <summary>
		/// Gets the standard values.
		/// </summary>
		protected override IEnumerable StandardValuesInternal {
			get {
				var converter = this.Converter;
				var context = this;
				if (converter != null) {
					if (converter.GetStandardValuesSupported(context)) {
						ICollection standardValues = converter.GetStandardValues(context);
						if (standardValues != null) {
							if (standardValues.Count > 0) {
								var result = new object[standardValues.Count];
								standardValues.CopyTo(result, 0);
								return result;
							}
						}
					}
				}
				return null;
			}
		}
		#endregion

		#region ValueNameInternal

		/// <summary>
		/// Gets the unique name that can be used to identify this value.
		/// </summary>
		protected override string ValueNameInternal {
			get { return this.PropertyDescriptor.Name ?? string.Empty; }
		}
		#endregion

		#region ValueTemplateInternal

		/// <summary>
		/// Gets the template used to display the value.
		/// </summary>
		protected override DataTemplate ValueTemplateInternal {
			get {
				var editor = this.PropertyDescriptor.GetEditor(typeof(PropertyEditor)) as PropertyEditor;
				if (editor == null)
					return null;
				return editor.ValueTemplate;
			}
		}
		#endregion

		#region ValueTemplateKeyInternal

		/// <summary>
		/// Gets the template key used to display the value.
		/// </summary>
		protected override object ValueTemplateKeyInternal {
			get {
				var editor = this.PropertyDescriptor.GetEditor(typeof(PropertyEditor)) as PropertyEditor;
				if (editor == null)
					return null;
				return editor.ValueTemplateKey;
			}
		}
		#endregion

		#region ValueTemplateSelectorInternal

		/// <summary>
		/// Gets the template selector used to display the value.
		/// </summary>
		protected override DataTemplateSelector ValueTemplateSelectorInternal {
			get {
				var editor = this.PropertyDescriptor.GetEditor(typeof(PropertyEditor)) as PropertyEditor;
				if (editor == null)
					return null;
				return editor.ValueTemplateSelector;
			}
		}
		#endregion

		#region ValueTypeInternal

		/// <summary>
		/// Gets the type of value as returned by the <see cref="PropertyDescriptorDataAccessor.Value"/> property.
		/// </summary>
		protected override Type ValueTypeInternal {
			get { return this.PropertyDescriptor.PropertyType; }
		}
		#endregion
  }
}
