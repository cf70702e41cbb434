// Stands in for the assembly attributes of the syntax editor library: the XAML namespace the views
// use to name the SyntaxEditor control.
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.quaneniasoftware.com/winfx/xaml/syntaxeditor", "QuaneniaSoftware.Windows.Controls.SyntaxEditor")]
[assembly: XmlnsPrefix("http://schemas.quaneniasoftware.com/winfx/xaml/syntaxeditor", "syntaxeditor")]

// Namespaces the application imports without using a type from them; each needs one type to exist.
namespace QuaneniaSoftware.SyntaxEditor
{
	internal static class NamespacePlaceholder
	{
	}
}

namespace QuaneniaSoftware.Text.Utility
{
	internal static class NamespacePlaceholder
	{
	}
}
