// Stand-in for C1.DataCollection.C1CacheDataCollection and CacheDataCollectionItemEventArgs
// (assembly not in the first commit), written from their callers: 030, 031, 038.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;

namespace C1.DataCollection
{
    /// <summary>
    /// An item of a cache and its index.
    /// </summary>
    public class CacheDataCollectionItemEventArgs<T> : EventArgs
    {
        public CacheDataCollectionItemEventArgs(int index, T item)
        {
            Index = index;
            Item = item;
        }

        public int Index { get; }

        public T Item { get; }
    }

    /// <summary>
    /// Keeps the items read from its source, so each index gives the same item until the source
    /// changes it. Cached items follow the source's inserts, removals and moves; an item is
    /// announced by ItemLoaded when first read and by ItemUnloaded when it leaves the cache.
    /// </summary>
    public class C1CacheDataCollection<T> : C1WrapDataCollection<T>
    {
        private readonly SortedDictionary<int, T> _cache = new SortedDictionary<int, T>();

        public C1CacheDataCollection(IDataCollection<T> source)
            : base(source)
        {
        }

        public event EventHandler<CacheDataCollectionItemEventArgs<T>> ItemLoaded;

        public event EventHandler<CacheDataCollectionItemEventArgs<T>> ItemUnloaded;

        /// <summary>Raised before a change of the source is applied.</summary>
        public event NotifyCollectionChangedEventHandler CollectionChanging;

        public override T this[int index]
        {
            get
            {
                if (_cache.TryGetValue(index, out var item))
                {
                    return item;
                }

                item = base[index];
                _cache[index] = item;
                ItemLoaded?.Invoke(this, new CacheDataCollectionItemEventArgs<T>(index, item));
                return item;
            }
        }

        public override int IndexOf(object item)
        {
            foreach (var pair in _cache)
            {
                if (Equals(pair.Value, item))
                {
                    return pair.Key;
                }
            }

            return base.IndexOf(item);
        }

        /// <summary>
        /// Gets the cached items whose index is from startingIndex to endingIndex (both included;
        /// no end when null), in index order.
        /// </summary>
        public IEnumerable<CacheDataCollectionItemEventArgs<T>> GetCachedItems(int startingIndex = 0, int? endingIndex = null)
        {
            return _cache
                .Where(pair => pair.Key >= startingIndex && (endingIndex == null || pair.Key <= endingIndex))
                .Select(pair => new CacheDataCollectionItemEventArgs<T>(pair.Key, pair.Value))
                .ToList();
        }

        protected override void OnSourceCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            CollectionChanging?.Invoke(this, e);
            UpdateCache(e);
            base.OnSourceCollectionChanged(sender, e);
        }

        protected override void OnSourceReplaced()
        {
            // The base constructor sets the source before the cache exists.
            if (_cache != null)
            {
                UnloadWhere(index => true);
            }

            base.OnSourceReplaced();
        }

        private void UpdateCache(NotifyCollectionChangedEventArgs e)
        {
            int newCount = e.NewItems?.Count ?? 0;
            int oldCount = e.OldItems?.Count ?? 0;
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add when e.NewStartingIndex >= 0:
                    Shift(e.NewStartingIndex, newCount);
                    break;
                case NotifyCollectionChangedAction.Remove when e.OldStartingIndex >= 0:
                    UnloadWhere(index => index >= e.OldStartingIndex && index < e.OldStartingIndex + oldCount);
                    Shift(e.OldStartingIndex + oldCount, -oldCount);
                    break;
                case NotifyCollectionChangedAction.Replace when e.OldStartingIndex >= 0:
                    UnloadWhere(index => index >= e.OldStartingIndex && index < e.OldStartingIndex + oldCount);
                    Shift(e.OldStartingIndex + oldCount, newCount - oldCount);
                    break;
                case NotifyCollectionChangedAction.Move when e.OldStartingIndex >= 0 && e.NewStartingIndex >= 0:
                    Move(e.OldStartingIndex, e.NewStartingIndex, oldCount);
                    break;
                default:
                    UnloadWhere(index => true);
                    break;
            }
        }

        private void Shift(int fromIndex, int delta)
        {
            if (delta == 0)
            {
                return;
            }

            var moved = _cache.Where(pair => pair.Key >= fromIndex).ToList();
            foreach (var pair in moved)
            {
                _cache.Remove(pair.Key);
            }

            foreach (var pair in moved)
            {
                _cache[pair.Key + delta] = pair.Value;
            }
        }

        private void Move(int oldIndex, int newIndex, int count)
        {
            var entries = _cache.ToList();
            _cache.Clear();
            foreach (var pair in entries)
            {
                var index = pair.Key;
                if (index >= oldIndex && index < oldIndex + count)
                {
                    index += newIndex - oldIndex;
                }
                else if (newIndex > oldIndex && index >= oldIndex + count && index < newIndex + count)
                {
                    index -= count;
                }
                else if (newIndex < oldIndex && index >= newIndex && index < oldIndex)
                {
                    index += count;
                }

                _cache[index] = pair.Value;
            }
        }

        private void UnloadWhere(Func<int, bool> predicate)
        {
            var removed = _cache.Where(pair => predicate(pair.Key)).ToList();
            foreach (var pair in removed)
            {
                _cache.Remove(pair.Key);
            }

            foreach (var pair in removed)
            {
                ItemUnloaded?.Invoke(this, new CacheDataCollectionItemEventArgs<T>(pair.Key, pair.Value));
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                UnloadWhere(index => true);
            }

            base.Dispose(disposing);
        }
    }
}
