// Stand-in for C1.WPF.Grid's IGridPrintFactory, which no file of the grid parts holds: what makes
// the paginator of a printed grid, as FlexGrid does and GridPrintParameters.PrintFactory may
// replace.
using System.Collections.Generic;
using System.Windows;
using System.Windows.Documents;

namespace C1.WPF.Grid
{
    public interface IGridPrintFactory
    {
        DocumentPaginator CreatePrintPaginator(Size pageSize, List<FrameworkElement> pages, GridPrintParameters printParameters,
            List<int> colBreaks, List<int> rowBreaks, double zoom);
    }
}
