using System.Windows;

// The controls' default styles are in Themes/Generic.xaml of this assembly.
[assembly: ThemeInfo(ResourceDictionaryLocation.None, ResourceDictionaryLocation.SourceAssembly)]

// The unit tests reach the internal rules that run without WPF (the string filter operations).
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("LandeVio.Tests")]
