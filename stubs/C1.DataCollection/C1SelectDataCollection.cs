// Stand-ins for C1.DataCollection.C1SelectDataCollection, C1SelectManyDataCollection,
// C1SequenceDataCollection and C1SpanDataCollection (assembly not in the first commit), written
// from their callers: 029, 030, 031, 038, 044.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace C1.DataCollection
{
    /// <summary>
    /// Shows each item of its source through a selector; edits reach the source through SelectBack.
    /// </summary>
    public class C1SelectDataCollection<TSource, T> : C1WrapDataCollection<T>
    {
        private IReadOnlyList<TSource> _sourceItems;

        public C1SelectDataCollection(IEnumerable source)
            : base(source)
        {
        }

        public C1SelectDataCollection(IEnumerable source, Func<int, TSource, T> select)
            : base(source)
        {
            Select = (items, index) => select(index, items[index]);
        }

        public C1SelectDataCollection(IEnumerable source, Func<IReadOnlyList<TSource>, int, T> select, Func<T, TSource> selectBack)
            : base(source)
        {
            Select = select;
            SelectBack = selectBack;
        }

        /// <summary>Gets or sets the function that makes the item shown at an index of the source.</summary>
        public Func<IReadOnlyList<TSource>, int, T> Select { get; set; }

        /// <summary>Gets or sets the function that gives back the source item of a shown item.</summary>
        public Func<T, TSource> SelectBack { get; set; }

        private IReadOnlyList<TSource> SourceItems => _sourceItems ??= Source as IReadOnlyList<TSource> ?? new C1DelegateList<TSource>(() => SourceList.Count, index => (TSource)SourceList[index]);

        public override T this[int index] => Select(SourceItems, index);

        public override int IndexOf(object item)
        {
            for (int i = 0; i < Count; i++)
            {
                if (Equals(this[i], item))
                {
                    return i;
                }
            }

            return -1;
        }

        protected override void OnSourceReplaced()
        {
            _sourceItems = null;
            base.OnSourceReplaced();
        }

        /// <summary>A shown item is written to the source as its source item (SelectBack), other values as they are.</summary>
        private object ToSource(object item) => SelectBack != null && item is T shown ? SelectBack(shown) : item;

        public override bool CanInsert(int index, object item) => base.CanInsert(index, ToSource(item));

        public override Task<int> InsertAsync(int index, object item, CancellationToken cancellationToken = default)
            => base.InsertAsync(index, ToSource(item), cancellationToken);

        public override bool CanReplace(int index, object item) => base.CanReplace(index, ToSource(item));

        public override Task<int> ReplaceAsync(int index, object item, CancellationToken cancellationToken = default)
            => base.ReplaceAsync(index, ToSource(item), cancellationToken);

        /// <summary>
        /// Changes keep their indexes; new items are shown through the selector and removed ones
        /// are counted only.
        /// </summary>
        protected override void OnSourceCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            IList Selected(IList items, int start) => items == null ? null : Enumerable.Range(start, items.Count).Select(i => (object)this[i]).ToList();
            IList Placeholders(IList items) => items == null ? null : new object[items.Count];

            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add when e.NewStartingIndex >= 0:
                    OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, Selected(e.NewItems, e.NewStartingIndex), e.NewStartingIndex));
                    break;
                case NotifyCollectionChangedAction.Remove when e.OldStartingIndex >= 0:
                    OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, Placeholders(e.OldItems), e.OldStartingIndex));
                    break;
                case NotifyCollectionChangedAction.Replace when e.OldStartingIndex >= 0 && e.NewItems.Count == e.OldItems.Count:
                    OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Replace, Selected(e.NewItems, e.OldStartingIndex), Placeholders(e.OldItems), e.OldStartingIndex));
                    break;
                case NotifyCollectionChangedAction.Move when e.OldStartingIndex >= 0 && e.NewStartingIndex >= 0:
                    OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Move, Selected(e.OldItems, e.NewStartingIndex), e.NewStartingIndex, e.OldStartingIndex));
                    break;
                default:
                    OnCollectionReset();
                    break;
            }
        }
    }

    /// <summary>
    /// Shows, one after the other, the items of the collections that a selector makes for each item
    /// of its source (for instance a group header followed by the group's rows).
    /// </summary>
    public class C1SelectManyDataCollection<TSource, T> : C1WrapDataCollection<T>
    {
        private readonly Func<IReadOnlyList<TSource>, int, IReadOnlyList<T>> _select;
        private List<IReadOnlyList<T>> _collections;

        public C1SelectManyDataCollection(IEnumerable source, Func<IReadOnlyList<TSource>, int, IReadOnlyList<T>> select)
            : base(source)
        {
            _select = select;
            Rebuild();
        }

        /// <summary>Gets the collections made for the source's items, in source order.</summary>
        protected IReadOnlyList<IReadOnlyList<T>> InternalCollections => Collections;

        private List<IReadOnlyList<T>> Collections
        {
            get
            {
                if (_collections == null)
                {
                    Rebuild();
                }

                return _collections;
            }
        }

        public override int Count => Collections.Sum(c => c.Count);

        public override T this[int index]
        {
            get
            {
                foreach (var collection in Collections)
                {
                    if (index < collection.Count)
                    {
                        return collection[index];
                    }

                    index -= collection.Count;
                }

                throw new ArgumentOutOfRangeException(nameof(index));
            }
        }

        public override int IndexOf(object item)
        {
            int offset = 0;
            foreach (var collection in Collections)
            {
                for (int i = 0; i < collection.Count; i++)
                {
                    if (Equals(collection[i], item))
                    {
                        return offset + i;
                    }
                }

                offset += collection.Count;
            }

            return -1;
        }

        public override bool CanInsert(int index, object item) => false;

        public override bool CanRemove(int index) => false;

        public override bool CanReplace(int index, object item) => false;

        public override bool CanMove(int fromIndex, int toIndex) => false;

        private void Rebuild()
        {
            if (_collections != null)
            {
                foreach (var collection in _collections.OfType<INotifyCollectionChanged>())
                {
                    collection.CollectionChanged -= OnInnerCollectionChanged;
                }
            }

            if (_select == null)
            {
                // Still in the base constructor: the selector is not set yet.
                _collections = null;
                return;
            }

            var sourceItems = Source as IReadOnlyList<TSource> ?? SourceList.Cast<TSource>().ToList();
            _collections = Enumerable.Range(0, sourceItems.Count).Select(i => _select(sourceItems, i)).ToList();
            foreach (var collection in _collections.OfType<INotifyCollectionChanged>())
            {
                collection.CollectionChanged += OnInnerCollectionChanged;
            }
        }

        private void OnInnerCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            OnCollectionReset();
        }

        protected override void OnSourceCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            Rebuild();
            OnCollectionReset();
        }

        protected override void OnSourceReplaced()
        {
            Rebuild();
            base.OnSourceReplaced();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && _collections != null)
            {
                foreach (var collection in _collections.OfType<INotifyCollectionChanged>())
                {
                    collection.CollectionChanged -= OnInnerCollectionChanged;
                }
            }

            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// Shows the items of its collections one after the other.
    /// </summary>
    public class C1SequenceDataCollection<T> : C1DataCollectionBase<T>
    {
        private readonly List<INotifyCollectionChanged> _observed = new List<INotifyCollectionChanged>();

        public C1SequenceDataCollection(params IReadOnlyList<T>[] collections)
        {
            Collections = new ObservableCollection<IReadOnlyList<T>>(collections ?? Array.Empty<IReadOnlyList<T>>());
            Collections.CollectionChanged += OnCollectionsChanged;
            Observe();
        }

        /// <summary>Gets the collections shown, in order; they can be added, inserted and removed.</summary>
        public ObservableCollection<IReadOnlyList<T>> Collections { get; }

        public override int Count => Collections.Sum(c => c.Count);

        public override T this[int index]
        {
            get
            {
                foreach (var collection in Collections)
                {
                    if (index < collection.Count)
                    {
                        return collection[index];
                    }

                    index -= collection.Count;
                }

                throw new ArgumentOutOfRangeException(nameof(index));
            }
        }

        private void Observe()
        {
            foreach (var observed in _observed)
            {
                observed.CollectionChanged -= OnInnerCollectionChanged;
            }

            _observed.Clear();
            _observed.AddRange(Collections.OfType<INotifyCollectionChanged>());
            foreach (var observed in _observed)
            {
                observed.CollectionChanged += OnInnerCollectionChanged;
            }
        }

        private void OnCollectionsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            Observe();
            OnCollectionReset();
        }

        private void OnInnerCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            OnCollectionReset();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Collections.CollectionChanged -= OnCollectionsChanged;
                Collections.Clear();
            }

            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// Shows a range of its source's items (see Slice).
    /// </summary>
    public class C1SpanDataCollection<T> : C1WrapDataCollection<T>
    {
        private int _start;
        private int? _count;

        public C1SpanDataCollection(IDataCollection<T> source)
            : base(source)
        {
        }

        /// <summary>
        /// Shows the source's items from startIndex on, at most count of them (all when null).
        /// </summary>
        public void Slice(int startIndex, int? count = null)
        {
            _start = Math.Max(0, startIndex);
            _count = count;
            OnCollectionReset();
        }

        private int SourceCount => base.Count;

        public override int Count
        {
            get
            {
                var end = _count.HasValue ? (int)Math.Min((long)SourceCount, (long)_start + _count.Value) : SourceCount;
                return Math.Max(0, end - _start);
            }
        }

        public override T this[int index] => base[_start + index];

        public override int IndexOf(object item)
        {
            var index = base.IndexOf(item) - _start;
            return index >= 0 && index < Count ? index : -1;
        }

        public override bool CanInsert(int index, object item) => false;

        public override bool CanRemove(int index) => false;

        public override bool CanReplace(int index, object item) => false;

        public override bool CanMove(int fromIndex, int toIndex) => false;

        protected override void OnSourceCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            OnCollectionReset();
        }
    }
}
