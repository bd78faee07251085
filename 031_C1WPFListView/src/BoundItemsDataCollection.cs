/*
 * Exposes a bound data source as a cached list of ListViewItem wrappers and keeps their data
 * indexes in step with changes to that source. The nested select collection builds each wrapper
 * lazily from a source index, marking it generated and linking it to its parent group and owning
 * list view. The outer cache handles source change events: before passing each event to the base
 * handler, it shifts the DataIndex of already cached wrappers so each still points at its own data
 * row. Index lookups by data item are sent through the select collection to the source's own
 * IndexOf.
 */
using C1.DataCollection;
using System;
using System.Collections.Specialized;

namespace C1.WPF.ListView
{
    /// <summary>
    /// Represents the data for bound collection of <see cref="ListViewItem"/>.
    /// </summary>
    internal class BoundItemsDataCollection : C1CacheDataCollection<ListViewItem>, IIndexOfItem, ISupportIndexing<ListViewItem>
    {
        #region Fields

        /// <summary>
        /// Represents a collection that selects items from the BoundItemsDataCollection based on the specified selector function.
        /// </summary>
        private class BoundItemsSelectDataCollection : C1SelectDataCollection<object, ListViewItem>, IIndexOfItem
        {
            private C1ListView _owner;
            public IDataCollection<object> DataCollection
            {
                get;
            }

            private ListViewGroupItem Parent
            {
                get;
                set;
            }

            /// <summary>
            /// Maps source position to a new wrapper whose Content is read from the source at that
            /// index; the reverse selector maps a wrapper back to its Content.
            /// </summary>
            public BoundItemsSelectDataCollection(IDataCollection<object> source, ListViewGroupItem parent, C1ListView owner) : base(source, (list, index) => new ListViewItem(source, index) { Parent = parent, IsGenerated = true, ListView = owner }, lvi => lvi.Content)
            {
                DataCollection = source;
                Parent = parent;
                _owner = owner;
            }

            /// <summary>
            /// Looks up the raw data item in the source, not the wrapper, so callers can find a row
            /// from the data object alone.
            /// </summary>
            public int GetIndexOfItem(object dataItem) => (Source as IDataCollection<object>).IndexOf(dataItem);
        }
        #endregion Fields

        #region Ctor
        public BoundItemsDataCollection(IDataCollection<object> source, ListViewGroupItem parent, C1ListView owner)
            : base(new BoundItemsSelectDataCollection(source, parent, owner))
        {
        }

        #endregion Ctor
        #region Dispose
        protected override void Dispose(bool disposing)
        {
            // The inner select collection is built by this class's constructor, so it is disposed
            // here along with the cache.
            if (Source is BoundItemsSelectDataCollection dd)
            {
                dd.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion Dispose

        #region Collection changing logic
        /// <summary>
        /// Shifts DataIndex on cached wrappers using the event's pre-change positions, then lets
        /// the base cache process the event itself.
        /// </summary>
        protected override void OnSourceCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    // Insert of 2 items at index 3: cached wrappers found from index 3 on (no
                    // upper bound given) get DataIndex + 2.
                    foreach (var item in GetCachedItems(e.NewStartingIndex, null))
                    {
                        item.Item.DataIndex += e.NewItems.Count;
                    }
                    break;
                case NotifyCollectionChangedAction.Remove:
                    // Removal of 2 items at index 3: wrappers from index 5 on (just past the
                    // removed block) get DataIndex - 2.
                    foreach (var item in GetCachedItems(e.OldStartingIndex + e.OldItems.Count, null))
                    {
                        item.Item.DataIndex -= e.OldItems.Count;
                    }
                    break;
                case NotifyCollectionChangedAction.Replace:
                    {
                        var dif = e.NewItems.Count - e.OldItems.Count;
                        // A replace with equal counts leaves every later row in place, so only a
                        // size change shifts the rows after the old block.
                        if (dif != 0)
                        {
                            foreach (var item in GetCachedItems(e.OldStartingIndex + e.OldItems.Count, null))
                            {
                                item.Item.DataIndex += dif;
                            }
                        }
                    }
                    break;
                case NotifyCollectionChangedAction.Move:
                    {
                        // Example: one item moved from 2 to 5 gives dif 3, so the moved wrapper
                        // goes from 2 to 5.
                        var dif = e.NewStartingIndex - e.OldStartingIndex;

                        foreach (var item in GetCachedItems(e.OldStartingIndex, e.OldStartingIndex + e.OldItems.Count - 1))
                        {
                            item.Item.DataIndex += dif;
                        }
                        // Rows between the two positions slide the other way by the moved count.
                        // Moving down (2 to 5, count 1): rows 3 to 5 get -1. Moving up (5 to 2):
                        // rows 2 to 4 get +1.
                        var isGoUp = dif > 0;

                        var indexFrom = isGoUp ? e.OldStartingIndex + e.OldItems.Count : e.NewStartingIndex;
                        var indexto = isGoUp ? e.NewStartingIndex + e.OldItems.Count - 1 : e.OldStartingIndex - 1;

                        foreach (var item in GetCachedItems(indexFrom, indexto))
                        {
                            item.Item.DataIndex += isGoUp ? -e.OldItems.Count : e.OldItems.Count;
                        }
                    }
                    break;
            }
            base.OnSourceCollectionChanged(sender, e);
        }

        #endregion
        /// <summary>
        /// Lets ListViewItemsCollection.IndexOfItem resolve a data item to its position without
        /// scanning the wrappers.
        /// </summary>
        public int GetIndexOfItem(object dataItem)
        {
            return (Source as IIndexOfItem).GetIndexOfItem(dataItem);
        }
    }
}
