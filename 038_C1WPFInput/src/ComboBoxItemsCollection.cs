/*
 * Exposes a C1ComboBox's items as a list of ComboBoxItem. BuildItems chooses the backing pipeline:
 * an empty observable list when there is no items source, otherwise a grouped or flat virtual
 * collection, depending on the source's group descriptions. That pipeline is wrapped in a filter
 * collection and then a cache, and the cache becomes this list's source. Changing notifications
 * from the cache are forwarded through the internal CollectionChanging event, and a rebuild
 * surrounds the swap with Reset events. Add wraps plain objects in generated ComboBoxItems and
 * gives every added item this combo as Owner.
 */
using System.Linq;
using System.Threading.Tasks;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Collections.Specialized;
using C1.Collections;
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq.Expressions;
using C1.WPF.Core;
using C1.DataCollection;
using C1.WPF.ListView;

namespace C1.WPF.Input
{
    /// <summary>
    /// Represents a collection of <see cref="ComboBoxItem"/> objects.
    /// </summary>
    public class ComboBoxItemsCollection : C1DataCollectionList<ComboBoxItem>, IList
	{
		private C1ComboBox _comboBox;

		/// <summary>
		/// _items is the cache used as this list's source. _collection is the filter collection
		/// beneath it, which DataCollection returns and the index lookups search.
		/// </summary>
		C1CacheDataCollection<ComboBoxItem> _items;
		IDataCollection<ComboBoxItem> _collection;
		private IDataCollection<object> _itemsSource;


		/// <summary>
		/// Initializes a new instance of the <see cref="ComboBoxItemsCollection"/> class.
		/// </summary>
		public ComboBoxItemsCollection(C1ComboBox comboBox) : base((IDataCollection<ComboBoxItem>)null)
		{
			// Passing raiseReset as false means construction raises no Reset events.
			_comboBox = comboBox;			
			this.BuildItems(null, false);
		}

		private void SubscribeEvents()
		{
			_items.CollectionChanging += OnItemsCollectionChanging;
		}

		private void UnsubscribeEvents()
		{
			if (_items != null)
			{
				_items.CollectionChanging -= OnItemsCollectionChanging;
			}
		}

		/// <summary>
		/// Relays the cache's changing notifications, so listeners of CollectionChanging receive
		/// them with this collection as sender.
		/// </summary>
		private void OnItemsCollectionChanging(object sender, NotifyCollectionChangedEventArgs e)
		{
			OnCollectionChanging(e);
		}

		/// <summary>
		/// Gets a collection to which current collection delegates all operations.
		/// </summary>
		protected override IDataCollection<ComboBoxItem> DataCollection
		{
			get
			{
				return _collection;
			}
		}

		internal event NotifyCollectionChangedEventHandler CollectionChanging;

		void OnCollectionChanging(NotifyCollectionChangedEventArgs e)
		{
			CollectionChanging?.Invoke(this, e);
		}

		internal void BuildItems(IDataCollection<object> itemsSource, bool raiseReset = true)
		{
			// Detaches from the old cache before replacing it, so its notifications stop reaching
			// this collection's listeners.
			UnsubscribeEvents();
			_itemsSource = itemsSource;
			if (itemsSource == null)
			{
				_collection = new C1FilterDataCollection<ComboBoxItem>(new ObservableCollection<ComboBoxItem>()) { RunSynchronously = true};			
			}
			else
			{
				// The number of group descriptions sets the nesting depth. For example, two
				// descriptions give a two-level grouped collection with header rows at both
				// levels.
				var level = itemsSource.GetGroupDescriptions().Count;
				if (level > 0)
				{
					_collection = new C1FilterDataCollection<ComboBoxItem>(new ComboBoxGroupedItemsDataCollection(level, null, itemsSource, _comboBox)) { RunSynchronously = true};
				}
				else
				{
					_collection = new C1FilterDataCollection<ComboBoxItem>(new ComboBoxBoundItemsDataCollecction(itemsSource, null, _comboBox)) { RunSynchronously = true};
				}
			}

			// Reset is raised as a changing notification before the new cache is installed and as
			// a changed notification after it, so listeners see the old contents first and then
			// the new.
			if (raiseReset)
			{
				this.OnCollectionChanging(
					new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
			}

			_items = new C1CacheDataCollection<ComboBoxItem>(_collection);
			this.SetSource(_items);
			SubscribeEvents();

			if (raiseReset)
			{
				OnCollectionChanged(
					new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
			}
		}

		
		/// <summary>
		/// IList.Add reports the position by calling IndexOf after the add.
		/// </summary>
		int IList.Add(object value)
		{
			this.Add(value);
			return this.IndexOf(value);
		}

		/// <summary>
		/// Adds an item to the ComboBox.
		/// </summary>
		/// <param name="item">The item to add to the ComboBox</param>
		public void Add(object item)
		{
			if (item is ComboBoxItem comboBoxItem)
			{
				// IsSelected is read before base.Add and assigned again afterwards, so a selection
				// set on the item beforehand is reapplied once it has an owner and is in the
				// collection.
				var isSelected = comboBoxItem.IsSelected;
				comboBoxItem.Owner = _comboBox;
				base.Add(comboBoxItem);
				if (isSelected)
				{
					comboBoxItem.IsSelected = isSelected;
				}
			}
			else
			{
				// Plain objects become generated ComboBoxItems that hold the object as Content.
				var comboboxItem = new ComboBoxItem()
				{
					Content = item,
					IsGenerated = true,
					Owner = _comboBox,
				};
				base.Add(comboboxItem);
			}
		}

	

		/// <summary>
		/// Uses the backing collection's own index lookup when it has one. Otherwise it compares
		/// each item's Content with object.Equals, returning -1 when nothing matches.
		/// </summary>
		internal int GetIndexOfItemContent(object dataItem)
		{
			if (_collection is IIndexOfItem c)
			{
				return c.GetIndexOfItem(dataItem);
			}

			for (int viewIndex = 0; viewIndex < _collection.Count; viewIndex++)
			{
				if (object.Equals(_collection[viewIndex].Content, dataItem))
				{
					return viewIndex;
				}
			}

			return -1;
		}

		/// <summary>
		/// Searches only the items already loaded in the data collection. Any exception during the
		/// search also yields -1.
		/// </summary>
		internal int GetIndexOfItem(Func<ComboBoxItem, bool> predicate)
		{
			try
			{
				return
					this.DataCollection.GetLoadedItems()
						.FirstOrDefault(item => predicate(item.Item))
						?.Index ?? -1;
			}
			catch
			{
				return -1;
			}
		}

		/// <summary>
		/// Disposes the items in the collection.
		/// </summary>
		/// <param name="disposing">Indicates whether dispose managed resources or not.</param>
		protected override void Dispose(bool disposing)
		{
			// Base disposal runs first; then this collection stops listening to the cache and
			// disposes the filter collection.
			base.Dispose(disposing);

			if (disposing)
			{
				UnsubscribeEvents();
				(_collection as IDisposable)?.Dispose();
				_items = null;
			}
		}

		internal async Task RemoveFilterAsync()
		{
		}

		internal async Task FilterAsync(string displayMemberPath, Condition condition, string text)
		{
		}


	}



}
