using System.Windows;

#if MIGRATION
namespace C1.WPF
#else
namespace C1.WPF.Grid
#endif
{
    internal static class GridLinesVisibilityEx
    {
        public static bool Has(this GridLinesVisibility gridLinesVisibility1, GridLinesVisibility gridLinesVisibility2)
        {
            return (gridLinesVisibility1 & gridLinesVisibility2) == gridLinesVisibility2;
        }
    }
}
