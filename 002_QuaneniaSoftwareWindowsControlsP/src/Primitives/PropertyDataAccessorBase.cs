using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives {
	
	/// <summary>
	/// Represents a base class for property data accessor objects.
	/// </summary>
	public abstract class PropertyDataAccessorBase : DataAccessorBase, IPropertyDataAccessor {

		/// <summary>
		/// When implemented by a class, adds a child to the parent accessor's target collection.
		/// </summary>
		public abstract void AddChild();

		/// <summary>
		/// Gets whether it's possible to add a new child item to the parent accessor's target collection.
		/// </summary>
		/// <value><c>true</c> if it's possible to add a new child item to the parent accessor's target collection; otherwise, <c>false</c>.</value>
		public abstract bool CanAddChild { get; }

		/// <summary>
		/// Gets whether it's possible to remove the item from its parent accessor's target collection.
		/// </summary>
		/// <value><c>true</c> if it's possible to remove the item's from its parent accessor's target collection; otherwise, <c>false</c>.</value>
		public abstract bool CanRemove { get; }

		/// <summary>
		/// Gets whether it's possible to reset the <see cref="IPropertyDataAccessor.Value" /> to its default value.
		/// </summary>
		/// <value><c>true</c> if it's possible to reset the <see cref="IPropertyDataAccessor.Value" /> to its default value; otherwise, <c>false</c>.</value>
		public abstract bool CanReset { get; }

		/// <summary>
		/// Gets the category.
		/// </summary>
		/// <value>The category.</value>
		public abstract string Category { get; }

		/// <summary>
		/// Gets the type converter for the <see cref="IPropertyDataAccessor.Value" />.
		/// </summary>
		/// <value>The type converter.</value>
		public abstract TypeConverter Converter { get; }

		/// <summary>
		/// Gets whether the field is limited to standard values.
		/// </summary>
		/// <value>
		/// <c>true</c> if the field is limited to standard values; otherwise, <c>false</c>.
		/// </value>
		public abstract bool IsLimitedToStandardValues { get; }

		/// <summary>
		/// Gets whether the property is mergable.
		/// </summary>
		/// <value>
		/// <c>true</c> if the property is mergable; otherwise, <c>false</c>.
		/// </value>
		public abstract bool IsMergable { get; }

		/// <summary>
		/// Gets whether the value is modified, indicating a change from its default value.
		/// </summary>
		/// <value><c>true</c> if the value is modified; otherwise, <c>false</c>.</value>
		public abstract bool IsModified { get; }

		/// <summary>
		/// Gets whether the item is read only.
		/// </summary>
		/// <value><c>true</c> if the item is read only; otherwise, <c>false</c>.</value>
		public abstract bool IsReadOnly { get; }

		/// <summary>
		/// Gets the name column's data template.
		/// </summary>
		/// <value>The name column's data template.</value>
		public abstract DataTemplate NameTemplate { get; }
		
		/// <summary>
		/// Gets the name column's data template key.
		/// </summary>
		/// <value>The name column's data template key.</value>
		public abstract object NameTemplateKey { get; }
		
		/// <summary>
		/// Gets the name column's data template selector.
		/// </summary>
		/// <value>The name column's data template selector.</value>
		public abstract DataTemplateSelector NameTemplateSelector { get; }

		/// <summary>
		/// When implemented by a class, notifies the data accessor that it has been removed from the specified data accessor.
		/// </summary>
		/// <param name="propertyDataAccessor">The parent <see cref="IPropertyDataAccessor" />.</param>
		public abstract void OnRemoved(IPropertyDataAccessor propertyDataAccessor);

		/// <summary>
		/// Gets the parent <see cref="IPropertyDataAccessor" />.
		/// </summary>
		/// <value>The parent <see cref="IPropertyDataAccessor" />.</value>
		public abstract IPropertyDataAccessor Parent { get; }
		
		/// <summary>
		/// Refreshes the item's properties, re-evaluating whether the item's value has changed.
		/// </summary>
		public abstract void Refresh();
		
		/// <summary>
		/// Removes the item from its parent accessor's target collection.
		/// </summary>
		public abstract void Remove();
		
		/// <summary>
		/// Resets the <see cref="IPropertyDataAccessor.Value" /> to its default value.
		/// </summary>
		public abstract void Reset();

		/// <summary>
		/// Gets the collection of standard values available to choose from.
		/// </summary>
		/// <value>The collection of standard values available to choose from.</value>
		public abstract IEnumerable StandardValues { get; }
		
		/// <summary>
		/// Gets the collection of standard values, as strings, available to choose from.
		/// </summary>
		/// <value>The collection of standard values, as strings, available to choose from.</value>
		public abstract IEnumerable<string> StandardValuesAsStrings { get; }

		/// <summary>
		/// Gets the target object associated with the <see cref="IPropertyDataAccessor.Value" />.
		/// </summary>
		/// <value>The target object associated with the <see cref="IPropertyDataAccessor.Value" />.</value>
		/// <remarks>This value contrasts with the <see cref="IDataAccessor.Target" /> value of the <see cref="Parent" /> property data accessor.  For example, when the value is a
		/// collection, it's common for the parent property data accessor to be a collection wrapper class that has a child property data accessor for each item in the collection.  In
		/// this case, the <see cref="Parent" />'s <see cref="IDataAccessor.Target" /> is the actual collection object, whereas the <see cref="IPropertyDataAccessor.Value" /> is the object
		/// at a particular index.  The <see cref="Target" /> for the child property data accessor is the item itself.</remarks>
		public abstract object Target { get; }

		/// <summary>
		/// Gets or sets the value.
		/// </summary>
		/// <value>The value.</value>
		public abstract object Value { get; set; }
		
		/// <summary>
		/// Gets or sets the value as a string.
		/// </summary>
		/// <value>The value as a string.</value>
		public abstract string ValueAsString { get; set; }

		/// <summary>
		/// Gets the name associated with the value.
		/// </summary>
		/// <value>The value name.</value>
		public abstract string ValueName { get; }

		/// <summary>
		/// Gets the multiple values.
		/// </summary>
		/// <value>The values.</value>
		public abstract object[] Values { get; }

		/// <summary>
		/// Gets the value column's data template.
		/// </summary>
		/// <value>The value column's data template.</value>
		public abstract DataTemplate ValueTemplate { get; }

		/// <summary>
		/// Gets the value column's data template key.
		/// </summary>
		/// <value>The value column's data template key.</value>
		public abstract object ValueTemplateKey { get; }

		/// <summary>
		/// Gets the value column's data template selector.
		/// </summary>
		/// <value>The value column's data template selector.</value>
		public abstract DataTemplateSelector ValueTemplateSelector { get; }

		/// <summary>
		/// Gets the type of the value.
		/// </summary>
		/// <value>The type of the value.</value>
		public abstract Type ValueType { get; }
		
	}

}
