// Stand-in for C1.WPF.Grid's GridZoomMode (whether the grid zooms), which no file of the grid parts holds;
// the members are those that the grid and the application use.

namespace C1.WPF.Grid
{
    public enum GridZoomMode
    {
        Disabled,
        Enabled
    }
}
