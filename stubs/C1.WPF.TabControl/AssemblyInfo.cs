// Stand-in for C1.WPF.TabControl's assembly attributes: the suite's XAML namespace for its
// controls, and its internal members opened to the assemblies whose controls derive from its tab
// control (docking, ribbon).
using System.Runtime.CompilerServices;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.componentone.com/winfx/2006/xaml", "C1.WPF.TabControl")]
[assembly: InternalsVisibleTo("C1.WPF.Docking")]
[assembly: InternalsVisibleTo("C1.WPF.Ribbon")]
