// Stand-in for C1.WPF.Input's XAML namespace declaration: the application's XAML names its
// controls (C1ComboBox, C1NumericBox) through the suite's XAML namespace.
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.componentone.com/winfx/2006/xaml", "C1.WPF.Input")]
