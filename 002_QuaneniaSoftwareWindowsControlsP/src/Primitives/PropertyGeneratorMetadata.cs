using System;
using System.Collections.Generic;
using QuaneniaSoftware.Windows;
using QuaneniaSoftware.Windows.Controls.PropertyGrid;

namespace QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives {
	/// <summary>
	/// Provides a convenient wrapper class for encapsulating property generator metadata.
	/// </summary>
	internal class PropertyGeneratorMetadata {

		// Fields
		private bool areAttachedPropertiesBrowsable;
		private bool? areInheritedPropertiesBrowsable;
		private IEnumerable<Attribute> browsableAttributes;
		private PropertyGridCollectionDisplayMode collectionDisplayMode;
		private IDataFactory dataFactory;
		private PropertyGridPropertyExpandability propertyExpandability;

		/// <summary>
		/// Gets or sets whether attached properties are browsable.
		/// </summary>
		public bool AreAttachedPropertiesBrowsable {
			get { return areAttachedPropertiesBrowsable; }
			set { areAttachedPropertiesBrowsable = value; }
		}

		/// <summary>
		/// Gets or sets whether inherited properties are browsable.
		/// </summary>
		public bool? AreInheritedPropertiesBrowsable {
			get { return areInheritedPropertiesBrowsable; }
			set { areInheritedPropertiesBrowsable = value; }
		}

		/// <summary>
		/// Gets or sets the browsable attributes.
		/// </summary>
		public IEnumerable<Attribute> BrowsableAttributes {
			get { return browsableAttributes; }
			set { browsableAttributes = value; }
		}

		/// <summary>
		/// Gets or sets the <see cref="PropertyGridCollectionDisplayMode"/> to use when displaying collection properties.
		/// </summary>
		public PropertyGridCollectionDisplayMode CollectionDisplayMode {
			get { return collectionDisplayMode; }
			set { collectionDisplayMode = value; }
		}

		/// <summary>
		/// Gets or sets the data factory.
		/// </summary>
		public IDataFactory DataFactory {
			get { return dataFactory; }
			set { dataFactory = value; }
		}

		/// <summary>
		/// Gets or sets the <see cref="PropertyGridPropertyExpandability"/> setting to use when determining when a property can be expanded.
		/// </summary>
		public PropertyGridPropertyExpandability PropertyExpandability {
			get { return propertyExpandability; }
			set { propertyExpandability = value; }
		}
	}
}
