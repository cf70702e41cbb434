using System;
using System.Windows;
using QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives;

namespace QuaneniaSoftware.Windows.Controls.PropertyGrid.Editors {

	/// <summary>
	/// Represents an editor that shows the listed properties of one category together, through one template.
	/// </summary>
	public class CategoryEditor {

		private CategoryEditorPropertyCollection properties = new CategoryEditorPropertyCollection();

		/// <summary>
		/// Gets or sets the name of the category the editor is shown in.
		/// </summary>
		public string Category { get; set; }

		/// <summary>
		/// Gets or sets the text shown for the editor.
		/// </summary>
		public string DisplayName { get; set; }

		/// <summary>
		/// Gets or sets the description of the editor.
		/// </summary>
		public string Description { get; set; }

		/// <summary>
		/// Gets or sets the data template of the editor.
		/// </summary>
		public DataTemplate EditorTemplate { get; set; }

		/// <summary>
		/// Gets or sets the resource key of the data template of the editor.
		/// </summary>
		public object EditorTemplateKey { get; set; }

		/// <summary>
		/// Gets the properties the editor edits.
		/// </summary>
		public CategoryEditorPropertyCollection Properties {
			get { return this.properties; }
		}

		/// <summary>
		/// Returns whether the editor edits the property of the accessor: one of <see cref="Properties"/>
		/// names it and, where it gives a type, the property's value type is that type or derives from it.
		/// </summary>
		public virtual bool ConsumesProperty(IPropertyDataAccessor propertyDataAccessor) {
			if (propertyDataAccessor == null)
				return false;
			foreach (CategoryEditorProperty property in this.properties) {
				if (property == null || property.PropertyName != propertyDataAccessor.ValueName)
					continue;
				if (property.PropertyType == null || (propertyDataAccessor.ValueType != null && property.PropertyType.IsAssignableFrom(propertyDataAccessor.ValueType)))
					return true;
			}
			return false;
		}
	}
}
