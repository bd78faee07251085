// Stand-ins for C1.DataCollection.C1DataCollectionList and C1DelegateList (assembly not in the
// first commit), written from their callers: 015 ColorPalette, 029, 030, 031, 038, 044.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;

namespace C1.DataCollection
{
    /// <summary>
    /// A list over a data collection: it shows the collection given to it (constructor or SetSource),
    /// or else the one that DataCollection gives, and edits it synchronously.
    /// </summary>
    public class C1DataCollectionList<T> : IList<T>, IList, IReadOnlyList<T>, INotifyCollectionChanged, IDisposable
    {
        private IDataCollection<T> _source;

        public C1DataCollectionList(IDataCollection<T> source)
        {
            if (source != null)
            {
                SetSource(source);
            }
        }

        public event NotifyCollectionChangedEventHandler CollectionChanged;

        /// <summary>Gets the collection shown when none was given.</summary>
        protected virtual IDataCollection<T> DataCollection => _source;

        private IDataCollection<T> Source
        {
            get
            {
                // The first read only shows the collection that DataCollection gives: nothing has
                // changed, so no Reset is announced.
                if (_source == null && DataCollection is IDataCollection<T> collection)
                {
                    Attach(collection);
                }

                return _source;
            }
        }

        /// <summary>Shows the given collection (a reset).</summary>
        protected void SetSource(IDataCollection<T> source)
        {
            Attach(source);
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }

        private void Attach(IDataCollection<T> source)
        {
            if (_source != null)
            {
                _source.CollectionChanged -= OnSourceCollectionChanged;
            }

            _source = source;
            if (_source != null)
            {
                _source.CollectionChanged += OnSourceCollectionChanged;
            }
        }

        private void OnSourceCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            OnCollectionChanged(e);
        }

        protected virtual void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            CollectionChanged?.Invoke(this, e);
        }

        public int Count => Source?.Count ?? 0;

        public T this[int index]
        {
            get => Source[index];
            set
            {
                if (!Source.CanReplace(index, value))
                    throw new NotSupportedException();
                Source.ReplaceAsync(index, value).GetAwaiter().GetResult();
            }
        }

        public bool IsReadOnly => false;

        public void Add(T item) => Insert(Count, item);

        /// <summary>Adds the items at the end, one after another.</summary>
        public void AddRange(IEnumerable<T> items)
        {
            foreach (var item in items)
            {
                Add(item);
            }
        }

        public void Insert(int index, T item)
        {
            if (!Source.CanInsert(index, item))
                throw new NotSupportedException();
            Source.InsertAsync(index, item).GetAwaiter().GetResult();
        }

        public void RemoveAt(int index)
        {
            if (!Source.CanRemove(index))
                throw new NotSupportedException();
            Source.RemoveAsync(index).GetAwaiter().GetResult();
        }

        public bool Remove(T item)
        {
            var index = IndexOf(item);
            if (index < 0)
                return false;
            RemoveAt(index);
            return true;
        }

        public void Clear()
        {
            for (int i = Count - 1; i >= 0; i--)
            {
                RemoveAt(i);
            }
        }

        public int IndexOf(T item) => Source?.IndexOf(item) ?? -1;

        public int IndexOf(object item) => item is T typed ? IndexOf(typed) : -1;

        public bool Contains(T item) => IndexOf(item) >= 0;

        public void CopyTo(T[] array, int arrayIndex)
        {
            for (int i = 0; i < Count; i++)
            {
                array[arrayIndex + i] = this[i];
            }
        }

        public IEnumerator<T> GetEnumerator()
        {
            for (int i = 0; i < Count; i++)
            {
                yield return this[i];
            }
        }

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing && _source != null)
            {
                _source.CollectionChanged -= OnSourceCollectionChanged;
            }
        }

        #region IList

        bool IList.IsFixedSize => false;

        object IList.this[int index]
        {
            get => this[index];
            set => this[index] = (T)value;
        }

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

        bool ICollection.IsSynchronized => false;

        object ICollection.SyncRoot => this;

        void ICollection.CopyTo(Array array, int index)
        {
            for (int i = 0; i < Count; i++)
            {
                array.SetValue(this[i], index + i);
            }
        }

        #endregion
    }

    /// <summary>
    /// A read-only list whose count and items come from two functions.
    /// </summary>
    public class C1DelegateList<T> : IReadOnlyList<T>
    {
        private readonly Func<int> _count;
        private readonly Func<int, T> _item;

        public C1DelegateList(Func<int> count, Func<int, T> item)
        {
            _count = count;
            _item = item;
        }

        public int Count => _count();

        public T this[int index] => _item(index);

        public IEnumerator<T> GetEnumerator()
        {
            for (int i = 0; i < Count; i++)
            {
                yield return this[i];
            }
        }

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
