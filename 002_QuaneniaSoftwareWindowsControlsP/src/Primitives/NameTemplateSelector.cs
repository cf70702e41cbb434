using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using QuaneniaSoftware.Windows.Controls.PropertyGrid.Editors;
using QuaneniaSoftware.Windows.Media;

namespace QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives {
	/// <summary>
	/// Provides the logic necessary to determine a name template to use at runtime.
	/// </summary>
	public class NameTemplateSelector : DataTemplateSelector {

		private PropertyGrid propertyGrid;

		/// <summary>
		/// Initializes a new instance of the NameTemplateSelector class.
		/// </summary>
		/// <param name="propertyGrid">The property grid.</param>
		public NameTemplateSelector(PropertyGrid propertyGrid) {
			this.PropertyGrid = propertyGrid;
		}

		/// <summary>
		/// Gets or sets the property grid.
		/// </summary>
		private PropertyGrid PropertyGrid {
			get {
				return this.propertyGrid;
			}
			set {
				this.propertyGrid = value;
			}
		}

		/// <summary>
		/// When overridden in a derived class, returns a <see cref="T:DataTemplate"/> based on custom logic.
		/// </summary>
		/// <param name="item">The data object for which to select the template.</param>
		/// <param name="container">The data-bound object.</param>
		/// <returns>
		/// Returns a <see cref="T:DataTemplate"/> or null. The default value is null.
		/// </returns>
		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		public override DataTemplate SelectTemplate(object item, DependencyObject container) {
			// Find the property data accessor
			var propertyDataAccessor = VisualTreeHelperExtended.GetCurrentOrAncestor(container, typeof(IPropertyDataAccessor)) as IPropertyDataAccessor;
			if (propertyDataAccessor == null) return null;

			DataTemplate result = null;

			// Get the effective editor
			PropertyEditor editor = null;
			if (this.PropertyGrid != null) {
				Type type = typeof(object);
				string name = null;
				Type valueType = null;

				if (propertyDataAccessor.Target != null) {
					type = propertyDataAccessor.Target.GetType();
				}

				name = propertyDataAccessor.ValueName;
				valueType = propertyDataAccessor.ValueType;

				var propertyGridEditor = this.PropertyGrid.PropertyEditors.GetNameEditor(type, name, valueType);
				var builtInEditor = BuiltinEditors.PropertyEditors.GetNameEditor(type, name, valueType);

				if ((propertyGridEditor != null) && (builtInEditor != null)) {
					int matchOrder = propertyGridEditor.GetMatchOrder(type, name, valueType);
					int builtInMatchOrder = builtInEditor.GetMatchOrder(type, name, valueType);
					if (matchOrder <= builtInMatchOrder)
						editor = propertyGridEditor;
					else
						editor = builtInEditor;
				}
				else if (propertyGridEditor != null) {
					editor = propertyGridEditor;
				}
				else if (builtInEditor != null) {
					editor = builtInEditor;
				}
			}

			// NameTemplate
			result = propertyDataAccessor.NameTemplate;

			// NameTemplateSelector
			if ((result == null) && (propertyDataAccessor.NameTemplateSelector != null)) {
				result = propertyDataAccessor.NameTemplateSelector.SelectTemplate(item, container);
			}

			// NameTemplateKey
			if ((result == null) && (this.PropertyGrid != null) && (propertyDataAccessor.NameTemplateKey != null)) {
				result = this.PropertyGrid.FindResource(propertyDataAccessor.NameTemplateKey) as DataTemplate;
			}

			if (editor != null) {
				// NameTemplate
				if (result == null) result = editor.NameTemplate;

				// NameTemplateSelector
				if ((result == null) && (editor.NameTemplateSelector != null)) {
					result = editor.NameTemplateSelector.SelectTemplate(item, container);
				}

				// NameTemplateKey
				if ((result == null) && (this.PropertyGrid != null) && (editor.NameTemplateKey != null)) {
					result = this.PropertyGrid.FindResource(editor.NameTemplateKey) as DataTemplate;
				}
			}

			// Use the default name template
			if ((result == null) && (this.PropertyGrid != null)) {
				result = this.PropertyGrid.FindResource(BuiltinEditors.DefaultNameTemplateKey) as DataTemplate;
			}

			// Add the styles
			var frameworkElement = container as FrameworkElement;
			if ((editor != null) && (editor.NameStyles != null) && (frameworkElement != null)) {
				foreach (var style in editor.NameStyles) {
					frameworkElement.Resources[style.Key] = style.Style;
				}
			}

			return result;
		}
	}

}
