// Stand-in for C1.WPF.Grid's GridSelectedItemsCollection, which no file of the grid parts holds:
// the data items of the rows a FlexGrid has selected, as a list that follows the selection
// (RaiseReset tells its listeners that the selection changed) and that selects or unselects the
// rows of the items added to or removed from it.
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;

namespace C1.WPF.Grid
{
    public class GridSelectedItemsCollection : IList<object>, IList, INotifyCollectionChanged
    {
        private readonly FlexGrid _grid;

        public GridSelectedItemsCollection(FlexGrid grid)
        {
            _grid = grid;
        }

        public event NotifyCollectionChangedEventHandler CollectionChanged;

        private List<object> Items => _grid.SelectedRows.Where(r => r.IsDataRow()).Select(r => r.DataItem).ToList();

        /// <summary>
        /// Tells the listeners that the selected items changed.
        /// </summary>
        internal void RaiseReset()
        {
            CollectionChanged?.Invoke(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }

        public int Count => Items.Count;

        public object this[int index]
        {
            get { return Items[index]; }
            set { _grid.ReplaceSelectedItem(index, value); }
        }

        public void Add(object item) => _grid.InsertSelectedItem(Count, item);

        public void Insert(int index, object item) => _grid.InsertSelectedItem(index, item);

        public bool Remove(object item)
        {
            var index = IndexOf(item);
            if (index < 0)
                return false;
            _grid.RemoveSelectedItem(index, item);
            return true;
        }

        public void RemoveAt(int index) => _grid.RemoveSelectedItem(index, this[index]);

        public void Clear() => _grid.UnselectAll();

        public int IndexOf(object item) => Items.IndexOf(item);

        public bool Contains(object item) => Items.Contains(item);

        public void CopyTo(object[] array, int arrayIndex) => Items.CopyTo(array, arrayIndex);

        public IEnumerator<object> GetEnumerator() => Items.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        bool ICollection<object>.IsReadOnly => false;

        bool IList.IsReadOnly => false;

        bool IList.IsFixedSize => false;

        bool ICollection.IsSynchronized => false;

        object ICollection.SyncRoot => this;

        int IList.Add(object value)
        {
            Add(value);
            return IndexOf(value);
        }

        void IList.Remove(object value) => Remove(value);

        void ICollection.CopyTo(System.Array array, int index) => ((ICollection)Items).CopyTo(array, index);
    }
}
