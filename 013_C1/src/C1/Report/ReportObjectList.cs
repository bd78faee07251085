using System.Collections.Generic;
using C1.Document;

namespace C1.Report {
	public abstract class ReportObjectList<TItem> : ReportObjectCollection<TItem> where TItem : ReportObject {
		private readonly List<TItem> _list;

		/// <summary>
		/// This list holds its items directly, so it accepts edits, unlike the read-only base.
		/// </summary>
		internal override bool IsReadOnlyCore() {
			// not a list template!
			return false;
		}

		/// <summary>
		/// Swaps two positions with no change notice; callers must notify.
		/// </summary>
		internal void SwapItems(int a, int b) {
			var item = _list[a];
			_list[a] = _list[b];
			_list[b] = item;
		}

		/// <summary>
		/// Removes and reinserts the item; index b counts positions after the removal, and no
		/// notice is raised.
		/// </summary>
		internal void RelocateItem(int a, int b) {
			var item = _list[a];
			_list.RemoveAt(a);
			_list.Insert(b, item);
		}

		internal List<TItem> ItemList => _list;

		protected ReportObjectList() {
			_list = new List<TItem>();
		}

		#region ** Properties
		///<summary>
		///Gets the number of items stored in the collection.
		///</summary>
		public override int Count => _list.Count;

		///<summary>
		///Returns a specific item identified by its index.
		///</summary>
		///<param name="index">The zero-based index of the item to retrieve.</param>
		///<returns>The specified item.</returns>
		public override TItem this[int index] => _list[index];
		#endregion
	}
}
