// Stand-in for C1.WPF.Grid's GridColumnHeaderPanelPosition (the parts laid out in a column header), which no file of the grid parts holds;
// the members are those that the grid and the application use.

namespace C1.WPF.Grid
{
    public enum GridColumnHeaderPanelPosition
    {
        Title,
        Sort,
        Outlines,
        Options
    }
}
