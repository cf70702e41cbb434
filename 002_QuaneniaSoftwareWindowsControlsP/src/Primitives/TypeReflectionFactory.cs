#define CODE_ANALYSIS
#pragma warning disable 1634, 1691  // Allows suppression of certain PREfast warnings that are not recognized by the compiler
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Windows;

namespace QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives {

	/// <summary>
	/// Represents a <see cref="DataFactory"/> that generates <see cref="IPropertyDataAccessor"/> objects using reflection.
	/// </summary>
	public class TypeReflectionFactory : DataFactory {

		/// <summary>
		/// Creates a <see cref="PropertyDescriptor"/> for the specified property.
		/// </summary>
		/// <param name="componentType">The <see cref="Type"/> of the component that owns the property.</param>
		/// <param name="propertyInfo">The <see cref="PropertyInfo"/> representing the property.</param>
		/// <param name="isDependencyProperty">A value indicating whether the property is a <see cref="DependencyProperty"/>.</param>
		/// <returns>A <see cref="PropertyDescriptor"/> for the specified property.</returns>
		private static PropertyDescriptor CreateDescriptorForProperty(Type componentType, PropertyInfo propertyInfo, bool isDependencyProperty) {
			if (isDependencyProperty) {
				DependencyPropertyDescriptor dpPropertyDescriptor = DependencyPropertyDescriptor.FromName(propertyInfo.Name, componentType, componentType);
				if (dpPropertyDescriptor != null)
					return dpPropertyDescriptor;
			}

			return new ReflectionPropertyDescriptor(componentType, propertyInfo, (Attribute[])null);
		}
		
		/// <summary>
		/// Returns the flags used to bind properties.
		/// </summary>
		/// <value>
		/// The flags used to bind properties. The default is <see cref="BindingFlags.Public"/> and <see cref="BindingFlags.Instance"/>.
		/// </value>
		[SuppressMessage("Microsoft.Naming", "CA1726:UsePreferredTerms", MessageId = "Flags")]
		protected virtual BindingFlags BindingFlags {
			get { return BindingFlags.Public | BindingFlags.Instance; }
		}

		/// <summary>
		/// Checks if the specified information is browsable.
		/// </summary>
		/// <param name="prop">The information to check.</param>
		/// <param name="attributes">The attribute sof the item.</param>
		/// <returns><c>True</c> if the information is browsable; false otherwise.</returns>
		protected static bool IsBrowsable(MemberInfo prop, Attribute[] attributes) {
			if (prop == null)
				return false;

			if ((attributes == null) || (attributes.Length == 0))
				return true;

			for (int i = 0; i < attributes.Length; i++) {
				Attribute attr = attributes[i];
				if (attr == null)
					continue;

				object[] customAttrs = prop.GetCustomAttributes(attr.GetType(), true);
				if ((customAttrs == null) || (customAttrs.Length == 0)) {
					if (!attr.IsDefaultAttribute()) {
						return false;
					}
				}
				else if (!attr.Equals(customAttrs[0])) {
					return false;
				}
			}
			return true;
		}
		
		/// <summary>
		/// When overridden in a derived class, returns the properties of the specified object.
		/// </summary>
		/// <param name="value">The object for which to get the properties.</param>
		/// <param name="options">A <see cref="DataFactoryOptions"/> that defines the options that specify generation behavior.</param>
		/// <returns>The collection of properties.</returns>
		protected override IList<IPropertyDataAccessor> GetProperties(object value, DataFactoryOptions options) {
			// Check for null
			if (value == null)
				return null;

			// Get the value type
			Type valueType = value.GetType();

			// Get parent (only casts if parent is IPropertyDataAccessor)
			IPropertyDataAccessor parentAccessor = options.ParentAccessor as IPropertyDataAccessor;

			// Check for DependencyObject
			bool isDependencyObject = typeof(DependencyObject).IsAssignableFrom(valueType);

			// Get the flags used to bind the properties
			BindingFlags bindingFlags = BindingFlags;
			bool isValueImmutable = false;
			PropertyInfo[] propertyInfos = null;

			// Only use declared properties when inherited properties are not browsable
			bool? areInheritedPropertiesBrowsable = options.AreInheritedPropertiesBrowsable;
			if (areInheritedPropertiesBrowsable == false) {
				bindingFlags |= BindingFlags.DeclaredOnly;
			}

			if (parentAccessor != null) {
				// Determine immutability
				isValueImmutable = TypeDescriptor.GetAttributes(value)[typeof(ImmutableObjectAttribute)].Equals(ImmutableObjectAttribute.Yes);

				// Get the TypeConverter off of the parent
				TypeConverter typeConverter = parentAccessor.Converter;
				bool arePropertiesSupported = false;
				if (typeConverter != null) {
					ITypeDescriptorContext converterContext = parentAccessor as ITypeDescriptorContext;
					if (typeConverter.GetCreateInstanceSupported(converterContext))
						isValueImmutable = true;
					arePropertiesSupported = typeConverter.GetPropertiesSupported(converterContext);
				}

				// Intrinsic types keep the converter's result
				if (!valueType.IsPrimitive) {
					switch (options.PropertyExpandability) {
						case PropertyGridPropertyExpandability.None:
							arePropertiesSupported = false;
							break;
						case PropertyGridPropertyExpandability.ForceSimple:
							if ((typeConverter == null) || (typeConverter.GetType() == typeof(TypeConverter)))
								arePropertiesSupported = true;
							break;
						case PropertyGridPropertyExpandability.ForceAlways:
							arePropertiesSupported = true;
							break;
					}
				}

				if (arePropertiesSupported) {
					propertyInfos = value.GetType().GetProperties(bindingFlags);
				}
			}
			else {
				propertyInfos = value.GetType().GetProperties(bindingFlags);
			}
				
			// Check collection
			if ((propertyInfos == null) || (propertyInfos.Length == 0))
				return null;

			// Create the response
			List<IPropertyDataAccessor> response = new List<IPropertyDataAccessor>(propertyInfos.Length);
			foreach (PropertyInfo propertyInfo in propertyInfos) {
				// Check if property should be browsable
				if (!IsBrowsable(propertyInfo, options.BrowsableAttributes))
					continue;

				// Create a property descriptor for the property
				PropertyDescriptor propertyDescriptor = CreateDescriptorForProperty(valueType, propertyInfo, isDependencyObject);
				if (propertyDescriptor == null)
					continue;

				// Get the response accessor
				IPropertyDataAccessor accessor;
				if (isValueImmutable)
					accessor = CreateImmutablePropertyDataAccessor(parentAccessor, value, propertyDescriptor);
				else if ((options.CollectionDisplayMode != PropertyGridCollectionDisplayMode.Default) && (CollectionHelper.IsCollection(propertyInfo.PropertyType))) {
					accessor = CreateCollectionPropertyDataAccessor(parentAccessor, value, propertyDescriptor);
				}
				else {
					accessor = CreatePropertyDataAccessor(parentAccessor, value, propertyDescriptor);
				}

				if (accessor != null)
					response.Add(accessor);
			}

			return response;
		}
	}
}
