using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using C1.WPF.Core;

namespace C1.WPF.Input
{
    /// <summary>
    /// ComboBox selection is a collection of C1ComboBoxItems
    /// </summary>
    public class ComboBoxSelection : IList<ComboBoxItem>, IReadOnlyList<ComboBoxItem>, System.Collections.Specialized.INotifyCollectionChanged

    {
        public event System.Collections.Specialized.NotifyCollectionChangedEventHandler CollectionChanged;

        private C1ComboBox _comboBox;

        // Controlled by C1Listbox
        internal ComboBoxSelection(C1ComboBox comboBox)
        {
            this._comboBox = comboBox;
        }

        /// <summary>
        /// How many items are currently selected
        /// </summary>
        public int Count
        {
            get
            {
                return ((ICollection<int>)_comboBox.SelectionManager.SelectedItems).Count;
            }
        }

        /// <summary>
        /// Modify the index-th selected item
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public ComboBoxItem this[int index]
        {
            get
            {
                // The index is a position within the selection, mapped here to the item's index in
                // the combo box.
                int selectedIndex = _comboBox.SelectionManager.SelectedItems[index];
                return _comboBox.Items[selectedIndex];
            }
            set
            {
                int selectedIndex = _comboBox.SelectionManager.SelectedItems[index];                

                _comboBox.SelectionManager.ModifySelection((C1OrderedSet)value.Index, (C1OrderedSet)selectedIndex);
            }
        }

        /// <summary>
        /// Gets the contiguous selections
        /// </summary>
        public C1OrderedSet Ranges
        {
            get
            {
                // Builds a new set on each call, so the result is a snapshot that later selection
                // changes do not update.
                return new C1OrderedSet(_comboBox.SelectionManager.SelectedItems);
            }
        }

        /// <summary>
        /// Is this collection readonly or not
        /// </summary>
        /// <remarks>This collection is not read only. SelectionController uses this to detect writability</remarks>
        public bool IsReadOnly
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Gets an enumerator
        /// </summary>
        /// <returns>A list item enumerator</returns>
        public IEnumerator<ComboBoxItem> GetEnumerator()
        {
            return GetItems().GetEnumerator();
        }

        /// <summary>
        /// Gets the enumerator
        /// </summary>
        /// <returns></returns>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return (IEnumerator)GetEnumerator();
        }

        /// <summary>
        /// Break down into enumerable items
        /// </summary>
        /// <returns>The selected items</returns>
        private IEnumerable<ComboBoxItem> GetItems()
        {
            int index = 0;
            // Count is read again on each step, so a selection change during enumeration changes
            // how many items are returned.
            while (index < Count)
            {
                yield return this[index];
                index++;
            }
        }

        /// <summary>
        /// Gets the index of the specified list item
        /// </summary>
        /// <param name="item">The list item to check</param>
        /// <returns>A index value or negative one if not found</returns>
        /// <remarks>Used by SelectionController</remarks>
        public int IndexOf(ComboBoxItem item)
        {
            // The result is the position within the selection, not the item's position in the
            // combo box.
            int itemIndex = _comboBox.Items.IndexOf(item);

            if (itemIndex >= 0)
            {
                return _comboBox.SelectionManager.SelectedItems.ToList<int>().IndexOf(itemIndex);
            }

            return -1;
        }

        /// <summary>
        /// Insert a certain item into the list
        /// </summary>
        /// <param name="index">The index to insert to</param>
        /// <param name="item">The item to insert</param>
        public void Insert(int index, ComboBoxItem item)
        {
            // The index argument is replaced by the item's own index; an item not in the combo box
            // is ignored.
            index = _comboBox.Items.IndexOf(item);
            if (index >= 0)
            {
                _comboBox.SelectionManager.HandleSelectionChange(index, true, true, false);
            }
        }

        /// <summary>
        /// Remove a specific index
        /// </summary>
        /// <param name="index">The index of the item to remove</param>
        public void RemoveAt(int index)
        {
            if (index >= 0 && index < ((ICollection<int>)_comboBox.SelectionManager.SelectedItems).Count)
            {
                int selectedIndex = _comboBox.SelectionManager.SelectedItems[index];
                _comboBox.SelectionManager.HandleSelectionChange(selectedIndex, false, false, false);
            }
        }

        /// <summary>
        /// Add an item to the selection
        /// </summary>
        /// <param name="item">The item to add</param>
        public void Add(ComboBoxItem item)
        {
            Insert(Count, item);
        }

        /// <summary>
        ///  Add an item to the selection
        /// </summary>
        /// <param name="item">The item to add</param>
        public void Add(object item)
        {
            // Matches by content rather than by item instance; content not found is ignored.
            int itemIndex = _comboBox.Items.GetIndexOfItemContent(item);

            if (itemIndex >= 0)
            {
                _comboBox.SelectionManager.HandleSelectionChange(itemIndex, true, true, false);
            }
        }

        /// <summary>
        /// Clear the entire selection
        /// </summary>
        public void Clear()
        {
            _comboBox.SelectionManager.ClearSelection();
        }

        /// <summary>
        /// Does the item exist in our selection list
        /// </summary>
        /// <param name="item">The item to search for</param>
        /// <returns>True if the item is selected</returns>
        public bool Contains(ComboBoxItem item)
        {
            return (IndexOf(item) != -1);
        }

        /// <summary>
        /// Copy to a C1ComboBoxItem array
        /// </summary>
        /// <param name="array"></param>
        /// <param name="arrayIndex"></param>
        public void CopyTo(ComboBoxItem[] array, int arrayIndex)
        {
            this.CopyTo((Array)array, arrayIndex);
        }

        /// <summary>
        /// Copy to a simple array
        /// </summary>
        /// <param name="array"></param>
        /// <param name="index"></param>
        public void CopyTo(Array array, int index)
        {
            for (int curIndex = 0; curIndex < this.Count; curIndex++)
            {
                // Copying stops silently at the end of the array rather than throwing.
                if ((index + curIndex) >= array.Length)
                {
                    break;
                }

                array.SetValue(this[curIndex], index + curIndex);
            }
        }

        /// <summary>
        /// Remove an item from the list
        /// </summary>
        /// <param name="item">The item to clear</param>
        /// <returns>True if the item was removed</returns>
        public bool Remove(ComboBoxItem item)
        {
            int itemIndex = _comboBox.Items.IndexOf(item);

            if (itemIndex >= 0)
            {
                // Returns true whenever the item is in the combo box, even if it was not selected.
                _comboBox.SelectionManager.HandleSelectionChange(itemIndex, false, false, false);

                return true;
            }

            return false;
        }

        /// <summary>
        /// The only CollectionChanged notification this class raises; listeners must re-read the
        /// whole selection.
        /// </summary>
        internal void Reset()
        {
            CollectionChanged?.Invoke(this, new System.Collections.Specialized.NotifyCollectionChangedEventArgs(System.Collections.Specialized.NotifyCollectionChangedAction.Reset));
        }
    }
}
