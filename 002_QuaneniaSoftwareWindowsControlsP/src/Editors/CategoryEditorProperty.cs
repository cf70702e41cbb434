using System;
using AECA = System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverageAttribute;

namespace QuaneniaSoftware.Windows.Controls.PropertyGrid.Editors {

	/// <summary>
	/// Represents a type property categorized within an editor.
	/// </summary>
	public class CategoryEditorProperty {
		private string propertyName;
		private Type propertyType;

		/// <summary>
		/// Initializes a new instance of the <see cref="CategoryEditorProperty" /> class.
		/// </summary>
		public CategoryEditorProperty() {}

		/// <summary>
		/// Initializes a new instance of the <see cref="CategoryEditorProperty" /> class.
		/// </summary>
		/// <param name="name">A <see cref="String" /> containing the name of the property.</param>
		/// <param name="type">A <see cref="Type" /> indicating the type of the property.</param>
		public CategoryEditorProperty(string name, Type type) {
			this.PropertyName = name;
			this.PropertyType = type;
		}

		/// <summary>
		/// Gets or sets the name of the property.
		/// </summary>
		public string PropertyName {
			get {
				return propertyName;
			}
			set {
				propertyName = value;
			}
		}

		/// <summary>
		/// Gets or sets the type of the property.
		/// </summary>
		public Type PropertyType {
			get {
				return propertyType;
			}
			set {
				propertyType = value;
			}
		}
	}
}
