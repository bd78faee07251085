// Stand-in for the base behaviour shared by the collections of the C1.DataCollection assembly
// (not in the first commit), written from their callers: 011, 012, 015, 029, 030, 031, 038, 044.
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
    /// Base class of the data collections: a read-only list view that notifies its changes and
    /// refuses edits unless a derived class accepts them. All operations complete synchronously.
    /// </summary>
    public abstract class C1DataCollectionBase<T> : IDataCollection<T>, IList, IDisposable
    {
        public abstract int Count { get; }

        public abstract T this[int index] { get; }

        public event NotifyCollectionChangedEventHandler CollectionChanged;

        protected bool IsDisposed { get; private set; }

        public virtual int IndexOf(object item)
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

        public virtual bool CanInsert(int index, object item) => false;

        public virtual Task<int> InsertAsync(int index, object item, CancellationToken cancellationToken = default)
            => throw new NotSupportedException();

        public virtual bool CanRemove(int index) => false;

        public virtual Task RemoveAsync(int index, CancellationToken cancellationToken = default)
            => throw new NotSupportedException();

        public virtual bool CanReplace(int index, object item) => false;

        public virtual Task<int> ReplaceAsync(int index, object item, CancellationToken cancellationToken = default)
            => throw new NotSupportedException();

        public virtual bool CanMove(int fromIndex, int toIndex) => false;

        public virtual Task<int> MoveAsync(int fromIndex, int toIndex, CancellationToken cancellationToken = default)
            => throw new NotSupportedException();

        /// <summary>
        /// Creates an item of the item type through its parameterless constructor, or null.
        /// </summary>
        public virtual object CreateNewItem()
        {
            var type = GetItemType();
            if (type == null || type.IsAbstract || type.IsInterface || type == typeof(object) ||
                (!type.IsValueType && type.GetConstructor(Type.EmptyTypes) == null))
            {
                return null;
            }

            return Activator.CreateInstance(type);
        }

        /// <summary>
        /// Gets the type of the items: T, or for object collections the type of the first item.
        /// </summary>
        internal virtual Type GetItemType()
        {
            if (typeof(T) != typeof(object))
            {
                return typeof(T);
            }

            for (int i = 0; i < Count; i++)
            {
                if (this[i] != null)
                {
                    return this[i].GetType();
                }
            }

            return typeof(object);
        }

        protected virtual void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            CollectionChanged?.Invoke(this, e);
        }

        protected void OnCollectionReset()
        {
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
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
            if (!IsDisposed)
            {
                Dispose(true);
                IsDisposed = true;
            }

            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
        }

        #region IList (read-only, for bindings)

        bool IList.IsReadOnly => true;

        bool IList.IsFixedSize => false;

        object IList.this[int index]
        {
            get => this[index];
            set => throw new NotSupportedException();
        }

        int IList.Add(object value) => throw new NotSupportedException();

        void IList.Clear() => throw new NotSupportedException();

        bool IList.Contains(object value) => IndexOf(value) >= 0;

        int IList.IndexOf(object value) => IndexOf(value);

        void IList.Insert(int index, object value) => throw new NotSupportedException();

        void IList.Remove(object value) => throw new NotSupportedException();

        void IList.RemoveAt(int index) => throw new NotSupportedException();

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
}
