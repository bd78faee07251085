using System;
using C1.DataCollection;
using C1.WPF.GridControl;

namespace C1.WPF.Grid
{
	/// <summary>
	/// A notification about a change that has occurred in the source of GridCellFactory items.
	/// </summary>
	public class GridCellFactoryNotifyChange
	{
		/// <summary>
		/// Instances are built only through the static Create methods, which set just the fields
		/// that fit each action and leave the rest at their defaults.
		/// </summary>
		private GridCellFactoryNotifyChange()
		{
		}

		/// <summary>
		/// Gets the action that indicates how the source of items was changed.
		/// </summary>
		public GridControlAdapterNotifyChangeAction Action { get; private set; }

		/// <summary>
		/// Gets the type of the grid row or column whose source was changed.
		/// </summary>
		public GridRowColType Type { get; private set; }

		/// <summary>
		/// Gets a value that indicates whether the added or removed item(s) are visible
		/// when <see cref="Action"/> is equal to <see cref="GridControlAdapterNotifyChangeAction.Add">Add</see>
		/// or <see cref="GridControlAdapterNotifyChangeAction.Remove">Remove</see>.
        ///
        /// Gets a value indicating whether the changed row or column is visible when
        /// <see cref="Action"/> is equal to the <see cref="GridControlAdapterNotifyChangeAction.Visibility">Visibility</see>.
		/// </summary>
		public bool IsVisible { get; private set; }
        
        /// <summary>
        /// Gets a value indicating whether items are animated when a change has occurred in the source.
        /// </summary>
        public bool IsAnimated { get; private set; }
		
		/// <summary>
		/// Gets the number of new items. This is the source count.
		/// </summary>
		public int NewItemsCount { get; private set; }

		/// <summary>
		/// Gets the index at which the changes occurred. This is the source index.
		/// </summary>
		public int NewStartingIndex { get; private set; }

		/// <summary>
		/// Gets the number of old items. This is the target count.
		/// </summary>
		public int OldItemsCount { get; private set; }

		/// <summary>
		/// Gets the index at which the changes occurred. This is the target index.
		/// </summary>
		public int OldStartingIndex { get; private set; }

		/// <summary>
		/// Creates a change that describes the occurrence of the specified <paramref name="type"/>, starting at the given <paramref name="newStartingIndex"/>.
		/// New <paramref name="count"/> items are added.
		/// </summary>
		public static GridCellFactoryNotifyChange CreateAddChange(GridRowColType type, int newStartingIndex, int count, bool isAnimated)
		{
			// Only the New fields are set for an add; OldStartingIndex and OldItemsCount stay 0.
			return new GridCellFactoryNotifyChange() { Action = GridControlAdapterNotifyChangeAction.Add, IsAnimated = isAnimated, Type = type, NewStartingIndex = newStartingIndex, NewItemsCount = count };
		}

		/// <summary>
		/// Creates a change that describes the occurrence of the specified <paramref name="type"/>, starting at the given <paramref name="oldStartingIndex"/>.
		/// <paramref name="count"/> items are removed.
		/// </summary>
		public static GridCellFactoryNotifyChange CreateRemoveChange(GridRowColType type, int oldStartingIndex, int count, bool isAnimated)
		{
			// Only the Old fields are set for a remove; NewStartingIndex and NewItemsCount stay 0.
			return new GridCellFactoryNotifyChange() { Action = GridControlAdapterNotifyChangeAction.Remove, IsAnimated = isAnimated, Type = type, OldStartingIndex = oldStartingIndex, OldItemsCount = count };
		}

		/// <summary>
		/// Creates a change that describes the occurrence of the specified type,
		/// starting at the specified <paramref name="startingIndex"/>.
		/// <paramref name="oldItemsCount"/> items are replaced with the new <paramref name="newItemsCount"/> items.
		/// </summary>
		public static GridCellFactoryNotifyChange CreateReplaceChange(GridRowColType type, int startingIndex, int oldItemsCount, int newItemsCount)
		{
			// A replace has no animation flag, so IsAnimated is always false here.
			GridCellFactoryNotifyChange change = new GridCellFactoryNotifyChange() { Action = GridControlAdapterNotifyChangeAction.Replace, Type = type };
			// Both starting indexes share one value, while the counts may differ, e.g. start 4
			// with 2 old and 3 new items.
			change.OldStartingIndex = change.NewStartingIndex = startingIndex;
			change.OldItemsCount = oldItemsCount;
			change.NewItemsCount = newItemsCount;
			return change;
		}

		/// <summary>
		/// Creates a change that describes the occurrence of the specified <paramref name="type"/>,
		/// and moves <paramref name="count"/> items from the <paramref name="oldStartingIndex"/>
		/// to the <paramref name="newStartingIndex"/>.
        /// </summary>
        public static GridCellFactoryNotifyChange CreateMoveChange(GridRowColType type, int oldStartingIndex, int newStartingIndex, int count, bool isAnimated)
        {
			GridCellFactoryNotifyChange change = new GridCellFactoryNotifyChange() { Action = GridControlAdapterNotifyChangeAction.Move, IsAnimated = isAnimated, Type = type, OldStartingIndex = oldStartingIndex, NewStartingIndex = newStartingIndex };
			// A move keeps the item count, so old and new counts are equal.
			change.OldItemsCount = change.NewItemsCount = count;
            return change;
		}

        /// <summary>
        /// Creates a change that describes the occurrence of the specified type,
        /// all items are changed at once.
        /// </summary>
        /// <param name="type">The grid row or column type.</param>
        public static GridCellFactoryNotifyChange CreateResetChange(GridRowColType type)
        {
            // A reset carries no index or count; every row or column of the type is treated as
            // changed.
            return new GridCellFactoryNotifyChange() { Action = GridControlAdapterNotifyChangeAction.Reset, Type = type };
        }

		/// <summary>
		/// Creates a change that describes the occurrence of the specified types,
		/// rows or columns visibility is changed.
		/// </summary>
		/// <param name="type">The grid row or column type.</param>
		/// <param name="startingIndex">The starting index at which the visibility was changed.</param>
		/// <param name="count">The count of items that were changed.</param>
		/// <param name="isVisible">Indicates if items will be visible or not.</param>
		/// <param name="isAnimated">Indicates if items will be changed using animation or not.</param>
		public static GridCellFactoryNotifyChange CreateVisibilityChange(GridRowColType type, int startingIndex, int count, bool isVisible, bool isAnimated)
		{
			// Visibility changes reuse the New fields for their start and count, with IsVisible
			// telling the new state.
			return new GridCellFactoryNotifyChange() { Action = GridControlAdapterNotifyChangeAction.Visibility, IsAnimated = isAnimated, Type = type, IsVisible = isVisible, NewStartingIndex = startingIndex, NewItemsCount = count };
		}
        
		/// <summary>
		/// Creates a change that describes the occurrence of the specified types,
		/// rows or columns dimension is changed.
		/// </summary>
		/// <param name="type">The grid row or column type.</param>
		/// <param name="index">The first row or column index that was changed.</param>
		public static GridCellFactoryNotifyChange CreateDimensionChange(GridRowColType type, int index)
		{
			// A dimension change always covers exactly one row or column, at index.
			return new GridCellFactoryNotifyChange() { Action = GridControlAdapterNotifyChangeAction.Dimension, Type = type, NewStartingIndex = index, NewItemsCount = 1 };
		}
	}
}
