// Stand-in for C1.DataCollection.C1WrapDataCollection (assembly not in the first commit), written
// from its callers (029, 030, 031, 038, 044) and those of the collections built on it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace C1.DataCollection
{
    /// <summary>
    /// Shows the items of a source (a list, a data collection or any enumerable), passes its change
    /// notifications on, and passes edits, sorting, filtering, grouping and refreshing to it when
    /// the source supports them.
    /// </summary>
    public class C1WrapDataCollection<T> : C1DataCollectionBase<T>, ISupportSorting, ISupportFiltering, ISupportGrouping, ISupportRefreshing
    {
        private IEnumerable _source;
        private IList _list;
        private int _suppressed;

        public C1WrapDataCollection(IEnumerable source)
        {
            Source = source;
        }

        /// <summary>
        /// Gets the source of the items; setting it shows the new source's items (a reset).
        /// </summary>
        public IEnumerable Source
        {
            get => _source;
            protected set
            {
                Detach();
                _source = value;
                Attach();
                OnSourceReplaced();
            }
        }

        /// <summary>Gets the source's items as a list (a copy when the source is no list).</summary>
        protected IList SourceList => _list;

        /// <summary>Gets the source as a data collection, when it is one.</summary>
        protected IDataCollection<object> SourceCollection => _source as IDataCollection<object>;

        public override int Count => _list.Count;

        public override T this[int index] => (T)_list[index];

        /// <summary>
        /// Ignores the source's change notifications until the returned object is disposed.
        /// </summary>
        public IDisposable SuppressSourceNotifications()
        {
            _suppressed++;
            return new Suppression(this);
        }

        /// <summary>
        /// Handles a change of the source; by default passes it on unchanged.
        /// </summary>
        protected virtual void OnSourceCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            OnCollectionChanged(e);
        }

        /// <summary>
        /// Called when Source is set; by default announces a reset.
        /// </summary>
        protected virtual void OnSourceReplaced()
        {
            OnCollectionReset();
        }

        internal override Type GetItemType()
        {
            if (_source is C1DataCollectionBase<object> data)
            {
                return data.GetItemType();
            }

            var enumerable = _source?.GetType().GetInterfaces()
                .FirstOrDefault(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IEnumerable<>) && i.GetGenericArguments()[0] != typeof(object));
            return enumerable?.GetGenericArguments()[0] ?? base.GetItemType();
        }

        public override int IndexOf(object item)
        {
            return SourceCollection?.IndexOf(item) ?? _list.IndexOf(item);
        }

        #region editing

        private IList WritableList => SourceCollection == null && _source is IList list && !list.IsReadOnly && !list.IsFixedSize ? list : null;

        public override bool CanInsert(int index, object item)
        {
            return SourceCollection?.CanInsert(index, item) ?? (WritableList != null && index >= 0 && index <= Count);
        }

        public override async Task<int> InsertAsync(int index, object item, CancellationToken cancellationToken = default)
        {
            if (SourceCollection != null)
            {
                return await SourceCollection.InsertAsync(index, item, cancellationToken);
            }

            WritableList.Insert(index, item);
            NotifyUnobservedChange(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, item, index));
            return index;
        }

        public override bool CanRemove(int index)
        {
            return SourceCollection?.CanRemove(index) ?? (WritableList != null && index >= 0 && index < Count);
        }

        public override async Task RemoveAsync(int index, CancellationToken cancellationToken = default)
        {
            if (SourceCollection != null)
            {
                await SourceCollection.RemoveAsync(index, cancellationToken);
                return;
            }

            var removed = WritableList[index];
            WritableList.RemoveAt(index);
            NotifyUnobservedChange(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, removed, index));
        }

        public override bool CanReplace(int index, object item)
        {
            return SourceCollection?.CanReplace(index, item) ?? (_source is IList list && !list.IsReadOnly && index >= 0 && index < Count);
        }

        public override async Task<int> ReplaceAsync(int index, object item, CancellationToken cancellationToken = default)
        {
            if (SourceCollection != null)
            {
                return await SourceCollection.ReplaceAsync(index, item, cancellationToken);
            }

            var old = ((IList)_source)[index];
            ((IList)_source)[index] = item;
            NotifyUnobservedChange(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Replace, item, old, index));
            return index;
        }

        public override bool CanMove(int fromIndex, int toIndex)
        {
            return SourceCollection?.CanMove(fromIndex, toIndex) ?? (WritableList != null && fromIndex >= 0 && fromIndex < Count && toIndex >= 0 && toIndex < Count);
        }

        public override async Task<int> MoveAsync(int fromIndex, int toIndex, CancellationToken cancellationToken = default)
        {
            if (SourceCollection != null)
            {
                return await SourceCollection.MoveAsync(fromIndex, toIndex, cancellationToken);
            }

            var move = _source.GetType().GetMethod("Move", new[] { typeof(int), typeof(int) });
            if (move != null)
            {
                move.Invoke(_source, new object[] { fromIndex, toIndex });
            }
            else
            {
                var item = WritableList[fromIndex];
                WritableList.RemoveAt(fromIndex);
                WritableList.Insert(toIndex, item);
                NotifyUnobservedChange(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Move, item, toIndex, fromIndex));
            }

            return toIndex;
        }

        public override object CreateNewItem()
        {
            return SourceCollection?.CreateNewItem() ?? base.CreateNewItem();
        }

        #endregion

        #region sorting, filtering, grouping, refreshing (passed to the source)

        public virtual bool CanSort(params string[] sortPaths) => _source is ISupportSorting s && s.CanSort(sortPaths);

        public virtual IReadOnlyList<SortDescription> SortDescriptions => (_source as ISupportSorting)?.SortDescriptions ?? Array.Empty<SortDescription>();

        public virtual Task SortAsync(SortDescription[] sortDescriptions, CancellationToken cancellationToken = default)
            => _source is ISupportSorting s ? s.SortAsync(sortDescriptions, cancellationToken) : Task.CompletedTask;

        public virtual bool CanFilter(FilterExpression expression) => _source is ISupportFiltering f && f.CanFilter(expression);

        public virtual FilterExpression FilterExpression => (_source as ISupportFiltering)?.FilterExpression;

        public virtual Task FilterAsync(FilterExpression expression, CancellationToken cancellationToken = default)
            => _source is ISupportFiltering f ? f.FilterAsync(expression, cancellationToken) : Task.CompletedTask;

        public virtual bool CanGroup(params string[] groupPaths) => _source is ISupportGrouping g && g.CanGroup(groupPaths);

        public virtual IReadOnlyList<GroupDescription> GroupDescriptions => (_source as ISupportGrouping)?.GroupDescriptions ?? Array.Empty<GroupDescription>();

        public virtual Task GroupAsync(GroupDescription[] groupDescriptions, CancellationToken cancellationToken = default)
            => _source is ISupportGrouping g ? g.GroupAsync(groupDescriptions, cancellationToken) : Task.CompletedTask;

        public virtual event EventHandler GroupChanged
        {
            add
            {
                if (_source is ISupportGrouping g)
                    g.GroupChanged += value;
            }
            remove
            {
                if (_source is ISupportGrouping g)
                    g.GroupChanged -= value;
            }
        }

        public virtual bool CanRefresh => _source is ISupportRefreshing r && r.CanRefresh;

        public virtual Task RefreshAsync(CancellationToken cancellationToken = default)
            => _source is ISupportRefreshing r ? r.RefreshAsync(cancellationToken) : Task.CompletedTask;

        #endregion

        #region source attachment

        private void Attach()
        {
            _list = _source as IList ?? new List<object>(_source?.Cast<object>() ?? Enumerable.Empty<object>());
            if (_source is INotifyCollectionChanged notify)
            {
                notify.CollectionChanged += OnSourceChanged;
            }
            else if (_source is IBindingList bindingList)
            {
                bindingList.ListChanged += OnSourceListChanged;
            }
        }

        private void Detach()
        {
            if (_source is INotifyCollectionChanged notify)
            {
                notify.CollectionChanged -= OnSourceChanged;
            }
            else if (_source is IBindingList bindingList)
            {
                bindingList.ListChanged -= OnSourceListChanged;
            }
        }

        private void OnSourceChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (_suppressed > 0)
            {
                return;
            }

            if (!(_source is IList))
            {
                _list = new List<object>(_source.Cast<object>());
            }

            OnSourceCollectionChanged(sender, e);
        }

        /// <summary>
        /// A list that raises no notification of its own is announced after an edit made here.
        /// </summary>
        private void NotifyUnobservedChange(NotifyCollectionChangedEventArgs e)
        {
            if (!(_source is INotifyCollectionChanged) && !(_source is IBindingList))
            {
                OnSourceChanged(_source, e);
            }
        }

        private void OnSourceListChanged(object sender, ListChangedEventArgs e)
        {
            OnSourceChanged(sender, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Detach();
            }

            base.Dispose(disposing);
        }

        private sealed class Suppression : IDisposable
        {
            private C1WrapDataCollection<T> _owner;

            public Suppression(C1WrapDataCollection<T> owner)
            {
                _owner = owner;
            }

            public void Dispose()
            {
                if (_owner != null)
                {
                    _owner._suppressed--;
                    _owner = null;
                }
            }
        }

        #endregion
    }
}
