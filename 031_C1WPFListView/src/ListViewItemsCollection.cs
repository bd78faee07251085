/*
 * Holds the ListViewItem list a C1ListView shows. The inner source in _collection is either a
 * local observable list for manual items or, once BuildItems runs with a source, a bound or
 * grouped collection. It is wrapped in a C1CacheDataCollection that becomes the base list's
 * source. Events from the cache are forwarded: ItemLoaded to the list view and CollectionChanging
 * to this class's own event. On add and replace it assigns the owning list view to each incoming
 * item, and on remove it clears that link.
 */
using C1.DataCollection;
using System.Collections.ObjectModel;
using System.Collections.Specialized;

namespace C1.WPF.ListView
{
    /// <summary>
    /// Provides items for C1ListView
    /// </summary>
    public class ListViewItemsCollection : C1DataCollectionList<ListViewItem>
    {
        #region Fields
        /// <summary>
        /// Field initializers run before the base constructor, so the DataCollection override
        /// already returns this list when the constructor builds the first cache.
        /// </summary>
        private IDataCollection<ListViewItem> _collection = new ObservableCollection<ListViewItem>().AsDataCollection();
        private C1CacheDataCollection<ListViewItem> _items;
        private C1ListView _listView;
        #endregion Fields

        #region Ctor
        public ListViewItemsCollection(C1ListView listView)
            : base(null)
        {
            _listView = listView;

            _items = new C1CacheDataCollection<ListViewItem>(DataCollection);
            SubscribeEvents();

            // Subscribed before SetSource, so events raised while the cache becomes the source are
            // forwarded.
            SetSource(_items);
        }

        private void SubscribeEvents()
        {
            _items.ItemLoaded += OnItemLoaded;
            _items.CollectionChanging += OnItemsCollectionChanging;
        }

        private void UnsubscribeEvents()
        {
            _items.ItemLoaded -= OnItemLoaded;
            _items.CollectionChanging -= OnItemsCollectionChanging;
        }

        private void OnItemsCollectionChanging(object sender, NotifyCollectionChangedEventArgs e)
        {
            OnCollectionChanging(e);
        }

        private void OnItemLoaded(object sender, C1.DataCollection.CacheDataCollectionItemEventArgs<ListViewItem> e)
        {
            _listView.OnItemLoaded(e);
        }

        protected override IDataCollection<ListViewItem> DataCollection => _collection;

        internal event NotifyCollectionChangedEventHandler CollectionChanging;
        private void OnCollectionChanging(NotifyCollectionChangedEventArgs e)
        {
            CollectionChanging?.Invoke(this, e);
        }

        protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    // Gives new items their owner, which lets each item save its selection and
                    // reach the list view's items.
                    foreach (ListViewItem item in e.NewItems)
                    {
                        item.ListView = _listView;
                    }
                    break;
                case NotifyCollectionChangedAction.Remove:
                    foreach (ListViewItem item in e.OldItems)
                    {
                        // Null entries in the removed list are skipped.
                        if (item == null)
                            continue;
                        item.ListView = null;
                    }
                    break;
                case NotifyCollectionChangedAction.Replace:
                    foreach (ListViewItem item in e.NewItems)
                    {
                        item.ListView = _listView;
                    }
                    break;
            }
            base.OnCollectionChanged(e);
        }
        #endregion

        internal void BuildItems(IDataCollection<object> itemsSource)
        {
            // Detaches from the old cache before it is replaced, so it no longer forwards
            // ItemLoaded or CollectionChanging.
            UnsubscribeEvents();
            if (itemsSource == null)
            {
                _collection = new ObservableCollection<ListViewItem>().AsDataCollection();
            }
            else
            {
                // The number of group descriptions sets the nesting depth. Example: grouping by
                // two properties builds a two-level GroupedItemsDataCollection; none builds a flat
                // bound collection.
                int level = itemsSource.GetGroupDescriptions().Count;
                if (level > 0)
                {
                    _collection = new GroupedItemsDataCollection(level, null, itemsSource, _listView);
                }
                else
                {
                    _collection = new BoundItemsDataCollection(itemsSource, null, _listView);
                }
            }

            // Order matters: listeners get Reset as changing while the old items are still in
            // place, then the new cache is installed and subscribed, and only then is Reset raised
            // as changed.
            OnCollectionChanging(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
            _items = new C1CacheDataCollection<ListViewItem>(_collection);
            SetSource(_items);
            SubscribeEvents();

            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }

        /// <summary>
        /// Adds a data item to the ListViewItemsCollection
        /// </summary>
        /// <param name="item">The item being added</param>
        public void Add(object item)
        {
            // A ListViewItem is added as is; any other object is wrapped and marked generated so
            // GetActualItem returns the object itself.
            if (item is ListViewItem existingItem)
            {
                base.Add(existingItem);
            }
            else
            {
                var listViewItem = new ListViewItem()
                {
                    Content = item,
                    IsGenerated = true
                };

                base.Add(listViewItem);
            }
        }

        internal int IndexOfItem(object dataItem)
        {
            // Bound sources answer directly through their source's IndexOf. Other collections fall
            // back to the scan below.
            if (_collection is IIndexOfItem cache)
                return cache.GetIndexOfItem(dataItem);

            for (int i = 0; i < _collection.Count; i++)
            {
                // Compares by reference. When the item sought is null, an item with null Content
                // matches only if it is selected; otherwise the scan continues and may return -1.
                if (_collection[i].Content == dataItem)
                {
                    if (_collection[i].Content is not null || _collection[i].IsSelected)
                    {
                        return i;
                    }
                }
            }
            return -1;
        }

        protected override void Dispose(bool disposing)
        {
            // The base list is disposed first; event handlers are then removed and the inner
            // collection is disposed only when disposing is true.
            base.Dispose(disposing);

            if (disposing)
            {
                UnsubscribeEvents();

                if (_collection is System.IDisposable d)
                {
                    d.Dispose();
                }
                _items = null;
            }
        }
    }
}
