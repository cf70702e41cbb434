using System;
using System.Diagnostics.CodeAnalysis;
using QuaneniaSoftware.Windows.Controls.PropertyGrid.Editors;

namespace QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives {

	/// <summary>
	/// Represents options that can be used to create an <see cref="IDataAccessor"/>.
	/// </summary>
	[SuppressMessage("Microsoft.Performance", "CA1815:OverrideEqualsAndOperatorEqualsOnValueTypes", Justification = "The risk of collision is very slim.")]
	public struct DataFactoryOptions {

		private bool areAttachedPropertiesBrowsable;        // Indicates whether the attached properties are browsable
		private bool? areInheritedPropertiesBrowsable;      // Indicates whether the inherited properties are browsable
		private bool areNestedCategoriesSupported;          // Indicates whether nested categories are supported
		private Attribute[] browsableAttributes;            // The attributes used for browsability
		private CategoryEditor[] categoryEditors;			// An array of category editors
		private PropertyGridCollectionDisplayMode collectionDisplayMode;	// Indicates how to display collections
		private bool isCategorized;                         // Indicate whether properties should be displayed by category
		private string miscCategoryTitle;                   // The title for the misc. category
		private IDataAccessor parentAccessor;               // The parent data accessor
		private IPropertyDataAccessor[] properties;         // An array of specific properties to display
		private PropertyGridPropertyExpandability propertyExpandability;	// Indicates when properties can be expanded

		/// <summary>
		/// Gets or sets whether attached properties are browsable.
		/// </summary>
		/// <value>Whether attached properties are browsable.</value>
		public bool AreAttachedPropertiesBrowsable {
			get { return this.areAttachedPropertiesBrowsable; }
			set { this.areAttachedPropertiesBrowsable = value; }
		}

		/// <summary>
		/// Gets or sets whether inherited properties are browsable.
		/// </summary>
		/// <value>Whether inherited properties are browsable.</value>
		public bool? AreInheritedPropertiesBrowsable {
			get { return this.areInheritedPropertiesBrowsable; }
			set { this.areInheritedPropertiesBrowsable = value; }
		}

		/// <summary>
		/// Gets or sets whether nested categories are supported.
		/// </summary>
		/// <value>Whether nested categories are supported.</value>
		public bool AreNestedCategoriesSupported {
			get { return this.areNestedCategoriesSupported; }
			set { this.areNestedCategoriesSupported = value; }
		}

		/// <summary>
		/// Gets or sets an array of attributes that can be used to determine if a property is browsable.
		/// </summary>
		/// <value>An array of attributes that can be used to determine if a property is browsable.</value>
		[SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays", Justification = "This structure is only passed around internally and needs to be mutable.")]
		public Attribute[] BrowsableAttributes {
			get { return this.browsableAttributes; }
			set { this.browsableAttributes = value; }
		}

		/// <summary>
		/// Gets or sets an array of <see cref="CategoryEditor"/> instances to use for specific categories.
		/// </summary>
		/// <value>An array of <see cref="CategoryEditor"/> instances to use for specific categories.</value>
		[SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays", Justification = "This structure is only passed around internally and needs to be mutable.")]
		public CategoryEditor[] CategoryEditors {
			get { return this.categoryEditors; }
			set { this.categoryEditors = value; }
		}

		/// <summary>
		/// Gets or sets how to display collections.
		/// </summary>
		/// <value>How to display collections.</value>
		public PropertyGridCollectionDisplayMode CollectionDisplayMode {
			get { return this.collectionDisplayMode; }
			set { this.collectionDisplayMode = value; }
		}

		/// <summary>
		/// Gets or sets whether properties should be displayed by category.
		/// </summary>
		/// <value>Whether properties should be displayed by category.</value>
		public bool IsCategorized {
			get { return this.isCategorized; }
			set { this.isCategorized = value; }
		}

		/// <summary>
		/// Gets or sets the title for the miscellaneous properties category.
		/// </summary>
		/// <value>The title for the miscellaneous properties category.</value>
		public string MiscCategoryTitle {
			get { return this.miscCategoryTitle; }
			set { this.miscCategoryTitle = value; }
		}

		/// <summary>
		/// Gets or sets the parent <see cref="IDataAccessor"/> of the <see cref="IDataAccessor"/> being created.
		/// </summary>
		/// <value>The parent <see cref="IDataAccessor"/> of the <see cref="IDataAccessor"/> being created.</value>
		public IDataAccessor ParentAccessor {
			get { return this.parentAccessor; }
			set { this.parentAccessor = value; }
		}

		/// <summary>
		/// Gets or sets an array of specific <see cref="PropertyDataAccessor"/> instances to display.
		/// </summary>
		/// <value>An array of <see cref="PropertyDataAccessor"/> instances to display.</value>
		[SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays", Justification = "This structure is only passed around internally and needs to be mutable.")]
		public IPropertyDataAccessor[] Properties {
			get { return this.properties; }
			set { this.properties = value; }
		}

		/// <summary>
		/// Gets or sets when properties can be expanded.
		/// </summary>
		/// <value>When properties can be expanded.</value>
		public PropertyGridPropertyExpandability PropertyExpandability {
			get { return this.propertyExpandability; }
			set { this.propertyExpandability = value; }
		}

	}

}
