/*
 * Flag tests on GridDetailVisibilityMode. A mode is single-expand whenever the ExpandMultiple bits
 * are not all set, and it is selection-driven when all the Selection bits are set.
 */
namespace C1.WPF.Grid
{
    internal static class GridDetailVisibilityModeEx
    {
        public static bool IsSingle(this GridDetailVisibilityMode mode)
        {
            return !IsMultiple(mode);
        }

        public static bool IsMultiple(this GridDetailVisibilityMode mode)
        {
            return (mode & GridDetailVisibilityMode.ExpandMultiple) == GridDetailVisibilityMode.ExpandMultiple;
        }

        public static bool UseSelection(this GridDetailVisibilityMode mode)
        {
            return (mode & GridDetailVisibilityMode.Selection) == GridDetailVisibilityMode.Selection;
        }
    }
}
