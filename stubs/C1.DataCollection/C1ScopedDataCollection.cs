// Stand-in for C1.DataCollection.C1ScopedDataCollection (assembly not in the first commit),
// written from its caller, 044 GridColumn (each column's sort, filter and group collections).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace C1.DataCollection
{
    /// <summary>
    /// Shows the items of its source, and sorts, filters and groups the source by one property path
    /// (the scope) only: it reports and changes the source's sort descriptions, filter and group
    /// descriptions that belong to that path and leaves the others as they are.
    /// </summary>
    public class C1ScopedDataCollection<T> : C1WrapDataCollection<T>
    {
        private readonly string _scope;

        public C1ScopedDataCollection(IDataCollection<T> source, string scope)
            : base(source)
        {
            _scope = scope;
        }

        private ISupportSorting Sorting => Source as ISupportSorting;

        private ISupportFiltering Filtering => Source as ISupportFiltering;

        private ISupportGrouping Grouping => Source as ISupportGrouping;

        public override bool CanSort(params string[] sortPaths) => Sorting?.CanSort(_scope) == true;

        public override IReadOnlyList<SortDescription> SortDescriptions
            => Sorting?.SortDescriptions.Where(d => d.SortPath == _scope).ToList() ?? new List<SortDescription>();

        /// <summary>
        /// Sets the scope's sort descriptions in the place of the old ones (at the end when it had none).
        /// </summary>
        public override Task SortAsync(SortDescription[] sortDescriptions, CancellationToken cancellationToken = default)
        {
            if (Sorting == null)
            {
                return Task.CompletedTask;
            }

            var current = Sorting.SortDescriptions.ToList();
            var position = current.FindIndex(d => d.SortPath == _scope);
            current.RemoveAll(d => d.SortPath == _scope);
            var scoped = (sortDescriptions ?? Array.Empty<SortDescription>()).Where(d => d != null && d.SortPath == _scope);
            current.InsertRange(position >= 0 ? position : current.Count, scoped);
            return Sorting.SortAsync(current.ToArray(), cancellationToken);
        }

        public override bool CanFilter(FilterExpression expression) => Filtering?.CanFilter(expression) == true;

        public override FilterExpression FilterExpression => Filtering?.FilterExpression.GetExpresssionInScope(_scope);

        public override Task FilterAsync(FilterExpression expression, CancellationToken cancellationToken = default)
        {
            if (Filtering == null)
            {
                return Task.CompletedTask;
            }

            return Filtering.FilterAsync(Filtering.FilterExpression.ReplaceExpressionInScope(_scope, expression), cancellationToken);
        }

        public override bool CanGroup(params string[] groupPaths) => Grouping?.CanGroup(_scope) == true;

        public override IReadOnlyList<GroupDescription> GroupDescriptions
            => Grouping?.GroupDescriptions.Where(d => d.GroupPath == _scope).ToList() ?? new List<GroupDescription>();

        /// <summary>
        /// Adds the scope's group descriptions after the others, or removes them when none are given.
        /// </summary>
        public override Task GroupAsync(GroupDescription[] groupDescriptions, CancellationToken cancellationToken = default)
        {
            if (Grouping == null)
            {
                return Task.CompletedTask;
            }

            var current = Grouping.GroupDescriptions.Where(d => d.GroupPath != _scope).ToList();
            current.AddRange((groupDescriptions ?? Array.Empty<GroupDescription>()).Where(d => d != null && d.GroupPath == _scope));
            return Grouping.GroupAsync(current.ToArray(), cancellationToken);
        }
    }
}
