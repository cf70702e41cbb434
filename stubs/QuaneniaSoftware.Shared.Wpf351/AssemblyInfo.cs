// Stand-in assembly for the vendor's shared WPF base library (see the README's stub list).
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.quaneniasoftware.com/winfx/xaml/shared", "QuaneniaSoftware.Windows")]
[assembly: XmlnsDefinition("http://schemas.quaneniasoftware.com/winfx/xaml/shared", "QuaneniaSoftware.Windows.Controls")]
[assembly: XmlnsPrefix("http://schemas.quaneniasoftware.com/winfx/xaml/shared", "shared")]
