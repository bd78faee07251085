// Stand-in for C1.WPF.PropertyGrid's theme declaration: the default looks of its controls are in
// the assembly's themes/Generic.xaml.
using System.Windows;

[assembly: ThemeInfo(ResourceDictionaryLocation.None, ResourceDictionaryLocation.SourceAssembly)]
