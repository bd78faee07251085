// Stand-in for C1.WPF.Viewer's XAML namespace declaration: the application's XAML names the
// viewer control (FlexViewer) through the suite's common XAML namespace.
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.componentone.com/winfx/2006/xaml", "C1.WPF.Viewer")]
