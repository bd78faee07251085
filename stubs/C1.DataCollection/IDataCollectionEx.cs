// Stand-in for C1.DataCollection.IDataCollectionEx, the extension methods of the C1.DataCollection
// assembly (not in the first commit), written from their callers: 012, 015, 030, 031, 038, 044.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace C1.DataCollection
{
    /// <summary>
    /// Operations on any data collection: each one asks the collection's Can* check or capability
    /// (sorting, filtering, grouping, refreshing) and does nothing when it has none.
    /// </summary>
    public static class IDataCollectionEx
    {
        /// <summary>Wraps a collection as a data collection that can be sorted, filtered and grouped.</summary>
        public static IDataCollection<T> AsDataCollection<T>(this IEnumerable<T> source)
        {
            return new C1DataCollection<T>(source);
        }

        public static Task<int> AddAsync<T>(this IDataCollection<T> collection, object item, CancellationToken cancellationToken = default)
        {
            return collection.InsertAsync(collection.Count, item, cancellationToken);
        }

        public static bool CanRemoveRange<T>(this IDataCollection<T> collection, int index, int count)
        {
            return count >= 0 && index >= 0 && index + count <= collection.Count && Enumerable.Range(index, count).All(collection.CanRemove);
        }

        /// <summary>Removes count items from index, the last one first.</summary>
        public static async Task RemoveRangeAsync<T>(this IDataCollection<T> collection, int index, int count, CancellationToken cancellationToken = default)
        {
            for (int i = index + count - 1; i >= index; i--)
            {
                await collection.RemoveAsync(i, cancellationToken);
            }
        }

        /// <summary>Gets the type of the collection's items.</summary>
        public static Type GetItemType<T>(this IDataCollection<T> collection)
        {
            if (collection is C1DataCollectionBase<T> data)
            {
                return data.GetItemType();
            }

            if (typeof(T) != typeof(object))
            {
                return typeof(T);
            }

            return collection.FirstOrDefault(item => item != null)?.GetType() ?? typeof(object);
        }

        /// <summary>
        /// Gets the source of a wrapping collection (as a data collection), or null.
        /// </summary>
        public static IDataCollection<object> GetSource<T>(this IDataCollection<T> collection)
        {
            if (collection is C1WrapDataCollection<T> wrap && wrap.Source != null)
            {
                return wrap.Source as IDataCollection<object> ?? new C1WrapDataCollection<object>(wrap.Source);
            }

            return null;
        }

        /// <summary>Whether the collection loads its items on demand (none of these collections does).</summary>
        public static bool IsVirtualizing<T>(this IDataCollection<T> collection)
        {
            return false;
        }

        /// <summary>
        /// Gets the items that the collection has loaded with their indexes: the cached items of a
        /// cache, all the items of other collections.
        /// </summary>
        public static IEnumerable<CacheDataCollectionItemEventArgs<T>> GetLoadedItems<T>(this IDataCollection<T> collection)
        {
            if (collection is C1CacheDataCollection<T> cache)
            {
                return cache.GetCachedItems();
            }

            return collection.Select((item, index) => new CacheDataCollectionItemEventArgs<T>(index, item));
        }

        #region sorting

        public static bool CanSort<T>(this IDataCollection<T> collection, params string[] sortPaths)
        {
            return collection is ISupportSorting sorting && sorting.CanSort(sortPaths);
        }

        public static IReadOnlyList<SortDescription> GetSortDescriptions<T>(this IDataCollection<T> collection)
        {
            return (collection as ISupportSorting)?.SortDescriptions ?? Array.Empty<SortDescription>();
        }

        /// <summary>Sorts by the descriptions; none removes the sort.</summary>
        public static Task SortAsync<T>(this IDataCollection<T> collection, params SortDescription[] sortDescriptions)
        {
            return collection is ISupportSorting sorting ? sorting.SortAsync(sortDescriptions) : Task.CompletedTask;
        }

        public static Task SortAsync<T>(this IDataCollection<T> collection, string sortPath, SortDirection direction)
        {
            return collection.SortAsync(new SortDescription(sortPath, direction));
        }

        #endregion

        #region filtering

        public static bool CanFilter<T>(this IDataCollection<T> collection, FilterExpression expression = null)
        {
            return collection is ISupportFiltering filtering && filtering.CanFilter(expression);
        }

        public static FilterExpression GetFilterExpression<T>(this IDataCollection<T> collection)
        {
            return (collection as ISupportFiltering)?.FilterExpression;
        }

        /// <summary>Filters by the expression; null removes the filter.</summary>
        public static Task FilterAsync<T>(this IDataCollection<T> collection, FilterExpression expression, CancellationToken cancellationToken = default)
        {
            return collection is ISupportFiltering filtering ? filtering.FilterAsync(expression, cancellationToken) : Task.CompletedTask;
        }

        public static Task RemoveFilterAsync<T>(this IDataCollection<T> collection, CancellationToken cancellationToken = default)
        {
            return collection.FilterAsync(null, cancellationToken);
        }

        #endregion

        #region grouping

        public static bool CanGroup<T>(this IDataCollection<T> collection, params string[] groupPaths)
        {
            return collection is ISupportGrouping grouping && grouping.CanGroup(groupPaths);
        }

        public static IReadOnlyList<GroupDescription> GetGroupDescriptions<T>(this IDataCollection<T> collection)
        {
            return (collection as ISupportGrouping)?.GroupDescriptions ?? Array.Empty<GroupDescription>();
        }

        /// <summary>Groups by the paths, in order; none removes the grouping.</summary>
        public static Task GroupAsync<T>(this IDataCollection<T> collection, params string[] groupPaths)
        {
            return collection is ISupportGrouping grouping
                ? grouping.GroupAsync((groupPaths ?? Array.Empty<string>()).Select(path => new GroupDescription(path)).ToArray())
                : Task.CompletedTask;
        }

        public static void AttachGroupChanged<T>(this IDataCollection<T> collection, EventHandler handler)
        {
            if (collection is ISupportGrouping grouping)
            {
                grouping.GroupChanged += handler;
            }
        }

        public static void DetachGroupChanged<T>(this IDataCollection<T> collection, EventHandler handler)
        {
            if (collection is ISupportGrouping grouping)
            {
                grouping.GroupChanged -= handler;
            }
        }

        #endregion

        #region refreshing

        public static bool CanRefresh<T>(this IDataCollection<T> collection)
        {
            return collection is ISupportRefreshing refreshing && refreshing.CanRefresh;
        }

        public static Task RefreshAsync<T>(this IDataCollection<T> collection, CancellationToken cancellationToken = default)
        {
            return collection is ISupportRefreshing refreshing ? refreshing.RefreshAsync(cancellationToken) : Task.CompletedTask;
        }

        #endregion
    }
}
