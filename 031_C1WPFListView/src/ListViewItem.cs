/*
 * Wraps one row shown by C1ListView, either a data item wrapper created for a bound source or an
 * item added directly, and raises PropertyChanged for its notifying properties. It records where
 * its data came from (DataCollection and DataIndex), its selection and visual state, and its place
 * in a group tree through Parent and Level. Setting ListView, which ListViewItemsCollection does
 * on add and remove, first copies the current selection into LocalIsSelected. GetActualItem and
 * IsGroup tell callers whether to use the wrapper itself or its content, and whether the item is a
 * group header.
 */
using C1.DataCollection;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace C1.WPF.ListView
{
    /// <summary>
    /// Provides an item presentation for C1ListView
    /// </summary>
    public partial class ListViewItem : INotifyPropertyChanged
    {
        #region Fields

        /// <inheritdoc/>
        public bool IsEnabled { get; set; } = true;

        /// <inheritdoc/>
        public int DataIndex { get; set; } = -1;
        #endregion Fields

        #region Ctor

        /// <summary>
        /// Initializes a new instance of the <see cref="ListViewItem"/> class.
        /// </summary>
        public ListViewItem()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ListViewItem"/> class.
        /// </summary>
        /// <param name="collection">The collection.</param>
        /// <param name="dataIndex">Index of the data.</param>
        public ListViewItem(IDataCollection<object> collection, int dataIndex)
        {
            // Content is read once, here; later DataIndex shifts made by the owning collection do
            // not reread it.
            DataIndex = dataIndex;
            this.DataCollection = collection;

            // dataIndex must be a valid position in the collection at construction time.
            Content = collection[dataIndex];
        }
        #endregion Ctor

        #region Public

        internal bool LocalIsSelected
        {
            get;
            set;
        }

        /// <inheritdoc/>
        public virtual object Content
        {
            get { this.GetField(ref _content); return _content; }
            set { this.SetField(ref _content, value); }
        }

        /// <inheritdoc/>
        public bool IsSelected
        {
            get { this.GetField(ref _isSelected); return _isSelected; }
            set { this.SetField(ref _isSelected, value); }
        }

        /// <inheritdoc/>
        public C1ListBoxItemState State
        {
            get { this.GetField(ref _state); return _state; }
            set { this.SetField(ref _state, value); }
        }

        /// <inheritdoc/>
        public int Level
        {
            get
            {
                // An explicit Level value takes precedence over the derived one.
                this.GetField(ref _level);
                if (_level.HasValue)
                    return _level.Value;
                // With no explicit value, depth comes from the parent chain. Example: a top-level
                // header has no Parent, so its level is 0, and rows under it get 1.
                if (Parent != null)
                    return Parent.Level + 1;
                return 0;
            }
            set
            {
                _level = value;
            }
        }

        internal C1ListView ListView
        {
            get { return _listView; }
            set
            {
                // Runs only when the owner actually changes; the selection is saved into
                // LocalIsSelected before the new list view is stored.
                if (_listView != value)
                {
                    LocalIsSelected = _isSelected;
                    _listView = value;
                }
            }
        }

        private ListViewItemsCollection Items => ListView?.Items;

        /// <inheritdoc/>
        public int Index
        {
            get { var index = -1; this.GetField(ref index); return index; }
        }

        /// <inheritdoc/>
        public IDataCollection<object> DataCollection { get; set; }

        /// <inheritdoc/>
        public ListViewGroupItem Parent { get; set; }
        #endregion

        #region PropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises the <see cref="ListViewItem.PropertyChanged"/> event.
        /// </summary>
        /// <param name="propertyName">The name of the property being changed.</param>
        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // Raises nothing when there are no subscribers.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion

        /// <summary>
        /// Overload for callers that already hold a PropertyChangedEventArgs instance.
        /// </summary>
        protected void OnPropertyChanged(PropertyChangedEventArgs customEventArgs)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, customEventArgs);
            }
        }

        private C1ListView _listView;
        private C1ListBoxItemState _state;
        private bool _isSelected;
        private object _content;
        private int? _level;
        private object _tag;
        /// <summary>
        /// Set on wrappers the control creates around plain data items; GetActualItem uses it to
        /// hand back the data instead of the wrapper.
        /// </summary>
        internal bool IsGenerated;

        internal object Tag
        {
            get { return _tag; }
            set { this.SetField(ref _tag, value); }
        }

        internal object GetActualItem()
        {
            // Items supplied as ListViewItem instances are returned as they are; generated
            // wrappers return their Content.
            if (!IsGenerated)
                return this;

            return Content;
        }

        /// <inheritdoc/>
        public bool IsGroup
        {
            get
            {
                // Group headers are recognized by their Content being a group, so this works for
                // any item carrying a group as content.
                return Content is IDataCollectionGroup<object, object>;
            }
        }
        /// <inheritdoc/>

        public override string ToString()
        {
            return this.GetType().FullName + ": " + Content?.ToString();
        }
    }
}
