// Stand-ins for C1.DataCollection.C1FilterDataCollection and C1DataCollection (assembly not in the
// first commit), written from their callers: 012 BindingPathResolver, 029, 030, 031, 038, 044.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace C1.DataCollection
{
    /// <summary>
    /// Shows the items of its source that pass a filter expression.
    /// </summary>
    public class C1FilterDataCollection<T> : C1WrapDataCollection<T>
    {
        private FilterExpression _filterExpression;
        private List<object> _view;

        public C1FilterDataCollection(IEnumerable source)
            : base(source)
        {
        }

        /// <summary>
        /// Gets or sets whether operations run on the calling thread (they always do here).
        /// </summary>
        public bool RunSynchronously { get; set; }

        /// <summary>Gets the items shown, or null when they are the source's items as they are.</summary>
        internal List<object> View => _view;

        public override int Count => _view?.Count ?? base.Count;

        public override T this[int index] => _view != null ? (T)_view[index] : base[index];

        public override int IndexOf(object item) => _view?.IndexOf(item) ?? base.IndexOf(item);

        public override bool CanFilter(FilterExpression expression) => true;

        public override FilterExpression FilterExpression => _filterExpression;

        public override Task FilterAsync(FilterExpression expression, CancellationToken cancellationToken = default)
        {
            _filterExpression = expression;
            UpdateView();
            OnCollectionReset();
            return Task.CompletedTask;
        }

        /// <summary>Whether the items shown differ from the source's items.</summary>
        internal virtual bool HasView => _filterExpression != null;

        /// <summary>The source's items that pass the filter, in source order.</summary>
        internal IEnumerable<object> FilteredItems
        {
            get
            {
                var filter = _filterExpression;
                return SourceList.Cast<object>().Where(item => filter == null || filter.Matches(item));
            }
        }

        internal virtual List<object> BuildView() => FilteredItems.ToList();

        internal void UpdateView()
        {
            _view = HasView ? BuildView() : null;
        }

        protected override void OnSourceCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (_view == null)
            {
                base.OnSourceCollectionChanged(sender, e);
            }
            else
            {
                UpdateView();
                OnCollectionReset();
            }
        }

        protected override void OnSourceReplaced()
        {
            UpdateView();
            base.OnSourceReplaced();
        }

        #region editing through the view

        /// <summary>The index in the source of the item shown at the index (-1 if none).</summary>
        internal int ToSourceIndex(int index)
        {
            if (_view == null)
            {
                return index;
            }

            return index >= 0 && index < _view.Count ? SourceList.IndexOf(_view[index]) : -1;
        }

        public override bool CanInsert(int index, object item)
        {
            return _view == null ? base.CanInsert(index, item) : base.CanInsert(SourceList.Count, item);
        }

        public override async Task<int> InsertAsync(int index, object item, CancellationToken cancellationToken = default)
        {
            if (_view == null)
            {
                return await base.InsertAsync(index, item, cancellationToken);
            }

            // A filtered or ordered view shows the new item where its rules put it.
            await base.InsertAsync(SourceList.Count, item, cancellationToken);
            return IndexOf(item);
        }

        public override bool CanRemove(int index)
        {
            var sourceIndex = ToSourceIndex(index);
            return sourceIndex >= 0 && base.CanRemove(sourceIndex);
        }

        public override Task RemoveAsync(int index, CancellationToken cancellationToken = default)
        {
            return base.RemoveAsync(ToSourceIndex(index), cancellationToken);
        }

        public override bool CanReplace(int index, object item)
        {
            var sourceIndex = ToSourceIndex(index);
            return sourceIndex >= 0 && base.CanReplace(sourceIndex, item);
        }

        public override async Task<int> ReplaceAsync(int index, object item, CancellationToken cancellationToken = default)
        {
            if (_view == null)
            {
                return await base.ReplaceAsync(index, item, cancellationToken);
            }

            await base.ReplaceAsync(ToSourceIndex(index), item, cancellationToken);
            return IndexOf(item);
        }

        public override bool CanMove(int fromIndex, int toIndex)
        {
            return _view == null && base.CanMove(fromIndex, toIndex);
        }

        /// <summary>Removes the item from the source (used by the groups of a grouped view).</summary>
        internal async Task RemoveSourceItemAsync(object item, CancellationToken cancellationToken)
        {
            await base.RemoveAsync(SourceList.IndexOf(item), cancellationToken);
        }

        internal bool CanRemoveSourceItem(object item)
        {
            var sourceIndex = SourceList.IndexOf(item);
            return sourceIndex >= 0 && base.CanRemove(sourceIndex);
        }

        internal async Task ReplaceSourceItemAsync(object oldItem, object newItem, CancellationToken cancellationToken)
        {
            await base.ReplaceAsync(SourceList.IndexOf(oldItem), newItem, cancellationToken);
        }

        internal bool CanReplaceSourceItem(object oldItem, object newItem)
        {
            var sourceIndex = SourceList.IndexOf(oldItem);
            return sourceIndex >= 0 && base.CanReplace(sourceIndex, newItem);
        }

        #endregion
    }

    /// <summary>
    /// Shows the items of its source filtered, sorted and grouped. When grouped, its items are the
    /// top-level groups (IDataCollectionGroup), whose items are sub-groups or data items.
    /// </summary>
    public class C1DataCollection<T> : C1FilterDataCollection<T>
    {
        private SortDescription[] _sortDescriptions = Array.Empty<SortDescription>();
        private GroupDescription[] _groupDescriptions = Array.Empty<GroupDescription>();

        public C1DataCollection(IEnumerable source)
            : base(source)
        {
        }

        public override event EventHandler GroupChanged;

        internal override bool HasView => base.HasView || _sortDescriptions.Length > 0 || _groupDescriptions.Length > 0;

        public override bool CanSort(params string[] sortPaths) => true;

        public override IReadOnlyList<SortDescription> SortDescriptions => _sortDescriptions;

        public override Task SortAsync(SortDescription[] sortDescriptions, CancellationToken cancellationToken = default)
        {
            _sortDescriptions = sortDescriptions?.Where(d => d != null).ToArray() ?? Array.Empty<SortDescription>();
            UpdateView();
            OnCollectionReset();
            return Task.CompletedTask;
        }

        /// <summary>Grouping puts group objects among the items, so T must be object.</summary>
        public override bool CanGroup(params string[] groupPaths) => typeof(T) == typeof(object);

        public override IReadOnlyList<GroupDescription> GroupDescriptions => _groupDescriptions;

        public override Task GroupAsync(GroupDescription[] groupDescriptions, CancellationToken cancellationToken = default)
        {
            if (!CanGroup())
            {
                throw new NotSupportedException("Only a collection of objects can be grouped.");
            }

            _groupDescriptions = groupDescriptions?.Where(d => d != null).ToArray() ?? Array.Empty<GroupDescription>();
            UpdateView();
            OnCollectionReset();
            GroupChanged?.Invoke(this, EventArgs.Empty);
            return Task.CompletedTask;
        }

        public override bool CanRefresh => true;

        public override Task RefreshAsync(CancellationToken cancellationToken = default)
        {
            // Setting the source again reads its items again.
            Source = Source;
            return Task.CompletedTask;
        }

        public override bool CanInsert(int index, object item) => _groupDescriptions.Length == 0 && base.CanInsert(index, item);

        public override bool CanRemove(int index) => _groupDescriptions.Length == 0 && base.CanRemove(index);

        public override bool CanReplace(int index, object item) => _groupDescriptions.Length == 0 && base.CanReplace(index, item);

        internal override List<object> BuildView()
        {
            IEnumerable<object> items = FilteredItems;
            IOrderedEnumerable<object> ordered = null;
            foreach (var sort in _sortDescriptions)
            {
                Func<object, object> key = item => FilterExpression.GetValue(item, sort.SortPath);
                ordered = ordered == null
                    ? (sort.Direction == SortDirection.Ascending ? items.OrderBy(key, ValueComparer.Instance) : items.OrderByDescending(key, ValueComparer.Instance))
                    : (sort.Direction == SortDirection.Ascending ? ordered.ThenBy(key, ValueComparer.Instance) : ordered.ThenByDescending(key, ValueComparer.Instance));
            }

            var list = (ordered ?? items).ToList();
            return _groupDescriptions.Length == 0 ? list : BuildGroups(list, 0).Cast<object>().ToList();
        }

        private List<DataCollectionGroup<T>> BuildGroups(List<object> items, int level)
        {
            var path = _groupDescriptions[level].GroupPath;
            var groups = new List<DataCollectionGroup<T>>();
            var byKey = new Dictionary<object, List<object>>();
            var nullItems = (List<object>)null;
            var keys = new List<object>();
            foreach (var item in items)
            {
                var key = FilterExpression.GetValue(item, path);
                List<object> members;
                if (key == null)
                {
                    members = nullItems ??= new List<object>();
                    if (members.Count == 0)
                        keys.Add(null);
                }
                else if (!byKey.TryGetValue(key, out members))
                {
                    members = byKey[key] = new List<object>();
                    keys.Add(key);
                }

                members.Add(item);
            }

            foreach (var key in keys)
            {
                var members = key == null ? nullItems : byKey[key];
                var children = level + 1 < _groupDescriptions.Length ? BuildGroups(members, level + 1).Cast<object>().ToList() : members;
                groups.Add(new DataCollectionGroup<T>(this, key, children));
            }

            return groups;
        }

        /// <summary>
        /// Orders values: nulls first, then by their own comparison, else by their text.
        /// </summary>
        private sealed class ValueComparer : IComparer<object>
        {
            public static readonly ValueComparer Instance = new ValueComparer();

            public int Compare(object x, object y)
            {
                if (x == null || y == null)
                {
                    return x == null ? (y == null ? 0 : -1) : 1;
                }

                if (x.GetType() == y.GetType() && x is IComparable comparable)
                {
                    return comparable.CompareTo(y);
                }

                return string.Compare(x.ToString(), y.ToString(), StringComparison.CurrentCulture);
            }
        }
    }

    /// <summary>
    /// A group of a grouped C1DataCollection; edits reach the collection's source.
    /// </summary>
    internal sealed class DataCollectionGroup<TOwner> : C1DataCollectionBase<object>, IDataCollectionGroup<object, object>
    {
        private readonly C1DataCollection<TOwner> _owner;
        private readonly List<object> _items;

        public DataCollectionGroup(C1DataCollection<TOwner> owner, object group, List<object> items)
        {
            _owner = owner;
            Group = group;
            _items = items;
        }

        public object Group { get; }

        public override int Count => _items.Count;

        public override object this[int index] => _items[index];

        public override int IndexOf(object item) => _items.IndexOf(item);

        internal override Type GetItemType() => _owner.GetItemType();

        private bool IsDataItem(int index) => index >= 0 && index < _items.Count && !(_items[index] is DataCollectionGroup<TOwner>);

        public override bool CanRemove(int index) => IsDataItem(index) && _owner.CanRemoveSourceItem(_items[index]);

        public override Task RemoveAsync(int index, CancellationToken cancellationToken = default)
            => _owner.RemoveSourceItemAsync(_items[index], cancellationToken);

        public override bool CanReplace(int index, object item) => IsDataItem(index) && _owner.CanReplaceSourceItem(_items[index], item);

        public override async Task<int> ReplaceAsync(int index, object item, CancellationToken cancellationToken = default)
        {
            await _owner.ReplaceSourceItemAsync(_items[index], item, cancellationToken);
            return index;
        }

        public override string ToString() => Group?.ToString() ?? string.Empty;
    }
}
