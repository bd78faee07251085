// Stand-in for the C1.WPF.TreeView namespace that the data filter's date-time presenter imports
// and names no type of: the empty holder lets the namespace exist.
namespace C1.WPF.TreeView
{
    internal static class TreeViewNamespace
    {
    }
}
