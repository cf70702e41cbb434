namespace QuaneniaSoftware.Windows.Controls.PropertyGrid.Editors {

	/// <summary>
	/// Represents a brush editor for the property grid.
	/// </summary>
	public class BrushPropertyEditor : PropertyEditor {

		/// <summary>
		/// Gets or sets the value template used to display the value.
		/// </summary>
		/// <value>The value template.</value>
		public override System.Windows.DataTemplate ValueTemplate { get { return null; } set { } }

		/// <summary>
		/// Gets the value template key used to identify the value template.
		/// </summary>
		/// <value>The value template key.</value>
		public override object ValueTemplateKey { get { return BuiltinEditors.BrushValueTemplateKey; } }

		/// <summary>
		/// Gets or sets the template selector used to choose the template for the value.
		/// </summary>
		/// <value>The template selector.</value>
		public override System.Windows.Controls.DataTemplateSelector ValueTemplateSelector { get { return null; } set { } }

	}

	/// <summary>
	/// Represents a checkbox for the property grid.
	/// </summary>
	public class CheckBoxPropertyEditor : PropertyEditor {

		/// <summary>
		/// Gets or sets the value template used to display the value.
		/// </summary>
		/// <value>The value template.</value>
		public override System.Windows.DataTemplate ValueTemplate { get { return null; } set { } }

		/// <summary>
		/// Gets the value template key used to identify the value template.
		/// </summary>
		/// <value>The value template key.</value>
		public override object ValueTemplateKey { get { return BuiltinEditors.CheckBoxValueTemplateKey; } }

		/// <summary>
		/// Gets or sets the template selector used to choose the template for the value.
		/// </summary>
		/// <value>The template selector.</value>
		public override System.Windows.Controls.DataTemplateSelector ValueTemplateSelector { get { return null; } set { } }

	}

	/// <summary>
	/// Represents a combo box for the property grid with enumeration type values.
	/// </summary>
	public class ComboBoxPropertyEditor : PropertyEditor {

		/// <summary>
		/// Gets or sets the value template used to display the value.
		/// </summary>
		/// <value>The value template.</value>
		public override System.Windows.DataTemplate ValueTemplate { get { return null; } set { } }

		/// <summary>
		/// Gets the value template key used to identify the value template.
		/// </summary>
		/// <value>The value template key.</value>
		public override object ValueTemplateKey { get { return BuiltinEditors.ComboBoxValueTemplateKey; } }

		/// <summary>
		/// Gets or sets the template selector used to choose the template for the value.
		/// </summary>
		/// <value>The template selector.</value>
		public override System.Windows.Controls.DataTemplateSelector ValueTemplateSelector { get { return null; } set { } }

	}

	/// <summary>
	/// Represents a combo box for the property grid with standard string values.
	/// </summary>
	public class ComboBoxStringPropertyEditor : PropertyEditor {

		/// <summary>
		/// Gets or sets the value template used to display the value.
		/// </summary>
		/// <value>The value template.</value>
		public override System.Windows.DataTemplate ValueTemplate { get { return null; } set { } }

		/// <summary>
		/// Gets the value template key used to identify the value template.
		/// </summary>
		/// <value>The value template key.</value>
		public override object ValueTemplateKey { get { return BuiltinEditors.ComboBoxStringValueTemplateKey; } }

		/// <summary>
		/// Gets or sets the template selector used to choose the template for the value.
		/// </summary>
		/// <value>The template selector.</value>
		public override System.Windows.Controls.DataTemplateSelector ValueTemplateSelector { get { return null; } set { } }

	}

	/// <summary>
	/// Represents a dialog textbox for the property grid.
	/// </summary>
	public class DialogTextBoxPropertyEditor : PropertyEditor {

		/// <summary>
		/// Gets or sets the value template used to display the value.
		/// </summary>
		/// <value>The value template.</value>
		public override System.Windows.DataTemplate ValueTemplate { get { return null; } set { } }

		/// <summary>
		/// Gets the value template key used to identify the value template.
		/// </summary>
		/// <value>The value template key.</value>
		public override object ValueTemplateKey { get { return BuiltinEditors.DialogTextBoxValueTemplateKey; } }

		/// <summary>
		/// Gets or sets the template selector used to choose the template for the value.
		/// </summary>
		/// <value>The template selector.</value>
		public override System.Windows.Controls.DataTemplateSelector ValueTemplateSelector { get { return null; } set { } }

	}

}
