using System.Windows;
using System.Windows.Controls;

namespace QuaneniaSoftware.Windows.Controls.PropertyGrid.Editors {
	/// <summary>
	/// Represents a <see cref="PropertyEditor"/> that uses a <see cref="CheckBox"/> for editing.
	/// </summary>
	public class ThreeStateCheckBoxPropertyEditor : PropertyEditor {

		/// <summary>
		/// Gets or sets the <see cref="DataTemplate"/> instance used to provide the <see cref="PropertyEditor.ValueEditor"/>.
		/// </summary>
		/// <value>
		/// A <see cref="DataTemplate"/> used to provide the <see cref="PropertyEditor.ValueEditor"/>, if any; otherwise <see langword="null"/>.
		/// </value>
		public override DataTemplate ValueTemplate { get { return null; }  set { } }

		/// <summary>
		/// Gets or sets a key to use to locate a <see cref="DataTemplate"/> for providing the <see cref="PropertyEditor.ValueEditor"/>.
		/// </summary>
		/// <value>An <see cref="object"/> that represents the key used to locate a <see cref="DataTemplate"/> for providing the <see cref="PropertyEditor.ValueEditor"/> instance.</value>
		public override object ValueTemplateKey { get { return BuiltinEditors.ThreeStateCheckBoxValueTemplateKey; } } // this never changes...but required for override

		/// <summary>
		/// Gets or sets the <see cref="DataTemplateSelector"/> instance used to determine the <see cref="DataTemplate"/> applied to this <see cref="PropertyEditor"/>.
		/// </summary>
		/// <value>A <see cref="DataTemplateSelector"/> used to determine which <see cref="DataTemplate"/> is applied to the <see cref="PropertyEditor"/>, if any; otherwise <see langword="null"/>.</value>
		public override DataTemplateSelector ValueTemplateSelector { get { return null; } set { } }
	}
}
