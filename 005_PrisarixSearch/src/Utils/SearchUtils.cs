/*
 * Gives the panel inside a FlexGrid's templated ScrollViewer a right and bottom margin of 20. The
 * grid is left untouched when the template lacks that part.
 */
using C1.WPF.Core;
using C1.WPF.Grid;
using System.Windows;

namespace Prisarix.Search.Utils
{
    public class SearchUtils
    {
        public static void FlexGridScrollViwerModified(object sender)
        {
            var flexGrid   = (FlexGrid)sender;
            // FindName searches the grid's applied template, so this is called from the grid's
            // Loaded handler.
            var scrollView = flexGrid.Template.FindName("ScrollViewer", flexGrid) as C1ScrollViewer;

            if (scrollView == null)
            {
                return;
            }

            (scrollView.Content as GridControlPanel).Margin = new Thickness(0, 0, 20, 20);
        }
    }
}
