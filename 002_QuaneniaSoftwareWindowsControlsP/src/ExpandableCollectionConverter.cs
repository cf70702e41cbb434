using System;
using System.Collections;
using System.ComponentModel;
using System.Globalization;
using QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives;
using SR = QuaneniaSoftware.Products.PropertyGrid.SR;
using SRName = QuaneniaSoftware.Products.PropertyGrid.SRName;

namespace QuaneniaSoftware.Windows.Controls.PropertyGrid {

	/// <summary>
	/// Provides a type converter for collections: the display text tells how many items there are, and each
	/// item is shown as a child property named by its index.
	/// </summary>
	public class ExpandableCollectionConverter : TypeConverter {

		private static int GetCount(IEnumerable collection) {
			var list = collection as ICollection;
			if (list != null)
				return list.Count;
			int count = 0;
			foreach (object item in collection)
				count++;
			return count;
		}

		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType) {
			return destinationType == typeof(string) || base.CanConvertTo(context, destinationType);
		}

		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType) {
			if (destinationType == typeof(string)) {
				if (value == null)
					return SR.GetString(SRName.UIExpandableCollectionConverterNullText);
				var collection = value as IEnumerable;
				if (collection != null && !(value is string)) {
					int count = GetCount(collection);
					if (count == 0)
						return SR.GetString(SRName.UIExpandableCollectionConverterNoItemsText);
					if (count == 1)
						return SR.GetString(SRName.UIExpandableCollectionConverterOneItemText);
					return SR.GetString(SRName.UIExpandableCollectionConverterMultipleItemsFormat, count);
				}
			}
			return base.ConvertTo(context, culture, value, destinationType);
		}

		public override bool GetPropertiesSupported(ITypeDescriptorContext context) {
			return true;
		}

		public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes) {
			var collection = value as IEnumerable;
			if (collection == null || value is string)
				return PropertyDescriptorCollection.Empty;

			var descriptors = new PropertyDescriptorCollection(null);
			int index = 0;
			foreach (object item in collection) {
				descriptors.Add(new CollectionEntryPropertyDescriptor(collection, index, item));
				index++;
			}
			return descriptors;
		}

		/// <summary>
		/// Describes the item at one index of a collection.
		/// </summary>
		private sealed class CollectionEntryPropertyDescriptor : PropertyDescriptor, ICollectionEntryPropertyDescriptor {
			private readonly IEnumerable collection;
			private readonly int index;
			private readonly Type itemType;

			public CollectionEntryPropertyDescriptor(IEnumerable collection, int index, object item)
				: base(SR.GetString(SRName.UIExpandableCollectionConverterIndexFormat, index), null) {
				this.collection = collection;
				this.index = index;
				this.itemType = (item != null) ? item.GetType() : typeof(object);
			}

			private IList List {
				get { return this.collection as IList; }
			}

			public override Type ComponentType {
				get { return this.collection.GetType(); }
			}

			public override bool IsReadOnly {
				get { return (this.List == null) || this.List.IsReadOnly; }
			}

			public override Type PropertyType {
				get { return this.itemType; }
			}

			public bool CanRemove {
				get { return (this.List != null) && !this.List.IsReadOnly && !this.List.IsFixedSize && (this.index < this.List.Count); }
			}

			public void Remove() {
				if (this.CanRemove)
					this.List.RemoveAt(this.index);
			}

			public override bool CanResetValue(object component) {
				return false;
			}

			public override object GetValue(object component) {
				if (this.List != null)
					return (this.index < this.List.Count) ? this.List[this.index] : null;
				int i = 0;
				foreach (object item in this.collection) {
					if (i++ == this.index)
						return item;
				}
				return null;
			}

			public override void ResetValue(object component) {
			}

			public override void SetValue(object component, object value) {
				if (this.IsReadOnly)
					throw new NotSupportedException();
				this.List[this.index] = value;
				this.OnValueChanged(component, EventArgs.Empty);
			}

			public override bool ShouldSerializeValue(object component) {
				return false;
			}
		}
	}
}
