/*
 * Builds the virtual item lists behind a C1ComboBox's items source.
 * ComboBoxBoundItemsDataCollecction wraps a flat source: it creates a ComboBoxItem for each data
 * index on demand, caches it, and keeps cached items' DataIndex in step when the source changes.
 * ComboBoxGroupedItemsDataCollection flattens grouped data recursively. Each group yields a header
 * ComboBoxGroupItem, followed by either a nested grouped collection or, at the last level, a bound
 * collection of that group's items. Every created item gets Owner set to the combo and Parent set
 * to its enclosing group row, which is null at the top.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using C1.Collections;
using C1.DataCollection;
using C1.WPF.Core;
using C1.WPF.ListView;

namespace C1.WPF.Input
{
	internal class ComboBoxBoundItemsDataCollecction : C1CacheDataCollection<ComboBoxItem>, IIndexOfItem
	{


		/// <summary>
		/// Maps each source index to a ComboBoxItem. The indexer builds a fresh item on every call,
		/// so reuse comes from the outer cache collection.
		/// </summary>
		private class ComboBoxBoundItemsSelectDataCollection : C1SelectDataCollection<object, ComboBoxItem>, IIndexOfItem
		{


			C1ComboBox _owner;
			ComboBoxGroupItem Parent { get; set; }
			public ComboBoxBoundItemsSelectDataCollection(IDataCollection<object> source, ComboBoxGroupItem parent, C1ComboBox owner) : base(source, (index, item) => new ComboBoxItem(source, index) { Parent = parent, IsGenerated = true, Owner = owner })
			{
				Parent = parent;
				_owner = owner;
			}

			public override ComboBoxItem this[int index] => new ComboBoxItem(Source as IDataCollection<object>, index) { Parent = Parent, IsGenerated = true, Owner = _owner };

			/// <summary>
			/// Looks the data object up in this collection's source. For a group, the result is the
			/// position inside that group, not in the flattened list.
			/// </summary>
			public int GetIndexOfItem(object dataItem)
			{
				return (Source as IDataCollection<object>).IndexOf(dataItem);
			}
		}

		public ComboBoxBoundItemsDataCollecction(IDataCollection<object> source, ComboBoxGroupItem parent, C1ComboBox owner) : base(new ComboBoxBoundItemsSelectDataCollection(source, parent, owner))
		{

		}

	
		protected override void Dispose(bool disposing)
		{
			if (Source is ComboBoxBoundItemsDataCollecction coll)
			{
				coll.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Adjusts cached items before base.OnSourceCollectionChanged runs, so their DataIndex
		/// values already match the new source positions.
		/// </summary>
		protected override void OnSourceCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			switch (e.Action)
			{
				case NotifyCollectionChangedAction.Add:
					// Add: cached items from the insert point onward move up by the number added.
					// For example, adding 2 items at index 3 turns indexes 3, 4, 5 into 5, 6, 7.
					foreach (var item in this.GetCachedItems(startingIndex: e.NewStartingIndex))
					{
						item.Item.DataIndex += e.NewItems.Count;
					}
					break;
				case NotifyCollectionChangedAction.Remove:
					// Remove: only items after the removed range shift down. Items inside the
					// removed range are not adjusted here.
					foreach (var item in this.GetCachedItems(startingIndex: e.OldStartingIndex + e.OldItems.Count))
					{
						item.Item.DataIndex -= e.OldItems.Count;
					}
					break;
				case NotifyCollectionChangedAction.Replace:
					// Replace shifts later items only when the replacement changes the item count.
					var rdelta = e.NewItems.Count - e.OldItems.Count;
					if (rdelta != 0)
					{
						foreach (var item in this.GetCachedItems(startingIndex: e.OldStartingIndex + e.OldItems.Count))
						{
							item.Item.DataIndex += rdelta;
						}
					}

					break;
				case NotifyCollectionChangedAction.Move:
					// Move: the moved block shifts by mdelta, then the items it jumped over shift
					// the opposite way by the block size. Moving one item from 2 to 5 gives mdelta
					// 3 and rev true; the item becomes 5, and cached items 3..5 become 2..4.
					// Moving it back from 5 to 2 shifts items 2..4 up to 3..5.
					var mdelta = e.NewStartingIndex - e.OldStartingIndex;
					foreach (var item in this.GetCachedItems(startingIndex: e.OldStartingIndex, endingIndex: e.OldStartingIndex + e.OldItems.Count - 1))
					{
						item.Item.DataIndex += mdelta;
					}
					{
						var rev = mdelta > 0;
						var startingIndex = rev ? e.OldStartingIndex + e.OldItems.Count : e.NewStartingIndex;
						var endingIndex = rev ? e.NewStartingIndex + e.OldItems.Count - 1 : e.OldStartingIndex - 1;
						foreach (var item in GetCachedItems(startingIndex, endingIndex))
						{
							item.Item.DataIndex += rev ? -e.OldItems.Count : e.OldItems.Count;
						}
					}
					break;
			}
			base.OnSourceCollectionChanged(sender, e);
		}
		/// <summary>
		/// Delegates to the inner select collection, which searches the data source.
		/// </summary>
		public int GetIndexOfItem(object dataItem)
		{
			return (Source as IIndexOfItem).GetIndexOfItem(dataItem);
		}
	}

	/// <summary>
	/// One instance exists per grouping level. The level counts the group levels from this point
	/// down, so 1 means its groups contain data items directly.
	/// </summary>
	internal class ComboBoxGroupedItemsDataCollection : C1SelectManyDataCollection<object, ComboBoxItem>
	{
		public ComboBoxGroupedItemsDataCollection(int level, ComboBoxGroupItem parentRow, IDataCollection<object> groups, C1ComboBox owner) : base(groups, (source, index) => CreateGroupCollection(level, parentRow, groups, index, source[index], owner))
		{
		}

		/// <summary>
		/// Builds one group's slice: the header row first, then its contents. With two grouping
		/// levels, a top group row is followed by a nested grouped collection, and each of that
		/// collection's groups ends in a bound item collection.
		/// </summary>
		private static IReadOnlyList<ComboBoxItem> CreateGroupCollection(int level, ComboBoxGroupItem parentRow, IDataCollection<object> groups, int index, object item, C1ComboBox owner)
		{
			var group = item as IDataCollectionGroup<object, object>;
			var res = new C1SequenceDataCollection<ComboBoxItem>();
			var groupRow = new ComboBoxGroupItem(groups, index, group) { Parent = parentRow, Owner = owner };

			if (level == 1)
			{
				res.Collections.Add(new ComboBoxBoundItemsDataCollecction(group, groupRow, owner));
			}
			else
			{
				res.Collections.Add(new ComboBoxGroupedItemsDataCollection(level - 1, groupRow, group, owner));
			}

			// The header is inserted at 0 after the contents are added, so it comes first. Dispose
			// relies on this when it reads Collections[1] as the contents.
			res.Collections.Insert(0, new C1WrapDataCollection<ComboBoxItem>(new[] { groupRow }));
			return res;
		}

		/// <summary>
		/// Disposes each group's contents collection; the header wrapper at index 0 is not disposed
		/// here.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				foreach (var sy in this.InternalCollections)
				{
					var collection = ((C1SequenceDataCollection<ComboBoxItem>)(object)sy).Collections[1];
					if (collection is MultiSelectGroupedItemsDataCollection mg)
					{
						mg.Dispose();
					}
					if (collection is ComboBoxBoundItemsDataCollecction mm)
					{
						mm.Dispose();
					}
				}
			}
			base.Dispose(disposing);
		}
	}

}
