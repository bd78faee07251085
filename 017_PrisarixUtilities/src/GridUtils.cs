/*
 * Finds the scroll viewer named "ScrollViewer" in the sender grid's template and sets a right and
 * bottom margin of 20 on its content panel, doing nothing if none is found.
 */
using System.Windows;
using System.Windows.Controls;

namespace Prisarix.Utilities;

public static class GridUtils
{

    /// <summary>
    /// C1FlexGridのスクロールバー
    /// </summary>
    /// <param name="sender"></param>
    public static void FlexGridScrollViwerModified(object sender)
    {
        // The sender must be a FlexGrid; any other object makes this cast throw.
        var grid = (C1.WPF.Grid.FlexGrid)sender;
        var scViewer = grid.Template.FindName("ScrollViewer", grid) as C1.WPF.Core.C1ScrollViewer;

        if (scViewer == null)
        {
            return;
        }

        var panel = scViewer.Content as C1.WPF.Grid.GridControlPanel;
        panel.Margin = new Thickness(0, 0, 20, 20);
    }
}
