// Stand-in for the vendor's Int32PropertyEditor (assembly QuaneniaSoftware.Editors.Interop.PropertyGrid.Wpf351),
// written from its use in 006 PropertiesView.xaml: a property editor for Int32 values. In this plainest form
// it edits the value in the property grid's built-in text box; the value's type converter checks the number.
using System.Windows;
using System.Windows.Controls;
using QuaneniaSoftware.Windows.Controls.PropertyGrid.Editors;

namespace QuaneniaSoftware.Windows.Controls.Editors.Interop.PropertyGrid.PropertyEditors
{
	public class Int32PropertyEditor : PropertyEditor
	{
		public Int32PropertyEditor()
		{
			PropertyType = typeof(int);
		}

		public override DataTemplate ValueTemplate { get { return null; } set { } }

		public override object ValueTemplateKey { get { return BuiltinEditors.TextBoxValueTemplateKey; } }

		public override DataTemplateSelector ValueTemplateSelector { get { return null; } set { } }
	}
}
