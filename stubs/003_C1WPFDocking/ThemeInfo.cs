// Stand-in for C1.WPF.Docking's theme declaration: the default looks of the docking controls are
// in the assembly's themes/Generic.xaml.
using System.Windows;

[assembly: ThemeInfo(ResourceDictionaryLocation.None, ResourceDictionaryLocation.SourceAssembly)]
