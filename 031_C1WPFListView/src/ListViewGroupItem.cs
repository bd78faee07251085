using C1.DataCollection;

namespace C1.WPF.ListView
{
    /// <summary>
    /// Represents an item in a ListView that is grouped.
    /// </summary>
    public class ListViewGroupItem : ListViewItem
    {
        #region Fields
        protected IDataCollectionGroup<object, object> _group;
        #endregion Fields

        #region Ctor

        /// <summary>
        /// Initializes a new instance of the <see cref="ListViewGroupItem"/> class.
        /// </summary>
        public ListViewGroupItem() : base() { }
        /// <summary>
        /// Initializes a new instance of the <see cref="ListViewGroupItem"/> class.
        /// </summary>
        /// <param name="group">The group.</param>
        /// <param name="dataIndex">Index of the data.</param>
        public ListViewGroupItem(IDataCollectionGroup<object, object> group, int dataIndex)
        {
            DataIndex = dataIndex;
            _group = group;

            // The group itself becomes the Content, so IsGroup is true for this item.
            Content = group;
        }
        #endregion Ctor

        #region Public

        /// <summary>
        /// Gets the name of the group.
        /// </summary>
        internal string GroupPath
        {
            get
            {
                // Level indexes the owner's group descriptions: level 0 maps to the first
                // description. This needs ListView to be set.
                var groups = ListView.DataCollection.GetGroupDescriptions();
                // A level beyond the last description yields null.
                if (Level >= groups.Count)
                    return null;

                return groups[Level].GroupPath;
            }
        }

        /// <inheritdoc/>
        public string GroupText => _group.Group.ToString();
        #endregion
    }
}
