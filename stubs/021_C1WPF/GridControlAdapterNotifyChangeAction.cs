// Stand-in for C1.WPF.Grid's GridControlAdapterNotifyChangeAction (the kinds of row and column change an adapter reports), which no file of the grid parts holds;
// the members are those that the grid and the application use; VisiblilityChange and DimensionChange are the
// names GridAdapter reads for the Visibility and Dimension changes that GridCellFactoryNotifyChange makes.

namespace C1.WPF.Grid
{
    public enum GridControlAdapterNotifyChangeAction
    {
        Add,
        Remove,
        Replace,
        Move,
        Reset,
        Visibility,
        Dimension,
        VisiblilityChange = Visibility,
        DimensionChange = Dimension
    }
}
