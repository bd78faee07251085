// Stand-in for C1.WPF.Grid's GridScaleMode (how a printed grid is scaled to the page), which no file of the grid parts holds;
// the members are those that the grid and the application use.

namespace C1.WPF.Grid
{
    public enum GridScaleMode
    {
        ActualSize,
        PageWidth,
        SinglePage,
        Selection
    }
}
