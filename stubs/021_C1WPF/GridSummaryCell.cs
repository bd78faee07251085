// Stand-in for C1.WPF.Grid's GridSummaryCell, which no file of the grid parts holds: the content
// of a column footer cell, which FlexGrid looks for to open its options drop-down when the footer
// is right-tapped. It is a content control that keeps whether that drop-down is open.
using System.Windows.Controls;

namespace C1.WPF.Grid
{
    public class GridSummaryCell : ContentControl
    {
        /// <summary>
        /// Whether the cell's options drop-down is open.
        /// </summary>
        public bool IsOptionsDropDownOpen { get; set; }
    }
}
