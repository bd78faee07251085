using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using C1.Document;
using C1.Document.Serialization;

namespace C1.Report {
	///<summary>
	///Represents a collection of report objects.
	///</summary>
	public abstract class ReportObjectCollection<TItem> : ICollection<TItem>, IList, IC1SerializableCollection where TItem : ReportObject {
		#region relaunch/undo support
		/// <summary>
		/// Removes every item without raising a change notice; callers that need one go through
		/// ClearAndNotify.
		/// </summary>
		internal abstract void ClearItems();

		/// <summary>
		/// Loading adds items through here, so a read never passes the name check or the change
		/// notice of AddAndNotify.
		/// </summary>
		internal virtual void AddSerialized(object a) {
			AddItem((TItem)a);
		}

		/// <summary>
		/// Without a parent report there is nobody to tell, so the change is dropped silently.
		/// </summary>
		internal void NotifyChanged() {
			// report changed
			var report = Report;
			if (report != null)
				report.OnReportDefinitionChanged();
		}

		/// <summary>
		/// The base collection is read-only; lists that accept edits override this and the two
		/// methods below, otherwise every edit throws.
		/// </summary>
		internal virtual void AddItem(TItem a) {
			throw new InvalidOperationException();
		}

		internal virtual void MoveItem(int a, int b) {
			throw new InvalidOperationException();
		}

		internal virtual void RemoveItemAt(int a) {
			throw new InvalidOperationException();
		}

		/// <summary>
		/// The item is stored first and the report told afterwards, so a listener sees the new
		/// count.
		/// </summary>
		internal virtual void AddAndNotify(TItem a) {
			AddItem(a);
			NotifyChanged();
		}

		internal virtual void ClearAndNotify() {
			ClearItems();
			NotifyChanged();
		}

		internal virtual void RemoveAtAndNotify(int a) {
			RemoveItemAt(a);
			NotifyChanged();
		}
		#endregion

		#region ** utilities (to be used in overrides)
		internal virtual bool IsReadOnlyCore() {
			return true;
		}

		/// <summary>
		/// Each source item is cloned through CreateSame and AssignFrom, so the two collections
		/// never share item objects.
		/// </summary>
		internal virtual void CopyItemsFrom(ReportObjectCollection<TItem> a) {
			// remove all
			ClearItems();
			// add all template items
			foreach (TItem b in a) {
				var item = (TItem)b.CreateSame();
				item.AssignFrom(b, true);
				AddItem(item);
			}
		}
		#endregion

		#region Methods
		///<summary>
		///Gets a unique name for an item.
		///</summary>
		///<returns>A unique name for an item.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public string GetUniqueName() {
			// Tries the type name with 1, 2, 3 and so on; with items named Field1 and Field2
			// present, an item of type Field gets Field3.
			string typeName = typeof(TItem).Name;
			// The loop ends because a finite collection cannot hold every numbered name.
			for (int idx = 1; ; ++idx) {
				if (IndexByName(typeName + idx.ToString()) < 0) return typeName + idx.ToString();
			}
		}
		///<summary>
		///Copies the elements of the collection to an Array, starting at a particular Array index.
		///</summary>
		///<param name="array">The one-dimensional Array that is the destination of the elements copied from the collection. The Array must have zero-based indexing.</param>
		///<param name="index">The zero-based index in array at which copying begins.</param>
		public void CopyTo(TItem[] array, int index) {
			// No bounds check is made here; a too-short array raises the array's own index
			// exception partway through the copy.
			int n = Count;
			for (int i = 0; i < n; i++)
				array[index + i] = this[i];
		}
		///<summary>
		///Determines whether a value is in the collection.
		///</summary>
		///<param name="item">The value to seek in the collection.</param>
		///<returns>True if the value is found in the collection; otherwise, False.</returns>
		public bool Contains(TItem item) {
			return IndexOf(item) >= 0;
		}
		///<summary>
		///Determines whether an item with a given name is in the collection.
		///</summary>
		///<param name="name">The item name to seek in the collection.</param>
		///<returns>True if the item is found in the collection; otherwise, False.</returns>
		public bool Contains(string name) {
			return IndexByName(name) >= 0;
		}
		///<summary>
		///Returns the index of an item with a given name in the collection.
		///</summary>
		///<param name="name">The item name to seek in the collection.</param>
		///<returns>The index of the item in the collection, or -1 if the item is not in the collection.</returns>
		public int IndexByName(string name) {
			int n = Count;
			for (int i = 0; i < n; i++) {
				// Names match without regard to case, so "Name1" and "name1" count as the same
				// name; the first match wins.
				if (string.Compare(this[i].Name, name, true) == 0)
					return i;
			}
			return -1;
		}
		///<summary>
		///Returns a reference to an item with a given name in the collection.
		///</summary>
		///<param name="name">The item name to seek in the collection.</param>
		///<returns>A reference to the item found in the collection, or Null if the item is not in the collection.</returns>
		public TItem FindByName(string name) {
			int index = IndexByName(name);
			if (index >= 0)
				return this[index];
			else
				return default(TItem);
		}
		///<summary>
		///Returns the index of an item in the collection.
		///</summary>
		///<param name="item">The item to seek in the collection.</param>
		///<returns>The index of the item in the collection, or -1 if the item is not in the collection.</returns>
		public int IndexOf(TItem item) {
			int n = Count;
			for (int i = 0; i < n; i++) {
				// Matches by reference, so an equal but separate item is not found.
				if ((object)this[i] == (object)item)
					return i;
			}
			return -1;
		}
		///<summary>
		///Moves an item in the collection from one position to another.
		///</summary>
		///<param name="index">An integer that specifies the zero-based position to which the item is to be moved.</param>
		///<param name="newIndex">An integer that specifies the zero-based position of the item to be moved.</param>
		public void Move(int index, int newIndex) {
			// Moving to the same spot returns before the range checks and raises no change notice,
			// even for an out-of-range index.
			if (index == newIndex)
				return;
			if (index < 0 || index >= Count)
				throw new ArgumentException("index");
			if (newIndex < 0 || newIndex >= Count)
				throw new ArgumentException("newIndex");
			MoveItem(index, newIndex);
			NotifyChanged();
		}
		#endregion

		#region Properties
		///<summary>
		///Returns a specific item identified by its index.
		///</summary>
		///<param name="index">The zero-based index of the item to retrieve.</param>
		///<returns>The specified item.</returns>
		public abstract TItem this[int index] { get; }

		///<summary>
		///Returns the report to which this collection belongs.
		///</summary>
		public abstract FlexReport Report { get; }

		///<summary>
		///Returns a specific item identified by name.
		///</summary>
		///<param name="name">The item name.</param>
		///<returns>The specified item.</returns>
		public TItem this[string name] {
			get {
				int index = IndexByName(name);
				// An unknown name throws here, whereas FindByName returns null.
				if (index < 0)
					throw new Exception(string.Format(Strings.ItemNotFound, name));
				else
					return this[index];
			}
		}
		#endregion

		#region ** ICollection
		void ICollection.CopyTo(Array a, int b) {
			int n = Count;
			for (int i = 0; i < n; i++)
				a.SetValue(this[i], b + i);
		}

		bool ICollection.IsSynchronized => false;
		/// <summary>
		/// No lock object is offered; callers must synchronize access themselves.
		/// </summary>
		object ICollection.SyncRoot => null;
		#endregion

		#region ** IList and ICollection
		///<summary>
		///Gets the number of items in the collection.
		///</summary>
		public abstract int Count { get; }
		int ICollection.Count => Count;
		#endregion

		#region ** IEnumerable interfaces
		System.Collections.IEnumerator IEnumerable.GetEnumerator() {
			return new Enumerator(this);
		}
		IEnumerator<TItem> System.Collections.Generic.IEnumerable<TItem>.GetEnumerator() {
			return new Enumerator(this);
		}

		void ICollection<TItem>.Add(TItem a) {
			AddAndNotify(a);
		}

		void ICollection<TItem>.Clear() {
			ClearAndNotify();
		}

		bool ICollection<TItem>.Contains(TItem a) {
			return Contains(a);
		}

		void ICollection<TItem>.CopyTo(TItem[] a, int b) {
			CopyTo(a, b);
		}

		int ICollection<TItem>.Count => Count;
		bool ICollection<TItem>.IsReadOnly => IsReadOnlyCore();

		bool ICollection<TItem>.Remove(TItem a) {
			var b = IndexOf(a);
			if (b >= 0) {
				RemoveAtAndNotify(b);
				return true;
			}
			return false;
		}
		#endregion

		#region ** IC1SerializableCollection
		void IC1SerializableCollection.Add(object a) {
			AddSerialized(a);
		}
		#endregion

		#region ** IList
		int IList.Add(object a) {
			AddAndNotify((TItem)a);
			// Assumes AddAndNotify appended at the end, so the new item's index is Count minus
			// one.
			return Count - 1;
		}

		void IList.Clear() {
			ClearAndNotify();
		}

		bool IList.Contains(object a) {
			return Contains((TItem)a);
		}

		int IList.IndexOf(object a) {
			return IndexOf((TItem)a);
		}

		/// <summary>
		/// Items can only be appended; inserting at a position and replacing by index are not
		/// supported.
		/// </summary>
		void IList.Insert(int a, object b) {
			throw new NotSupportedException();
		}

		/// <summary>
		/// Both flags follow IsReadOnlyCore, so a collection that accepts edits also reports a
		/// variable size.
		/// </summary>
		bool IList.IsFixedSize => IsReadOnlyCore();
		bool IList.IsReadOnly => IsReadOnlyCore();

		void IList.Remove(object a) {
			var b = IndexOf((TItem)a);
			if (b >= 0)
				RemoveAtAndNotify(b);
		}

		void IList.RemoveAt(int a) {
			RemoveAtAndNotify(a);
		}

		object IList.this[int index] {
			get { return this[index]; }
			set { throw new NotSupportedException(); }
		}
		#endregion

		#region ** sub-classes
		/// <summary>
		/// Reads the owner live with no version check, so items added or removed during enumeration
		/// shift what later steps return.
		/// </summary>
		internal class Enumerator : IEnumerator<TItem> {
			private ReportObjectCollection<TItem> _owner;
			private int _index = -1;

			public Enumerator(ReportObjectCollection<TItem> owner) {
				_owner = owner;
			}

			/// <summary>
			/// Before the first MoveNext, Current is null rather than an error.
			/// </summary>
			TItem IEnumerator<TItem>.Current => _index < 0 ? null : _owner[_index];

			void IDisposable.Dispose() {
			}

			object IEnumerator.Current => _index < 0 ? null : _owner[_index];

			bool IEnumerator.MoveNext() {
				_index++;
				// Once past the end, Current would index beyond the list and throw.
				return _index < _owner.Count;
			}

			void IEnumerator.Reset() {
				_index = -1;
			}
		}
		#endregion
	}
}
