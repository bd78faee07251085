// Stand-in for C1.WPF.Grid's theme declaration: the default looks of the grid's controls are in
// the assembly's themes/Generic.xaml.
using System.Windows;

[assembly: ThemeInfo(ResourceDictionaryLocation.None, ResourceDictionaryLocation.SourceAssembly)]
