// Stand-in for C1.WPF.Grid's GridGroupRowPosition (where FlexGrid shows a group row), which no file of the grid parts holds;
// the members are those that the grid and the application use.

namespace C1.WPF.Grid
{
    public enum GridGroupRowPosition
    {
        AboveData,
        BelowData
    }
}
