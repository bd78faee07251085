// Stand-in for C1.WPF.Grid's GridRowEditingState (the editing state of a FlexGrid row), which no file of the grid parts holds;
// the members are those that the grid and the application use.

namespace C1.WPF.Grid
{
    public enum GridRowEditingState
    {
        Normal,
        None,
        Beginning,
        Editing,
        Finishing,
        Removing
    }
}
