// Stand-in for C1.WPF.Core's Has extension of C1SelectionMode: whether a mode holds another's
// bits (MultipleBox and Extended hold Multiple's).
namespace C1.WPF.Core
{
    public static class C1SelectionModeEx
    {
        public static bool Has(this C1SelectionMode mode, C1SelectionMode other)
        {
            return (mode & other) == other;
        }
    }
}
