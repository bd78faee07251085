// Stand-in for C1.WPF.Grid's GridLostFocusEditMode (what an edit does when the grid loses focus), which no file of the grid parts holds;
// the members are those that the grid and the application use.

namespace C1.WPF.Grid
{
    public enum GridLostFocusEditMode
    {
        Ignore,
        CancelEdit,
        CommitAndExit,
        KeepEditing
    }
}
