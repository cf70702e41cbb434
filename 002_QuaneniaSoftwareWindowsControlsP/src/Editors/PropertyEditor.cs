#define CODE_ANALYSIS

using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives;

namespace QuaneniaSoftware.Windows.Controls.PropertyGrid.Editors {

	/// <summary>
	/// Represents a named value editor.
	/// </summary>
	public class PropertyEditor {

		private const int TypeMatchOrderFactor = 5;

		private PropertyEditorStyleCollection nameStyles;
		private PropertyEditorStyleCollection valueStyles;
		private DataTemplate nameTemplate;
		private object nameTemplateKey;
		private DataTemplateSelector nameTemplateSelector;
		private Type objectType;
		private string propertyName;
		private Type propertyType;
		private DataTemplate valueTemplate;
		private object valueTemplateKey;
		private DataTemplateSelector valueTemplateSelector;

		/// <summary>
		/// Initializes a new instance of the <see cref="PropertyEditor"/> class.
		/// </summary>
		public PropertyEditor() {
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="PropertyEditor"/> class.
		/// </summary>
		/// <param name="propertyName">The name of the property to target.</param>
		/// <param name="valueTemplateKey">The value template key to use for any matching value editors.</param>
		public PropertyEditor(string propertyName, ResourceKey valueTemplateKey)
			: this(null, propertyName, null, valueTemplateKey, null) {
		}

		/// <summary>
		/// Initializes a new instance of <see cref="PropertyEditor"/> class.
		/// </summary>
		/// <param name="propertyType">The type of property to target.</param>
		/// <param name="valueTemplateKey">The value template key to use for any matching value editors.</param>
		public PropertyEditor(Type propertyType, ResourceKey valueTemplateKey)
			: this(null, null, propertyType, valueTemplateKey, null) {
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="PropertyEditor"/> class.
		/// </summary>
		/// <param name="propertyName">The name of the property to target.</param>
		/// <param name="propertyType">The type of property to target.</param>
		/// <param name="valueTemplateKey">The value template key to use for any matching value editors.</param>
		public PropertyEditor(string propertyName, Type propertyType, ResourceKey valueTemplateKey)
			: this(null, propertyName, propertyType, valueTemplateKey, null) {
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="PropertyEditor"/> class.
		/// </summary>
		/// <param name="propertyName">The name of the property to target.</param>
		/// <param name="propertyType">The type of property to target.</param>
		/// <param name="valueTemplateKey">The value template key to use for any matching value editors.</param>
		/// <param name="nameTemplateKey">The name template key to use for any matching name editors.</param>
		public PropertyEditor(string propertyName, Type propertyType, ResourceKey valueTemplateKey, ResourceKey nameTemplateKey)
			: this(null, propertyName, propertyType, valueTemplateKey, nameTemplateKey) {
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="PropertyEditor"/> class.
		/// </summary>
		/// <param name="objectType">The type of object to target.</param>
		/// <param name="propertyName">The name of the property to target.</param>
		/// <param name="valueTemplateKey">The value template key to use for any matching value editors.</param>
		public PropertyEditor(Type objectType, string propertyName, ResourceKey valueTemplateKey)
			: this(objectType, propertyName, null, valueTemplateKey, null) {
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="PropertyEditor"/> class.
		/// </summary>
		/// <param name="objectType">The type of object to target.</param>
		/// <param name="propertyType">The type of property to target.</param>
		/// <param name="valueTemplateKey">The value template key to use for any matching value editors.</param>
		public PropertyEditor(Type objectType, Type propertyType, ResourceKey valueTemplateKey)
			: this(objectType, null, propertyType, valueTemplateKey, null) {
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="PropertyEditor"/> class.
		/// </summary>
		/// <param name="objectType">The type of object to target.</param>
		/// <param name="propertyName">The name of the property to target.</param>
		/// <param name="propertyType">The type of property to target.</param>
		/// <param name="valueTemplateKey">The value template key to use for any matching value editors.</param>
		public PropertyEditor(Type objectType, string propertyName, Type propertyType, ResourceKey valueTemplateKey)
			: this(objectType, propertyName, propertyType, valueTemplateKey, null) {
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="PropertyEditor"/> class.
		/// </summary>
		/// <param name="objectType">The type of object to target.</param>
		/// <param name="propertyName">The name of the property to target.</param>
		/// <param name="propertyType">The type of property to target.</param>
		/// <param name="valueTemplateKey">The value template key to use for any matching value editors.</param>
		/// <param name="nameTemplateKey">The name template key to use for any matching name editors.</param>
		[SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
		public PropertyEditor(Type objectType, string propertyName, Type propertyType, ResourceKey valueTemplateKey, ResourceKey nameTemplateKey) {
			ObjectType = objectType;
			PropertyName = propertyName;
			PropertyType = propertyType;
			ValueTemplateKey = valueTemplateKey;
			NameTemplateKey = nameTemplateKey;
		}

		/// <summary>
		/// Determines how well the specified types match.
		/// </summary>
		/// <param name="baseType">The base type.</param>
		/// <param name="derivedType">The derived type.</param>
		/// <returns>A value indicating how well the types match.</returns>
		private static int? GetTypeMatchOrder(Type baseType, Type derivedType) {
			if (baseType == derivedType) return 0;
			if (derivedType == null) return null;
			if (derivedType.IsSubclassOf(baseType)) return 1;
			
			// If base type is an interface
			if (baseType.IsInterface) {

				if (baseType.IsAssignableFrom(derivedType)) return 2;

				// If base type is an open generic type
				if ((baseType.IsGenericType) && (baseType.ContainsGenericParameters)) {

					Type genericType = baseType.GetGenericTypeDefinition();

					// If derived type is an interface of the same generic type
					if ((derivedType.IsInterface) && (derivedType.IsGenericType))
						if (genericType == derivedType.GetGenericTypeDefinition())
							return 3;

					Type[] derivedTypeInterfaces = derivedType.GetInterfaces();
					for (int i = 0; i < derivedTypeInterfaces.Length; i++) {
						Type derivedTypeInterface = derivedTypeInterfaces[i];
						if ((derivedTypeInterface != null) && (derivedTypeInterface.IsGenericType))
							if (genericType == derivedTypeInterface.GetGenericTypeDefinition())
								return 4;
					}

				}

			}

			// We have no match at all
			return null;
		}

		/// <summary>
		/// Returns how well the specified object and property types match the editor.
		/// </summary>
		/// <param name="target">The editor against which to check.</param>
		/// <returns>A lower value indicates a better match.  <see cref="int.MaxValue"/> indicates no match.</returns>
		public int GetMatchOrder(PropertyEditor target) {
			if (target == null) return int.MaxValue;
			return this.GetMatchOrder(target.ObjectType, target.PropertyName, target.PropertyType, int.MaxValue);
		}

		/// <summary>
		/// Returns how well the specified object and property types match the editor.
		/// </summary>
		/// <param name="objectType">The type of object to check against.</param>
		/// <param name="propertyName">The name of the property to check.</param>
		/// <param name="propertyType">The type of property to check against.</param>
		/// <returns>A lower value indicates a better match.  <see cref="int.MaxValue"/> indicates no match.</returns>
		public int GetMatchOrder(Type objectType, string propertyName, Type propertyType) {
			return this.GetMatchOrder(objectType, propertyName, propertyType, int.MaxValue);
		}

		/// <summary>
		/// Returns how well the specified object and property types match the editor.
		/// </summary>
		/// <param name="objectType">The type of object to check against.</param>
		/// <param name="propertyName">The name of the property to check.</param>
		/// <param name="propertyType">The type of property to check against.</param>
		/// <param name="currentMatchOrder">The current match order.</param>
		/// <returns>A lower value indicates a better match.  <see cref="int.MaxValue"/> indicates no match.</returns>
		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		public virtual int GetMatchOrder(Type objectType, string propertyName, Type propertyType, int currentMatchOrder) {

			// Object type, property name and property type
			if ((this.ObjectType != null) && (this.PropertyName != null) && (this.PropertyType != null)) {
				if ((currentMatchOrder >= 0) && (this.PropertyName == propertyName)) {
					int? objectTypeMatchOrder = GetTypeMatchOrder(this.ObjectType, objectType);
					if (objectTypeMatchOrder != null) {
						int? propertyTypeMatchOrder = GetTypeMatchOrder(this.PropertyType, propertyType);
						if (propertyTypeMatchOrder != null) {
							return ((int)objectTypeMatchOrder * TypeMatchOrderFactor) + (int)propertyTypeMatchOrder;
						}
					}
				}
				return int.MaxValue;
			}

			// Object type and property name
			if ((this.ObjectType != null) && (this.PropertyName != null)) {
				if ((currentMatchOrder >= 1000) && (this.PropertyName == propertyName)) {
					int? objectTypeMatchOrder = GetTypeMatchOrder(this.ObjectType, objectType);
					if (objectTypeMatchOrder != null) {
						return 1000 + (int)objectTypeMatchOrder;
					}
				}
				return int.MaxValue;
			}

			// Object type and property type
			if ((this.ObjectType != null) && (this.PropertyType != null)) {
				if (currentMatchOrder >= 2000) {
					int? objectTypeMatchOrder = GetTypeMatchOrder(this.ObjectType, objectType);
					if (objectTypeMatchOrder != null) {
						int? propertyTypeMatchOrder = GetTypeMatchOrder(this.PropertyType, propertyType);
						if (propertyTypeMatchOrder != null) {
							return 2000 + ((int)objectTypeMatchOrder * TypeMatchOrderFactor) + (int)propertyTypeMatchOrder;
						}
					}
				}
				return int.MaxValue;
			}

			// Property name and property type
			if ((this.PropertyName != null) && (this.PropertyType != null)) {
				if ((currentMatchOrder >= 3000) && (this.PropertyName == propertyName)) {
					int? propertyTypeMatchOrder = GetTypeMatchOrder(this.PropertyType, propertyType);
					if (propertyTypeMatchOrder != null) {
						return 3000 + (int)propertyTypeMatchOrder;
					}
				}
				return int.MaxValue;
			}

			// Property name only
			if (this.PropertyName != null) {
				if ((currentMatchOrder >= 4000) && (this.PropertyName == propertyName))
					return 4000;
				return int.MaxValue;
			}

			// Property type only
			if (this.PropertyType != null) {
				if (currentMatchOrder >= 5000) {
					int? propertyTypeMatchOrder = GetTypeMatchOrder(this.PropertyType, propertyType);
					if (propertyTypeMatchOrder != null) {
						return 5000 + (int)propertyTypeMatchOrder;
					}
				}
				return int.MaxValue;
			}

			// No property criteria
			return 6000;
		}

		/// <summary>
		/// Gets a value indicating whether the editor has valid matching criteria.
		/// </summary>
		/// <value>
		/// <c>true</c> if the editor is valid; otherwise, <c>false</c>.
		/// </value>
		public bool IsValid {
			get {
				// If any are set...
				if ((this.ObjectType != null) || (this.PropertyName != null))
					return true;
				
				return (this.PropertyType != null);
			}
		}

		/// <summary>
		/// Gets the name styles.
		/// </summary>
		/// <value>The name styles.</value>
		public virtual PropertyEditorStyleCollection NameStyles {
			get {
				if (this.nameStyles == null) this.nameStyles = new PropertyEditorStyleCollection();
				return this.nameStyles;
			}
		}

		/// <summary>
		/// Gets or sets the name template.
		/// </summary>
		/// <value>The name template.</value>
		public virtual DataTemplate NameTemplate {
			get { return this.nameTemplate; }
			set { this.nameTemplate = value; }
		}

		/// <summary>
		/// Gets or sets the name template key.
		/// </summary>
		/// <value>The name template key.</value>
		public virtual object NameTemplateKey {
			get { return this.nameTemplateKey; }
			set { this.nameTemplateKey = value; }
		}

		/// <summary>
		/// Gets or sets the name template selector.
		/// </summary>
		/// <value>The name template selector.</value>
		public virtual DataTemplateSelector NameTemplateSelector {
			get { return this.nameTemplateSelector; }
			set { this.nameTemplateSelector = value; }
		}

		/// <summary>
		/// Gets or sets the type of object for which the property editor applies.
		/// </summary>
		/// <value>The type of object for which the property editor applies.</value>
		public Type ObjectType {
			get { return this.objectType; }
			set { this.objectType = value; }
		}

		/// <summary>
		/// Gets or sets the name of the specific property for which the property editor applies.
		/// </summary>
		/// <value>The name of the specific property for which the property editor applies.</value>
		public string PropertyName {
			get { return this.propertyName; }
			set { this.propertyName = value; }
		}

		/// <summary>
		/// Gets or sets the type of property for which the property editor applies.
		/// </summary>
		/// <value>The type of property for which the property editor applies.</value>
		public Type PropertyType {
			get { return this.propertyType; }
			set { this.propertyType = value; }
		}

		/// <summary>
		/// Gets the value styles.
		/// </summary>
		/// <value>The value styles.</value>
		public virtual PropertyEditorStyleCollection ValueStyles {
			get {
				if (this.valueStyles == null) this.valueStyles = new PropertyEditorStyleCollection();
				return this.valueStyles;
			}
		}

		/// <summary>
		/// Gets or sets the value template.
		/// </summary>
		/// <value>The value template.</value>
		public virtual DataTemplate ValueTemplate {
			get { return this.valueTemplate; }
			set { this.valueTemplate = value; }
		}

		/// <summary>
		/// Gets or sets the value template key.
		/// </summary>
		/// <value>The value template key.</value>
		public virtual object ValueTemplateKey {
			get { return this.valueTemplateKey; }
			set { this.valueTemplateKey = value; }
		}

		/// <summary>
		/// Gets or sets the value template selector.
		/// </summary>
		/// <value>The value template selector.</value>
		public virtual DataTemplateSelector ValueTemplateSelector {
			get { return this.valueTemplateSelector; }
			set { this.valueTemplateSelector = value; }
		}

	}

}
