// Stand-in for the text-match condition of C1.WPF.Input's combo-box items filter (the filter
// methods that take it are empty and no caller names a value), and for the C1.Collections
// namespace that the combo-box item classes (and the grid) import and name no type of: the empty
// holder lets the namespace exist.
namespace C1.WPF.Input
{
    public enum Condition
    {
    }
}

namespace C1.Collections
{
    internal static class CollectionsNamespace
    {
    }
}
