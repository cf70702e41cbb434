using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using QuaneniaSoftware.Windows;
using QuaneniaSoftware.Windows.Data;
using QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives;
using AECA = System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverageAttribute;

namespace QuaneniaSoftware.Windows.Controls.PropertyGrid.Editors {
	/// <summary>
	/// Provides built-in editors for the property grid.
	/// </summary>
	public static class BuiltinEditors {

		private static ResourceKey propertyEditorsModifierKey;
		private static ResourceKey textBlockNameTemplateKey;
		private static ResourceKey brushValueTemplateKey;
		private static ResourceKey checkBoxValueTemplateKey;
		private static ResourceKey comboBoxStringValueTemplateKey;
		private static ResourceKey comboBoxValueTemplateKey;
		private static ResourceKey dialogTextBoxValueTemplateKey;
		private static ResourceKey dynamicStringValueTemplateKey;
		private static ResourceKey dynamicValueTemplateKey;
		private static ResourceKey radioButtonListStringValueTemplateKey;
		private static ResourceKey radioButtonListValueTemplateKey;
		private static ResourceKey textBoxValueTemplateKey;
		private static ResourceKey threeStateCheckBoxValueTemplateKey;

		// Fields
		private static ResourceKey defaultNameTemplateKey;
		private static ResourceKey defaultValueTemplateKey;
		private static PropertyEditorCollection propertyEditors;

		/// <summary>
		/// Initializes static members of the <see cref="BuiltinEditors" /> class.
		/// </summary>
		static BuiltinEditors() {

			// Set default name editor
			DefaultNameTemplateKey = TextBlockNameTemplateKey;

			// Set default value editor
			DefaultValueTemplateKey = DynamicValueTemplateKey;

			// Create property editor collection
			PropertyEditors = new PropertyEditorCollection();
			PropertyEditors.Add(new PropertyEditor(typeof(bool), CheckBoxValueTemplateKey));
			PropertyEditors.Add(new PropertyEditor(typeof(bool?), ThreeStateCheckBoxValueTemplateKey));
			PropertyEditors.Add(new PropertyEditor(typeof(Brush), BrushValueTemplateKey));
			PropertyEditors.Add(new PropertyEditor(typeof(Array), TextBoxValueTemplateKey));
			PropertyEditors.Add(new PropertyEditor(typeof(ICollection), TextBoxValueTemplateKey));
			PropertyEditors.Add(new PropertyEditor(typeof(ICollection<>), TextBoxValueTemplateKey));
		}

		/// <summary>
		/// Gets the default <see cref="PropertyEditorCollection.ModifierKey" />.
		/// </summary>
		public static ResourceKey PropertyEditorsModifierKey {
			get {
				if (propertyEditorsModifierKey == null) propertyEditorsModifierKey = new ComponentResourceKey(typeof(PropertyGrid), "PropertyEditorsModifierKey");
				return propertyEditorsModifierKey;
			}
		}

		/// <summary>
		/// Gets the DataTemplate key for a text block based name template.
		/// </summary>
		public static ResourceKey TextBlockNameTemplateKey {
			get {
				if (textBlockNameTemplateKey == null) textBlockNameTemplateKey = new ComponentResourceKey(typeof(PropertyGrid), "TextBlockNameTemplate");
				return textBlockNameTemplateKey;
			}
		}

		/// <summary>
		/// Gets the DataTemplate key for the brush value editor.
		/// </summary>
		public static ResourceKey BrushValueTemplateKey {
			get {
				if (brushValueTemplateKey == null) brushValueTemplateKey = new ComponentResourceKey(typeof(PropertyGrid), "BrushValueTemplate");
				return brushValueTemplateKey;
			}
		}

		/// <summary>
		/// Gets the DataTemplate key for the check box value editor.
		/// </summary>
		public static ResourceKey CheckBoxValueTemplateKey {
			get {
				if (checkBoxValueTemplateKey == null) checkBoxValueTemplateKey = new ComponentResourceKey(typeof(PropertyGrid), "CheckBoxValueTemplate");
				return checkBoxValueTemplateKey;
			}
		}
		
		/// <summary>
		/// Gets the DataTemplate key for the string-listed combo box value editor.
		/// </summary>
		public static ResourceKey ComboBoxStringValueTemplateKey {
			get {
				if (comboBoxStringValueTemplateKey == null) comboBoxStringValueTemplateKey = new ComponentResourceKey(typeof(PropertyGrid), "ComboBoxStringValueTemplate");
				return comboBoxStringValueTemplateKey;
			}
		}
		
		/// <summary>
		/// Gets the DataTemplate key for the combo box value editor.
		/// </summary>
		public static ResourceKey ComboBoxValueTemplateKey {
			get {
				if (comboBoxValueTemplateKey == null) comboBoxValueTemplateKey = new ComponentResourceKey(typeof(PropertyGrid), "ComboBoxValueTemplate");
				return comboBoxValueTemplateKey;
			}
		}

		/// <summary>
		/// Gets the DataTemplate key for the dialog-enabled text box value editor.
		/// </summary>
		public static ResourceKey DialogTextBoxValueTemplateKey {
			get {
				if (dialogTextBoxValueTemplateKey == null) dialogTextBoxValueTemplateKey = new ComponentResourceKey(typeof(PropertyGrid), "DialogTextBoxValueTemplate");
				return dialogTextBoxValueTemplateKey;
			}
		}

		/// <summary>
		/// Gets the DataTemplate key for the string dynamically-rendered value editor.
		/// </summary>
		public static ResourceKey DynamicStringValueTemplateKey {
			get {
				if (dynamicStringValueTemplateKey == null) dynamicStringValueTemplateKey = new ComponentResourceKey(typeof(PropertyGrid), "DynamicStringValueTemplate");
				return dynamicStringValueTemplateKey;
			}
		}

		/// <summary>
		/// Gets the DataTemplate key for the dynamically-rendered value editor.
		/// </summary>
		public static ResourceKey DynamicValueTemplateKey {
			get {
				if (dynamicValueTemplateKey == null) dynamicValueTemplateKey = new ComponentResourceKey(typeof(PropertyGrid), "DynamicValueTemplate");
				return dynamicValueTemplateKey;
			}
		}

		/// <summary>
		/// Gets the DataTemplate key for the string radio button list value editor.
		/// </summary>
		public static ResourceKey RadioButtonListStringValueTemplateKey {
			get {
				if (radioButtonListStringValueTemplateKey == null) radioButtonListStringValueTemplateKey = new ComponentResourceKey(typeof(PropertyGrid), "RadioButtonListStringValueTemplate");
				return radioButtonListStringValueTemplateKey;
			}
		}
		
		/// <summary>
		/// Gets the DataTemplate key for the radio button list value editor.
		/// </summary>
		public static ResourceKey RadioButtonListValueTemplateKey {
			get {
				if (radioButtonListValueTemplateKey == null) radioButtonListValueTemplateKey = new ComponentResourceKey(typeof(PropertyGrid), "RadioButtonListValueTemplate");
				return radioButtonListValueTemplateKey;
			}
		}
		
		/// <summary>
		/// Gets the DataTemplate key for the text box value editor.
		/// </summary>
		public static ResourceKey TextBoxValueTemplateKey {
			get {
				if (textBoxValueTemplateKey == null) textBoxValueTemplateKey = new ComponentResourceKey(typeof(PropertyGrid), "TextBoxValueTemplate");
				return textBoxValueTemplateKey;
			}
		}
		
		/// <summary>
		/// Gets the DataTemplate key for the three state check box value editor.
		/// </summary>
		public static ResourceKey ThreeStateCheckBoxValueTemplateKey {
			get {
				if (threeStateCheckBoxValueTemplateKey == null) threeStateCheckBoxValueTemplateKey = new ComponentResourceKey(typeof(PropertyGrid), "ThreeStateCheckBoxValueTemplate");
				return threeStateCheckBoxValueTemplateKey;
			}
		}
		
		/// <summary>
		/// Gets or sets the default key used for name templates when a name editor is not matched.
		/// </summary>
		public static ResourceKey DefaultNameTemplateKey {
			get {
				return defaultNameTemplateKey;
			}
			set {
				defaultNameTemplateKey = value;
			}
		}

		/// <summary>
		/// Gets or sets the default key used for value templates when a value editor is not matched.
		/// </summary>
		public static ResourceKey DefaultValueTemplateKey {
			get {
				return defaultValueTemplateKey;
			}
			set {
				defaultValueTemplateKey = value;
			}
		}

		/// <summary>
		/// Gets the collection of built-in property editors.
		/// </summary>
		public static PropertyEditorCollection PropertyEditors {
			get {
				return propertyEditors;
			}
			private set {
				propertyEditors = value;
			}
		}
	}
}
