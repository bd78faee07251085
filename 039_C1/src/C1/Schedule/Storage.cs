/*
 * Keeps a typed collection of schedule objects in two-way sync with a bound data source.
 * BaseStorage is a binding source whose list changes arrive in OnListChanged, and its own
 * collection (Objects) raises add, change and remove events. Both paths feed ProcessChangeEvent,
 * which turns each change into the matching edit on the other side through the Mappings
 * collection. A LinkTracker records a link entry per item being synced, so the event a write
 * causes on the other side is absorbed instead of looping back, and ProcessSyncBatch replays
 * entries left Idle. A list Reset rebuilds Objects from scratch.
 */
using System;
using System.Collections;
using System.ComponentModel;
using C1.Schedule.Localization;
using LinkAction = LinkTracker.LinkAction;
using LinkMode = LinkTracker.LinkMode;
using LinkEntry = LinkTracker.LinkEntry;

namespace C1.Schedule
{
	/// <summary>
	/// Provides basic types for data retrieving from a source, and binds a self-defined mapping 
	/// collection to the retrieving data source.
	/// </summary>
	[ComplexBindingProperties("DataSource", "DataMember")]
	public class BaseStorage<T, TMappingCollection> : C1BindingSource, ISite 
		where T : BasePersistableObject, new() 
		where TMappingCollection : MappingCollectionBase<T>, new()
	{
		#region Private fields
		private TMappingCollection _mappings;
		BaseCollection<T> _objects;
		[NonSerialized]
		private readonly StorageComponent _scheduleStorage;
		[NonSerialized]
		private readonly LinkTracker _syncBatch = new LinkTracker();
		private readonly ListRowSynchronizer _itemsMap = new ListRowSynchronizer();
		#endregion

		#region Constructor
		/// <summary>
		/// Creates a storage object.
		/// </summary>
		/// <param name="scheduleStorage">ScheduleStorage object which owns this storage.</param>
		protected internal BaseStorage(StorageComponent scheduleStorage)
		{
			_scheduleStorage = scheduleStorage;
            // The mapping collection gets this storage as its site, so it sees the owner's
            // container and design mode through the ISite members below.
            _mappings = new TMappingCollection {Site = this};
		}
		#endregion

		/// <summary>
		/// Reloads the data from the data source.
		/// </summary>
		public void RefreshData()
		{
			// IList and IListSource sources are refreshed by a reset in place. Other sources are
			// detached and reattached, with DataMember captured first and written back last so the
			// rebind keeps the same member.
			if (DataSource is IList || DataSource is IListSource)
				ResetBindings(true);
			else
			{
				string member = DataMember;
				object dataSource = DataSource;
				DataSource = null;
				DataSource = dataSource;
				DataMember = member;
			}
		}

		/// <summary>
		/// Indicates whether the storage is in the bound mode or not.
		/// </summary>
		[Browsable(false)]
		public bool BoundMode
		{
			get
			{
				// Any non-null DataSource counts as bound. The owning schedule storage's Clear
				// skips bound storages, and Mappings are serialized only in this mode.
				return (DataSource != null);
			}
		}

		#region Data

		/// <summary>
		/// Gets or sets the Mappings collection.
		/// </summary>
		[ParenthesizePropertyName(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Browsable(false)]
		[C1Category("Data")]
		[C1Description("Storage.Mappings", "The collection of mappings.")]
		public TMappingCollection Mappings
		{
			get 
			{ 
				return _mappings; 
			}
			set
			{
				_mappings = value;
				if (_mappings != null)
				{
					// The Id and Index entries are looked up by name in the newly assigned
					// collection and cached on it; DataKeyNamesInternal reads their names back.
					Mappings.IdMapping = _mappings["Id"];
					Mappings.IndexMapping = _mappings["Index"];
				}
				else
				{
					// A null collection holds no Id and Index mappings, so there is nothing to clear.
					if (Mappings != null)
					{
						Mappings.IdMapping = null;
						Mappings.IndexMapping = null;
					}
				}
			}
		}
		#endregion

		/// <summary>
		/// Indicates whether the property should be serialized.
		/// </summary>
		/// <returns>True if the property should be serialized, otherwise False.</returns>
		protected internal bool ShouldSerializeMappings()
		{
			return this.BoundMode;
		}

		#region Internal properties
		/// <summary>
		/// Gets a <see cref="StorageComponent"/> object which owns this storage.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public StorageComponent ScheduleStorage
		{
			get { return _scheduleStorage;  }
		}

		internal protected BaseCollection<T> Objects
		{
			get
			{
				return _objects;
			}
			set
			{
				if (_objects != null && value == null)
				{
					_objects.ItemAdded -= _objects_ItemAdded;
					_objects.ItemChanged -= _objects_ItemChanged;
					_objects.ItemRemoved -= _objects_ItemRemoved;
				}
				_objects = value;
				if (_objects != null)
				{
					// These subscriptions route collection-side adds, changes and removals into
					// ProcessChangeEvent.
					_objects.ItemAdded += _objects_ItemAdded;
					_objects.ItemChanged += _objects_ItemChanged;
					_objects.ItemRemoved += _objects_ItemRemoved;
				}
			}
		}
		#endregion

		#region Events handling
		void _objects_ItemRemoved(object sender, BaseCollectionEventArgs<T> e)
		{
			// Collection events are forwarded only while the tracker is Active. The handlers pair
			// added with Delete, changed with Move and removed with Update, and ProcessChangeEvent
			// and GetSyncEventAction treat those kinds with these meanings.
			if (SyncBatch.Mode == LinkMode.Active)
				ProcessChangeEvent(true, e.Item, e.Item.BaseSourceItemMap, LinkAction.Update);
		}

		void _objects_ItemChanged(object sender, BaseCollectionEventArgs<T> e)
		{
			// A change made while the item is still in an edit is not pushed.
			if (SyncBatch.Mode == LinkMode.Active && !((BasePersistableObject)e.Item).IsEdit)
				ProcessChangeEvent(true, e.Item, e.Item.BaseSourceItemMap, LinkAction.Move);
		}

		void _objects_ItemAdded(object sender, BaseCollectionEventArgs<T> e)
		{
			if (SyncBatch.Mode == LinkMode.Active)
				ProcessChangeEvent(true, e.Item, e.Item.BaseSourceItemMap, LinkAction.Delete);
		}
		#endregion

		#region ISite members
		[Browsable(false)]
		IComponent ISite.Component
		{
			// The storage acts as its own site on behalf of the owning schedule storage, so
			// component, container and design mode all come from that owner.
			get { return _scheduleStorage; }
		}

        IContainer ISite.Container
		{
			get { return _scheduleStorage.Container; }
		}

		bool ISite.DesignMode
		{
            get { return _scheduleStorage.DesignMode; }
		}

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        string ISite.Name
		{
			get { return null; }
            set { }
		}
		#endregion

		#region IService members
        object IServiceProvider.GetService(Type serviceType)
		{
			// No services are provided; every lookup returns null.
			return null;
		}
		#endregion

		#region Internal methods
		void ReFillObjects()
		{
            // The rebuild runs only at run time and after initialization has completed; otherwise
            // Objects keeps its current content.
            if (!DesignMode && ((ISupportInitializeNotification)this).IsInitialized)
            {
                Objects.BeginUpdate();
                Objects.Clear();

                _mappings.ClearDescriptors();

                // Each list position gets a fresh item, linked to that position's row before its
                // values are read, so Objects ends with one item per source row in list order.
                for (int i = 0; i < List.Count; i++)
                {
                    object sourceItem = List[i];
                    ItemRow mapRow = ItemsMap.GetRowAt(i);
                    T collectionItem = _mappings.NewItem();

                    SetCollectionItemBaseItem(collectionItem, sourceItem, mapRow);

                    _mappings.ReadObject(collectionItem, sourceItem, true);

                    Objects.Add(collectionItem);
                }

                Objects.EndUpdate();
            }
		}

		protected override void OnListChanged(ListChangedEventArgs e)
		{
			// Each kind of list change first updates ItemsMap so row positions match the list,
			// then is forwarded with the row's linked collection item.
			switch (e.ListChangedType)
			{
				case ListChangedType.ItemAdded:
					bool isNew;
					// A new row is forwarded as Insert, which neither switch in ProcessChangeEvent
					// acts on, so only its entry is cleared. Any other added row is forwarded as
					// Delete, which creates a collection item when the row has none.
					ItemRow mapRow = ItemsMap.ApplyListChangeTracked(e, List, out isNew);
					if (mapRow != null)
						ProcessChangeEvent(false, (T)mapRow.ItemObject, mapRow, isNew ? LinkAction.Insert : LinkAction.Delete);
					break;
				case ListChangedType.ItemChanged:
					mapRow = ItemsMap.ApplyListChange(e, List);
					if (mapRow != null)
						ProcessChangeEvent(false, (T)mapRow.ItemObject, mapRow, LinkAction.Move);
					break;
				case ListChangedType.Reset:
                    ItemsMap.SyncRows(List);
					// A reset carries no single row, so None triggers the full rebuild in
					// ProcessChangeEvent.
					ProcessChangeEvent(false, default(T), null, LinkAction.None);
					break;
				case ListChangedType.ItemDeleted:
					mapRow = ItemsMap.ApplyListChange(e, List);
					if (mapRow != null)
						ProcessChangeEvent(false, (T)mapRow.ItemObject, mapRow, LinkAction.Update);
					break;
				case ListChangedType.ItemMoved:
					// A move only updates row positions and is not forwarded to Objects.
					ItemsMap.ApplyListChange(e, List);
					break;

			}
			// Base listeners are notified after the mapped collection has been updated for this
			// change, unless the change was held in an open batch.
			base.OnListChanged(e);
		}

        /// <param name="value">An object.</param>
		public override void Remove(object value)
		{
			base.Remove(value);
		}

		/// <summary>
		/// Gets the Data key property names.
		/// </summary>
		protected internal override string[] DataKeyNamesInternal
		{
			get
			{
				// The Id mapping's name wins over the Index mapping's. For example, with no Id
				// name and Index mapped to RowIndex the result is { "RowIndex" }; with neither
				// mapped it is empty.
				if (!string.IsNullOrEmpty(Mappings.IdMapping.MappingName))
					return new[] { Mappings.IdMapping.MappingName };
				if (!string.IsNullOrEmpty(Mappings.IndexMapping.MappingName))
					return new[] { Mappings.IndexMapping.MappingName };

				return Array.Empty<string>();
			}
            set
            {
            }
		}
		#endregion

		#region Events
		/// <summary>
		/// Fires when data source object is synchronized.
		/// </summary>
		public event DataSourceItemSynchronizedEventHandler DataSourceItemSynchronized;

		/// <summary>
		/// Raises <see cref="DataSourceItemSynchronized"/> event.
		/// </summary>
		/// <param name="e">Contains event data.</param>
		protected virtual void OnDataSourceItemSynchronized(ItemSynchronizedEventArgs e)
		{
			if (DataSourceItemSynchronized != null)
				DataSourceItemSynchronized.Invoke(this, e);
		}
		#endregion

		#region Internal helpers
		private LinkTracker SyncBatch
		{
			get 
			{ 
				// One tracker per storage holds a link entry for each item whose sync is in
				// progress or queued.
				return _syncBatch; 
			}
		}

		private ListRowSynchronizer ItemsMap
		{
			get
			{
				// Maps list positions to ItemRow entries that link source rows to collection
				// items.
				return _itemsMap;
			}
		}

		private void ProcessChangeEvent(bool initiatorIsCollection, T collectionItem, ItemRow mapRow, LinkAction action)
		{
			// None comes only from a list reset. The tracker is emptied, and the rebuild runs
			// inside a batch, so change events it raises can only be recorded, not acted on. Idle
			// entries are replayed once EndUpdate returns true.
			if (action == LinkAction.None)
			{
				SyncBatch.Reset();

				SyncBatch.BeginUpdate();
				SyncBatch.SetModeB();
				ReFillObjects();
				SyncBatch.SetModeC();

				if (SyncBatch.EndUpdate())
					ProcessSyncBatch();

				return;
			}

			object sourceItem = null;
			if (initiatorIsCollection)
			{
				// From the collection side, an item rejected by IsSynchronizable is ignored, and a
				// change or removal whose item has no source row has nothing to write to.
				if (collectionItem == null || !IsSynchronizable(collectionItem))
					return;
				sourceItem = GetSourceItem(collectionItem.BaseSourceItemMap);
				if (action == LinkAction.Move || action == LinkAction.Update)
					if (sourceItem == null)
						return;

				if (action == LinkAction.Move && !Objects.Contains(collectionItem))
					return;
			}
			else
			{
				// From the source side the row must be mapped. Its linked item may still be null,
				// and the Delete branch below relies on that to create one.
				if (mapRow == null)
					return;
				sourceItem = GetSourceItem(mapRow);
				collectionItem = (T)mapRow.ItemObject;
			}

			// An existing entry means this item is mid-sync or queued. AddReverseLink creates
			// collection-side entries, and Reversed is compared with initiatorIsCollection. On the
			// same side, an Active or Idle entry lets this call act, while a Pending one turns
			// Idle so it is replayed after the current pass. On the opposite side, an Active entry
			// is taken over, while a Pending or Idle one only absorbs the action, so the echo of a
			// write does not loop back.
			LinkEntry syncItem = initiatorIsCollection ? SyncBatch.FindLinkByItem(collectionItem) : SyncBatch.FindLinkByRow(mapRow);
			bool firstSync = false;
			if (syncItem != null)
			{
				if (syncItem.Reversed == initiatorIsCollection)
				{
					switch (syncItem.Mode)
					{
						case LinkMode.Active:
							firstSync = true;
							syncItem.Mode = LinkMode.Idle;
							break;
						case LinkMode.Pending:
							syncItem.Mode = LinkMode.Idle;
							break;
						case LinkMode.Idle:
							firstSync = true;
							break;
						default:
							break;
					}
				}
				else if (syncItem.Mode == LinkMode.Active)
				{
					firstSync = true;
					syncItem.Mode = LinkMode.Idle;
					syncItem.Reversed = initiatorIsCollection;
				}

				// Kinds merge through GetComposedAction; for example, Delete then Move stays
				// Delete, so an item added and then edited in one batch is synced as one add.
				syncItem.Kind = GetComposedAction(syncItem.Kind, action);
			}
			else
			{
				syncItem = initiatorIsCollection
					? SyncBatch.AddReverseLink(action, (BasePersistableObject)collectionItem, mapRow)
					: SyncBatch.AddLink(action, mapRow, (BasePersistableObject)collectionItem);
				firstSync = true;
			}

			// Work is done only outside a batch and only by the call that owns the entry. Pending
			// marks the entry as being applied, so a same-side event arriving meanwhile requeues
			// it.
			if (!SyncBatch.IsUpdating & firstSync)
			{
				syncItem.Mode = LinkMode.Pending;
				if (initiatorIsCollection)
				{
					switch (syncItem.Kind)
					{
						case LinkAction.Delete:
							// Pushing an add needs an unlinked item and a list that allows new
							// rows. AddNew raises list events while the batch is open, so those
							// are only recorded. The item is linked to the new row before values
							// are written, and recorded entries are replayed after EndUpdate.
							if (AllowNew && sourceItem == null)
							{
								SyncBatch.BeginUpdate();
								try
								{
									sourceItem = AddNew();
									SetCollectionItemBaseItem(collectionItem, sourceItem, null);
									// When the new row is mapped, the tracker's entry for this
									// item is re-pointed at that row.
									if (sourceItem != null && SyncBatch.Mode == LinkMode.Active && collectionItem.BaseSourceItemMap != null)
										SyncBatch.ReplaceItemLink(collectionItem, collectionItem.BaseSourceItemMap);
									if (AllowNew)
										_mappings.WriteObject(collectionItem, sourceItem);
									FinishAddNew();
								}
								finally
								{
									if (SyncBatch.EndUpdate())
										ProcessSyncBatch();
								}
							}
							break;
						case LinkAction.Move:
							if (AllowEdit)
							{
								// Mapped values are written between BeginEdit and EndEdit on the
								// source row, and the finally block closes the edit even if
								// writing throws.
								BeginEdit(sourceItem);
								try
								{
									_mappings.WriteObject(collectionItem, sourceItem);
								}
								finally
								{
									EndEdit(sourceItem);
								}
							}
							break;
						case LinkAction.Update:
							if (AllowRemove && sourceItem != null)
							{
								// The item's row link is cleared before its source row is removed.
								SetCollectionItemBaseItem(collectionItem, null, null);
								Remove(sourceItem);
							}
							break;
					}
				}
				else
				{
					switch (syncItem.Kind)
					{
						case LinkAction.Delete:
							// A source add creates an item only for a row that has none.
							// syncItem.Item is set before Objects.Add, so the ItemAdded event
							// raised by Add can find this Pending entry from the opposite side and
							// only merge into it.
							if (collectionItem == null)
							{
								T newCollectionItem = _mappings.NewItem();
								SetCollectionItemBaseItem(newCollectionItem, sourceItem, mapRow);
								syncItem.Item = newCollectionItem;

								_mappings.ReadObject(newCollectionItem, sourceItem, false);

								Objects.Add(newCollectionItem);
							}
							break;
						case LinkAction.Move:
							// A source change is applied only while the row and the item are both
							// still present, and CommitItemChanges runs only when ReadObject
							// returns true.
							if (collectionItem != null && Contains(sourceItem)
								&& Objects.Contains(collectionItem)
								&& _mappings.ReadObject(collectionItem, sourceItem, true))
								CommitItemChanges(collectionItem);
							break;
						case LinkAction.Update:
							if (collectionItem != null)
							{
								int i = Objects.IndexOf(collectionItem);
								if (i >= 0)
									Objects.RemoveAt(i);
							}
							break;
					}
				}

				// An entry still Pending was not requeued, so it is closed: set back to Active and
				// removed. Only collection-side syncs that have a source row raise
				// DataSourceItemSynchronized.
				if (syncItem.Mode == LinkMode.Pending)
				{
					syncItem.Mode = LinkMode.Active;
					SyncBatch.RemoveLink(syncItem);

					if (syncItem.Reversed && sourceItem != null)
					{
						SynchronizationActionEnum? syncAction = GetSyncEventAction(syncItem.Kind);
						if (syncAction.HasValue)
							OnDataSourceItemSynchronized(new ItemSynchronizedEventArgs(this, syncItem.Item, sourceItem, syncAction.Value));
					}
				}
			}
		}

		private void ProcessSyncBatch()
		{
			// Idle entries are replayed one at a time, and the scan restarts after each because
			// processing can remove entries and shift indexes. The loop stops when a full pass
			// finds none or a batch opens.
			bool processed = true;
			while (processed && !SyncBatch.IsUpdating)
			{
				processed = false;
				for (int i = 0; i < SyncBatch.LinkCount && !SyncBatch.IsUpdating && !processed; i++)
				{
					LinkEntry syncItem = SyncBatch.GetLinkAt(i);
					if (syncItem.Mode == LinkMode.Idle)
					{
						ProcessChangeEvent(syncItem.Reversed, (T) syncItem.Item, syncItem.Row, syncItem.Kind);
						processed = true;
					}
				}
			}
		}

		private static LinkAction GetComposedAction(LinkAction currentAction, LinkAction newAction)
		{
			// Examples: Move then Update gives Update; Update then Delete gives Delete; Delete
			// then Update gives Update; Move then Delete stays Move. A kind with no case, such as
			// Insert, keeps the current action.
			LinkAction action = currentAction;

			// None on either side leaves the other action unchanged. After that, a remove always
			// wins, a change keeps the earlier action, and a remove followed by an add becomes an
			// add.
			if (currentAction == LinkAction.None)
				return newAction;
			if (newAction == LinkAction.None)
				return currentAction;

			switch (newAction)
			{
				case LinkAction.Update:
					action = LinkAction.Update;
					break;
				case LinkAction.Move:
					action = currentAction;
					break;
				case LinkAction.Delete:
					if (currentAction == LinkAction.Update)
						action = LinkAction.Delete;
					else
						action = currentAction;
					break;
			}

			return action;
		}

		private void SetCollectionItemBaseItem(BasePersistableObject collectionItem, object sourceItem, ItemRow mapRow)
		{
			// When only the source object is known, its row is found by list index; an object not
			// in the list leaves the row null.
			if (mapRow == null && sourceItem != null)
			{
				int index = IndexOf(sourceItem);
				if (index >= 0)
				{
					mapRow = ItemsMap.GetRowAt(index);
				}
			}

			// The link is set both ways, item to row and row to item. Passing nulls clears the
			// item's link and leaves any row untouched.
			if (collectionItem != null)
			{
				collectionItem.SetBaseSourceItemMap(mapRow);
			}

			if (mapRow != null)
			{
				mapRow.ItemObject = collectionItem;
			}
		}

		private object GetSourceItem(ItemRow mapRow)
		{
			if (mapRow == null)
				return null;

			// Position is checked against the current list; for example, Position 5 with
			// List.Count 5 gives null rather than an exception.
			int index = mapRow.Position;
			if (index < 0 || index >= List.Count)
				return null;

			return List[index];
		}

		private static SynchronizationActionEnum? GetSyncEventAction(LinkAction action)
		{
			SynchronizationActionEnum? syncAction = null;

			// Uses the same pairing as the event handlers: Delete is reported as Added, Update as
			// Deleted and Move as Changed. Any other kind, such as Insert, raises no event.
			switch (action)
			{
				case LinkAction.Delete:
					syncAction = SynchronizationActionEnum.Added;
					break;
				case LinkAction.Update:
					syncAction = SynchronizationActionEnum.Deleted;
					break;
				case LinkAction.Move:
					syncAction = SynchronizationActionEnum.Changed;
					break;
			}

			return syncAction;
		}

		/// <summary>
		/// Returns a value indicating whether a source object is in synchronization.
		/// </summary>
		/// <param name="collectionItem">A collection item.</param>
		protected virtual bool IsSynchronizable(BasePersistableObject collectionItem)
		{
			// A subclass can return false to keep an item's collection-side changes out of the
			// data source.
			return collectionItem != null;
		}
		#endregion

		protected virtual void CommitItemChanges(T item)
		{
		}
	}

	/// <summary>
	/// Provides data for DataSourceItemSynchronized event.
	/// </summary>
	public class ItemSynchronizedEventArgs : EventArgs
	{
		/// <summary>
		/// All four values are captured at construction and are read-only afterward.
		/// </summary>
		private readonly object _dataSourceItem;
		private readonly SynchronizationActionEnum _action;
		private readonly C1BindingSource _storage;
		private readonly BasePersistableObject _collectionItem;

		/// <summary>
		/// Create a ItemSynchronizedEventArgs object.
		/// </summary>
		public ItemSynchronizedEventArgs(C1BindingSource storage, BasePersistableObject collectionItem, object dataSourceItem, SynchronizationActionEnum action)
		{
			_storage = storage;
			_collectionItem = collectionItem;
			_dataSourceItem = dataSourceItem;
			_action = action;
		}

		/// <summary>
		/// Gets the storage object which fires synchronizing.
		/// </summary>
		public C1BindingSource Storage
		{
			get { return _storage; }
		}

		/// <summary>
		/// Gets the synchronized object from data source.
		/// </summary>
		public object DataSourceItem
		{
			get { return _dataSourceItem; }
		}

		/// <summary>
		/// Gets the object from collection which is being synchronized.
		/// </summary>
		public BasePersistableObject CollectionItem
		{
			get { return _collectionItem; }
		}

		/// <summary>
		/// Gets an action.
		/// </summary>
		public SynchronizationActionEnum Action
		{
			get { return _action; }
		}
	}
}
