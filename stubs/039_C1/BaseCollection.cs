// Stand-in for the collection base classes of the C1.Schedule assembly (part 039) that no file of
// the part holds: BaseCollection<T>, BaseCollectionEventArgs<T>, BaseList<T> and
// C1ObservableCollection<T>. Written from their callers in 039 (the storages, the label, status,
// category, resource, contact and appointment collections and lists, the persisters).
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace C1.Schedule
{
	/// <summary>
	/// A collection of schedule objects that can be looked up by Id or Index and that reports
	/// added, changed and removed items to its storage.
	/// </summary>
	public class BaseCollection<T> : Collection<T> where T : BasePersistableObject
	{
		private readonly object _owner;
		private int _updateCount;

		internal BaseCollection(object owner)
		{
			_owner = owner;
		}

		/// <summary>
		/// The object that owns the collection (its storage), or null.
		/// </summary>
		internal object OwnerInternal
		{
			get { return _owner; }
		}

		/// <summary>
		/// Occurs when an item is added to the collection.
		/// </summary>
		public event EventHandler<BaseCollectionEventArgs<T>> ItemAdded;

		/// <summary>
		/// Occurs when an item of the collection is changed.
		/// </summary>
		public event EventHandler<BaseCollectionEventArgs<T>> ItemChanged;

		/// <summary>
		/// Occurs when an item is removed from the collection.
		/// </summary>
		public event EventHandler<BaseCollectionEventArgs<T>> ItemRemoved;

		/// <summary>
		/// Gets the item with the specified Id, or null when there is none.
		/// </summary>
		public T this[Guid id]
		{
			get
			{
				foreach (T item in Items)
					if (item.Id == id)
						return item;
				return null;
			}
		}

		/// <summary>
		/// Returns whether the collection holds an item with the specified Id.
		/// </summary>
		public bool Contains(Guid id)
		{
			return this[id] != null;
		}

		/// <summary>
		/// Returns whether the collection holds an item with the specified Index.
		/// </summary>
		public bool Contains(int index)
		{
			return GetItem(index) != null;
		}

		/// <summary>
		/// Gets the item with the specified Index, or null when there is none.
		/// </summary>
		public T GetItem(int index)
		{
			foreach (T item in Items)
				if (item.Index == index)
					return item;
			return null;
		}

		/// <summary>
		/// Adds an array of items to the collection.
		/// </summary>
		public virtual void AddRange(T[] items)
		{
			foreach (T item in items)
				Add(item);
		}

		/// <summary>
		/// Suspends the item notifications until the matching <see cref="EndUpdate"/>.
		/// </summary>
		public void BeginUpdate()
		{
			_updateCount++;
		}

		/// <summary>
		/// Resumes the item notifications suspended by <see cref="BeginUpdate"/>.
		/// </summary>
		public void EndUpdate()
		{
			if (_updateCount > 0)
				_updateCount--;
		}

		internal void OnItemChanged(object sender, BaseCollectionEventArgs<T> e)
		{
			if (_updateCount == 0 && ItemChanged != null)
				ItemChanged(sender, e);
		}

		protected override void InsertItem(int index, T item)
		{
			base.InsertItem(index, item);
			((INotifyPropertyChanged)item).PropertyChanged += OnItemPropertyChanged;
			if (_updateCount == 0 && ItemAdded != null)
				ItemAdded(this, new BaseCollectionEventArgs<T>(item));
		}

		protected override void RemoveItem(int index)
		{
			T item = Items[index];
			((INotifyPropertyChanged)item).PropertyChanged -= OnItemPropertyChanged;
			base.RemoveItem(index);
			if (_updateCount == 0 && ItemRemoved != null)
				ItemRemoved(this, new BaseCollectionEventArgs<T>(item));
		}

		protected override void SetItem(int index, T item)
		{
			T old = Items[index];
			((INotifyPropertyChanged)old).PropertyChanged -= OnItemPropertyChanged;
			base.SetItem(index, item);
			((INotifyPropertyChanged)item).PropertyChanged += OnItemPropertyChanged;
			if (_updateCount == 0)
			{
				if (ItemRemoved != null)
					ItemRemoved(this, new BaseCollectionEventArgs<T>(old));
				if (ItemAdded != null)
					ItemAdded(this, new BaseCollectionEventArgs<T>(item));
			}
		}

		protected override void ClearItems()
		{
			while (Items.Count > 0)
				RemoveItem(Items.Count - 1);
		}

		private void OnItemPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// An appointment change also moves the appointment in the day collection; the
			// appointment collection raises ItemChanged itself.
			AppointmentCollection appointments = this as AppointmentCollection;
			if (appointments != null)
				appointments.OnAppointmentChanged(this, new AppointmentEventArgs((Appointment)sender));
			else
				OnItemChanged(this, new BaseCollectionEventArgs<T>((T)sender));
		}
	}

	/// <summary>
	/// Provides data for the item events of a <see cref="BaseCollection{T}"/>.
	/// </summary>
	public class BaseCollectionEventArgs<T> : EventArgs
	{
		private readonly T _item;

		public BaseCollectionEventArgs(T item)
		{
			_item = item;
		}

		/// <summary>
		/// Gets the item concerned.
		/// </summary>
		public T Item
		{
			get { return _item; }
		}
	}

	/// <summary>
	/// A list of objects taken from an owning <see cref="BaseCollection{T}"/>.
	/// </summary>
	public class BaseList<T> : Collection<T> where T : BasePersistableObject
	{
		private readonly BaseCollection<T> _owner;

		public BaseList(BaseCollection<T> owner)
		{
			_owner = owner;
		}

		/// <summary>
		/// Copies the items and the owner of another list.
		/// </summary>
		public BaseList(BaseList<T> list)
		{
			_owner = list.Owner;
			foreach (T item in list)
				Add(item);
		}

		/// <summary>
		/// Gets the collection the list items belong to.
		/// </summary>
		public BaseCollection<T> Owner
		{
			get { return _owner; }
		}
	}

	/// <summary>
	/// An observable collection whose item operations derived classes can override.
	/// </summary>
	public class C1ObservableCollection<T> : ObservableCollection<T>
	{
	}
}
