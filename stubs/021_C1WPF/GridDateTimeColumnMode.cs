// Stand-in for C1.WPF.Grid's GridDateTimeColumnMode (what a GridDateTimeColumn edits), which no file of the grid parts holds;
// the members are those that the grid and the application use.

namespace C1.WPF.Grid
{
    public enum GridDateTimeColumnMode
    {
        Date,
        Time,
        DateOnly
    }
}
