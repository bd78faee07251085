// Stand-in for the base of C1.WPF.Grid's row and column collections, which no file of the grid
// parts holds: an editable list of rows or columns that is also a data collection (so the grid's
// GetLoadedItems and Linq work on it). It keeps each item's Index, tells its subclasses when an
// item joins or leaves, and raises CollectionChanging before and CollectionChanged after each
// change, as FlexGrid follows them; animations of the changes can be switched off for a while.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using C1.DataCollection;

namespace C1.WPF.Grid
{
    /// <summary>
    /// Items live in a private list, and each edit (indexer set, Insert, RemoveAt, Move, Reset)
    /// raises CollectionChanging with its event args before the list is touched and
    /// CollectionChanged with the same args after. Attach and Detach hook each item's
    /// PropertyChanged into the collection's own PropertyChanged, while Reindex renumbers the items
    /// behind the point of change. DisableAnimations counts nested scopes, and each scope lowers
    /// the count once, on its first Dispose. The untyped IList and IDataCollection members forward
    /// to the typed ones, and the async ones finish synchronously.
    /// </summary>
    public abstract class GridRowColCollection<T> : IDataCollection<T>, IList<T>, IList, INotifyPropertyChanged, IDisposable
        where T : GridRowCol
    {
        private readonly List<T> _items = new List<T>();
        private int _animationsDisabled;

        /// <summary>
        /// Occurs before the collection changes.
        /// </summary>
        public event NotifyCollectionChangedEventHandler CollectionChanging;

        public event NotifyCollectionChangedEventHandler CollectionChanged;

        /// <summary>
        /// Occurs when a property of an item of the collection changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Whether the changes of the collection are animated.
        /// </summary>
        internal bool AnimationsEnabled => _animationsDisabled == 0;

        /// <summary>
        /// Switches the animations off until the returned object is disposed.
        /// </summary>
        public IDisposable DisableAnimations()
        {
            _animationsDisabled++;
            return new AnimationScope(this);
        }

        private sealed class AnimationScope : IDisposable
        {
            private GridRowColCollection<T> _owner;

            public AnimationScope(GridRowColCollection<T> owner)
            {
                _owner = owner;
            }

            public void Dispose()
            {
                if (_owner != null)
                    _owner._animationsDisabled--;
                _owner = null;
            }
        }

        public int Count => _items.Count;

        public T this[int index]
        {
            get { return _items[index]; }
            set
            {
                var old = _items[index];
                if (ReferenceEquals(old, value))
                    return;
                var e = new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Replace, value, old, index);
                OnCollectionChanging(e);
                Detach(old);
                _items[index] = value;
                Attach(value, index);
                OnCollectionChanged(e);
            }
        }

        public void Add(T item) => Insert(_items.Count, item);

        public void Insert(int index, T item)
        {
            if (item == null)
                throw new ArgumentNullException(nameof(item));
            var e = new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, item, index);
            OnCollectionChanging(e);
            _items.Insert(index, item);
            Attach(item, index);
            Reindex(index + 1);
            OnCollectionChanged(e);
        }

        public bool Remove(T item)
        {
            var index = _items.IndexOf(item);
            if (index < 0)
                return false;
            RemoveAt(index);
            return true;
        }

        public void RemoveAt(int index)
        {
            var item = _items[index];
            var e = new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, item, index);
            OnCollectionChanging(e);
            _items.RemoveAt(index);
            Detach(item);
            Reindex(index);
            OnCollectionChanged(e);
        }

        /// <summary>
        /// Moves the item at <paramref name="oldIndex"/> to <paramref name="newIndex"/>.
        /// </summary>
        public void Move(int oldIndex, int newIndex)
        {
            if (oldIndex == newIndex)
                return;
            var item = _items[oldIndex];
            var e = new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Move, item, newIndex, oldIndex);
            OnCollectionChanging(e);
            _items.RemoveAt(oldIndex);
            _items.Insert(newIndex, item);
            Reindex(Math.Min(oldIndex, newIndex));
            OnCollectionChanged(e);
        }

        public void Clear() => Reset(Enumerable.Empty<T>());

        /// <summary>
        /// Replaces all the items at once, with a single reset notification.
        /// </summary>
        internal void Reset(IEnumerable<T> items)
        {
            var e = new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset);
            OnCollectionChanging(e);
            foreach (var item in _items)
                Detach(item);
            _items.Clear();
            _items.AddRange(items);
            for (int i = 0; i < _items.Count; i++)
                Attach(_items[i], i);
            OnCollectionChanged(e);
        }

        public int IndexOf(T item) => _items.IndexOf(item);

        public bool Contains(T item) => _items.Contains(item);

        public void CopyTo(T[] array, int arrayIndex) => _items.CopyTo(array, arrayIndex);

        public IEnumerator<T> GetEnumerator() => _items.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => _items.GetEnumerator();

        bool ICollection<T>.IsReadOnly => false;

        /// <summary>
        /// Called when <paramref name="item"/> joins the collection at <paramref name="index"/>.
        /// </summary>
        protected virtual void OnAttached(T item, int index)
        {
            item.Index = index;
        }

        /// <summary>
        /// Called when <paramref name="item"/> leaves the collection.
        /// </summary>
        protected virtual void OnDetached(T item)
        {
            item.Index = -1;
        }

        private void Attach(T item, int index)
        {
            OnAttached(item, index);
            item.PropertyChanged += OnItemPropertyChanged;
        }

        private void Detach(T item)
        {
            item.PropertyChanged -= OnItemPropertyChanged;
            OnDetached(item);
        }

        private void Reindex(int from)
        {
            for (int i = from; i < _items.Count; i++)
                _items[i].Index = i;
        }

        private void OnItemPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            PropertyChanged?.Invoke(sender, e);
        }

        protected virtual void OnCollectionChanging(NotifyCollectionChangedEventArgs e)
        {
            CollectionChanging?.Invoke(this, e);
        }

        protected virtual void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            CollectionChanged?.Invoke(this, e);
        }

        public virtual void Dispose()
        {
            foreach (var item in _items)
                Detach(item);
            _items.Clear();
        }

        #region IList

        object IList.this[int index]
        {
            get { return this[index]; }
            set { this[index] = (T)value; }
        }

        bool IList.IsFixedSize => false;

        bool IList.IsReadOnly => false;

        bool ICollection.IsSynchronized => false;

        object ICollection.SyncRoot => this;

        int IList.Add(object value)
        {
            Add((T)value);
            return Count - 1;
        }

        bool IList.Contains(object value) => value is T item && Contains(item);

        int IList.IndexOf(object value) => value is T item ? IndexOf(item) : -1;

        void IList.Insert(int index, object value) => Insert(index, (T)value);

        void IList.Remove(object value)
        {
            if (value is T item)
                Remove(item);
        }

        void ICollection.CopyTo(Array array, int index) => ((ICollection)_items).CopyTo(array, index);

        #endregion

        #region IDataCollection

        public int IndexOf(object item) => item is T typed ? IndexOf(typed) : -1;

        public bool CanInsert(int index, object item) => item is T && index >= 0 && index <= Count;

        public Task<int> InsertAsync(int index, object item, CancellationToken cancellationToken = default)
        {
            Insert(index, (T)item);
            return Task.FromResult(index);
        }

        public bool CanRemove(int index) => index >= 0 && index < Count;

        public Task RemoveAsync(int index, CancellationToken cancellationToken = default)
        {
            RemoveAt(index);
            return Task.CompletedTask;
        }

        public bool CanReplace(int index, object item) => item is T && index >= 0 && index < Count;

        public Task<int> ReplaceAsync(int index, object item, CancellationToken cancellationToken = default)
        {
            this[index] = (T)item;
            return Task.FromResult(index);
        }

        public bool CanMove(int fromIndex, int toIndex) => fromIndex >= 0 && fromIndex < Count && toIndex >= 0 && toIndex < Count;

        public Task<int> MoveAsync(int fromIndex, int toIndex, CancellationToken cancellationToken = default)
        {
            Move(fromIndex, toIndex);
            return Task.FromResult(toIndex);
        }

        public object CreateNewItem() => null;

        #endregion
    }
}
