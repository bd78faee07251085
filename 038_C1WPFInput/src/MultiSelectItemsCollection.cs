using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using C1.WPF.Core;
using C1.DataCollection;

namespace C1.WPF.Input
{
    /// <summary>
    /// A collection of <see cref="C1MultiSelectItem"/>. Celements are child items int MultiSelect.
    /// </summary>
    public class MultiSelectItemsCollection : C1DataCollectionList<C1MultiSelectItem>
    {
        /// <summary>
        /// The generated or unbound collection currently set as the source; BuildItems replaces it.
        /// </summary>
        private IDataCollection<C1MultiSelectItem> _collection;
        internal C1MultiSelect _multiSelect;
        internal C1.WPF.ListView.C1ListView ListView { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="MultiSelectItemsCollection"/> class.
        /// </summary>
        /// <param name="multiSelect">The owner object of the collection.</param>
        public MultiSelectItemsCollection(C1MultiSelect multiSelect)
        : base((IDataCollection<C1MultiSelectItem>)null)
        {
            _multiSelect = multiSelect;
        }

        /// <summary>
        /// Gets underlying data collection object.
        /// </summary>
        protected override IDataCollection<C1MultiSelectItem> DataCollection => new ObservableCollection<C1MultiSelectItem>().AsDataCollection();

        /// <summary>
        /// Raises the CollectionChanged event, and update C1ListView's contens.
        /// </summary>
        /// <param name="e">The event data.</param>
        protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            // Without a list view the items are treated as unbound; the owner is flagged rather
            // than any view being updated.
            if (ListView == null)
            {
                _multiSelect._isUnbound = true;
            }
            else
            {
                // Only Add, Remove and Replace are mirrored into the list view.
                switch (e.Action)
                {
                    case NotifyCollectionChangedAction.Add:
                        foreach (C1MultiSelectItem i in e.NewItems)
                        {
                            // Items must know their list view before they are added to it.
                            i.ListView = ListView;
                            ListView.Items.Add(i);
                        }
                        break;

                    case NotifyCollectionChangedAction.Remove:
                        foreach (C1MultiSelectItem i in e.OldItems)
                        {
                            ListView.Items.Remove(i);
                        }
                        break;

                    case NotifyCollectionChangedAction.Replace:
                        foreach (C1MultiSelectItem i in e.OldItems)
                        {
                            ListView.Items.Remove(i);
                        }
                        foreach (C1MultiSelectItem i in e.NewItems)
                        {
                            i.ListView = ListView;
                            ListView.Items.Add(i);
                        }
                        break;
                }
            }

            base.OnCollectionChanged(e);
        }

        /// <summary>
        /// A null source gives unbound mode; a grouped source gives one group level per grouping
        /// description; otherwise the rows are flat.
        /// </summary>
        internal void BuildItems(IDataCollection<object> itemsSource)
        {
            // Unbound mode
            if (itemsSource == null)
            {
                // Runs synchronously so added items show at once.
                _collection = new C1FilterDataCollection<C1MultiSelectItem>(new ObservableCollection<C1MultiSelectItem>()) { RunSynchronously = true };
            }
            else // Standard Mode
            {
                // Bound mode
                int groupLevels = itemsSource.GetGroupDescriptions().Count;
                if (groupLevels > 0) // grouped items source
                {
                    _collection = new MultiSelectGroupedItemsDataCollection(groupLevels, null, itemsSource, _multiSelect);
                }
                else // flat items source
                {
                    _collection = new MultiSelectBoundItemsDataCollecction(itemsSource, null, _multiSelect);
                }
            }

            SetSource(_collection);
        }

        /// <summary>
        /// Adds an object to the end of the items collection.
        /// </summary>
        /// <param name="item">The object to add.</param>
        public void Add(object item)
        {
            // An existing item keeps its settings except Owner, which is always set to this
            // multi-select.
            if (item is C1MultiSelectItem)
            {
                (item as C1MultiSelectItem).Owner = _multiSelect;
                base.Add(item as C1MultiSelectItem);
                return;
            }
            // Any other object is wrapped as content in a generated item.
            var newItem = new C1MultiSelectItem
            {
                Content = item,
                IsGenerated = true,
                Owner = _multiSelect
            };
            base.Add(newItem);
        }

        /// <summary>
        /// Removes all elements from the collection.
        /// If MultiSelect is in unbound attached mode, then the underlying collection is cleared.
        /// </summary>
        public void Clear()
        {
            // The owner is told first, then the source and list view items are dropped.
            _multiSelect.OnItemsCleared();
            SetSource(null);
            ListView?.Items?.Clear();
        }

        internal void Dispose()
        {
            ListView?.OnItemsCleared();
            _multiSelect.OnItemsCleared();
            SetSource(null);
            // Unlike Clear, the list view items are disposed rather than only cleared.
            ListView?.Items?.Dispose();
        }

    }
}
