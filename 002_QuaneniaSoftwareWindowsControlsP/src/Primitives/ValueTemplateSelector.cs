using System;
using System.Windows;
using System.Windows.Controls;
using QuaneniaSoftware.Windows.Controls.PropertyGrid.Editors;
using QuaneniaSoftware.Windows.Media;
using AECA = System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverageAttribute;

namespace QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives {
	/// <summary>
	/// Implements a <see cref="DataTemplateSelector" /> including support for property value templates.
	/// </summary>
	public class ValueTemplateSelector : DataTemplateSelector {

		// Fields
		private PropertyGrid propertyGrid;

		/// <summary>
		/// Initializes a new instance of the <see cref="ValueTemplateSelector" /> class.
		/// </summary>
		/// <param name="propertyGrid">The <see cref="QuaneniaSoftware.Windows.Controls.PropertyGrid.PropertyGrid" /> that owns this selector.</param>
		public ValueTemplateSelector(PropertyGrid propertyGrid) {
			this.PropertyGrid = propertyGrid;
		}

		/// <summary>
		/// Gets or sets the <see cref="PropertyGrid" /> that owns this <see cref="ValueTemplateSelector" />.
		/// </summary>
		private PropertyGrid PropertyGrid {
			get {
				return propertyGrid;
			}
			set {
				propertyGrid = value;
			}
		}

		/// <summary>
		/// When overridden in a derived class, returns a <see cref="DataTemplate" /> 
		/// based on custom logic.
		/// </summary>
		/// <param name="item">The data object for which to select the template.</param>
		/// <param name="container">The data-bound object.</param>
		/// <returns>
		/// Returns a <see cref="DataTemplate" /> or null.
		/// The default value is null.</returns>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		public override DataTemplate SelectTemplate(object item, DependencyObject container) {
			// Locate a property accessor
			IPropertyDataAccessor accessor = VisualTreeHelperExtended.GetCurrentOrAncestor(container, typeof(IPropertyDataAccessor)) as IPropertyDataAccessor;
			if (accessor == null) return null;

			PropertyEditor editor = null;

			if (this.PropertyGrid != null) {

				// Get the result type from the target instance type
				Type resultType = accessor.Target != null ? accessor.Target.GetType() : typeof(object);

				// Get values required for priority search
				Type forType = resultType;
				string forName = accessor.ValueName;
				Type forValueType = accessor.ValueType;

				// Get property and property definitions
				PropertyEditor propertyEditor = this.PropertyGrid.PropertyEditors.GetValueEditor(forType, forName, forValueType);
				PropertyEditor builtInEditor = BuiltinEditors.PropertyEditors.GetValueEditor(forType, forName, forValueType);

				// Locate editor
				if ((propertyEditor != null) && (builtInEditor != null)) {
					// Get match order
					int propertyMatch = propertyEditor.GetMatchOrder(forType, forName, forValueType);
					int builtInMatch = builtInEditor.GetMatchOrder(forType, forName, forValueType);

					editor = propertyMatch <= builtInMatch ? propertyEditor : builtInEditor;
				}
				else
					editor = propertyEditor ?? builtInEditor;
			} // if

			// Try the accessor value template, selector and key
			DataTemplate result = accessor.ValueTemplate;
			if ((result == null) && (accessor.ValueTemplateSelector != null)) result = accessor.ValueTemplateSelector.SelectTemplate(item, container);
			if ((result == null) && (this.PropertyGrid != null) && (accessor.ValueTemplateKey != null)) result = this.PropertyGrid.FindResource(accessor.ValueTemplateKey) as DataTemplate;

			// Try the editor value template, selector and key
			if (editor != null) {
				if (result == null) result = editor.ValueTemplate;
				if ((result == null) && (editor.ValueTemplateSelector != null)) result = editor.ValueTemplateSelector.SelectTemplate(item, container);
				if ((result == null) && (this.PropertyGrid != null) && (editor.ValueTemplateKey != null)) result = this.PropertyGrid.FindResource(editor.ValueTemplateKey) as DataTemplate;
			}

			// Fall back to the default value template
			if ((result == null) && (this.PropertyGrid != null)) result = this.PropertyGrid.FindResource(BuiltinEditors.DefaultValueTemplateKey) as DataTemplate;

			FrameworkElement element = container as FrameworkElement;

			#region Add Property Editor Styles

			if ((editor != null) && (editor.ValueStyles != null) && (element != null)) {
				foreach (PropertyEditorStyle style in editor.ValueStyles)
					element.Resources[style.Key] = style.Style;
			}

			#endregion

			return result;

		}

	}

}
