// Stand-in for C1.WPF.Grid's GridFileFormat (the file formats FlexGrid.Save writes), which no file of the grid parts holds;
// the members are those that the grid and the application use.

namespace C1.WPF.Grid
{
    public enum GridFileFormat
    {
        Csv,
        Text,
        Html
    }
}
