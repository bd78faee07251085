// Stand-in for C1.WPF.PropertyGrid's XAML namespace declaration: the application's XAML names its
// control (C1PropertyGrid) through the suite's XAML namespace.
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.componentone.com/winfx/2006/xaml", "C1.WPF.PropertyGrid")]
