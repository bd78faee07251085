// Stand-in for C1.WPF.Calendar's theme declaration: the default look of the calendar is in the
// assembly's themes/Generic.xaml.
using System.Windows;

[assembly: ThemeInfo(ResourceDictionaryLocation.None, ResourceDictionaryLocation.SourceAssembly)]
