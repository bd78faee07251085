/*
 * Keeps a set of selected integer indices, a current SelectedItem and an anchor index, and changes
 * them either through programmatic calls or through per-item click notifications. SetSelection and
 * ClearSelection go through ModifySelection, which cleans up the added and removed index sets and
 * reshapes them for the selection mode. HandleSelectionChange sends a click, by mode and
 * Ctrl/Shift state, to one of the Handle* helpers. Each change that goes ahead builds added and
 * removed sets, raises SelectionChanging, and then applies them in PerformSelection, which raises
 * SelectionChanged. Shift and Shrink renumber the stored indices when items are inserted or
 * removed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Range = C1.WPF.Core.Range<int>;

namespace C1.WPF.Core
{
    /// <summary>
    /// Provides functionality to manage selections.
    /// </summary>
    internal class C1RangeSelectionManager
    {
        /// <summary>
        /// Set for the length of one HandleSelectionChange call, so a nested call made from a
        /// selection event handler is ignored instead of running a second time.
        /// </summary>
        bool _isProcessing;
        /// <summary>
        /// Anchor index that Shift-click ranges start from; it moves on plain or Ctrl clicks but
        /// not on Shift-clicks, so repeated Shift-clicks pivot around the same item.
        /// </summary>
        int _rangeSelectedItem;
        C1OrderedSet _selectedItems;

        /// <summary>
        /// Initializes a new instance of the <see cref="C1RangeSelectionManager" /> class.
        /// </summary>
        public C1RangeSelectionManager()
        {
            // New managers start in single selection mode until a caller sets SelectionMode.
            this.SelectionMode = C1SelectionMode.Single;
            _selectedItems = new C1OrderedSet();
        }

        #region events

        /// <summary>
        /// Occurs when the selected items are changed.
        /// </summary>
        public event EventHandler<SelectionChangedEventArgs<int>> SelectionChanged;

        /// <summary>
        /// Occurs when the selected items are changing.
        /// </summary>
        public event EventHandler<SelectionChangedEventArgs<int>> SelectionChanging;

        #endregion

        #region properties

        /// <summary>
        /// Gets or sets the selection mode.
        /// </summary>
        public C1SelectionMode SelectionMode { get; set; }

        /// <summary>
        /// Gets the selected indices.
        /// </summary>
        public IOrderedSet<int> SelectedItems
        {
            get
            {
                // Builds a new set from the internal one on every read, so code in a loop that
                // reads SelectedItems several times builds several sets.
                return new C1OrderedSet(_selectedItems);
            }
        }

        /// <summary>
        /// Gets the selected item.
        /// </summary>
        public int? SelectedItem { get; private set; }

        #endregion

        #region methods

        /// <summary>
        /// Clears the selection.
        /// </summary>
        /// <returns>true, if the selections was changed</returns>
        public bool ClearSelection()
        {
            return SetSelection(new C1OrderedSet());
        }

        /// <summary>
        /// Sets the selection to the given items.
        /// </summary>
        /// <param name="addedItems">The indices of selected items.</param>
        /// <returns>true, if the selections was changed</returns>
        public bool SetSelection(C1OrderedSet addedItems)
        {
            return SetSelection((IOrderedSet<int>)addedItems);
        }

        /// <summary>
        /// Sets the selection to the given items.
        /// </summary>
        /// <param name="addedItems">The indices of selected items.</param>
        /// <returns>true, if the selections was changed</returns>
        public bool SetSelection(IOrderedSet<int> addedItems)
        {
            // Passes the whole current selection as removed; ModifySelection then drops the
            // overlap from both sides, so items that stay selected produce no event. For example,
            // current {2,3} and target {3,4} give added {4} and removed {2}.
            return ModifySelection(addedItems, new C1OrderedSet(_selectedItems));
        }

        /// <summary>
        /// Changes the selection by adding and removing items.
        /// </summary>
        /// <param name="addedItems">The indices of items to add to the selection.</param>
        /// <param name="removedItems">The indices of items to remove from the selection.</param>
        /// <returns>true, if the selections was changed</returns>
        public bool ModifySelection(IOrderedSet<int> addedItems, IOrderedSet<int> removedItems)
        {
            // Negative indices are rejected before any state changes, so a bad call leaves the
            // selection untouched.
            if (addedItems.Any(index => index < 0))
            {
                throw new ArgumentOutOfRangeException("addedItems");
            }

            // Indices that appear in both lists are excluded from both, so asking to add and
            // remove the same item is treated as no change for that item.
            if (C1OrderedSet.Intersects(addedItems, removedItems))
            {
                var common = C1OrderedSet.Intersection(addedItems, removedItems);
                addedItems = C1OrderedSet.Exclude(addedItems, common);
                removedItems = C1OrderedSet.Exclude(removedItems, common);
            }

            // Only indices that are actually selected count as removed, and those are then
            // excluded from the added set.
            removedItems = C1OrderedSet.Intersection(removedItems, _selectedItems);
            addedItems = C1OrderedSet.Exclude(addedItems, removedItems);
            
            // Returns false without raising events when nothing is left to add or remove after the
            // cleanup.
            if (addedItems.Ranges.Count == 0 && removedItems.Ranges.Count == 0)
            {
                return false;
            }

            switch (this.SelectionMode)
            {
                // Only None and Single reshape the request; Multiple and Extended fall through the
                // switch and apply the sets as they are.
                case C1SelectionMode.None:
                    //added selected indices are not allowed
                    addedItems = new C1OrderedSet();
                    break;

                case C1SelectionMode.Single:
                    // Single mode keeps only the first added index and removes everything
                    // currently selected. If that index was already selected, PerformSelection
                    // removes it and then adds it back, so it stays selected.
                    addedItems = addedItems.Count > 0 ? new C1OrderedSet(addedItems[0], addedItems[0]) : new C1OrderedSet();
                    removedItems = new C1OrderedSet(_selectedItems);
                    break;
            }

            // FirstOrDefault gives 0 when nothing is added, so a removal-only change resets the
            // anchor to index 0.
            _rangeSelectedItem = addedItems.FirstOrDefault();

            // SelectedItem is updated before SelectionChanging is raised, so handlers of that
            // event see the new SelectedItem next to the old SelectedItems.
            if (SelectedItem != null)
            {
                if (removedItems.Contains((int)SelectedItem))
                {
                    SelectedItem = null;
                }
            }

            if (addedItems.Count > 0)
            {
                SelectedItem = addedItems[0];
            }

            OnSelectionChanging(addedItems, removedItems);
            PerformSelection(addedItems, removedItems);
            return true;
        }

        public void HandleSelectionChange(int index, bool isSelected, bool ctrl = false, bool shift = false)
        {
            if (index < 0)
            {
                throw new ArgumentOutOfRangeException("index");
            }

            // No mode case for None, so clicks are ignored in that mode; ModifySelection is still
            // able to remove items.
            if (!_isProcessing)
            {
                _isProcessing = true;

                switch (SelectionMode)
                {
                    case C1SelectionMode.Single:   
                        HandleSingleSelection(index, isSelected, ctrl);
                        break;
                    case C1SelectionMode.Multiple:                        
                        HandleNonConsecutiveSelection(index, isSelected);
                        break;
                    case C1SelectionMode.Extended:
                        HandleExtendedSelection(index, isSelected, ctrl, shift);
                        break;
                }

                _isProcessing = false;
            }
        }

        private void HandleExtendedSelection(int index, bool isSelected, bool ctrl, bool shift)
        {
            // Ctrl+Shift extends from SelectedItem, Ctrl alone toggles one item, and Shift alone
            // replaces the selection with a range from the anchor.
            if (ctrl & shift)
            {
                HandleMultipleRangeSelection(index);
            }
            else if (ctrl)
            {
                HandleNonConsecutiveSelection(index, isSelected);
            }
            else if (shift)
            {
                HandleConsecutiveSelection(index);
            }
            else
            {
                //Click on Item without CTRL or SHIFT
                if (SelectedItems.Count == 1 && SelectedItems[0].Equals(index))
                {
                    //Clicked on previously selected item, clear the selection
                    C1OrderedSet oldItems = new C1OrderedSet(_selectedItems);
                    // Clicking the only selected item again with no modifier deselects it: nothing
                    // is added and the whole current selection is removed.
                    C1OrderedSet newItem = new C1OrderedSet();

                    SelectedItem = null;

                    OnSelectionChanging(newItem, oldItems);
                    PerformSelection(newItem, oldItems);
                }
                else
                {
                    //Clicked on not selected item, set the selection to it
                    C1OrderedSet oldItems = new C1OrderedSet(_selectedItems);
                    // Any other plain click replaces the whole selection with this one item and
                    // makes it both the SelectedItem and the anchor.
                    C1OrderedSet newItem = new C1OrderedSet() { new Range(index, index) };

                    SelectedItem = _rangeSelectedItem = index;

                    OnSelectionChanging(newItem, oldItems);
                    PerformSelection(newItem, oldItems);
                }
            }
        }

        /// <summary>
        /// Adds the range between SelectedItem and the clicked index without removing anything, so
        /// earlier ranges stay selected. For example, SelectedItem 2 and a click on 6 add 2..6.
        /// </summary>
        private void HandleMultipleRangeSelection(int index)
        {
            C1OrderedSet removedItems = new C1OrderedSet();
            C1OrderedSet addedItems = new C1OrderedSet();
            Range range = new Range(index, index);

            if (SelectedItem != null)
            {
                range = (SelectedItem < index) ? 
                    new Range((int)SelectedItem, index) :
                    new Range(index, (int)SelectedItem);
            }

            // With no SelectedItem, or a click on SelectedItem itself, both sets stay empty, and
            // the calls below raise no events and change nothing.
            if (SelectedItem != null)
            {
                if (SelectedItem != index)
                {
                    addedItems.Add(range);
                    _rangeSelectedItem = index;
                }
            }

            OnSelectionChanging(addedItems, removedItems);
            PerformSelection(addedItems, removedItems);
        }

        private void HandleNonConsecutiveSelection(int index, bool isSelected)
        {
            C1OrderedSet removedItems = new C1OrderedSet();
            C1OrderedSet addedItems = new C1OrderedSet();
            Range range = new Range(index, index);

            // A toggle takes effect only when the item's current state differs from the requested
            // isSelected; otherwise nothing happens.
            if (SelectedItems.Contains(index) && !isSelected)
            {
                // Removing an item does not touch SelectedItem here; PerformSelection moves it to
                // the first remaining index if it was removed.
                removedItems.Add(range);                

                OnSelectionChanging(addedItems, removedItems);
                PerformSelection(addedItems, removedItems);
            }
            else if (!(SelectedItems.Contains(index)) && isSelected)
            {
                addedItems.Add(range);
                SelectedItem = index;
                _rangeSelectedItem = (int)SelectedItem;
                OnSelectionChanging(addedItems, removedItems);
                PerformSelection(addedItems, removedItems);
            }            
        }

        private void HandleConsecutiveSelection(int index)
        {
            // Builds the range in ascending order whichever side of the anchor was clicked. For
            // example, anchor 7 and a click on 3 give 3..7.
            Range range = _rangeSelectedItem < index ? new Range(_rangeSelectedItem, index) : new Range(index, _rangeSelectedItem);

            //shift + click on same item
            //do not perform selection
            if (SelectedItems.Count == 1 && SelectedItems[0].Equals(index))
            {
                return;
            }

            // The removed set is the current selection minus the range and the added set is the
            // range minus the current selection, so afterwards exactly the range is selected. For
            // example, current {1,3}, anchor 3 and a click on 5 give removed {1} and added {4,5}.
            C1OrderedSet oldSelected = new C1OrderedSet(_selectedItems);
            C1OrderedSet newSelected = new C1OrderedSet() { range };
            oldSelected.Remove(newSelected);
            newSelected.Remove(_selectedItems);

            // The clicked end becomes SelectedItem while _rangeSelectedItem stays as the anchor.
            SelectedItem = index;
            OnSelectionChanging(newSelected, oldSelected);
            PerformSelection(newSelected, oldSelected);
        }

        private void HandleSingleSelection(int index, bool isSelected, bool ctrl)
        {
            if (isSelected)
            {
                // Selecting the item that is already the only selection changes nothing and raises
                // no events.
                if(SelectedItems.Count == 1 && SelectedItems[0].Equals(index))
                {
                    //if previously was selected item do nothing
                    return;
                }

                //set the selection to the clicked item
                C1OrderedSet oldItems = new C1OrderedSet(_selectedItems);
                C1OrderedSet newItem = new C1OrderedSet() { new Range(index, index) };

                // Replacing the selection also moves the anchor, so a later switch to Extended
                // mode starts Shift ranges from here.
                SelectedItem = _rangeSelectedItem = index;

                OnSelectionChanging(newItem, oldItems);
                PerformSelection(newItem, oldItems);
            }
            else
            {
                // A deselect request clears the selection only with Ctrl held and only for the
                // first selected index; other deselects are ignored.
                if (ctrl && SelectedItems.Count > 0 && SelectedItems[0].Equals(index))
                {
                    //clear the selection
                    C1OrderedSet oldItems = new C1OrderedSet(_selectedItems);
                    C1OrderedSet newItem = new C1OrderedSet();

                    SelectedItem = null;

                    OnSelectionChanging(newItem, oldItems);
                    PerformSelection(newItem, oldItems);
                }
            }
        }

        /// <summary>
        /// Applies the change only when a set is non-empty, so empty requests raise neither event
        /// here.
        /// </summary>
        private void PerformSelection(IOrderedSet<int> addedItems, IOrderedSet<int> removedItems)
        {
            if (addedItems.Count > 0 || removedItems.Count > 0)
            {
                // Removal happens before addition, so an index that is in both sets ends up
                // selected.
                _selectedItems.Remove(removedItems);
                _selectedItems.Add(addedItems);

                // Repairs SelectedItem after the change: null if nothing is left, otherwise the
                // first selected index if the old one was removed.
                if (SelectedItem != null)
                {
                    if (_selectedItems.Count == 0)
                    {
                        SelectedItem = null;
                    }
                    else if (!(_selectedItems.Contains((int)SelectedItem)))
                    {
                        SelectedItem = _selectedItems[0];
                    }
                }
                
                OnSelectionChanged(addedItems, removedItems);
            }
        }

        /// <summary>
        /// Raised before _selectedItems changes, so handlers still see the old SelectedItems. The
        /// selection is applied right after this call.
        /// </summary>
        private void OnSelectionChanging(IOrderedSet<int> addedItems, IOrderedSet<int> removedItems)
        {
            if (addedItems.Count > 0 || removedItems.Count > 0)
            {
                if (SelectionChanging != null)
                {
                    SelectionChangedEventArgs<int> args = new SelectionChangedEventArgs<int>(addedItems, removedItems);
                    SelectionChanging(this, args);
                }
            }          
        }

        /// <summary>
        /// Raised after the change with the same added and removed sets that were just applied.
        /// </summary>
        private void OnSelectionChanged(IOrderedSet<int> addedItems, IOrderedSet<int> removedItems)
        {
            if (addedItems.Count > 0 || removedItems.Count > 0)
            {
                if (SelectionChanged != null)
                {
                    SelectionChangedEventArgs<int> args = new SelectionChangedEventArgs<int>(addedItems, removedItems);
                    SelectionChanged?.Invoke(this, args);
                }
            }  
        }

        /// <summary>
        /// Shift the indices.
        /// </summary>
        /// <param name="index">index</param>
        /// <param name="count">count</param>
        internal void Shift(int index, int count = 1)
        {
            // Runs only for a positive count that does not overflow. For example, Shift(5, 3)
            // shifts the stored indices for the block 5..7, and a SelectedItem of 6 becomes 9.
            if (index + count > index)
            {
                _selectedItems.Shift(index, index + count - 1);

                // Refresh SelectedItem
                if (SelectedItem != null)
                {
                    // A SelectedItem at the insertion index itself also moves, since the new items
                    // go in front of it.
                    if(SelectedItem >= index)
                    {
                        SelectedItem += count;
                    }
                }
            }
        }

        /// <summary>
        /// Shrink the indices.
        /// </summary>
        /// <param name="index">index</param>
        /// <param name="count">count</param>
        internal void Shrink(int index, int count = 1)
        {
            // Same count check as Shift. For example, Shrink(5, 3) covers indices 5..7.
            if (index + count > index)
            {
                _selectedItems.Shrink(index, index + count - 1);

                // Refresh SelectedItem
                if (SelectedItem != null)
                {
                    // A SelectedItem inside the removed block becomes null, and one after the
                    // block moves down. For example, with Shrink(5, 3) an item at 6 becomes null
                    // and one at 9 becomes 6.
                    if (SelectedItem >= index)
                    {
                        if (SelectedItem < index + count)
                        {
                            SelectedItem = null;
                        }
                        else
                        {
                            SelectedItem -= count;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Determine whether a value is in the range.
        /// </summary>
        /// <param name="index">index</param>
        /// <returns></returns>
        internal bool Contains(int index)
        {
            // Goes through SelectedItems, so each check builds a new set first.
            return SelectedItems.Contains(index);
        }

        #endregion methods
    }
}
