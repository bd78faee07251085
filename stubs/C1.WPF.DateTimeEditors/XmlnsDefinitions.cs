// Stand-in for C1.WPF.DateTimeEditors' XAML namespace declaration: the application's generated
// XAML names C1DateTimePicker through the suite's XAML namespace.
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.componentone.com/winfx/2006/xaml", "C1.WPF.DateTimeEditors")]
