// Stand-in for C1.WPF.Input's C1MultiSelect, which no file of the part holds, with the members
// that the part's multi-select item and collection classes call: the path of the data items'
// checked property, the flag of unbound items, and the selection kept from the items' IsSelected.
using System.Collections.Generic;
using C1.WPF.Core;

namespace C1.WPF.Input
{
    [System.ComponentModel.LicenseProvider(typeof(SA3.SA3LicenseProvider))]
    public class C1MultiSelect : C1View
    {
        private readonly C1MultiSelectCollection _selectedItems;

        /// <summary>
        /// Set when items are added to the multi-select itself rather than made from a source.
        /// </summary>
        internal bool _isUnbound;

        public C1MultiSelect()
        {
            SA3.LicenseHelper.Validate(typeof(C1MultiSelect), this);
            _selectedItems = new C1MultiSelectCollection(this);
        }

        /// <summary>
        /// Gets or sets the path of the data items' property that holds whether each is checked.
        /// </summary>
        public string CheckedMemberPath { get; set; }

        /// <summary>
        /// Gets the selected data items, in the order they were selected.
        /// </summary>
        public IList<object> SelectedItems => _selectedItems;

        internal void OnItemIsSelectedChanged(C1MultiSelectItem item)
        {
            var data = item.GetActualItem();
            if (item.IsSelected)
                _selectedItems.Add(data);
            else
                _selectedItems.Remove(data);
        }

        internal void OnItemsCleared()
        {
            _selectedItems.FastClearItems();
        }
    }
}
