using System;
using C1.DataCollection;
using C1.WPF.ListView;

namespace C1.WPF.Input
{
    /// <summary>
    /// Represents a <see cref="C1ComboBox"/> item.
    /// </summary>
    public class ComboBoxItem : ListViewItem
	{

		/// <summary>
		/// Set when the item is added through the owning items collection or generated from bound
		/// data; null for an item not yet placed in a combo box, so members reaching the combo box
		/// go through a null-conditional.
		/// </summary>
		internal C1ComboBox Owner;

		/// <summary>
		/// Initializes a new instance of the <see cref="C1ComboBoxItem"/> class.
		/// </summary>
		public ComboBoxItem() : base()
		{

		}

		/// <summary>
		/// Initializes a new instance of the <see cref="C1ComboBoxItem"/> class.
		/// </summary>
		/// <param name="collection">The owner collection.</param>
		/// <param name="dataIndex">The item index.</param>
		public ComboBoxItem(IDataCollection<object> collection, int dataIndex) : base()
		{
			// DataIndex is set before Content so the item keeps its position in the source
			// collection; Content is read once here and is not refreshed if the source item at
			// that index is later replaced.
			DataIndex = dataIndex;
			DataCollection = collection;
			Content = collection[dataIndex];
		}

		/// <summary>
		/// Gets or sets the parent group item
		/// </summary>
		public ComboBoxGroupItem Parent { get; set; }

		/// <summary>
		/// Null while Owner is null.
		/// </summary>
		private ComboBoxItemsCollection Items
		{
			get { return Owner?.Items; }
		}

		#region IsEnabled

		private bool _isEnabled = true;

		/// <summary>
		/// Gets or sets a value that indicates whether the item is enabled.
		/// </summary>
		public bool IsEnabled
		{
			get { return this._isEnabled; }
			set
			{
				// SetField raises a change notification for IsEnabled, presumably only when the
				// value differs.
				this.SetField(ref this._isEnabled, value, nameof(IsEnabled));
			}
		}

		#endregion
	}

	/// <summary>
	/// Represents grouped item
	/// </summary>
	public class ComboBoxGroupItem : ComboBoxItem
	{
		/// <summary>
		/// Null for items built with the parameterless constructor, in which case GroupText throws.
		/// </summary>
		private IDataCollectionGroup<object, object> _group { get; }

		/// <summary>
		/// Initializes a new instance of the <see cref="ComboBoxGroupItem"/> class.
		/// </summary>
		public ComboBoxGroupItem() : base() 
		{

		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ComboBoxGroupItem"/> class.
		/// </summary>
		/// <param name="collection">The owner collection.</param>
		/// <param name="dataIndex">The item index.</param>
		/// <param name="group">The owner group.</param>
		public ComboBoxGroupItem(IDataCollection<object> collection, int dataIndex, IDataCollectionGroup<object, object> group) : base(collection, dataIndex)
		{
			DataIndex = dataIndex;
			_group = group;
		}

		internal string GroupPath
		{
			get
			{
				// Level indexes the group descriptions of the list view's data collection; a level
				// at or past their count yields null instead of throwing.
				var groupDescriptions = IDataCollectionEx.GetGroupDescriptions(ListView.DataCollection);
				if (Level < groupDescriptions.Count)
				{
					return groupDescriptions[Level].GroupPath;
				}
				return null;
			}
		}

		/// <summary>
		/// Gets text formatted from the <see cref="ComboBoxGroupItem"/>.
		/// </summary>
		public string GroupText => _group.Group.ToString();
	}

	/// <summary>
	/// Presents an item in <see cref="ComboBox"/>.
	/// </summary>
	[System.Obsolete("Use C1.WPF.Input.ComboBoxItem instead.")]
	public class C1ComboBoxItem : ComboBoxItem
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="C1ComboBoxItem"/> class.
		/// </summary>
		public C1ComboBoxItem() : base()
		{

		}
	}

	/// <summary>
	/// Represents grouped item
	/// </summary>
	[System.Obsolete("Use C1.WPF.Input.ComboBoxGroupItem instead.")]
	public class C1ComboBoxGroupItem : ComboBoxGroupItem
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="C1ComboBoxGroupItem"/> class.
		/// </summary>
		public C1ComboBoxGroupItem() : base()
		{

		}
	}
}
