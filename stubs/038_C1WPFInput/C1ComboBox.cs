// Stand-in for C1.WPF.Input's C1ComboBox, which no file of the part holds: a drop-down (C1DropDown)
// over a list of ComboBoxItems (ComboBoxItemsCollection, built from ItemsSource) whose selection a
// C1RangeSelectionManager keeps. Written from its callers: the part's own item, selection and
// converter classes, the ribbon's select tool, the property grid's editors, the grid's column
// editor, and the application (the ribbon menu's combo boxes, the report view). SelectedIndex,
// SelectedItem, SelectedValue and SelectedItems follow each other; a change of the selected item is
// committed (SelectionCommitted) at once while the drop-down is closed, else when it closes. No
// template for it can be had here.
using System;
using System.Collections;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using C1.DataCollection;
using C1.WPF.Core;
using C1.WPF.DataCollection;

namespace C1.WPF.Input
{
    [LicenseProvider(typeof(SA3.SA3LicenseProvider))]
    public partial class C1ComboBox : C1DropDown
    {
        public static readonly DependencyProperty ItemsSourceProperty = DependencyPropertyEx.Register<C1ComboBox, IEnumerable>(
            nameof(ItemsSource), null, null, (c, o, n) => c.OnItemsSourceChanged(n));

        public static readonly DependencyProperty SelectedIndexProperty = DependencyPropertyEx.Register<C1ComboBox, int>(
            nameof(SelectedIndex), -1, null, (c, o, n) => c.OnSelectedIndexChanged(o, n), null, true);

        public static readonly DependencyProperty SelectedItemProperty = DependencyPropertyEx.Register<C1ComboBox, object>(
            nameof(SelectedItem), null, null, (c, o, n) => c.OnSelectedItemChanged(o, n), null, true);

        public static readonly DependencyProperty SelectedValueProperty = DependencyPropertyEx.Register<C1ComboBox, object>(
            nameof(SelectedValue), null, null, (c, o, n) => c.OnSelectedValueChanged(o, n), null, true);

        public static readonly DependencyProperty SelectedValuePathProperty = DependencyPropertyEx.Register<C1ComboBox, string>(
            nameof(SelectedValuePath), null, null, (c, o, n) => c.UpdateSelectedValue());

        public static readonly DependencyProperty DisplayMemberPathProperty = DependencyPropertyEx.Register<C1ComboBox, string>(nameof(DisplayMemberPath), null);

        public static readonly DependencyProperty ItemTemplateProperty = DependencyPropertyEx.Register<C1ComboBox, DataTemplate>(nameof(ItemTemplate), null);

        public static readonly DependencyProperty ItemStringFormatProperty = DependencyPropertyEx.Register<C1ComboBox, string>(nameof(ItemStringFormat), null);

        public static readonly DependencyProperty ItemConverterProperty = DependencyPropertyEx.Register<C1ComboBox, TypeConverter>(nameof(ItemConverter), null);

        public static readonly DependencyProperty IsEditableProperty = DependencyPropertyEx.Register<C1ComboBox, bool>(nameof(IsEditable), true);

        public static readonly DependencyProperty AutoCompleteProperty = DependencyPropertyEx.Register<C1ComboBox, bool>(nameof(AutoComplete), true);

        public static readonly DependencyProperty IsTextSearchCaseSensitiveProperty = DependencyPropertyEx.Register<C1ComboBox, bool>(nameof(IsTextSearchCaseSensitive), false);

        public static readonly DependencyProperty SelectionModeProperty = DependencyPropertyEx.Register<C1ComboBox, ComboBoxSelectionMode>(
            nameof(SelectionMode), ComboBoxSelectionMode.Single, null, (c, o, n) => c.OnSelectionModeChanged());

        public static readonly DependencyProperty MultipleSelectionSeparatorProperty = DependencyPropertyEx.Register<C1ComboBox, string>(nameof(MultipleSelectionSeparator), ",");

        public static readonly DependencyProperty PopupStyleProperty = DependencyPropertyEx.Register<C1ComboBox, Style>(nameof(PopupStyle), null);

        private bool _updatingSelection;
        private bool _commitPending;

        static C1ComboBox()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(C1ComboBox), new FrameworkPropertyMetadata(typeof(C1ComboBox)));
        }

        public C1ComboBox()
        {
            SA3.LicenseHelper.Validate(typeof(C1ComboBox), this);
            SelectionManager = new C1RangeSelectionManager();
            SelectionManager.SelectionChanged += OnSelectionManagerSelectionChanged;
            Items = new ComboBoxItemsCollection(this);
            SelectedItems = new ComboBoxSelection(this);
            IsDropDownOpenChanged += (s, e) =>
            {
                if (!e.NewValue)
                    CommitSelection();
            };
        }

        #region properties

        /// <summary>
        /// Gets the items shown: the items added, or those made from ItemsSource.
        /// </summary>
        public ComboBoxItemsCollection Items { get; }

        /// <summary>
        /// Gets the selected items.
        /// </summary>
        public ComboBoxSelection SelectedItems { get; }

        internal C1RangeSelectionManager SelectionManager { get; }

        public IEnumerable ItemsSource
        {
            get { return (IEnumerable)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        public int SelectedIndex
        {
            get { return (int)GetValue(SelectedIndexProperty); }
            set { SetValue(SelectedIndexProperty, value); }
        }

        /// <summary>
        /// Gets or sets the selected data item (the item's content for items made from data).
        /// </summary>
        public object SelectedItem
        {
            get { return GetValue(SelectedItemProperty); }
            set { SetValue(SelectedItemProperty, value); }
        }

        /// <summary>
        /// Gets or sets the value at SelectedValuePath of the selected item (the item itself
        /// without a path).
        /// </summary>
        public object SelectedValue
        {
            get { return GetValue(SelectedValueProperty); }
            set { SetValue(SelectedValueProperty, value); }
        }

        public string SelectedValuePath
        {
            get { return (string)GetValue(SelectedValuePathProperty); }
            set { SetValue(SelectedValuePathProperty, value); }
        }

        public string DisplayMemberPath
        {
            get { return (string)GetValue(DisplayMemberPathProperty); }
            set { SetValue(DisplayMemberPathProperty, value); }
        }

        public DataTemplate ItemTemplate
        {
            get { return (DataTemplate)GetValue(ItemTemplateProperty); }
            set { SetValue(ItemTemplateProperty, value); }
        }

        public string ItemStringFormat
        {
            get { return (string)GetValue(ItemStringFormatProperty); }
            set { SetValue(ItemStringFormatProperty, value); }
        }

        /// <summary>
        /// Gets or sets the converter between items and the text shown.
        /// </summary>
        public TypeConverter ItemConverter
        {
            get { return (TypeConverter)GetValue(ItemConverterProperty); }
            set { SetValue(ItemConverterProperty, value); }
        }

        public bool IsEditable
        {
            get { return (bool)GetValue(IsEditableProperty); }
            set { SetValue(IsEditableProperty, value); }
        }

        public bool AutoComplete
        {
            get { return (bool)GetValue(AutoCompleteProperty); }
            set { SetValue(AutoCompleteProperty, value); }
        }

        public bool IsTextSearchCaseSensitive
        {
            get { return (bool)GetValue(IsTextSearchCaseSensitiveProperty); }
            set { SetValue(IsTextSearchCaseSensitiveProperty, value); }
        }

        public ComboBoxSelectionMode SelectionMode
        {
            get { return (ComboBoxSelectionMode)GetValue(SelectionModeProperty); }
            set { SetValue(SelectionModeProperty, value); }
        }

        /// <summary>
        /// Gets or sets the text between the items of a multiple selection.
        /// </summary>
        public string MultipleSelectionSeparator
        {
            get { return (string)GetValue(MultipleSelectionSeparatorProperty); }
            set { SetValue(MultipleSelectionSeparatorProperty, value); }
        }

        public Style PopupStyle
        {
            get { return (Style)GetValue(PopupStyleProperty); }
            set { SetValue(PopupStyleProperty, value); }
        }

        #endregion

        #region events

        public event EventHandler<PropertyChangedEventArgs<int>> SelectedIndexChanged;

        public event EventHandler<PropertyChangedEventArgs<object>> SelectedItemChanged;

        public event EventHandler<PropertyChangedEventArgs<object>> SelectedValueChanged;

        /// <summary>
        /// Occurs when a change of the selected item is committed.
        /// </summary>
        public event EventHandler<PropertyChangedEventArgs<object>> SelectionCommitted;

        /// <summary>
        /// Occurs when an edit of the text ends.
        /// </summary>
        public event EventHandler EditCompleted;

        #endregion

        /// <summary>
        /// The index of the first item, from the one after the selected item round to it, whose
        /// text matches <paramref name="match"/>; -1 when none does.
        /// </summary>
        internal int DoCircularSearch(Func<string, bool> match)
        {
            int count = Items.Count;
            if (count == 0)
                return -1;
            var converter = new ComboBoxItemConverterBridge(this);
            int start = SelectedIndex + 1;
            for (int i = 0; i < count; i++)
            {
                int index = (start + i) % count;
                if (match(converter.ConvertToString(null, null, Items[index])))
                    return index;
            }
            return -1;
        }

        /// <summary>
        /// Raises EditCompleted.
        /// </summary>
        protected virtual void OnEditCompleted()
        {
            EditCompleted?.Invoke(this, EventArgs.Empty);
        }

        private void OnItemsSourceChanged(IEnumerable newValue)
        {
            IDataCollection<object> dataCollection = null;
            if (newValue is C1CollectionView collectionView)
                dataCollection = collectionView.DataCollection;
            else if (newValue is ICollectionView view)
                dataCollection = new C1CollectionViewDataCollection(view, true);
            else if (newValue != null)
                dataCollection = newValue as IDataCollection<object> ?? new C1DataCollection<object>(newValue);
            SelectionManager.ClearSelection();
            Items.BuildItems(dataCollection);
        }

        private void OnSelectionModeChanged()
        {
            SelectionManager.SelectionMode = SelectionMode == ComboBoxSelectionMode.Multiple ? C1SelectionMode.Multiple : C1SelectionMode.Single;
        }

        private void OnSelectedIndexChanged(int oldValue, int newValue)
        {
            SelectedIndexChanged?.Invoke(this, new PropertyChangedEventArgs<int> { OldValue = oldValue, NewValue = newValue });
            if (_updatingSelection)
                return;
            if (newValue >= 0 && newValue < Items.Count)
                SelectionManager.SetSelection(new C1OrderedSet(newValue, newValue));
            else
                SelectionManager.ClearSelection();
        }

        private void OnSelectedItemChanged(object oldValue, object newValue)
        {
            SelectedItemChanged?.Invoke(this, new PropertyChangedEventArgs<object> { OldValue = oldValue, NewValue = newValue });
            if (IsDropDownOpen)
                _commitPending = true;
            else
                SelectionCommitted?.Invoke(this, new PropertyChangedEventArgs<object> { OldValue = oldValue, NewValue = newValue });
            if (_updatingSelection)
                return;
            int index = newValue is ComboBoxItem item ? Items.IndexOf(item) : newValue == null ? -1 : Items.GetIndexOfItemContent(newValue);
            if (index >= 0)
                SelectionManager.SetSelection(new C1OrderedSet(index, index));
            else
                SelectionManager.ClearSelection();
        }

        private void OnSelectedValueChanged(object oldValue, object newValue)
        {
            SelectedValueChanged?.Invoke(this, new PropertyChangedEventArgs<object> { OldValue = oldValue, NewValue = newValue });
            if (_updatingSelection)
                return;
            for (int i = 0; i < Items.Count; i++)
            {
                if (Equals(GetItemValue(Items[i]), newValue))
                {
                    SelectionManager.SetSelection(new C1OrderedSet(i, i));
                    return;
                }
            }
            SelectionManager.ClearSelection();
        }

        private void CommitSelection()
        {
            if (!_commitPending)
                return;
            _commitPending = false;
            SelectionCommitted?.Invoke(this, new PropertyChangedEventArgs<object> { OldValue = null, NewValue = SelectedItem });
        }

        private object GetItemValue(ComboBoxItem item)
        {
            var data = item?.GetActualItem();
            return string.IsNullOrEmpty(SelectedValuePath) || data == null ? data : ObjectEx.GetPropertyValue(data, SelectedValuePath);
        }

        private void UpdateSelectedValue()
        {
            var index = SelectionManager.SelectedItem;
            _updatingSelection = true;
            try
            {
                SelectedValue = index.HasValue && index.Value < Items.Count ? GetItemValue(Items[index.Value]) : null;
            }
            finally
            {
                _updatingSelection = false;
            }
        }

        /// <summary>
        /// Marks the items added to and removed from the selection and brings SelectedValue,
        /// SelectedIndex and SelectedItem in line with the first selected item. SelectedValue
        /// comes first, as the change of SelectedItem raises SelectionCommitted, whose handlers
        /// read it.
        /// </summary>
        private void OnSelectionManagerSelectionChanged(object sender, SelectionChangedEventArgs<int> e)
        {
            foreach (var index in e.RemovedItems.Where(i => i < Items.Count))
                Items[index].IsSelected = false;
            foreach (var index in e.AddedItems.Where(i => i < Items.Count))
                Items[index].IsSelected = true;
            var selected = SelectionManager.SelectedItem;
            UpdateSelectedValue();
            _updatingSelection = true;
            try
            {
                SelectedIndex = selected ?? -1;
                SelectedItem = selected.HasValue && selected.Value < Items.Count ? Items[selected.Value].GetActualItem() : null;
            }
            finally
            {
                _updatingSelection = false;
            }
            SelectedItems.Reset();
        }
    }
}
