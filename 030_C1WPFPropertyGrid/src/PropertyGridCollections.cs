using System;
using System.Collections;
using System.ComponentModel;
using System.Collections.ObjectModel;
using C1.DataCollection;
using System.Collections.Generic;

namespace C1.WPF.PropertyGrid
{
    /// <summary>
    /// Adds a strongly typed observable collection for property editor to XAML.
    /// </summary>
    /// <remarks>
    /// This collection inherits from <see cref="C1DataCollectionList{T}"/>, which implements
    /// <see cref="IList{T}"/> and <see cref="IDataCollection{T}"/>.
    /// </remarks>
    public class PropertyGridEditorsCollection : C1DataCollectionList<IPropertyGridEditor>
    {
        /// <summary>
        /// Overrides <see cref="C1DataCollectionList{T}.DataCollection"/>. The initial value is an empty <see cref="IDataCollection{T}"/>
        /// </summary>
        protected override IDataCollection<IPropertyGridEditor> DataCollection
        {
            // Each read of this getter builds a new, separate empty collection, so items added
            // through one instance are never seen by a later read.
            get { return new ObservableCollection<IPropertyGridEditor>().AsDataCollection(); }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PropertyGridEditorsCollection"/> class.
        /// </summary>
        public PropertyGridEditorsCollection()
            : base(null)
        {
        }
    }

    /// <summary>
    /// Adds a strongly typed observable collection for PropertyAttribute to XAML.
    /// </summary>
    /// <remarks>
    /// This collection inherits from <see cref="C1DataCollectionList{T}"/>, which implements
    /// <see cref="IList{T}"/> and <see cref="IDataCollection{T}"/>.
    /// </remarks>
    public class PropertyGridAttributeCollection : C1DataCollectionList<PropertyAttribute>
    {
        /// <summary>
        /// Overrides <see cref="C1DataCollectionList{T}.DataCollection"/>. The initial value is an empty <see cref="IDataCollection{T}"/>
        /// </summary>
        protected override IDataCollection<PropertyAttribute> DataCollection
        {
            // Each read returns a fresh empty collection; nothing is kept between reads.
            get { return new ObservableCollection<PropertyAttribute>().AsDataCollection(); }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PropertyGridAttributeCollection"/> class.
        /// </summary>
        public PropertyGridAttributeCollection()
            : base(null)
        {
        }
    }

    /// <summary>
    /// Adds a strongly typed observable collection for MethodAttribute to XAML.
    /// </summary>
    /// <remarks>
    /// This collection inherits from <see cref="C1DataCollectionList{T}"/>, which implements
    /// <see cref="IList{T}"/> and <see cref="IDataCollection{T}"/>.
    /// </remarks>
    public class MethodAttributeCollection : C1DataCollectionList<MethodAttribute>
    {
        /// <summary>
        /// Overrides <see cref="C1DataCollectionList{T}.DataCollection"/>. The initial value is an empty <see cref="IDataCollection{T}"/>
        /// </summary>
        protected override IDataCollection<MethodAttribute> DataCollection
        {
            // Each read returns a fresh empty collection; nothing is kept between reads.
            get { return new ObservableCollection<MethodAttribute>().AsDataCollection(); }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MethodAttributeCollection"/> class.
        /// </summary>
        public MethodAttributeCollection()
            : base(null)
        {
        }
    }

    /// <summary>
    /// Adds a strongly typed observable collection for SelectedObjects to XAML.
    /// </summary>
    /// <remarks>
    /// This collection inherits from <see cref="C1DataCollectionList{T}"/>, which implements
    /// <see cref="IList{T}"/> and <see cref="IDataCollection{T}"/>.
    /// </remarks>
    public class PropertyGridObjectCollection : C1DataCollectionList<object>
    {
        /// <summary>
        /// A single cache collection is kept for the lifetime of this object, so its ItemLoaded and
        /// ItemUnloaded subscriptions stay valid for every item it holds.
        /// </summary>
        private C1CacheDataCollection<object> _selectedItemsCollection = new C1CacheDataCollection<object>(new ObservableCollection<object>().AsDataCollection());

        /// <summary>
        /// Passing null to the base leaves the DataCollection override as the only backing store.
        /// </summary>
        internal PropertyGridObjectCollection()
            : base(null)
        {
            // Track the object property changed and error changed.
            _selectedItemsCollection.ItemLoaded += OnItemLoaded;
            _selectedItemsCollection.ItemUnloaded += OnItemUnloaded;
        }

        /// <summary>
        /// Items that implement neither interface are held without any subscription; those that
        /// implement both get both handlers.
        /// </summary>
        private void OnItemLoaded(object sender, CacheDataCollectionItemEventArgs<object> e)
        {
            if (e.Item is INotifyPropertyChanged propertyChanged)
                propertyChanged.PropertyChanged += OnSelectedItemPropertyChanged;

            if (e.Item is INotifyDataErrorInfo elementsDataErrorInfo)
                elementsDataErrorInfo.ErrorsChanged += OnSelectedItemErrorsChanged;
        }

        /// <summary>
        /// Mirrors OnItemLoaded exactly, so an unloaded item stops raising events through this
        /// collection and is not kept alive by these handlers.
        /// </summary>
        private void OnItemUnloaded(object sender, CacheDataCollectionItemEventArgs<object> e)
        {
            if (e.Item is INotifyPropertyChanged propertyChanged)
                propertyChanged.PropertyChanged -= OnSelectedItemPropertyChanged;

            if (e.Item is INotifyDataErrorInfo elementsDataErrorInfo)
                elementsDataErrorInfo.ErrorsChanged -= OnSelectedItemErrorsChanged;
        }

        private void OnSelectedItemPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The original sender is forwarded, so listeners can tell which selected object
            // changed.
            SelectedObjectsPropertyChanged?.Invoke(sender, e);
        }

        private void OnSelectedItemErrorsChanged(object? sender, DataErrorsChangedEventArgs e)
        {
            SelectedObjectsErrorsChanged?.Invoke(sender, e);
        }

        /// <summary>
        /// Overrides <see cref="C1DataCollectionList{T}.DataCollection"/>. The initial value is an empty <see cref="IDataCollection{T}"/>
        /// </summary>
        protected override IDataCollection<object> DataCollection
        {
            // Returns the same cached instance every time, unlike the editor and attribute
            // collections, which return a new one on each read.
            get { return _selectedItemsCollection; }
        }

        /// <summary>
        /// These events are raised only for items that are currently loaded in the cache.
        /// </summary>
        internal event PropertyChangedEventHandler? SelectedObjectsPropertyChanged;
        internal event EventHandler<DataErrorsChangedEventArgs>? SelectedObjectsErrorsChanged;
    }

    /// <summary>
    /// Represents property groups of <see cref="C1PropertyGrid"/>.
    /// </summary>
    /// <remarks>
    /// This collection inherits from <see cref="C1CacheDataCollection{T}"/>, which implements
    /// <see cref="IList{T}"/> and <see cref="IDataCollection{T}"/>.
    /// </remarks>
    public class PropertyGridGroupsCollection : C1CacheDataCollection<PropertyGroup>
    {
        /// <summary>
        /// The source is always a PropertyGridFilterGroupsCollection, so the casts below never
        /// produce null while this instance lives.
        /// </summary>
        internal PropertyGridGroupsCollection()
            : base(new PropertyGridFilterGroupsCollection())
        {
            (Source as PropertyGridFilterGroupsCollection).GroupValueChanged += OnGroupValueChanged;
        }
        
        /// <summary>
        /// Unsubscribing on dispose keeps the inner filter collection from holding a reference back
        /// to this instance.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
                (Source as PropertyGridFilterGroupsCollection).GroupValueChanged -= OnGroupValueChanged;

            base.Dispose(disposing);
        }

        /// <summary>
        /// Fires when property value changed.
        /// </summary>
        public event EventHandler GroupValueChanged;
        /// <summary>
        /// Forwards the group that raised the change as the sender.
        /// </summary>
        private void OnGroupValueChanged(object sender, EventArgs e)
        {
            GroupValueChanged?.Invoke(sender, e);
        }

        /// <summary>
        /// Replaces the whole group list; handlers on the old groups are moved to the new ones.
        /// </summary>
        internal void SetSource(List<PropertyGroup> groups)
        {
            (Source as PropertyGridFilterGroupsCollection).SetSource(groups);
        }

        /// <summary>
        /// Filters the property groups and funnels every group's ValueChanged into one event.
        /// </summary>
        private class PropertyGridFilterGroupsCollection : C1FilterDataCollection<PropertyGroup>
        {
            public PropertyGridFilterGroupsCollection()
                : base(Array.Empty<PropertyGroup>())
            {
                // Filtering runs synchronously, so the filtered view is already current when
                // FilterAsync returns.
                RunSynchronously = true;
            }
        
            protected override void Dispose(bool disposing)
            {
                if (disposing)
                    DetachGroupsValueChanged();

                base.Dispose(disposing);
            }

            internal void SetSource(List<PropertyGroup> groups)
            {
                // Handlers must be detached from the old source before it is replaced; otherwise
                // the old groups would still raise events.
                DetachGroupsValueChanged();
                Source = groups;
                AttachGroupsValueChanged(groups);

                // A filter already in effect is run again, so the new groups are shown already
                // filtered.
                if (FilterExpression != null)
                    FilterAsync(FilterExpression);
            }

            void AttachGroupsValueChanged(List<PropertyGroup> groups)
            {
                foreach (var group in groups)
                    group.ValueChanged += OnGroupValueChanged;
            }

            void DetachGroupsValueChanged()
            {
                // Iterates the current Source, so this must be called before Source is replaced.
                foreach (PropertyGroup group in Source)
                    group.ValueChanged -= OnGroupValueChanged;
            }

            /// <summary>
            /// Fires when property value changed.
            /// </summary>
            public event EventHandler GroupValueChanged;
            private void OnGroupValueChanged(object sender, EventArgs e)
            {
                GroupValueChanged?.Invoke(sender, e);
            }
        }
    }
}
