using System.Runtime.CompilerServices;
using C1.WPF.ListView;
using C1.DataCollection;
using C1.WPF.Core;

namespace C1.WPF.Input
{
    /// <summary>
    /// The implementation class for C1MultiSelect.Items
    /// </summary>
    public class C1MultiSelectItem : C1.WPF.ListView.ListViewItem
    {
        internal C1MultiSelect Owner;

        /// <summary>
        /// Gets or sets the C1MultiSelectGroupItem to which this item belongs.
        /// </summary>
        public C1MultiSelectGroupItem Parent { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether the item is 
        /// enabled.
        /// </summary>
        public bool IsEnabled
        {
            get { return _isEnabled; }
            set { SetField(ref _isEnabled, value); }
        }

        private bool _isEnabled = true;
        /// <summary>
        /// Parameterless contructor (for XAML parsing).
        /// </summary>
        public C1MultiSelectItem()
        {
        }

        /// <summary>
        /// Construct <see cref="C1MultiSelectItem"/> with collection.
        /// </summary>
        /// <param name="collection"></param>
        /// <param name="dataIndex"></param>

        public C1MultiSelectItem(IDataCollection<object> collection, int dataIndex)
        {
            DataIndex = dataIndex;
            DataCollection = collection;
            // Content is read once here; later changes at that source position are not picked up
            // by this item.
            Content = collection[dataIndex];
        }

        /// <summary>
        ///  Write field value and does OnPropertyChanged
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="field"></param>
        /// <param name="value"></param>
        /// <param name="propertyName"></param>
        /// <returns></returns>
        protected internal override bool SetField<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            // The extra work below runs only when IsSelected really changed, because the base
            // returns false for an equal value.
            var res = base.SetField(ref field, value, propertyName);
            if (res && propertyName == nameof(IsSelected))
            {
                if (Owner != null)
                {
                    // Update CheckedMemberPath
                    if (Owner.CheckedMemberPath != null && Content != null)
                    {
                        // Writes the new selection state back into the data object, keeping its
                        // checked property in step with the list.
                        Content.SetPropertyValue(Owner.CheckedMemberPath, value);
                    }
                    // Item propagation for selection
                    Owner.OnItemIsSelectedChanged(this);
                }
            }
            return res;
        }
    }

}
