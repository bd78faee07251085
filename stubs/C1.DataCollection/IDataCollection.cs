// Stand-in for the interfaces and descriptions of the C1.DataCollection assembly (not in the
// first commit), written from their callers: 011, 012, 015, 018, 029, 030, 031, 037, 038, 044.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Threading;
using System.Threading.Tasks;

namespace C1.DataCollection
{
    /// <summary>
    /// A read-only list of items that notifies its changes and can be edited through asynchronous
    /// operations, each one guarded by its Can* check.
    /// </summary>
    public interface IDataCollection<out T> : IReadOnlyList<T>, INotifyCollectionChanged
    {
        /// <summary>Returns the index of the item, or -1.</summary>
        int IndexOf(object item);

        bool CanInsert(int index, object item);

        /// <summary>Inserts the item; returns its index in this collection, or -1.</summary>
        Task<int> InsertAsync(int index, object item, CancellationToken cancellationToken = default);

        bool CanRemove(int index);

        Task RemoveAsync(int index, CancellationToken cancellationToken = default);

        bool CanReplace(int index, object item);

        /// <summary>Replaces the item at the index; returns its index in this collection, or -1.</summary>
        Task<int> ReplaceAsync(int index, object item, CancellationToken cancellationToken = default);

        bool CanMove(int fromIndex, int toIndex);

        /// <summary>Moves an item; returns its new index, or -1.</summary>
        Task<int> MoveAsync(int fromIndex, int toIndex, CancellationToken cancellationToken = default);

        /// <summary>Creates an item of the collection's item type, or null when it can't.</summary>
        object CreateNewItem();
    }

    /// <summary>
    /// A group of a grouped collection: its key and its items (sub-groups or data items).
    /// </summary>
    public interface IDataCollectionGroup<out TGroup, out T> : IDataCollection<T>
    {
        /// <summary>Gets the value that the items of this group share.</summary>
        TGroup Group { get; }
    }

    /// <summary>A collection whose order can be set by sort descriptions.</summary>
    public interface ISupportSorting
    {
        bool CanSort(params string[] sortPaths);

        IReadOnlyList<SortDescription> SortDescriptions { get; }

        Task SortAsync(SortDescription[] sortDescriptions, CancellationToken cancellationToken = default);
    }

    /// <summary>A collection whose items can be filtered by an expression.</summary>
    public interface ISupportFiltering
    {
        bool CanFilter(FilterExpression expression);

        /// <summary>Gets the filter in force, or null.</summary>
        FilterExpression FilterExpression { get; }

        Task FilterAsync(FilterExpression expression, CancellationToken cancellationToken = default);
    }

    /// <summary>A collection whose items can be grouped by group descriptions.</summary>
    public interface ISupportGrouping
    {
        bool CanGroup(params string[] groupPaths);

        IReadOnlyList<GroupDescription> GroupDescriptions { get; }

        Task GroupAsync(GroupDescription[] groupDescriptions, CancellationToken cancellationToken = default);

        /// <summary>Raised when the group descriptions change.</summary>
        event EventHandler GroupChanged;
    }

    /// <summary>A collection that can reload its items.</summary>
    public interface ISupportRefreshing
    {
        bool CanRefresh { get; }

        Task RefreshAsync(CancellationToken cancellationToken = default);
    }

    /// <summary>A collection of generated items that finds the item generated for a data item.</summary>
    public interface IIndexOfItem
    {
        int GetIndexOfItem(object dataItem);
    }

    /// <summary>Marks a collection whose items are reached by index.</summary>
    public interface ISupportIndexing<T>
    {
    }

    public enum SortDirection
    {
        Ascending,
        Descending,
    }

    /// <summary>Sorts by the value at a property path.</summary>
    public class SortDescription
    {
        public SortDescription(string sortPath, SortDirection direction)
        {
            SortPath = sortPath;
            Direction = direction;
        }

        public string SortPath { get; }

        public SortDirection Direction { get; }
    }

    /// <summary>Groups by the value at a property path.</summary>
    public class GroupDescription
    {
        public GroupDescription(string groupPath)
        {
            GroupPath = groupPath;
        }

        public string GroupPath { get; }
    }
}
