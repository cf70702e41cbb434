// Stands in for the assembly attributes of the Quanenia docking library (QuaneniaSoftware.Docking.Wpf351):
// the XAML namespace the views use to name the docking controls.
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.quaneniasoftware.com/winfx/xaml/docking", "QuaneniaSoftware.Windows.Controls.Docking")]
[assembly: XmlnsPrefix("http://schemas.quaneniasoftware.com/winfx/xaml/docking", "docking")]
