// Stand-in for C1.WPF.Grid's GridControlAdapterNotifyChange, which no file of the grid parts
// holds: a change of an adapter's rows or columns in view indexes, made through the static
// Create methods as GridCellFactoryNotifyChange makes its model changes, and read by
// C1GridControl's RowsChanging/RowsChanged handlers.
namespace C1.WPF.Grid
{
    public class GridControlAdapterNotifyChange
    {
        private GridControlAdapterNotifyChange()
        {
        }

        public GridControlAdapterNotifyChangeAction Action { get; private set; }

        public bool IsVisible { get; private set; }

        public bool IsAnimated { get; private set; }

        public int NewItemsCount { get; private set; }

        public int NewStartingIndex { get; private set; }

        public int OldItemsCount { get; private set; }

        public int OldStartingIndex { get; private set; }

        public static GridControlAdapterNotifyChange CreateAddChange(int newStartingIndex, int count, bool isAnimated)
        {
            return new GridControlAdapterNotifyChange() { Action = GridControlAdapterNotifyChangeAction.Add, IsAnimated = isAnimated, NewStartingIndex = newStartingIndex, NewItemsCount = count };
        }

        public static GridControlAdapterNotifyChange CreateRemoveChange(int oldStartingIndex, int count, bool isAnimated)
        {
            return new GridControlAdapterNotifyChange() { Action = GridControlAdapterNotifyChangeAction.Remove, IsAnimated = isAnimated, OldStartingIndex = oldStartingIndex, OldItemsCount = count };
        }

        public static GridControlAdapterNotifyChange CreateReplaceChange(int startingIndex, int oldItemsCount, int newItemsCount)
        {
            return new GridControlAdapterNotifyChange()
            {
                Action = GridControlAdapterNotifyChangeAction.Replace,
                OldStartingIndex = startingIndex,
                NewStartingIndex = startingIndex,
                OldItemsCount = oldItemsCount,
                NewItemsCount = newItemsCount
            };
        }

        public static GridControlAdapterNotifyChange CreateMoveChange(int oldStartingIndex, int newStartingIndex, int count, bool isAnimated)
        {
            return new GridControlAdapterNotifyChange()
            {
                Action = GridControlAdapterNotifyChangeAction.Move,
                IsAnimated = isAnimated,
                OldStartingIndex = oldStartingIndex,
                NewStartingIndex = newStartingIndex,
                OldItemsCount = count,
                NewItemsCount = count
            };
        }

        public static GridControlAdapterNotifyChange CreateResetChange()
        {
            return new GridControlAdapterNotifyChange() { Action = GridControlAdapterNotifyChangeAction.Reset };
        }

        public static GridControlAdapterNotifyChange CreateVisibilityChange(int startingIndex, int count, bool isVisible, bool isAnimated)
        {
            return new GridControlAdapterNotifyChange() { Action = GridControlAdapterNotifyChangeAction.Visibility, IsAnimated = isAnimated, IsVisible = isVisible, NewStartingIndex = startingIndex, NewItemsCount = count };
        }

        /// <summary>
        /// A change of the size of <paramref name="count"/> items from <paramref name="index"/>;
        /// an index of -1 stands for every item.
        /// </summary>
        public static GridControlAdapterNotifyChange CreateDimensionChange(int index, int count)
        {
            return new GridControlAdapterNotifyChange() { Action = GridControlAdapterNotifyChangeAction.Dimension, NewStartingIndex = index, NewItemsCount = count };
        }
    }
}
