// Stand-in for C1.WPF.Grid's XAML namespace declaration: the application's XAML names the grid's
// classes (FlexGrid, GridColumn, ...) through the suite's XAML namespace.
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.componentone.com/winfx/2006/xaml", "C1.WPF.Grid")]
