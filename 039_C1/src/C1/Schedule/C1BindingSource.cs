#region Import
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data;
using System.Reflection;
using C1.Schedule.Localization;
#endregion
namespace C1.Schedule
{
    /// <summary>
    /// Provides a data-bound component that encapsulates a data source and 
    /// exposes a current record pointer.
    /// </summary>
    /// <remarks>
    /// This class is similar to MS BindingSource class.
    /// </remarks>
    [ToolboxItem(false)]
    [ComplexBindingProperties("DataSource", "DataMember")]
    public partial class C1BindingSource : Component, IBindingListView, ICollection, IEnumerable, IList, IBindingList,
        ITypedList, ISupportInitializeNotification, ISupportInitialize
    {
        #region Fields
        /// <summary>
        /// List containing the data.
        /// </summary>
        private IList _list;
        /// <summary>
        /// Backing store for <see cref="List"/> if list implements <see cref="IBindingList"/>
        /// </summary>
        private IBindingList _listIBindingList;
        /// <summary>
        /// Backing store for <see cref="List"/> if list implements <see cref="IBindingListView"/>
        /// </summary>
        private IBindingListView _listIBindingListView;
        /// <summary>
        /// Backing store for <see cref="List"/> if list implements <see cref="INotifyCollectionChanged"/>
        /// </summary>
        private INotifyCollectionChanged _listINotifyCollectionChanged;
        /// <summary>
        /// Data source to get the list from.
        /// </summary>
        private object _dataSource;
        /// <summary>
        /// Normalized by the DataMember setter: null becomes "" and surrounding spaces are trimmed,
        /// so a change is detected only when the trimmed text differs.
        /// </summary>
        private string _dataMember = "";
        /// <summary>
        /// Filtering string for the list.
        /// </summary>
        private string _filter;
        /// <summary>
        /// Checked by OnListChanged; when false, every ListChanged notification, forwarded or
        /// raised here, is dropped.
        /// </summary>
        private bool _raiseListChangedEvents = true;
        /// <summary>
        /// Sorting string for the list.
        /// </summary>
        private string _sort;
        /// <summary>
        /// Only cleared by serialization state; when false, AllowNew reports false whatever the
        /// list supports.
        /// </summary>
        private bool _allowNew = true;
        /// <summary>
        /// Set by AttachListCore to false when the resolved source is an IBindingList, so AllowNew
        /// then defers to that list instead of requiring a usable item constructor.
        /// </summary>
        private bool _metadataAvailable = true;
        /// <summary>
        /// Constructor of the list item.
        /// </summary>
        private ConstructorInfo _listItemCtor;
        /// <summary>
        /// Indicates that the list must be attached when initialization ends.
        /// </summary>
        private bool _isResetPending;
        /// <summary>
        /// A list that is to be attached when ISupportInitializeNotification becomes "ready".
        /// </summary>
        private IList _pendingAttachList;
        /// <summary>
        /// Suppresses reset notifications while the list is attached in the constructor.
        /// </summary>
        private bool _isConstructing;
        /// <summary>
        /// List item being added in AddNew mode.
        /// </summary>
        private object _addingNewItem;
        /// <summary>
        /// Never null: the setter of DataKeyNamesInternal replaces null with an empty array.
        /// </summary>
        private string[] _dataKeyNames = Array.Empty<string>();
        #endregion
        //--------------------------------------------------------------
        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="C1BindingSource"/> class.
        /// </summary>
        public C1BindingSource() : this(null, "")
        {
            // do nothing here
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="C1BindingSource"/> class bound to the
        /// specified list and and list member (property).
        /// </summary>
        /// <param name="dataSource">An <see cref="IList"/>, <see cref="IListSource"/>, object, or <see cref="Type"/>
        /// to be used as the source of the list.</param>
        /// <param name="dataMember">The name of a specific property of the object in the existing object graph, passed in
        /// the dataSource parameter.</param>
        public C1BindingSource(object dataSource, string dataMember)
        {
            // Fields are assigned directly so the DataMember and DataSource setters, with their
            // change events, are not run during construction.
            _dataSource = dataSource;
            _dataMember = dataMember;
            // SetList checks this flag to skip the PropertyDescriptorChanged and Reset events,
            // since no handler can be subscribed yet.
            _isConstructing = true;
            try
            {
                // Nothing is attached here if BeginInit has been called, which cannot happen
                // before construction, so the list is attached immediately unless the source
                // itself is still initializing.
                AttachList();
            }
            finally
            {
                // Reset in finally so a throwing attach does not leave later SetList calls silent.
                _isConstructing = false;
            }
        }
        #endregion
        //--------------------------------------------------------------
        #region Public interface
        /// <inheritdoc/>
        [Browsable(false)]
        public virtual bool AllowEdit
        {
            // The IBindingList answer wins over IsReadOnly, so a writable list may still refuse
            // edits.
            get
            {
                // if the underlying data supports AllowEdit then use it, otherwise make the decision on the list type
                // based on if it implements IList (implies editable).
                if (_listIBindingList != null)
                {
                    return _listIBindingList.AllowEdit;
                }
                // Throws NullReferenceException if no list was attached, for example while an
                // initializable source is still pending.
                return !_list.IsReadOnly;
            }
        }
        /// <inheritdoc/>
        [C1Description("C1BindingSource.AllowNew", "Indicates whether the AddNew method can be used to add items to the list.")]
        [Browsable(false)]
        public virtual bool AllowNew
        {
            // Checked in order: global flag and editability first, then a subscribed AddingNew
            // handler, which can supply any object.
            get
            {
                if (!_allowNew || !IsEditAllowed)
                {
                    return false;
                }
                if (AddingNew != null)
                {
                    return true;
                }
                // For a flat list the item type must have a public parameterless constructor that
                // is not object's own; otherwise AddNew would create a plain object.
                if (_metadataAvailable)
                {
                    if (_listItemCtor == null || _listItemCtor.DeclaringType == typeof(object))
                    {
                        return false;
                    }
                }
                // Reached for a flat list only with a real constructor; for an IBindingList source
                // the list's own AllowNew decides before the constructor fallback.
                if (_listIBindingList != null && _listIBindingList.AllowNew)
                {
                    return true;
                }
                return (_listItemCtor != null);
            }
        }
        /// <inheritdoc/>
        [Browsable(false)]
        public virtual bool AllowRemove
        {
            // Falls back to the list flags when the source does not implement IBindingList; both
            // read-only and fixed-size lists forbid removal.
            get
            {
                // if the underlying data supports AllowRemove then use it, otherwise make the decision based on the
                // list type.
                // If it implements IBindingList, use that.
                // Otherwise if it implements IList, can't remove anything (that path is weird:
                // if you remove a value from the enumerator it can throw, but there's no way to query allowing removals).
                if (_listIBindingList != null)
                {
                    return _listIBindingList.AllowRemove;
                }
                return (!_list.IsReadOnly && !_list.IsFixedSize);
            }
        }
        /// <inheritdoc/>
        [Browsable(false)]
        public virtual int Count
        {
            get { return _list.Count; }
        }
        /// <summary>
        /// Gets or sets the specific list within the list that the connector should display.
        /// </summary>
        /// <remarks>
        /// The <see cref="DataMember"/> is specified using period-delimited "Property.SubProperties...".
        /// Thus, from class Customer with property ContactInfo, DataMember="ContactInfo.HomeAddress" what will be
        /// accessible from the connector are the public properties of HomeAddress.
        /// </remarks>
        [DefaultValue("")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [C1Description("C1BindingSource.DataMember", "The specific list in the data source to which the connector currently binds to.")]
        public string DataMember
        {
            get { return _dataMember; }
            set
            {
                // Null and whitespace-padded names compare equal to their trimmed form, so "
                // Orders " after "Orders" raises no event.
                string newDataMember = value == null ? "" : value.Trim();
                if (_dataMember != newDataMember)
                {
                    _dataMember = newDataMember;
                    // Reattaching happens before DataMemberChanged so handlers already see the new
                    // list.
                    AttachList();
                    OnDataMemberChanged(EventArgs.Empty);
                }
            }
        }
        /// <summary>
        /// Gets or sets the data source that the connector binds to.
        /// </summary>
        /// <value>
        /// An <see cref="Object"/> that represents the data source.
        /// This is usually a DataSet, DataTable, DataViewManager or other list object,
        /// but may also be a single property value within a list.
        /// </value>
        [AttributeProvider(typeof(IListSource))]
        [RefreshProperties(RefreshProperties.Repaint)]
        [DefaultValue(null)]
        [C1Description("C1BindingSource.DataSource", "The data source that the connector binds to.")]
        public object DataSource
        {
            get { return _dataSource; }
            set
            {
                // Reference comparison: assigning the same object again does nothing, even if its
                // contents changed.
                if (_dataSource != value)
                {
                    _dataSource = value;
                    // The member name is kept only if it exists on the new source; during
                    // initialization it is kept unchecked because both properties may be set in
                    // any order before EndInit.
                    if (IsInitialized && GetItemProperties(ResolveList(_dataSource, null), null, -1).Find(_dataMember, true) == null)
                    {
                        _dataMember = "";
                    }
                    // Deferred until EndInit when inside BeginInit, but DataSourceChanged is
                    // raised at once either way.
                    AttachList();
                    OnDataSourceChanged(EventArgs.Empty);
                }
            }
        }
        /// <summary>
        /// Filtering string for the list.
        /// </summary>
        [Browsable(false)]
        private string Filter
        {
            get
            {
                return _filter;
            }
            set
            {
                // Reapplied only on a change; setting the same filter string again does not
                // refilter.
                if (_filter != value)
                {
                    _filter = value;
                    // Has effect only after initialization and only for an IBindingListView that
                    // supports filtering; otherwise the string is just stored.
                    ApplyFilter();
                }
            }
        }
        /// <summary>
        /// Filtering string for the list.
        /// </summary>
        [C1Description("C1BindingSource.Filter", "The expression used to filter which rows are viewed.")]
        string IBindingListView.Filter
        {
            get { return Filter; }
            set { Filter = value; }
        }
        /// <inheritdoc/>
        [Browsable(false)]
        public virtual bool IsFixedSize
        {
            get { return _list.IsFixedSize; }
        }
        /// <inheritdoc/>
        [Browsable(false)]
        public virtual bool IsReadOnly
        {
            get { return _list.IsReadOnly; }
        }
        /// <inheritdoc/>
        [Browsable(false)]
        bool IBindingList.IsSorted
        {
            // False for any list that is not an IBindingList, even if it happens to be ordered.
            get { return (_listIBindingList != null) && (_listIBindingList.IsSorted); }
        }
        /// <inheritdoc/>
        [Browsable(false)]
        public virtual bool IsSynchronized
        {
            get { return _list.IsSynchronized; }
        }
        /// <inheritdoc/>
        [Browsable(false)]
        public virtual object this[int index]
        {
            get { return _list[index]; }
            set
            {
                // IBindingList or INotifyCollectionChanged lists report the change themselves
                // through the hooked handlers, so raising here too would duplicate it.
                _list[index] = value;
                // if the list doesn't implement IBindingList we need to raise the event
                // ourselves to let bound controls know they should refresh their views.
                if (!IsListBindable)
                {
                    OnListChanged(new ListChangedEventArgs(ListChangedType.ItemChanged, index));
                }
            }
        }
        /// <summary>
        /// The underlying list if available.
        /// </summary>
        [Browsable(false)]
        public IList List
        {
            get { return _list; }
        }
        /// <summary>
        /// Indicates whether the binding source should fire its ListChanged events.
        /// </summary>
        /// <remarks>
        /// Enabled by default.
        /// </remarks>
        [DefaultValue(true)]
        internal bool RaiseListChangedEvents
        {
            // Internal switch that mutes all ListChanged output without detaching handlers from
            // the list.
            get { return _raiseListChangedEvents; }
            set { _raiseListChangedEvents = value; }
        }
        /// <summary>
        /// Sorting string for the list.
        /// </summary>
        [C1Description("C1BindingSource.Sort", "Column names used for sorting, and the sort order for viewing the rows in the data source.")]
        [Browsable(false)]
        private string Sort
        {
            get { return _sort; }
            set
            {
                // Reapplied only on a change; setting the same sort string again does not resort.
                if (_sort != value)
                {
                    _sort = value;
                    // Parsing can throw ArgumentNullException when a named property is missing,
                    // after _sort has already been stored.
                    ApplySort();
                }
            }
        }
        /// <inheritdoc/>
        [Browsable(false)]
        ListSortDescriptionCollection IBindingListView.SortDescriptions
        {
            get
            {
                if (_listIBindingListView != null)
                {
                    // Returns null rather than an empty collection when advanced sorting is not
                    // available.
                    return _listIBindingListView.SortDescriptions;
                }
                return null;
            }
        }
        /// <inheritdoc/>
        [Browsable(false)]
        ListSortDirection IBindingList.SortDirection
        {
            get
            {
                if (_listIBindingList != null)
                {
                    return _listIBindingList.SortDirection;
                }
                // Ascending is reported for lists that cannot sort, matching the default of an
                // unsorted list.
                return ListSortDirection.Ascending;
            }
        }
        /// <inheritdoc/>
        [Browsable(false)]
        PropertyDescriptor IBindingList.SortProperty
        {
            get
            {
                if (_listIBindingList != null)
                {
                    return _listIBindingList.SortProperty;
                }
                return null;
            }
        }
        /// <summary>
        /// This property is true if and only if the underlying list supports advanced sorting.
        /// </summary>
        [Browsable(false)]
        private bool SupportsAdvancedSorting
        {
            get { return (_listIBindingListView != null && _listIBindingListView.SupportsAdvancedSorting); }
        }
        /// <inheritdoc/>
        bool IBindingListView.SupportsAdvancedSorting
        {
            get { return SupportsAdvancedSorting; }
        }
        /// <inheritdoc/>
        [Browsable(false)]
        public virtual bool SupportsChangeNotification
        {
            get
            {
                // Always true because this class raises the events itself for lists that cannot.
                return true;
            }
        }
        /// <summary>
        /// This property is true if and only if the underlying list supports advanced filtering.
        /// </summary>
        [Browsable(false)]
        private bool SupportsFiltering
        {
            get { return (_listIBindingListView != null && _listIBindingListView.SupportsFiltering); }
        }
        /// <inheritdoc/>
        bool IBindingListView.SupportsFiltering
        {
            get { return SupportsFiltering; }
        }
        /// <inheritdoc/>
        [Browsable(false)]
        public virtual bool SupportsSearching
        {
            // Find throws InvalidOperationException whenever this is false.
            get { return (_listIBindingList != null && _listIBindingList.SupportsSearching); }
        }
        /// <summary>
        /// Gets whether the underlying list supports sorting.
        /// </summary>
        [Browsable(false)]
        private bool SupportsSorting
        {
            get { return (_listIBindingList != null && _listIBindingList.SupportsSorting); }
        }
        /// <inheritdoc/>
        bool IBindingList.SupportsSorting
        {
            get { return SupportsSorting; }
        }
        /// <inheritdoc/>
        [Browsable(false)]
        public virtual object SyncRoot
        {
            get { return _list.SyncRoot; }
        }
        /// <summary>
        /// An array of strings that identifies the primary key field.
        /// </summary>
        protected internal virtual string[] DataKeyNamesInternal
        {
            get { return _dataKeyNames; }
            // Null is stored as an empty array so callers can enumerate without a null check.
            set { _dataKeyNames = value ?? Array.Empty<string>(); }
        }
        /// <summary>
        /// Occurs when the new item is added to the list through the <see cref="AddNew"/> method.
        /// </summary>
        public event AddingNewEventHandler AddingNew;
        /// <summary>
        /// Occurs when the value of the <see cref="DataMember"/> property changes.
        /// </summary>
        public event EventHandler DataMemberChanged;
        /// <summary>
        /// Occurs when the value of the DataSource property changes.
        /// </summary>
        public event EventHandler DataSourceChanged;
        /// <summary>
        /// Occurs when the list or an item in the list changes.
        /// </summary>
        public event ListChangedEventHandler ListChanged;
        /// <summary>
        /// Adds an existing item to the internal list.
        /// </summary>
        /// <param name="value">The <see cref="Object"/> to be added to the end of the collection. May be <c>null</c>.</param>
        /// <returns>
        /// The position of the item in the list.
        /// </returns>
        public virtual int Add(object value)
        {
            // Adding an item already present returns its existing index and inserts nothing, so
            // duplicates by Equals are never added.
            int index = _list.IndexOf(value);
            if (index < 0)
            {
                // Appending at Count lets Insert use Add rather than Insert, which some lists
                // handle differently.
                index = _list.Count;
                Insert(index, value);
            }
            return index;
        }
        /// <summary>
        /// Returns a new object added to the list.
        /// </summary>
        /// <returns>
        /// An item added to the list.
        /// </returns>
        public virtual object AddNew()
        {
            // Checks the wrapped list's fixed-size and read-only flags, not AllowNew, so a
            // handler-supplied object is still refused on a fixed list.
            if (!IsEditAllowed)
            {
                throw new InvalidOperationException("AddNew");
            }
            AddingNewEventArgs e = new AddingNewEventArgs();
            // A handler can supply the object; it is then added through Add, so if it is already
            // in the list it is not added again.
            OnAddingNew(e);
            if (e.NewObject != null)
            {
                Add(e.NewObject);
                return e.NewObject;
            }
            // Checked only after the handler declined, since a subscribed handler makes AllowNew
            // true.
            if (!AllowNew)
            {
                throw new InvalidOperationException("AddNew");
            }
            // Commits any earlier pending item before starting another, so at most one item is
            // uncommitted.
            FinishAddNew();
            if (_listIBindingList != null)
            {
                // The list's AddNew raises its own ListChanged, so no event is raised here.
                _addingNewItem = _listIBindingList.AddNew();
            }
            else if (_listItemCtor != null)
            {
                // Uses the parameterless constructor found when the list was attached.
                _addingNewItem = _listItemCtor.Invoke(null);
                int pos = _list.Add(_addingNewItem);
                // Lists that only notify through INotifyCollectionChanged already report the add
                // via the hooked handler.
                if (!IsListBindable)
                {
                    OnListChanged(new ListChangedEventArgs(ListChangedType.ItemAdded, pos));
                }
            }
            else
            {
                throw new InvalidOperationException("AddNew");
            }
            // Kept as the pending item until FinishAddNew, Insert or the next AddNew commits it.
            return _addingNewItem;
        }
        /// <summary>
        /// Completes a pending new item transaction started by <see cref="AddNew"/> on this position within
        /// the source object.
        /// </summary>
        public void FinishAddNew()
        {
            if (_addingNewItem == null)
            {
                return;
            }
            // The pending reference is cleared before EndEdit so a throwing commit is not retried
            // by the next call.
            object obj = _addingNewItem;
            _addingNewItem = null;
            IEditableObject iedit = obj as IEditableObject;
            try
            {
                // deal with objects that support IEditableObject
                if (iedit != null)
                {
                    // For a DataRowView this commits the new row to its table, which may fail on
                    // constraints.
                    iedit.EndEdit();
                }
            }
            catch
            {
                // the addition was not commited for some reason.
                DataRowView dataRowView = iedit as DataRowView;
                if (dataRowView != null)
                {
                    DataTable dataTable = dataRowView.DataView.Table;
                    DataRow[] dataRows = new DataRow[dataTable.Rows.Count];
                    dataTable.Rows.CopyTo(dataRows, 0);
                }
                // The failure is rethrown after the row snapshot, so the caller still sees the
                // original exception.
                throw;
            }
        }
        /// <summary>
        /// Starts an item edition transaction.
        /// </summary>
        /// <remarks>
        /// If specified item supports <see cref="IEditableObject"/>
        /// interface its <see cref="IEditableObject.BeginEdit"/>
        /// method will be called.
        /// </remarks>
        public void BeginEdit(object item)
        {
            // Null items are ignored instead of throwing.
            if (item == null)
            {
                return;
            }
            IEditableObject iedit = item as IEditableObject;
            if (iedit != null)
            {
                iedit.BeginEdit();
            }
        }
        /// <summary>
        /// Ends an item edition transaction.
        /// </summary>
        /// <remarks>
        /// If specified item supports <see cref="IEditableObject"/>
        /// interface its <see cref="IEditableObject.EndEdit"/>
        /// method will be called.
        /// </remarks>
        public void EndEdit(object item)
        {
            // Null items are ignored instead of throwing.
            if (item == null)
            {
                return;
            }
            IEditableObject iedit = item as IEditableObject;
            if (iedit != null)
            {
                iedit.EndEdit();
            }
        }
        /// <summary>
        /// Sorts the items in the list according to the specified sort descriptions.
        /// </summary>
        /// <param name="sorts">
        /// A collection of <see cref="ListSortDescription"/> objects that determines
        /// which properties to sort by and in which direction.
        /// </param>
        void IBindingListView.ApplySort(ListSortDescriptionCollection sorts)
        {
            // Throws for any list that is not an IBindingListView supporting advanced sorting.
            if (SupportsAdvancedSorting == false)
            {
                throw new InvalidOperationException("ApplySort");
            }
            if (_listIBindingListView != null)
            {
                // The sort string is kept in step so a later reattach reapplies the same order; it
                // is stored without calling ApplySort to avoid sorting twice.
                _sort = GetSortString(sorts);
                _listIBindingListView.ApplySort(sorts);
            }
        }
        /// <summary>
        /// Sorts the items by the specified property and direction.
        /// </summary>
        /// <param name="property">The <see cref="PropertyDescriptor"/> to sort by.</param>
        /// <param name="direction">One of the <see cref="ListSortDirection"/> values.</param>
        void IBindingList.ApplySort(PropertyDescriptor property, ListSortDirection direction)
        {
            // Throws for any list that is not an IBindingList supporting sorting.
            if (SupportsSorting == false)
            {
                throw new InvalidOperationException("ApplySort");
            }
            if (_listIBindingList != null)
            {
                // Stored as "Name" or "Name DESC", the form GetListSortDescriptions parses back.
                _sort = GetSortString(property, direction);
                _listIBindingList.ApplySort(property, direction);
            }
        }
        /// <summary>
        /// Removes all elements from the <see cref="C1BindingSource"/> collection.
        /// </summary>
        public virtual void Clear()
        {
            // Clears the wrapped list itself, not a view, so the data source loses its items.
            _list.Clear();
            if (!IsListBindable)
            {
                // Self-notifying lists send their own Reset.
                OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
            }
        }
        /// <summary>
        /// Determines whether an element is in the <see cref="C1BindingSource"/>.
        /// </summary>
        /// <param name="value">
        /// The <see cref="Object"/> to locate in the <see cref="C1BindingSource"/> collection.
        /// The value can be null.
        /// </param>
        /// <returns>
        /// <c>true</c> if the <see cref="Object"/> is found in the <see cref="C1BindingSource"/> collection.
        /// Otherwise, <c>false</c>.
        /// </returns>
        public virtual bool Contains(object value)
        {
            try
            {
                // Lists whose Contains throws NotImplementedException fall back to a linear scan.
                return _list.Contains(value);
            }
            catch (NotImplementedException)
            {
                // This is to support lists that don't implement Contains.
                int count = _list.Count;
                for (int i = 0; i < count; i++)
                {
                    // The fallback compares references with ==, so an equal but distinct object is
                    // not found.
                    if (value == _list[i])
                    {
                        return true;
                    }
                }
                return false;
            }
        }
        /// <inheritdoc/>
        public virtual void CopyTo(Array array, int index)
        {
            _list.CopyTo(array, index);
        }

        /// <summary>
        /// Releases the unmanaged resources used by the object
        /// and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">
        /// <c>true</c> to release both managed and unmanaged resources;
        /// <c>false</c> to release only unmanaged resources.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Detaches from the list so its events no longer keep this component alive or
                // reach it after disposal.
                UnhookListListChanged();
            }
        }

        /// <summary>
        /// Returns the index of the item in the collection that has a given property value.
        /// </summary>
        /// <param name="prop">The <see cref="PropertyDescriptor"/> of the property to be searched.</param>
        /// <param name="key">The value of the property parameter to search for.</param>
        /// <returns>The index of the item that has the given property value.</returns>
        public virtual int Find(PropertyDescriptor prop, object key)
        {
            // Throws rather than returning -1 when the list cannot search.
            if (SupportsSearching == false)
            {
                throw new InvalidOperationException("Find");
            }
            if (_listIBindingList != null)
            {
                return _listIBindingList.Find(prop, key);
            }
            return -1;
        }
        /// <summary>
        /// Finds the index of the item in the collection that has a given property value.
        /// </summary>
        /// <param name="propertyName">The name of the property to be searched.</param>
        /// <param name="key">The value of the property parameter to search for.</param>
        /// <returns>The index of the item that has the given property value.</returns>
        public int Find(string propertyName, object key)
        {
            // Unknown property names throw InvalidOperationException instead of returning -1.
            PropertyDescriptor prop = GetListOrTypeItemProperties(_list).Find(propertyName, true);
            if (prop == null)
            {
                throw new InvalidOperationException("Find");
            }
            return Find(prop, key);
        }
        /// <inheritdoc/>
        public virtual IEnumerator GetEnumerator()
        {
            return _list.GetEnumerator();
        }
        /// <inheritdoc/>
        public virtual PropertyDescriptorCollection GetItemProperties(PropertyDescriptor[] listAccessors)
        {
            // Index 0 means the whole accessor path is resolved starting from the wrapped list.
            return GetItemProperties(_list, listAccessors, 0);
        }
        /// <inheritdoc/>
        public virtual string GetListName(PropertyDescriptor[] listAccessors)
        {
            // Resolved afresh from the source and member each time, not from the wrapped list.
            object underlyingList = ResolveList(CurrentDataSource, CurrentDataMember);
            if (underlyingList == null)
            {
                // An unresolved source gives an empty name.
                return "";
            }
            // If list is ITypedList, it wants to give us some properties about its list or columns,
            // so see what we're dealing with.
            ITypedList typedList = underlyingList as ITypedList;
            if (typedList != null)
            {
                return typedList.GetListName(listAccessors);
            }
            if (listAccessors != null && listAccessors.Length > 0)
            {
                // With accessors and no ITypedList, the name comes from the first accessor's
                // property type.
                underlyingList = listAccessors[0].PropertyType;
            }
            return GetItemType(underlyingList, null).Name;
        }
        /// <summary>
        /// Determines the index of a specific item in the <see cref="C1BindingSource"/>.
        /// </summary>
        /// <param name="value">The <see cref="Object"/> to locate in the <see cref="C1BindingSource"/>.</param>
        /// <returns>
        /// The index of specified <see cref="Object"/> if found in the list;
        /// otherwise <c>-1</c>.
        /// </returns>
        public virtual int IndexOf(object value)
        {
            try
            {
                // Lists whose IndexOf throws NotImplementedException fall back to a linear scan.
                return _list.IndexOf(value);
            }
            catch (NotImplementedException)
            {
                // This is to support lists that don't implement IndexOf.
                int count = _list.Count;
                for (int i = 0; i < count; i++)
                {
                    // The fallback compares references with ==, so an equal but distinct object
                    // gives -1.
                    if (value == _list[i])
                    {
                        return i;
                    }
                }
                return -1;
            }
        }
        /// <summary>
        /// Inserts an item to the <see cref="C1BindingSource"/> at the specified index.
        /// </summary>
        /// <param name="index">The zero-based index at which value should be inserted.</param>
        /// <param name="value">The <see cref="Object"/> to insert into the <see cref="C1BindingSource"/>.</param>
        public virtual void Insert(int index, object value)
        {
            // Checks the fixed-size and read-only flags of the wrapped list.
            if (IsEditAllowed == false)
            {
                throw new InvalidOperationException("Add");
            }
            FinishAddNew();
            // Without a data source, the first item decides the list's item type: a BindingList of
            // the value's runtime type, or of object for null.
            if (IsDataSourceNull && _list.Count == 0)
            {
                Type contained_type = value != null ? value.GetType() : typeof(object);
                SetList(GetNewBindingList(contained_type));
            }
            // Inserting at Count uses Add, so lists that only append still work at the end.
            if (index == _list.Count)
            {
                _list.Add(value);
            }
            else
            {
                _list.Insert(index, value);
            }
            if (!IsListBindable)
            {
                OnListChanged(new ListChangedEventArgs(ListChangedType.ItemAdded, index));
            }
            // The inserted item is committed at once: it becomes pending and then goes through
            // EndEdit when it is an IEditableObject.
            _addingNewItem = value;
            FinishAddNew();
        }
        /// <summary>
        /// Raises the <see cref="AddingNew"/> event.
        /// </summary>
        /// <param name="e">An <see cref="AddingNewEventArgs"/> that contains the event data.</param>
        protected virtual void OnAddingNew(AddingNewEventArgs e)
        {
            if (AddingNew != null)
            {
                AddingNew(this, e);
            }
        }
        /// <summary>
        /// Raises the <see cref="DataMemberChanged"/> event.
        /// </summary>
        /// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
        protected virtual void OnDataMemberChanged(EventArgs e)
        {
            if (DataMemberChanged != null)
            {
                DataMemberChanged(this, e);
            }
        }
        /// <summary>
        /// Raises the <see cref="DataSourceChanged"/> event.
        /// </summary>
        /// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
        protected virtual void OnDataSourceChanged(EventArgs e)
        {
            if (DataSourceChanged != null)
            {
                DataSourceChanged(this, e);
            }
        }
        /// <summary>
        /// Notifies clients that the list or an item in the list has changed.
        /// </summary>
        /// <param name="e">
        /// A <see cref="ListChangedEventArgs"/> that contains the event data.
        /// </param>
        protected virtual void OnListChanged(ListChangedEventArgs e)
        {
            // Gated by RaiseListChangedEvents so a caller can mute all notifications.
            if (_raiseListChangedEvents && ListChanged != null)
            {
                ListChanged(this, e);
            }
        }
        /// <summary>
        /// Removes the first occurrence of a specific object from the <see cref="C1BindingSource"/>.
        /// </summary>
        /// <param name="value">
        /// The <see cref="Object"/> to remove from the <see cref="C1BindingSource"/>.
        /// The value can be null.
        /// </param>
        public virtual void Remove(object value)
        {
            // Throws before looking the item up, so a read-only list fails even for an item it
            // lacks.
            if (!AllowRemove)
            {
                throw new InvalidOperationException("Remove");
            }
            int index = -1;
            // The index is needed only to report the change; self-notifying lists report it
            // themselves.
            if (!IsListBindable)
            {
                index = IndexOf(value);
            }
            // Removing an absent item raises no event because index stays -1.
            _list.Remove(value);
            if (index >= 0)
            {
                OnListChanged(new ListChangedEventArgs(ListChangedType.ItemDeleted, index));
            }
        }
        /// <summary>
        /// Removes the <see cref="Object"/> at the specified index from the <see cref="C1BindingSource"/>.
        /// </summary>
        /// <param name="index">The zero-based index of the item to remove.</param>
        public virtual void RemoveAt(int index)
        {
            if (!AllowRemove)
            {
                throw new InvalidOperationException("RemoveAt");
            }
            // Out-of-range indexes throw from the wrapped list before any event.
            _list.RemoveAt(index);
            if (!IsListBindable)
            {
                OnListChanged(new ListChangedEventArgs(ListChangedType.ItemDeleted, index));
            }
        }

        /// <summary>
        /// Removes the filter applied to the list (<see cref="IBindingListView"/>).
        /// </summary>
        void IBindingListView.RemoveFilter()
        {
            // Going through the property reapplies a null filter, clearing the list's filter when
            // supported.
            Filter = null;
        }
        /// <summary>
        /// Removes the sort applied to the list (<see cref="IBindingList"/>).
        /// </summary>
        void IBindingList.RemoveSort()
        {
            // A null sort parses to no descriptions, so ApplySort removes the list's sort.
            Sort = null;
        }
        /// <summary>
        /// This resets the bindings of a binding manager based on the setting of the
        /// <see cref="IBindingList"/> prop. It will also notify the bound control that
        /// its binding shave changed if the metadataChanged flag is true.
        /// </summary>
        /// <param name="metadataChanged">
        /// Whether the metadata has changed. For example it would be true
        /// if the data source changed for example.
        /// </param>
        public void ResetBindings(bool metadataChanged)
        {
            // metatdataChanged is true to indicate that the metadata has changed.
            // This manifests via two events PropertyDescriptorChanged and
            // Reset on the ListChanged event handler.
            // In both cases the event args are null.
            if (metadataChanged)
            {
                // Sent first so bound controls refresh columns before reloading rows.
                OnListChanged(new ListChangedEventArgs(ListChangedType.PropertyDescriptorChanged, (PropertyDescriptor)null));
            }
            OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
        }
        /// <summary>
        /// This resets the bindings of a binding manager based on a change to the data in
        /// an item at a certain index - it won't refresh a control's bindings and
        /// metadata.
        /// </summary>
        /// <param name="itemIndex">The index of the item.</param>
        public void ResetItem(int itemIndex)
        {
            OnListChanged(new ListChangedEventArgs(ListChangedType.ItemChanged, itemIndex));
        }
        #endregion
        //--------------------------------------------------------------
        #region Implementation
        /// <summary>
        /// Returns true if the data source is bindable.
        /// </summary>
        private bool IsListBindable
        {
            get { return _listIBindingList != null || _listINotifyCollectionChanged != null; }
        }
        private bool IsDataSourceNull
        {
            get
            {
                return (DataSource == null);
            }
        }
        private bool IsEditAllowed
        {
            get
            {
                return (IsReadOnly == false && IsFixedSize == false);
            }
        }
        private object CurrentDataSource
        {
            get { return DataSource; }
        }
        private string CurrentDataMember
        {
            get { return DataMember; }
        }

        /// <summary>
        /// Does all the work attaching this object to the DataSource. Includes taking
        /// care of the difference between a list of lists and a flat list, and doing
        /// the right thing for tables, datasets, etc.
        /// </summary>
        private void AttachList()
        {
            // Inside BeginInit, attaching is deferred; EndInit performs it once, however many
            // times the source or member changed.
            if (!IsInitialized)
            {
                _isResetPending = true;
            }
            else
            {
                AttachListCore();
            }
        }
        private void AttachListCore()
        {
            // A source still initializing is attached only after it raises Initialized; until then
            // the previous list stays in place.
            ISupportInitializeNotification initializable = CurrentDataSource as ISupportInitializeNotification;
            if ((initializable != null) && (!initializable.IsInitialized))
            {
                initializable.Initialized += InitializableDataSourceInitialized;
                return;
            }
            // Steps:
            // -determine whether or not we have a list of lists.
            // -retrieve a Type and an object that represents the items in the list (1 item).
            // -retrieve a real list.
            bool oneItem = true;
            object obj = ResolveList(CurrentDataSource, CurrentDataMember);
            Type type = null;
            IList realList;
            // No list resolved, so an empty BindingList of the member's item type is bound; a Type
            // source gives object items because ResolveList creates nothing usable for GetItemType
            // here.
            if (obj == null)
            {
                // This means that you're not listbindable.
                type = GetItemType(CurrentDataSource, CurrentDataMember);
                // Go and create one of those guys, and then set up an bindlist over it.
                realList = GetNewBindingList(type);
            }
            else if (obj is IEnumerable)
            {
                // An IBindingList describes its own items, so the item type is taken only for
                // other enumerables.
                oneItem = !(obj is IBindingList);
                if (oneItem == true)
                {
                    type = GetItemType(obj, null);
                }
                // if obj implements IList, then take it as realList.
                // otherwise create a binding list and fill it with the enumerated items.
                if (obj is IList)
                {
                    realList = (IList)obj;
                }
                else
                {
                    // Non-IList enumerables are copied into a new BindingList, so later changes to
                    // the original are not seen.
                    realList = GetNewBindingList(type);
                    IEnumerator en = ((IEnumerable)obj).GetEnumerator();
                    while (en.MoveNext())
                    {
                        realList.Add(en.Current);
                    }
                }
            }
            else
            {
                // the datasource or datamember doesn't represent a list (it
                // could be scalar), so we'll create an empty binding list to bind to.
                type = obj.GetType();
                // A scalar becomes an empty list of its type rather than a list holding it.
                realList = GetNewBindingList(type);
            }
            // Set before SetList so AllowNew reads the value for the new list.
            _metadataAvailable = oneItem;
            SetList(realList);
        }
        /// <summary>
        /// Handler for <see cref="ISupportInitializeNotification.Initialized"/> event of the list.
        /// </summary>
        private void InitializableDataSourceInitialized(object sender, EventArgs e)
        {
            ISupportInitializeNotification list = sender as ISupportInitializeNotification;
            if (list != null)
            {
                // Unhooked first so a source initialized again later does not reattach twice.
                list.Initialized -= new EventHandler(this.InitializableDataSourceInitialized);
            }
            // Goes through AttachList, so if this component is itself inside BeginInit the attach
            // is still deferred.
            AttachList();
        }
        /// <summary>
        /// Handler for <see cref="ISupportInitializeNotification.Initialized"/> event for initializable list.
        /// </summary>
        private void InitializableListInitialized(object sender, EventArgs e)
        {
            ISupportInitializeNotification list = sender as ISupportInitializeNotification;
            if (list != null)
            {
                list.Initialized -= new EventHandler(this.InitializableListInitialized);
            }
            // Only the most recent pending list is attached; an older one replaced in
            // _pendingAttachList is dropped.
            if (_pendingAttachList != null)
            {
                IList pendingList = _pendingAttachList;
                _pendingAttachList = null;
                SetList(pendingList);
            }
        }
        /// <summary>
        /// Takes a list and attaches it to the CurrencyManager model.
        /// </summary>
        /// <param name="newList">The list to attach.</param>
        private void SetList(IList newList)
        {
            // A null list leaves the current list in place.
            if (newList == null)
            {
                return;
            }
            ISupportInitializeNotification initializable = newList as ISupportInitializeNotification;
            // A list still initializing is parked and attached from its Initialized event; its
            // handler is added per call, so repeated calls subscribe repeatedly.
            if ((initializable != null) && (!initializable.IsInitialized))
            {
                _pendingAttachList = newList;
                initializable.Initialized += InitializableListInitialized;
                return;
            }
            // Take care of removing the listchanged handler on the old list.
            UnhookListListChanged();
            _list = newList;
            _listIBindingList = _list as IBindingList;
            _listIBindingListView = _list as IBindingListView;
            _listINotifyCollectionChanged = _list as INotifyCollectionChanged;
            Type itemType = GetItemType(newList, null);
            _listItemCtor = GetListItemCtor(itemType);
            // Filter and sort are reapplied before hooking, so the list's own events from doing so
            // are not forwarded and one Reset follows instead.
            ApplyFilter();
            ApplySort();
            HookListListChanged();
            if (!_isConstructing)
            {
                OnListChanged(new ListChangedEventArgs(ListChangedType.PropertyDescriptorChanged, (PropertyDescriptor)null));
                OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
            }
        }

        private void HookListListChanged()
        {
            if (_listIBindingList != null)
            {
                _listIBindingList.ListChanged += List_ListChanged;
            }
            else if (_listINotifyCollectionChanged != null)
            {
                _listINotifyCollectionChanged.CollectionChanged += List_CollectionChanged;
                // Only items that implement INotifyPropertyChanged are hooked; others and nulls are skipped.
                foreach (object ch in _list)
                {
                    HookItemPropertyChanged(ch as INotifyPropertyChanged);
                }
            }
        }
        private void UnhookListListChanged()
        {
            if (_listIBindingList != null)
            {
                _listIBindingList.ListChanged -= List_ListChanged;
            }
            else if (_listINotifyCollectionChanged != null)
            {
                // Items are unhooked before the collection so no change arrives between the two
                // steps.
                foreach (object ch in _list)
                {
                    UnhookItemPropertyChanged(ch as INotifyPropertyChanged);
                }
                _listINotifyCollectionChanged.CollectionChanged -= List_CollectionChanged;
            }
        }

        private void List_ListChanged(object sender, ListChangedEventArgs e)
        {
            OnListChanged(e);
        }

        private void List_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    // Items are reported one by one at consecutive indexes from the starting
                    // index; a starting index of -1 gives events at -1, 0, 1 and so on.
                    int index = e.NewStartingIndex;
                    foreach (object obj in e.NewItems)
                    {
                        HookItemPropertyChanged(obj as INotifyPropertyChanged);
                        var listChangedEventArgs = new ListChangedEventArgs(ListChangedType.ItemAdded, index);
                        OnListChanged(listChangedEventArgs);
                        ++index;
                    }
                    break;
                case NotifyCollectionChangedAction.Remove:
                    index = e.OldStartingIndex;
                    // Each removal is reported at increasing indexes, so removing items at 3 and 4
                    // reports 3 then 4 even though the second one shifted.
                    foreach (object obj in e.OldItems)
                    {
                        UnhookItemPropertyChanged(obj as INotifyPropertyChanged);
                        ListChangedEventArgs listChangedEventArgs = new ListChangedEventArgs(ListChangedType.ItemDeleted, index);
                        OnListChanged(listChangedEventArgs);
                        ++index;
                    }
                    break;
                case NotifyCollectionChangedAction.Replace:
                case NotifyCollectionChangedAction.Move:
                    // Replace and Move are reported as deletions of the old items followed by
                    // additions of the new ones.
                    index = e.OldStartingIndex;
                    foreach (object obj in e.OldItems)
                    {
                        UnhookItemPropertyChanged(obj as INotifyPropertyChanged);
                        ListChangedEventArgs listChangedEventArgs = new ListChangedEventArgs(ListChangedType.ItemDeleted, index);
                        OnListChanged(listChangedEventArgs);
                        ++index;
                    }
                    index = e.NewStartingIndex;
                    foreach (object obj in e.NewItems)
                    {
                        HookItemPropertyChanged(obj as INotifyPropertyChanged);
                        var listChangedEventArgs = new ListChangedEventArgs(ListChangedType.ItemAdded, index);
                        OnListChanged(listChangedEventArgs);
                        ++index;
                    }
                    break;
                case NotifyCollectionChangedAction.Reset:
                    // Items already in the list are not rehooked on Reset, and handlers on removed
                    // items stay attached.
                    var args = new ListChangedEventArgs(ListChangedType.Reset, -1);
                    OnListChanged(args);
                    break;
            }
        }

        private void HookItemPropertyChanged(INotifyPropertyChanged obj)
        {
            // Null items in a collection are skipped.
            if (obj == null)
            {
                return;
            }
            obj.PropertyChanged += List_PropertyChanged;
        }
        private void UnhookItemPropertyChanged(INotifyPropertyChanged obj)
        {
            if (obj == null)
            {
                return;
            }
            obj.PropertyChanged -= List_PropertyChanged;
        }

        private void List_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The index is looked up on each change, so the cost is linear in the list size; a
            // sender no longer in the list gives -1.
            var args = new ListChangedEventArgs(ListChangedType.ItemChanged, _list.IndexOf(sender));
            OnListChanged(args);
        }

        /// <summary>
        /// Given an object, return the corresponding list for it.
        /// </summary>
        internal static object ResolveList(object dataSource, string memberName)
        {
            object obj = dataSource;
            // A Type source is turned into an empty list of that type so members can be resolved
            // from its shape.
            Type type = obj as Type;
            if (type != null)
            {
                obj = CreateList(type);
            }

            // find the particular member
            return GetDataMemberValue(obj, memberName);
        }

        private static IList CreateList(Type type)
        {
            if (typeof(IListSource).IsAssignableFrom(type))
            {
                // Requires a public parameterless constructor; otherwise Activator throws.
                return ((IListSource)Activator.CreateInstance(type)).GetList();
            }
            if (typeof(ITypedList).IsAssignableFrom(type) && typeof(IList).IsAssignableFrom(type))
            {
                return (IList)Activator.CreateInstance(type);
            }
            // Any other type gets an empty BindingList of its item type.
            return GetNewBindingList(GetItemType(type, null));
        }

        internal static object GetDataMemberValue(object list, string memberName)
        {
            // A bare Type cannot be read for member values, so it resolves to null.
            if (list == null || list is Type)
            {
                return null;
            }
            // unwrap the IListSource
            object newList = list is IListSource ? ((IListSource)list).GetList() : list;
            if (String.IsNullOrEmpty(memberName))
            {
                return newList;
            }
            // Case-insensitive lookup of the member among the item properties of the list.
            PropertyDescriptor member = GetListOrTypeItemProperties(newList).Find(memberName, true);
            if (member == null)
            {
                // if there was no such member, we're just going to skip this, it
                // will turn out to be the wrong answer, but the UI will at least
                // know from the DataMember property that something was wrong.
                return newList;
            }
            // Since there isn't a genericlist, choose the first item of the enumberable
            IEnumerable enumerable = newList as IEnumerable;
            if (enumerable != null)
            {
                // For a list of records, the member value is read from the first record only; an
                // empty list resolves to null.
                newList = GetFirstOrDefaultEnumerableItem(enumerable);
            }
            if (newList != null)
            {
                object memberRecord = member.GetValue(newList);
                // if memberRecord implements IListSource then get its list
                IListSource memberRecordIListSource = memberRecord as IListSource;
                if (memberRecordIListSource != null)
                {
                    return memberRecordIListSource.GetList();
                }
                return memberRecord;
            }
            return null;
        }

        /// <summary>
        /// Properties of the list's items: ITypedList columns, the item type for lists and types,
        /// or the object's own properties for a scalar; an empty collection for null.
        /// </summary>
        public static PropertyDescriptorCollection GetListOrTypeItemProperties(object list)
        {
            IListSource ils = list as IListSource;
            object listInternal = ils == null ? list : ils.GetList();
            if (listInternal == null)
            {
                return new PropertyDescriptorCollection(null, true);
            }
            if (listInternal is ITypedList)
            {
                return ((ITypedList)listInternal).GetItemProperties(null);
            }
            if (listInternal is Type || listInternal is IEnumerable)
            {
                return TypeDescriptor.GetProperties(GetItemType(listInternal, null));
            }
            return TypeDescriptor.GetProperties(listInternal);
        }

        private static object GetFirstOrDefaultEnumerableItem(IEnumerable enumerable)
        {
            if (enumerable == null)
            {
                return null;
            }
            // Only the first element is read; the enumerator is not disposed.
            IEnumerator enumerator = enumerable.GetEnumerator();
            if (enumerator.MoveNext())
            {
                return enumerator.Current;
            }
            return null;
        }

        private static IBindingList GetNewBindingList(Type type)
        {
            // Creates a BindingList of the given type; a type that cannot be a generic argument
            // throws.
            return (IBindingList)Activator.CreateInstance(typeof(BindingList<>).MakeGenericType(type));
        }

        /// <summary>
        /// Item type of a source or member; object is returned when nothing better can be found.
        /// </summary>
        internal static Type GetItemType(object dataSource, string dataMember)
        {
            if (dataSource == null)
            {
                return typeof(object);
            }
            IListSource ils = dataSource as IListSource;
            if (ils != null)
            {
                dataSource = ils.GetList();
            }
            object data = dataSource;
            if (!String.IsNullOrEmpty(dataMember))
            {
                PropertyDescriptor prop = GetListOrTypeItemProperties(dataSource).Find(dataMember, true);
                if (prop == null)
                {
                    return typeof(object);
                }
                // For a list the member is read from the first item; a null member value, or no
                // item, falls back to the member's declared type.
                object item = dataSource is IEnumerable ? GetFirstOrDefaultEnumerableItem((IEnumerable)dataSource) : dataSource;
                data = (item == null ? null : prop.GetValue(item)) ?? prop.PropertyType;
            }
            Type type = data as Type;
            if (type != null)
            {
                data = null;
            }
            else
            {
                type = data.GetType();
            }
            // Arrays report their element type even when empty.
            if (typeof(Array).IsAssignableFrom(type))
            {
                return type.GetElementType();
            }
            IEnumerable enumerable = data as IEnumerable;
            if (enumerable != null)
            {
                // The first non-null item's runtime type wins, so a list declared of a base type
                // with a derived first item reports the derived type.
                object item = GetFirstOrDefaultEnumerableItem(enumerable);
                if (item != null)
                {
                    return item.GetType();
                }
            }
            // ok, so it's not a collection, was no member specified?  If so, let's try the Item property
            // to give us a base element type (like if someone passed in an XmlDataDocument or whatever).
            if (typeof(IList).IsAssignableFrom(type))
            {
                PropertyInfo[] props = type.GetProperties(BindingFlags.Public | BindingFlags.Instance);
                if (props != null)
                {
                    foreach (PropertyInfo prop in props)
                    {
                        if ((prop.Name == "Item") && (prop.PropertyType != typeof(object)) && (prop.GetIndexParameters().Length > 0))
                        {
                            return prop.PropertyType;
                        }
                    }
                }
            }
            return typeof(object);
        }

        private static ConstructorInfo GetListItemCtor(Type type)
        {
            if (type == null)
                return null;

            // Only public parameterless constructors count; null means items cannot be created
            // here.
            return type.GetConstructor(Type.EmptyTypes);
        }

        private static PropertyDescriptorCollection GetItemProperties(object o, PropertyDescriptor[] listAccessors, int index)
        {
            if (o == null)
            {
                return new PropertyDescriptorCollection(null);
            }
            // An ITypedList gets the accessors that remain from index onward; past the end it gets
            // null.
            if (o is ITypedList)
            {
                PropertyDescriptor[] propertyDescriptorArray;
                if (listAccessors == null || listAccessors.Length == 0 || index == 0)
                {
                    propertyDescriptorArray = listAccessors;
                }
                else if (index >= listAccessors.Length)
                {
                    propertyDescriptorArray = null;
                }
                else
                {
                    propertyDescriptorArray = new PropertyDescriptor[listAccessors.Length - index];
                    Array.Copy(listAccessors, index, propertyDescriptorArray, 0, propertyDescriptorArray.Length);
                }
                return ((ITypedList)o).GetItemProperties(propertyDescriptorArray);
            }
            
            PropertyDescriptorCollection pds = GetListOrTypeItemProperties(o);
            if (listAccessors == null || listAccessors.Length == 0 || index >= listAccessors.Length)
            {
                return pds;
            }
            // Each accessor is resolved by name, case-insensitively, against the current level.
            PropertyDescriptor propertyDescriptor = pds.Find(listAccessors[index].Name, true);
            if (propertyDescriptor == null)
            {
                // No further information available, return nothing.
                return new PropertyDescriptorCollection(null);
            }
            // For a list the next level is read from the first item; an empty list falls through
            // to reading the member from the list object itself.
            IEnumerable enumerable = o as IEnumerable;
            if (enumerable != null)
            {
                object item = GetFirstOrDefaultEnumerableItem(enumerable);
                if (item != null)
                {
                    return GetItemProperties(propertyDescriptor.GetValue(item), listAccessors, index + 1);
                }
            }
            return GetItemProperties(propertyDescriptor.GetValue(o), listAccessors, index + 1);
        }
        /// <summary>
        /// Applies a filter to source list if it supports <see cref="IBindingListView"/> filtering.
        /// </summary>
        private void ApplyFilter()
        {
            // Applied only after initialization; otherwise EndInit's attach applies it.
            if (IsInitialized && _listIBindingListView != null && _listIBindingListView.SupportsFiltering)
            {
                _listIBindingListView.Filter = this.Filter;
            }
        }
        /// <summary>
        /// Applies a sort to source list if it supports sorting.
        /// </summary>
        private void ApplySort()
        {
            if (!IsInitialized)
            {
                return;
            }
            // Parsed against the current list's properties, so an unknown name throws
            // ArgumentNullException.
            ListSortDescriptionCollection sorts = GetListSortDescriptions(_sort);
            if (_listIBindingListView != null && _listIBindingListView.SupportsAdvancedSorting)
            {
                if (sorts.Count > 0)
                {
                    _listIBindingListView.ApplySort(sorts);
                }
                else
                {
                    _listIBindingListView.RemoveSort();
                }
            }
            else if (_listIBindingList != null && _listIBindingList.SupportsSorting)
            {
                // A simple IBindingList supports one key, so only the first sort description is
                // applied; "A, B DESC" sorts by A only.
                if (sorts.Count > 0)
                {
                    ListSortDescription firstSort = sorts[0];
                    _listIBindingList.ApplySort(firstSort.PropertyDescriptor, firstSort.SortDirection);
                }
                else
                {
                    _listIBindingList.RemoveSort();
                }
            }
        }

        private ListSortDescriptionCollection GetListSortDescriptions(string sortString)
        {
            Collection<ListSortDescription> sorts = new Collection<ListSortDescription>();
            if (sortString != null && sortString.Trim().Length > 0)
            {
                PropertyDescriptorCollection props = GetListOrTypeItemProperties(_list);
                int pos = 0;
                pos = SkipWhiteSpaces(sortString, pos);
                // Parse sort string to get sort description
                while (pos < sortString.Length)
                {
                    // Get next sort parameter
                    bool isDesc = false;
                    // Reads one name and its optional ASC or DESC, leaving pos after it.
                    string name = GetPropertyNameFromString(sortString, ref pos, out isDesc);
                    // Check for comma and find next sort parameter
                    if (pos < sortString.Length)
                    {
                        // Comma and semicolon both separate keys, so "A;B" equals "A, B".
                        if (sortString[pos] == ',' || sortString[pos] == ';')
                        {
                            pos++; // Skip comma character
                            // Find the next parameter
                            pos = SkipWhiteSpaces(sortString, pos);
                        }
                    }
                    // Get property of name
                    PropertyDescriptor prop = props.Find(name, true);
                    // Any unknown name aborts the whole sort string.
                    if (prop == null)
                    {
                        throw new ArgumentNullException("Sort");
                    }
                    // Create sort descriptor
                    ListSortDescription sortDesc = new ListSortDescription(prop, isDesc ? ListSortDirection.Descending : ListSortDirection.Ascending);
                    sorts.Add(sortDesc);
                }
            }
            if (sorts.Count > 0)
            {
                ListSortDescription[] sortTemp = new ListSortDescription[sorts.Count];
                sorts.CopyTo(sortTemp, 0);
                return new ListSortDescriptionCollection(sortTemp);
            }
            return new ListSortDescriptionCollection();
        }

        private static string GetSortString(ListSortDescriptionCollection sorts)
        {
            if (sorts == null || sorts.Count == 0)
            {
                return null;
            }
            string sortString = "";
            foreach (ListSortDescription sortDesc in sorts)
            {
                if (sortString.Length > 0)
                {
                    sortString += ", ";
                }
                // Keys are joined with ", " so the string parses back to the same descriptions.
                sortString += GetSortString(sortDesc.PropertyDescriptor, sortDesc.SortDirection);
            }
            return sortString;
        }

        private static string GetSortString(PropertyDescriptor prop, ListSortDirection direction)
        {
            string sortString = prop.Name;
            if (direction == ListSortDirection.Descending)
            {
                sortString += " DESC";
            }
            return sortString;
        }

        // Skip white space characters
        private static int SkipWhiteSpaces(string txt, int pos)
        {
            // Out-of-range positions are returned unchanged rather than throwing.
            if (pos < 0 || pos >= txt.Length)
            {
                return pos;
            }
            int nPos = pos;
            while (nPos < txt.Length && IsWhiteSpace(txt[nPos]))
            {
                nPos++;
            }
            return nPos;
        }

        private static bool IsWhiteSpace(char c)
        {
            return Char.IsWhiteSpace(c);
        }

        // Get item name that was contained in the serted string
        private static string GetPropertyNameFromString(string txt, ref int pos, out bool isDescending)
        {
            isDescending = false;
            string name = "";
            int namePos = pos;
            // A name in brackets may hold spaces or symbols, for example "[Start Time] DESC"; "\]"
            // inside is an escaped bracket.
            bool hasQuotes = (txt[pos] == '[');
            if (hasQuotes)
            {
                pos = pos + 1;
            }
            int spaceStart = -1;
            bool prevIsSpace = true;
            bool quotesClosed = false;
            while (pos < txt.Length && (!quotesClosed))
            {
                char c = txt[pos];
                if (hasQuotes)
                {
                    // The backslash is skipped but not appended, so "\]" yields "]" in the name.
                    if (c == '\\' && (pos + 1) < txt.Length && txt[pos + 1] == ']')
                    {
                        // Skip the escape character of \] sequence
                        pos = pos + 1;
                        continue;
                    }
                    if (c == ']' && pos > namePos && txt[pos - 1] != '\\')
                    {
                        // Closing bracket ends the name
                        quotesClosed = true;
                        pos = pos + 1;
                        continue;
                    }
                }
                bool isSpace = IsWhiteSpace(c);
                bool isIdentifier = IsIdentifierChar(c);
                // Without brackets, the first character that is neither identifier nor space ends
                // the name, such as a comma.
                if ((!hasQuotes) && (!(isIdentifier || isSpace)))
                {
                    break;
                }
                // Remembers where the last word began, so "Start DESC" yields a final word at
                // "DESC".
                if ((isIdentifier) && (prevIsSpace))
                {
                    spaceStart = pos;
                }
                prevIsSpace = isSpace;
                name += c.ToString();
                pos = pos + 1;
            }
            string sort = "";
            if (hasQuotes)
            {
                if (quotesClosed)
                {
                    pos = SkipWhiteSpaces(txt, pos);
                    while (pos < txt.Length && IsIdentifierChar(txt[pos]))
                    {
                        sort += txt[pos].ToString();
                        pos = pos + 1;
                    }
                }
            }
            else if (namePos != spaceStart)
            {
                // For unbracketed text the last word is the candidate direction.
                sort = txt.Substring(spaceStart, pos - spaceStart).Trim();
            }
            // The direction match ignores case, so "desc" and "Asc" are both recognized.
            isDescending = (String.Compare(sort, "DESC", true) == 0);
            bool isAscending = (!isDescending && (String.Compare(sort, "ASC", true) == 0));
            name = name.Trim();
            // A recognized direction word is cut off the name; an unrecognized last word stays
            // part of the name, so "Name X" looks for "Name X".
            if ((isDescending || isAscending) && (!hasQuotes))
            {
                name = name.Substring(0, name.Length - sort.Length).Trim();
            }

            return name;
        }

        private static bool IsIdentifierChar(char c)
        {
            return (Char.IsLetterOrDigit(c) || c == '_');
        }
        #endregion
    }
}
