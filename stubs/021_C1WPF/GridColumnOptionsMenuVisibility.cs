// Stand-in for C1.WPF.Grid's GridColumnOptionsMenuVisibility (when a column header shows its options button), which no file of the grid parts holds;
// the members are those that the grid and the application use.

namespace C1.WPF.Grid
{
    public enum GridColumnOptionsMenuVisibility
    {
        Collapsed,
        Visible,
        MouseOver
    }
}
