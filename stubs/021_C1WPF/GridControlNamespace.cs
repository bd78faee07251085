// Stand-in for the C1.WPF.GridControl namespace that the grid's files and the application's search
// part import and name no type of: the empty holder lets the namespace exist outside the assembly.
namespace C1.WPF.GridControl
{
    internal static class GridControlNamespace
    {
    }
}
