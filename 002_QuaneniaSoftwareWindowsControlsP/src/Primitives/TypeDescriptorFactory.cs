#define CODE_ANALYSIS
#pragma warning disable 1634, 1691  // Allows suppression of certain PREfast warnings that are not recognized by the compiler
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

namespace QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives {

	/// <summary>
	/// Represents a <see cref="DataFactory"/> that generates <see cref="IPropertyDataAccessor"/> objects using <see cref="TypeDescriptor"/> information.
	/// </summary>
	public class TypeDescriptorFactory : DataFactory {

		private static ExpandableObjectConverter expandableObjectConverter = new ExpandableObjectConverter();

		/// <summary>
		/// When overridden in a derived class, returns the properties for the specified object.
		/// </summary>
		/// <param name="value">The object value for which to get properties.</param>
		/// <param name="options">A <see cref="DataFactoryOptions"/> that defines the options that specify generation behavior.</param>
		/// <returns>The collection of properties.</returns>
		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		protected override IList<IPropertyDataAccessor> GetProperties(object value, DataFactoryOptions options) {
			// Check for null
			if (value == null)
				return null;

			// Get the value type
			Type valueType = value.GetType();

			// Get parent (only casts if parent is IPropertyDataAccessor)
			IPropertyDataAccessor parentAccessor = options.ParentAccessor as IPropertyDataAccessor;

			bool isValueImmutable = false;
			PropertyDescriptorCollection propertyDescriptors = null;
			if (parentAccessor != null) {
				// Determine immutability
				isValueImmutable = TypeDescriptor.GetAttributes(value)[typeof(ImmutableObjectAttribute)].Equals(ImmutableObjectAttribute.Yes);

				// Get the TypeConverter off of the parent
				TypeConverter typeConverter = parentAccessor.Converter;
				ITypeDescriptorContext converterContext = null;  // Default

				// Handle CreateInstanceSupported
				if (typeConverter != null) {
					converterContext = parentAccessor as ITypeDescriptorContext;
					if (typeConverter.GetCreateInstanceSupported(converterContext))
						isValueImmutable = true;
				}

				// Intrinsic types keep their converter
				if (!valueType.IsPrimitive) {
					switch (options.PropertyExpandability) {
						case PropertyGridPropertyExpandability.None:
							typeConverter = null;
							break;
						case PropertyGridPropertyExpandability.ForceSimple:
							if ((typeConverter == null) || (typeConverter.GetType() == typeof(TypeConverter)))
								typeConverter = expandableObjectConverter;
							break;
						case PropertyGridPropertyExpandability.ForceAlways:
							if ((typeConverter == null) || (!typeConverter.GetPropertiesSupported(converterContext)))
								typeConverter = expandableObjectConverter;
							break;
					}
				}

				// Handle GetProperties using converter
				if ((typeConverter != null) && (typeConverter.GetPropertiesSupported(converterContext))) {
					propertyDescriptors = typeConverter.GetProperties(converterContext, value, options.BrowsableAttributes);
				}
			}
			else {
				// Use the type descriptor's properties
				propertyDescriptors = TypeDescriptor.GetProperties(value, options.BrowsableAttributes);
			}

			// Check collection count
			if ((propertyDescriptors == null) || (propertyDescriptors.Count == 0))
				return null;

			// Create the response
			List<IPropertyDataAccessor> response = new List<IPropertyDataAccessor>(propertyDescriptors.Count);
			foreach (PropertyDescriptor propertyDescriptor in propertyDescriptors) {
				if (propertyDescriptor == null)
					continue;

				// Check for inherited properties
				bool? areInheritedPropertiesBrowsable = options.AreInheritedPropertiesBrowsable;
				if ((areInheritedPropertiesBrowsable == false) && (propertyDescriptor.ComponentType != valueType) && (propertyDescriptor.ComponentType != null)) {
					continue;
				}

				// Do not expose attached properties
				if (!options.AreAttachedPropertiesBrowsable) {
					DependencyPropertyDescriptor depPropDescriptor = DependencyPropertyDescriptor.FromProperty(propertyDescriptor);
					if ((depPropDescriptor != null) && (depPropDescriptor.IsAttached))
						continue;
				}

				// Get the response accessor
				IPropertyDataAccessor accessor;
				if (isValueImmutable)
					accessor = CreateImmutablePropertyDataAccessor(parentAccessor, value, propertyDescriptor);
				else if ((options.CollectionDisplayMode != PropertyGridCollectionDisplayMode.Default) && (CollectionHelper.IsCollection(propertyDescriptor.PropertyType))) {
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
