// Stand-in for C1.WPF.Grid's style helpers of GridControlCellView, which no file of the grid parts
// holds: they read and write the selected background of the cells as a setter on a style, as
// FlexGrid builds its selection, cursor and header styles.
using System.Windows;
using System.Windows.Media;
using C1.WPF.Core;

namespace C1.WPF.Grid
{
    internal static class GridControlCellViewStyleEx
    {
        public static Brush GetSelectedBackground(this Style style)
        {
            return StyleEx.GetValue(style, GridControlCellView.SelectedBackgroundProperty) as Brush;
        }

        public static void SetSelectedBackground(this Style style, Brush brush)
        {
            StyleEx.AddSetter(style, GridControlCellView.SelectedBackgroundProperty, brush);
        }
    }
}
