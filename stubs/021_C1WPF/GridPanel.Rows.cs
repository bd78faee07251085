// Stand-in for the part of C1.WPF.Grid's GridPanel that lets XAML fill a band: the panel is the
// list of its rows, so rows written under a panel property (the application's report view puts
// GridRowColumnHeader rows in FlexGrid.TopLeftCells) join the band's rows.
using System;
using System.Collections;

namespace C1.WPF.Grid
{
    public partial class GridPanel : IList
    {
        private IList RowList => Rows;

        object IList.this[int index]
        {
            get { return RowList[index]; }
            set { RowList[index] = value; }
        }

        bool IList.IsFixedSize => false;

        bool IList.IsReadOnly => false;

        int ICollection.Count => RowList.Count;

        bool ICollection.IsSynchronized => false;

        object ICollection.SyncRoot => RowList.SyncRoot;

        int IList.Add(object value) => RowList.Add(value);

        void IList.Clear() => RowList.Clear();

        bool IList.Contains(object value) => RowList.Contains(value);

        int IList.IndexOf(object value) => RowList.IndexOf(value);

        void IList.Insert(int index, object value) => RowList.Insert(index, value);

        void IList.Remove(object value) => RowList.Remove(value);

        void IList.RemoveAt(int index) => RowList.RemoveAt(index);

        void ICollection.CopyTo(Array array, int index) => RowList.CopyTo(array, index);

        IEnumerator IEnumerable.GetEnumerator() => RowList.GetEnumerator();
    }
}
