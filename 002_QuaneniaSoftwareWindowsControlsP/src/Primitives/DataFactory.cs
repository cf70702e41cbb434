#define CODE_ANALYSIS

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Threading;
using QuaneniaSoftware.Windows.Controls.PropertyGrid.Editors;

namespace QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives {
	/// <summary>
	/// Represents the base implementation of an <see cref="IDataFactory"/>.
	/// </summary>
	public abstract class DataFactory : IDataFactory {

		private static Converter<Freezable, bool> isFrozenConverter;

		/// <summary>
		/// Gets properties belonging to the specified source value.
		/// </summary>
		/// <param name="value">The value from which properties are obtained.</param>
		/// <param name="options">A <see cref="DataFactoryOptions"/> instance.</param>
		/// <returns>The resulting list of <see cref="IPropertyDataAccessor"/> objects.</returns>
		protected abstract IList<IPropertyDataAccessor> GetProperties(object value, DataFactoryOptions options);

		/// <summary>
		/// Gets data accessors for the specified source.
		/// </summary>
		/// <param name="values">The values.</param>
		/// <param name="options">A <see cref="DataFactoryOptions"/> instance.</param>
		/// <returns>The resulting list of <see cref="IDataAccessor"/> objects.</returns>
		[SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives.CategoryParser.Parse(System.String)")]
		public virtual IList<IDataAccessor> GetDataAccessors(object[] values, DataFactoryOptions options) {
			
			// Get the properties
			IList<IPropertyDataAccessor> properties = this.GetProperties(values, options);
			if ((properties == null) || (properties.Count == 0))
				properties = options.Properties;
			else if (options.Properties != null) {
				foreach (IPropertyDataAccessor property in options.Properties)
					properties.Add(property);
			}
			if ((properties == null) || (properties.Count == 0)) return null;

			// Create a new list of data accessors with the same count as the properties
			List<IDataAccessor> result = new List<IDataAccessor>(properties.Count);

            // If categorized, build category tree
			Dictionary<string, CategoryEntry> flatCategories = null;
			List<string> flatCategorySources = null;
			if (options.IsCategorized) {
				foreach (IPropertyDataAccessor property in properties) {
					if (flatCategories == null) flatCategories = new Dictionary<string, CategoryEntry>();
						
				// Check for a category
				string category = property.Category;
				if (category == null) category = options.MiscCategoryTitle;
				if (category == null) {
					result.Add(property);
					continue;
				}
				
				// Resolve the category's accessor
				CategoryEntry categoryEntry = null;
                if (options.AreNestedCategoriesSupported) {
					if (flatCategorySources == null) flatCategorySources = new List<string>();
					else flatCategorySources.Clear();

					foreach (string categoryName in CategoryParser.Parse(category)) {
						flatCategorySources.Add(categoryName);
						if (categoryEntry == null) {
							categoryEntry = this.GetOrCreateCategoryEntry(flatCategories, categoryName, null, options);
						}
						else {
							categoryEntry = this.GetOrCreateCategoryEntry(categoryEntry, categoryName, flatCategorySources, options);
						}
					}
                }
				else {
					categoryEntry = this.GetOrCreateCategoryEntry(flatCategories, category, null, options);
				}

				// Add the property to the category
				categoryEntry.AddProperty(property);
				}

				// Add categories to the top-level result
				if (flatCategories != null) {
					foreach (CategoryEntry categoryEntry in flatCategories.Values) {
						if (categoryEntry.Item.Accessors.Count > 0) result.Add(categoryEntry.Item);
					}
				}
			}

			// Resolve properties
			else {
				foreach (IPropertyDataAccessor property in properties)
					result.Add(property);
			}
			
			// Return the result
			return result;
		}

		/// <summary>
		/// Gets or creates a category entry for the specified category name.
		/// </summary>
		/// <param name="parent">The parent category entry.</param>
		/// <param name="categoryName">The name of the category for which to get a category entry.</param>
		/// <param name="categoryNameSources">The list of fully qualified category name sources including the <c>categoryName</c>.  This is specifically used to match category editors.</param>
		/// <param name="options">The <see cref="DataFactoryOptions"/> instance.</param>
		/// <returns>The <see cref="CategoryEntry"/> instance.</returns>
		private CategoryEntry GetOrCreateCategoryEntry(CategoryEntry parent, string categoryName, List<string> categoryNameSources, DataFactoryOptions options) {
			
			// Find or create the target category

			var result = this.GetOrCreateCategoryEntry(parent.Categories, categoryName, categoryNameSources, options);

			if (!parent.Item.Accessors.Contains(result.Item))
				parent.Item.Accessors.Add(result.Item);

			return result;
		}

		/// <summary>
		/// Gets or creates a category entry for the specified category name.
		/// </summary>
		/// <param name="collection">The collection within which to search for an existing category entry.</param>
		/// <param name="categoryName">The name of the category for which to get a category entry.</param>
		/// <param name="categoryNameSources">The list of fully qualified category name sources including the <c>categoryName</c>.  This is specifically used to match category editors.</param>
		/// <param name="options">The <see cref="DataFactoryOptions"/> instance.</param>
		/// <returns>The <see cref="CategoryEntry"/> instance.</returns>
		private CategoryEntry GetOrCreateCategoryEntry(Dictionary<string, CategoryEntry> collection, string categoryName, List<string> categoryNameSources, DataFactoryOptions options) {
			// Find the existing category
			CategoryEntry result = null;
			if (collection.TryGetValue(categoryName, out result))
				return result;

			// Create the category
			ICategoryDataAccessor categoryDataAccessor = this.CreateCategoryDataAccessor(categoryName);
			result = new CategoryEntry(categoryDataAccessor);
			collection.Add(categoryName, result);

			// Add the category editors
			if (options.CategoryEditors != null) {
				foreach (CategoryEditor editor in options.CategoryEditors) {
					bool isEditorCategoryEntry = false;
					if (categoryNameSources != null)
						isEditorCategoryEntry = CategoryParser.AreEqual(editor.Category, categoryNameSources);
					else
						isEditorCategoryEntry = (editor.Category == categoryName);

					if (isEditorCategoryEntry) {
						ICategoryEditorDataAccessor editorAccessor = this.CreateCategoryEditorDataAccessor(editor);
						categoryDataAccessor.Accessors.Add(editorAccessor);
						result.Editors.Add(new CategoryEditorEntry(editor, editorAccessor));
					}
				}
			}

			// Return the result
			return result;
		}

		/// <summary>
		/// Creates the instance whose type is the default of the category data accessor.
		/// </summary>
		/// <param name="displayName">The category name.</param>
		/// <returns>
		/// The instance whose type is the default of the category data accessor;
		/// otherwise, null.
		/// </returns>
		[SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope")]
		protected virtual ICategoryDataAccessor CreateCategoryDataAccessor(string displayName) {
			return new CategoryDataAccessor(displayName);
        }

		/// <summary>
		/// Creates an <see cref="ICategoryEditorDataAccessor"/> for the specified category editor.
		/// </summary>
		/// <param name="categoryEditor">A <see cref="CategoryEditor"/> instance.</param>
		/// <returns>An <see cref="ICategoryEditorDataAccessor"/> object.</returns>
		protected virtual ICategoryEditorDataAccessor CreateCategoryEditorDataAccessor(CategoryEditor categoryEditor) {
			return CategoryEditorDataAccessor.FromCategoryEditor(categoryEditor);
		}

		/// <summary>
		/// Creates the instance whose type is the default of the collection property data accessor.
		/// </summary>
		/// <param name="parent">The parent accessor.</param>
		/// <param name="value">The instance from which the <c>PropertyDescriptor</c> object was obtained.</param>
		/// <param name="propertyDescriptor">The property descriptor.</param>
		/// <returns>
		/// The instance whose type is the default of the collection property data accessor;
		/// otherwise, null.
		/// </returns>
		[SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope")]
		protected virtual IPropertyDataAccessor CreateCollectionPropertyDataAccessor(IPropertyDataAccessor parent, object value, PropertyDescriptor propertyDescriptor) {
			return new CollectionPropertyDescriptorDataAccessor(parent, value, propertyDescriptor);
        }

		/// <summary>
		/// Creates the instance whose type is the default of the immutable property data accessor.
		/// </summary>
		/// <param name="parent">The parent accessor.</param>
		/// <param name="value">The instance from which the <c>PropertyDescriptor</c> object was obtained.</param>
		/// <param name="propertyDescriptor">The property descriptor.</param>
		/// <returns>
		/// The instance whose type is the default of the immutable property data accessor;
		/// otherwise, null.
		/// </returns>
		[SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope")]
		protected virtual IPropertyDataAccessor CreateImmutablePropertyDataAccessor(IPropertyDataAccessor parent, object value, PropertyDescriptor propertyDescriptor) {
			return new ImmutablePropertyDescriptorDataAccessor(parent, propertyDescriptor);
        }

		/// <summary>
		/// Creates the instance whose type is the default of the merged property data accessor.
		/// </summary>
		/// <param name="parent">The parent accessor.</param>
		/// <param name="propertyDataAccessors">The set of property accessors to merge.</param>
		/// <returns>
		/// The instance whose type is the default of the merged property data accessor;
		/// otherwise, null.
		/// </returns>
		[SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope")]
		protected virtual IPropertyDataAccessor CreateMergedPropertyDataAccessor(IPropertyDataAccessor parent, IList<IPropertyDataAccessor> propertyDataAccessors) {
			return new MergedPropertyDataAccessor(parent, propertyDataAccessors);
        }

		/// <summary>
		/// Creates the instance whose type is the default of the property data accessor.
		/// </summary>
		/// <param name="parent">The parent accessor.</param>
		/// <param name="value">The instance from which the <c>PropertyDescriptor</c> object was obtained.</param>
		/// <param name="propertyDescriptor">The property descriptor.</param>
		/// <returns>
		/// The instance whose type is the default of the property data accessor;
		/// otherwise, null.
		/// </returns>
		[SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope")]
		protected virtual IPropertyDataAccessor CreatePropertyDataAccessor(IPropertyDataAccessor parent, object value, PropertyDescriptor propertyDescriptor) {
			return new PropertyDescriptorDataAccessor(parent, value, propertyDescriptor);
        }

		/// <summary>
		/// Gets properties belonging to the specified source values.
		/// </summary>
		/// <param name="values">A set of values from which properties are obtained.</param>
		/// <param name="options">A <see cref="DataFactoryOptions"/> instance.</param>
		/// <returns>The resulting list of <see cref="IPropertyDataAccessor"/> objects.</returns>
		public virtual IList<IPropertyDataAccessor> GetProperties(object[] values, DataFactoryOptions options) {
			if (values == null) return null;

			// Handle a single value
			if (values.Length == 1) {
				if (IsFrozenObject(values[0])) return null;
				return this.GetProperties(values[0], options);
			}
			else if (values.Length == 0) return null;

			// Resolve properties for all sources
			Dictionary<IPropertyDataAccessor, List<IPropertyDataAccessor>> result = new Dictionary<IPropertyDataAccessor, List<IPropertyDataAccessor>>(new PropertyDataAccessorEqualityComparer());
			foreach (object value in values) {
				if (IsFrozenObject(value)) return null;
				IList<IPropertyDataAccessor> properties = this.GetProperties(value, options);
				if ((properties == null) || (properties.Count == 0)) continue;

				// Add each property
				foreach (IPropertyDataAccessor property in properties) {
					if ((property != null) && (property.IsMergable)) {
						// Find the existing list
						List<IPropertyDataAccessor> propertyList;
						if (!result.TryGetValue(property, out propertyList)) {
							// Create a new list for the property instances
							propertyList = new List<IPropertyDataAccessor>(values.Length);
							result.Add(property, propertyList);
						}

						// Add the property
						propertyList.Add(property);
					}
				}
			}
			
			// Create a merged list of aggregations
			List<IPropertyDataAccessor> mergedProperties = new List<IPropertyDataAccessor>(result.Count);

			// Copy merged properties from the result
			foreach (KeyValuePair<IPropertyDataAccessor, List<IPropertyDataAccessor>> entry in result) {
				if (entry.Value.Count == values.Length) {
					mergedProperties.Add(this.CreateMergedPropertyDataAccessor(options.ParentAccessor as IPropertyDataAccessor, entry.Value));
				}
			}
			
			// Return the merged dictionary values
			return mergedProperties;
		}
		
		/// <summary>
		/// Returns a value indicating whether the specified source is a frozen object.
		/// </summary>
		/// <param name="value">The value to check.</param>
		/// <returns>
		/// <see langword="true"/> if the <c>value</c> is a frozen object;
		/// otherwise, <see langword="false"/>.
		/// </returns>
		protected static bool IsFrozenObject(object value) {
			if (value is Freezable frozenValue) {
				if (isFrozenConverter == null)
					isFrozenConverter = new Converter<Freezable, bool>(GetIsFrozen);
				Converter<Freezable, bool> isFrozen = isFrozenConverter;

				if ((frozenValue.Dispatcher != null) && (!frozenValue.Dispatcher.CheckAccess()))
					return (bool)frozenValue.Dispatcher.Invoke(DispatcherPriority.Normal, isFrozen, frozenValue);
				else
					return isFrozen(frozenValue);
			}

			return false;
		}

		private static bool GetIsFrozen(Freezable freezable) => freezable.IsFrozen;

		/// <summary>
		/// Represents a category editor entry.
		/// </summary>
		private class CategoryEditorEntry {

			private ICategoryEditorDataAccessor dataAccessor;
			private CategoryEditor editor;

			/// <summary>
			/// Initializes a new instance of the <see cref="CategoryEditorEntry"/> class.
			/// </summary>
			/// <param name="editor">A <see cref="CategoryEditor"/> instance.</param>
			/// <param name="dataAccessor">An <see cref="ICategoryEditorDataAccessor"/> instance.</param>
			public CategoryEditorEntry(CategoryEditor editor, ICategoryEditorDataAccessor dataAccessor) {
				this.DataAccessor = dataAccessor;
				this.Editor = editor;
			}

			/// <summary>
			/// Gets or sets the data accessor.
			/// </summary>
			/// <value>The data accessor.</value>
			public ICategoryEditorDataAccessor DataAccessor {
				get => dataAccessor;
				private set => dataAccessor = value;
			}

			/// <summary>
			/// Gets or sets the editor.
			/// </summary>
			/// <value>The editor.</value>
			public CategoryEditor Editor {
				get => editor;
				private set => editor = value;
			}
		}

		/// <summary>
		/// Represents a category entry.
		/// </summary>
		private class CategoryEntry {

			private Dictionary<string, CategoryEntry> categories;
			private List<CategoryEditorEntry> editors;
			private ICategoryDataAccessor item;

			/// <summary>
			/// Initializes a new instance of the <see cref="CategoryEntry"/> class.
			/// </summary>
			/// <param name="item">
			/// The <see cref="ICategoryDataAccessor"/> that this instance wraps.
			/// </param>
			public CategoryEntry(ICategoryDataAccessor item) => this.Item = item;

			/// <summary>
			/// Adds the specified property.
			/// </summary>
			/// <param name="value">The value to add.</param>
			public void AddProperty(IPropertyDataAccessor value) {
				// Add property to category editors
				foreach (var editor in this.Editors) {
					if (editor.Editor.ConsumesProperty(value)) {
						editor.DataAccessor.Properties.Add(value);
						return;
					}
				}

				this.Item.Accessors.Add(value);
			}

			/// <summary>
			/// Gets the categories.
			/// </summary>
			/// <value>The categories.</value>
			public Dictionary<string, CategoryEntry> Categories {
				get {
					if (this.categories == null) this.categories = new Dictionary<string, CategoryEntry>();
					return this.categories;
				}
			}

			/// <summary>
			/// Gets the editors.
			/// </summary>
			/// <value>The editors.</value>
			public List<CategoryEditorEntry> Editors {
				get {
					if (this.editors == null) this.editors = new List<CategoryEditorEntry>();
					return this.editors;
				}
			}

			/// <summary>
			/// Gets or sets the item.
			/// </summary>
			/// <value>The item.</value>
			public ICategoryDataAccessor Item {
				get => item;
				private set => item = value;
			}
		}

		/// <summary>
		/// Represents a class that compares two <see cref="IPropertyDataAccessor"/> objects to
		/// determine whether they are equal.
		/// </summary>
		private class PropertyDataAccessorEqualityComparer : IEqualityComparer<IPropertyDataAccessor> {

			/// <summary>
			/// Determines whether the specified objects are equal.
			/// </summary>
			/// <param name="x">The first object of type <see cref="IPropertyDataAccessor"/> to compare.</param>
			/// <param name="y">The second object of type <see cref="IPropertyDataAccessor"/> to compare.</param>
			/// <returns>
			/// <see langword="true"/> if the specified objects are equal;
			/// otherwise, <see langword="false"/>.
			/// </returns>
			public bool Equals(IPropertyDataAccessor x, IPropertyDataAccessor y) {
				if (x == null) return (y == null);
				if (y == null) return false;
				return (x.ValueName == y.ValueName) && ((object)x.ValueType == (object)y.ValueType);
			}

			/// <summary>
			/// Returns a hash code for this instance.
			/// </summary>
			/// <param name="obj">The <see cref="IPropertyDataAccessor"/> for which the hash code is needed.</param>
			/// <returns>
			/// A hash code for the current <see cref="IPropertyDataAccessor"/> object.
			/// </returns>
			public int GetHashCode(IPropertyDataAccessor obj) {
				if (obj == null)
					throw (new ArgumentNullException("obj"));

				string valueName = obj.ValueName;
				Type valueType = obj.ValueType;
				if (valueType != null) {
					if (valueName != null) {
						return (valueName.GetHashCode() << 5) + valueName.GetHashCode() ^ valueType.GetHashCode();
					}
					return valueType.GetHashCode();
				}
				if (valueName != null) {
					return valueName.GetHashCode();
				}
				return 0;
			}
		}
	}
}
