using C1.DataCollection;
using C1.WPF.Core;
using System.Collections;
using System.Collections.Generic;

namespace C1.WPF.ListView
{
    /// <summary>
    /// Represents <see cref="ListViewItem"/> selection in specified <see cref="C1ListView"/>
    /// </summary>
    public class ListViewSelection : IReadOnlyList<ListViewItem>
    {
        C1ListView _listView;

        internal ListViewSelection(C1ListView listView)
        {
            _listView = listView;
        }

        /// <summary>
        /// Gets the number of items in selection.
        /// </summary>
        public int Count => _listView.SelectionManager.SelectedItems.Count;

        /// <summary>
        /// Gets the item at the specified index.
        /// </summary>
        public ListViewItem this[int index]
        {
            get
            {
                // The selection manager holds item indexes; each is resolved against the owner's
                // current Items.
                var itemIndex = _listView.SelectionManager.SelectedItems[index];
                return _listView.Items[itemIndex];
            }
        }

        /// <summary>
        /// Gets range of selected items
        /// </summary>
        public C1OrderedSet Ranges => new C1OrderedSet(_listView.SelectionManager.SelectedItems);

        /// <summary>
        /// Returns an enumerator that iterates through the collection.
        /// </summary>
        public IEnumerator<ListViewItem> GetEnumerator()
        {
            return GetItems().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        private IEnumerable<ListViewItem> GetItems()
        {
            // Count is read on every step, so a selection that changes while being enumerated
            // changes how far it runs.
            for (int i = 0; i < Count; i++)
            {
                yield return this[i];
            }
        }

    }
}
