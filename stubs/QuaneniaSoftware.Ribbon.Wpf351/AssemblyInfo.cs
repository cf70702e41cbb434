// Stands in for the assembly attributes of the Quanenia ribbon library (QuaneniaSoftware.Ribbon.Wpf351):
// one XAML namespace for the ribbon, its controls and its command parameters.
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.quaneniasoftware.com/winfx/xaml/ribbon", "QuaneniaSoftware.Windows.Controls.Ribbon")]
[assembly: XmlnsDefinition("http://schemas.quaneniasoftware.com/winfx/xaml/ribbon", "QuaneniaSoftware.Windows.Controls.Ribbon.Controls")]
[assembly: XmlnsDefinition("http://schemas.quaneniasoftware.com/winfx/xaml/ribbon", "QuaneniaSoftware.Windows.Controls.Ribbon.Input")]
[assembly: XmlnsPrefix("http://schemas.quaneniasoftware.com/winfx/xaml/ribbon", "ribbon")]
