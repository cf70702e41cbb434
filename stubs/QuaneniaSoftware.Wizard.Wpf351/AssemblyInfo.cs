// Stands in for the assembly attributes of the Quanenia wizard library (QuaneniaSoftware.Wizard.Wpf351):
// the XAML namespace the views use to name the wizard controls.
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.quaneniasoftware.com/winfx/xaml/wizard", "QuaneniaSoftware.Windows.Controls.Wizard")]
[assembly: XmlnsPrefix("http://schemas.quaneniasoftware.com/winfx/xaml/wizard", "wizard")]
