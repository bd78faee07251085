using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using C1.CodeGeneration;
using C1.DataCollection;
using C1.DataCollection.BindingList;
using C1.WPF.Core;
using C1.WPF.DataCollection;
using C1.WPF.PropertyGrid.Resources;
using C1.WPF.ListView;
using SA3;

namespace C1.WPF.PropertyGrid
{
  /// <summary>
  /// Represents the control that allows managing items in a collection.
  /// </summary>
  [C1Control]
  [C1TemplatePart(Name = "ItemsEditor", Type = typeof(C1PropertyGrid))]
  [C1TemplatePart(Name = "ItemsSelector", Type = typeof(C1ListView))]
  [C1TemplatePart(Name = "UpButton", Type = typeof(Button))]
  [C1TemplatePart(Name = "DownButton", Type = typeof(Button))]
  [C1TemplatePart(Name = "AddButton", Type = typeof(Button))]
  [C1TemplatePart(Name = "RemoveButton", Type = typeof(Button))]
  [StyleTypedProperty(Property = nameof(EditorStyle), StyleTargetType = typeof(C1PropertyGrid))]
  [StyleTypedProperty(Property = nameof(SelectorStyle), StyleTargetType = typeof(ListBox))]
  [TemplatePart(Name = "ItemsEditor", Type = typeof(C1PropertyGrid))]
  [TemplatePart(Name = "ItemsSelector", Type = typeof(C1ListView))]
  [TemplatePart(Name = "UpButton", Type = typeof(Button))]
  [TemplatePart(Name = "DownButton", Type = typeof(Button))]
  [TemplatePart(Name = "AddButton", Type = typeof(Button))]
  [TemplatePart(Name = "RemoveButton", Type = typeof(Button))]
  [LicenseProvider(typeof(SA3LicenseProvider))]
  public class CollectionEditorControl : Control, IDisposable
  {
    #region Properties

    /// <summary>
    /// Gets the collection of available editors that can be used for editing properties.
    /// </summary>
    public PropertyGridEditorsCollection AvailableEditors { get; } = new PropertyGridEditorsCollection();

    /// <summary>
    /// Gets the collection of attributes that can be used for managing properties.
    /// </summary>
    public PropertyGridAttributeCollection PropertyAttributes { get; } = new PropertyGridAttributeCollection();

    /// <summary>
    /// Gets the data collection that wraps the edited items.
    /// </summary>
    public IDataCollection<object> DataCollection { get; private set; }

    internal Type PropertyType { get; set; }

    #endregion

    /// <summary>
    /// Registers this type as its own default style key, so the theme's style for
    /// CollectionEditorControl, with the template parts listed above, is picked up.
    /// </summary>
    static CollectionEditorControl()
    {
      DefaultStyleKeyProperty.OverrideMetadata(typeof(CollectionEditorControl), new FrameworkPropertyMetadata(typeof(CollectionEditorControl)));
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="CollectionEditorControl"/> class.
    /// </summary>
    public CollectionEditorControl()
    {
      // Validation runs before anything else is set up, so an instance is never built without this
      // check.
      LicenseHelper.Validate(typeof(CollectionEditorControl), this);
      InitializeModel();
    }

    /// <summary>
    /// Finalizes an instance of the <see cref="CollectionEditorControl"/> class.
    /// </summary>
    ~CollectionEditorControl()
    {
      // The finalizer path passes false, so only IsDisposed is set; template parts are neither
      // finalized nor disposed from the finalizer thread.
      Dispose(false);
    }

    /// <summary>
    /// When overridden in a derived class, is invoked whenever application code or internal processes (such as a rebuilding layout pass) call <see cref="M:System.Windows.Controls.Control.ApplyTemplate" />. In simplest terms, this means the method is called just before a UI element displays in an application. For more information, see Remarks.
    /// </summary>
    public override void OnApplyTemplate()
    {
      // A new template can be applied more than once. Handlers on the old parts are detached
      // first, before the fields are replaced, so the old buttons and lists stop calling into this
      // control.
      if (IsUIInitialized)
      {
        FinalizeUI();
      }

      base.OnApplyTemplate();

      // The flag is set before InitializeUI because the style handlers and DisableEditorParts
      // called from it return early while the flag is false.
      IsUIInitialized = true;

      _elementItemsEditor = GetTemplateChild("ItemsEditor") as C1PropertyGrid;
      _elementItemsSelector = GetTemplateChild("ItemsSelector") as C1ListView;
      _elementUpButton = GetTemplateChild("UpButton") as Button;
      _elementDownButton = GetTemplateChild("DownButton") as Button;
      _elementAddButton = GetTemplateChild("AddButton") as Button;
      _elementRemoveButton = GetTemplateChild("RemoveButton") as Button;

      // InitializeUI dereferences every part without null checks, so a template must supply all
      // six named parts with matching types.
      InitializeUI();
    }

    #region Dispose implementation

    /// <summary>
    /// Gets a value indicating whether the object has been disposed.
    /// </summary>
    public bool IsDisposed { get; private set; }

    /// <summary>
    /// Releases all resources used by this <see cref="CollectionEditorControl"/> instance.
    /// </summary>
    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Releases unmanaged and - optionally - managed resources.
    /// </summary>
    /// <param name="disposing"><c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.</param>
    protected virtual void Dispose(bool disposing)
    {
      if (!IsDisposed)
      {
        if (disposing)
        {
          // FinalizeUI runs only when handlers were attached, so a control whose template was
          // never applied can still be disposed.
          if (IsUIInitialized)
          {
            FinalizeUI();
            IsUIInitialized = false;
          }

          // Only the editor and the selector are disposed. The buttons are only dereferenced.
          _elementItemsEditor?.Dispose();
          _elementItemsSelector?.Dispose();
          _elementItemsEditor = null;
          _elementItemsSelector = null;
          _elementUpButton = null;
          _elementDownButton = null;
          _elementAddButton = null;
          _elementRemoveButton = null;
        }

        IsDisposed = true;
      }
    }

    #endregion

    #region Implementation

    /// <summary>
    /// True while an add, remove or move is awaited. DisableEditorParts then disables every button,
    /// so a second action cannot start on a half-updated collection.
    /// </summary>
    private bool _isPerformingAction;

    [C1DependencyProperty] private C1PropertyGrid _itemsEditor;
    [C1DependencyProperty] private ListBox _itemsSelector;
    [C1DependencyProperty(OnChangedNeedsValues= true)] private IEnumerable _itemsSource;
    [C1DependencyProperty] private Style _editorStyle;
    [C1DependencyProperty] private Style _selectorStyle;

    [C1DependencyProperty] private bool _canUserAddItems = true;
    [C1DependencyProperty] private bool _canUserRemoveItems = true;
    [C1DependencyProperty] private bool _canUserSortItems = true;

    [C1DependencyProperty] private bool _showResetButton;

    /// <summary>
    /// True when ItemsSource was not already an IDataCollection and had to be wrapped here.
    /// </summary>
    private bool _isInternalDataCollection;
    private bool _collectionChanged;

    private C1PropertyGrid _elementItemsEditor;
    private C1ListView _elementItemsSelector;
    private Button _elementUpButton;
    private Button _elementDownButton;
    private Button _elementAddButton;
    private Button _elementRemoveButton;

    private bool IsUIInitialized { get; set; }

    private void InitializeModel()
    {
    }

    private void InitializeUI()
    {
      OnEditorStyleChanged();
      OnSelectorStyleChanged();

      // An ItemsSource set before the template applied is only stored in DataCollection, so the
      // selector is bound here. The first item is selected when there are items.
      _elementItemsSelector.ItemsSource = DataCollection;
      _elementItemsSelector.SelectionChanged += OnItemsSelectionChanged;
      if (DataCollection?.Count > 0)
      {
        _elementItemsSelector.SelectedIndex = 0;
      }
      _elementRemoveButton.Click += OnRemoveButtonClick;
      _elementUpButton.Click += OnUpButtonClick;
      _elementDownButton.Click += OnDownButtonClick;
      _elementAddButton.Click += OnAddButtonClick;

      // The editors and attributes are copied once per template application. Later changes to
      // AvailableEditors or PropertyAttributes reach the inner grid only when the template is
      // applied again.
      _elementItemsEditor.AvailableEditors.Clear();
      _elementItemsEditor.AvailableEditors.AddRange(AvailableEditors);
      _elementItemsEditor.PropertyAttributes.Clear();
      foreach (var attribute in PropertyAttributes)
      {
        _elementItemsEditor.PropertyAttributes.Add(attribute);
      }
      _elementItemsEditor.ValueChanged += OnItemValueChanged;
      // Keeps the inner grid's ShowResetButton in step with this control's property.
      _elementItemsEditor.SetBinding(C1PropertyGrid.ShowResetButtonProperty, this, nameof(ShowResetButton), System.Windows.Data.BindingMode.Default, null, true);

      DisableEditorParts();
    }

    private void FinalizeUI()
    {
      _elementItemsSelector.SelectionChanged -= OnItemsSelectionChanged;
      _elementRemoveButton.Click -= OnRemoveButtonClick;
      _elementUpButton.Click -= OnUpButtonClick;
      _elementDownButton.Click -= OnDownButtonClick;
      _elementAddButton.Click -= OnAddButtonClick;
      _elementItemsEditor.ValueChanged -= OnItemValueChanged;
    }

    private async void OnAddButtonClick(object sender, RoutedEventArgs e)
    {
      if (DataCollection != null)
      {
        try
        {
          // The new item is created before the busy flag is set. If CreateNewItem throws, the
          // catch shows the add error and the finally refreshes the buttons as usual.
          var item = DataCollection.CreateNewItem();
          _isPerformingAction = true;
          DisableEditorParts();
          var idx = await DataCollection.AddAsync(item);
          {
            // A negative index from AddAsync falls back to the last row. With 4 items after the
            // add, row 3 is selected.
            _elementItemsSelector.SelectedIndex = idx >= 0 ? idx : DataCollection.Count - 1;
          }
          _collectionChanged = true;
        }
        catch
        {
          MessageBox.Show(PropertyGrid.Resources.Resources.CollectionEditorControl_AddErrorMessage,
            (Parent as Window)?.Title, MessageBoxButton.OK, MessageBoxImage.Error);
        }
        finally
        {
          _isPerformingAction = false;
          DisableEditorParts();
        }
      }
    }

    /// <summary>
    /// Does nothing when no row is selected.
    /// </summary>
    private async void OnRemoveButtonClick(object sender, RoutedEventArgs e)
    {
      if (_elementItemsSelector.SelectedIndex != -1)
      {
        try
        {
          _isPerformingAction = true;
          DisableEditorParts();

          // The index is read before the await because the removal changes the selector's items.
          int newIndex = _elementItemsSelector.SelectedIndex;
          var removedItem = _elementItemsSelector.Items[newIndex];
          // A row in a group carries its own inner collection and an index within it. A plain row
          // has no DataCollection of its own, so the top collection is used.
          await (removedItem.DataCollection ?? DataCollection).RemoveAsync(removedItem.DataIndex);
          _collectionChanged = true;

          // Selection is restored only without grouping, where selector indexes match collection
          // indexes.
          if (DataCollection.GetGroupDescriptions().Count == 0)
          {
            // Select the previous one, or select null if none are left
            if (DataCollection?.Count > 0)
            {
              // The same index is kept unless the last row was removed. With rows 0 to 2 and row 2
              // removed, Count becomes 2, so row 1 is selected.
              newIndex = DataCollection.Count > newIndex ? newIndex : newIndex - 1;
              _elementItemsSelector.SelectedIndex = newIndex;
            }
          }
        }
        catch
        {
          MessageBox.Show(PropertyGrid.Resources.Resources.CollectionEditorControl_RemoveErrorMessage,
            (Parent as Window)?.Title, MessageBoxButton.OK, MessageBoxImage.Error);
        }
        finally
        {
          _isPerformingAction = false;
          DisableEditorParts();
        }
      }
    }

    private async void OnUpButtonClick(object sender, RoutedEventArgs e)
    {
      try
      {
        _isPerformingAction = true;
        DisableEditorParts();
        int index = _elementItemsSelector.SelectedIndex;
        // The pre-decrement passes (i, i - 1) to MoveItem and leaves index at the target row,
        // which is then scrolled into view. From row 3 the item moves to row 2.
        await MoveItem(index, --index);
        _elementItemsSelector.BringIndexIntoView(index);
      }
      catch
      {
        MessageBox.Show(PropertyGrid.Resources.Resources.CollectionEditorControl_MoveErrorMessage,
          (Parent as Window)?.Title, MessageBoxButton.OK, MessageBoxImage.Error);
      }
      finally
      {
        _isPerformingAction = false;
        DisableEditorParts();
      }
    }

    private async void OnDownButtonClick(object sender, RoutedEventArgs e)
    {
      try
      {
        _isPerformingAction = true;
        DisableEditorParts();
        var index = _elementItemsSelector.SelectedIndex;
        // The pre-increment passes (i, i + 1). On the last row the target equals Count, so
        // MoveItem does nothing.
        await MoveItem(index, ++index);
        _elementItemsSelector.BringIndexIntoView(index);
      }
      catch
      {
        MessageBox.Show(PropertyGrid.Resources.Resources.CollectionEditorControl_MoveErrorMessage,
          (Parent as Window)?.Title, MessageBoxButton.OK, MessageBoxImage.Error);
      }
      finally
      {
        _isPerformingAction = false;
        DisableEditorParts();
      }
    }

    private void OnItemsSelectionChanged(object sender, C1.WPF.Core.SelectionChangedEventArgs<int> e)
    {
      // The grid always edits whatever row the selector shows. A null selection clears the grid.
      _elementItemsEditor.SelectedObject = _elementItemsSelector.SelectedItem;
      DisableEditorParts();
    }

    private void OnItemValueChanged(object sender, PropertyChangedEventArgs e)
    {
    }

    private void AttachToDataCollection()
    {
      DataCollection.CollectionChanged += DataCollection_CollectionChanged;
    }

    /// <summary>
    /// Any change to the collection, including one made outside this control, recomputes which
    /// buttons are enabled.
    /// </summary>
    private void DataCollection_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
      DisableEditorParts();
    }

    private void DetachFromDataCollection()
    {
      DataCollection.CollectionChanged -= DataCollection_CollectionChanged;
    }

    /// <summary>
    /// Recomputes the enabled state of the four buttons. The name notwithstanding, it enables
    /// buttons as well as disabling them. It is a no-op until the template has been applied.
    /// </summary>
    private void DisableEditorParts()
    {
      if (!IsUIInitialized) return;

      var dataCollection = DataCollection;
      bool hasItems = dataCollection?.Count > 0;
      // With a selection, the selected row's inner collection (a group's collection when grouped)
      // and its index within it decide what is allowed. Without a selection, the top collection
      // and index 0 are used.
      var innerCollection = !hasItems || _elementItemsSelector.SelectedIndex < 0 
        ? DataCollection
        : _elementItemsSelector.Items[_elementItemsSelector.SelectedIndex].DataCollection ?? DataCollection;
      int dataIndex = (hasItems && _elementItemsSelector.SelectedIndex >= 0)
        ? _elementItemsSelector.Items[_elementItemsSelector.SelectedIndex].DataIndex : 0;

      object newItem = null;
      try
      {
        // The new item only serves as a probe for CanInsert. If creation throws, the exception is
        // swallowed and null is probed instead.
        newItem = innerCollection?.CreateNewItem();
      }
      catch
      {
        // ignored
      }

      bool canInsert = !_isPerformingAction && CanUserAddItems && innerCollection != null && innerCollection.CanInsert(innerCollection.Count, newItem);
      bool canRemove = !_isPerformingAction && CanUserRemoveItems && innerCollection != null
                       && innerCollection.CanRemove(dataIndex) && innerCollection.Count > 0;

      // Moving is probed generically as a move from 0 to 1, and needs at least two items.
      bool canMove = !_isPerformingAction && CanUserSortItems && innerCollection != null
                     && innerCollection.CanMove(0, 1) && innerCollection.Count > 1;
      _elementRemoveButton.IsEnabled = canRemove;

      // Up needs a row above the selected one and Down a row below it. With 3 items and index 2
      // selected, only Up is enabled.
      _elementUpButton.IsEnabled = canMove && dataIndex > 0;
      _elementDownButton.IsEnabled = canMove && dataIndex < innerCollection.Count - 1;
      _elementAddButton.IsEnabled = canInsert;

      // With no items, both the selector and the grid are cleared, so the grid does not keep
      // editing an item that is no longer listed.
      if (!hasItems)
      {
        _elementItemsEditor.SelectedObject = _elementItemsSelector.SelectedItem = null;
      }
    }

    private void CloseWindow()
    {
      var window = Parent as Window;
      window?.Close();
    }

    private async Task MoveItem(int oldindex, int newIndex)
    {
      if (DataCollection == null)
      {
        return;
      }

      // Negative indexes are clamped to 0. From row 0, Up becomes a move from 0 to 0. Indexes at
      // or past Count skip the move entirely.
      oldindex = Math.Max(0, oldindex);
      newIndex = Math.Max(0, newIndex);

      if (newIndex >= 0 && newIndex < DataCollection.Count &&
          oldindex >= 0 && oldindex < DataCollection.Count)
      {
        await DataCollection.MoveAsync(oldindex, newIndex);
      }
    }

    internal void RefreshItem(int replacedIndex)
    {
      _elementItemsSelector.Refresh(replacedIndex);
    }

    #endregion

    #region DependencyProperties

    /// <summary>
    /// Identifies the <see cref="ItemsEditor"/> dependency property.
    /// </summary>
    public static readonly DependencyProperty ItemsEditorProperty =
        DependencyPropertyEx.Register<CollectionEditorControl, C1PropertyGrid>(
            nameof(ItemsEditor),
            null,
            null,
            (c, o, n) => { });

    /// <summary>
    /// Identifies the <see cref="ItemsSelector"/> dependency property.
    /// </summary>
    public static readonly DependencyProperty ItemsSelectorProperty =
        DependencyPropertyEx.Register<CollectionEditorControl, ListBox>(
            nameof(ItemsSelector),
            null,
            null,
            (c, o, n) => { });

    /// <summary>
    /// Identifies the <see cref="ItemsSource"/> dependency property.
    /// </summary>
    public static readonly DependencyProperty ItemsSourceProperty =
        DependencyPropertyEx.Register<CollectionEditorControl, IEnumerable>(
            nameof(ItemsSource),
            null,
            null,
            (c, o, n) => c.OnItemsSourceChanged(o, n));

    /// <summary>
    /// Identifies the <see cref="EditorStyle"/> dependency property.
    /// </summary>
    public static readonly DependencyProperty EditorStyleProperty =
        DependencyPropertyEx.Register<CollectionEditorControl, Style>(
            nameof(EditorStyle),
            null,
            null,
            (c, o, n) => c.OnEditorStyleChanged());

    /// <summary>
    /// Identifies the <see cref="SelectorStyle"/> dependency property.
    /// </summary>
    public static readonly DependencyProperty SelectorStyleProperty =
        DependencyPropertyEx.Register<CollectionEditorControl, Style>(
            nameof(SelectorStyle),
            null,
            null,
            (c, o, n) => c.OnSelectorStyleChanged());

    /// <summary>
    /// Identifies the <see cref="CanUserAddItems"/> dependency property.
    /// </summary>
    public static readonly DependencyProperty CanUserAddItemsProperty =
        DependencyPropertyEx.Register<CollectionEditorControl, bool>(
            nameof(CanUserAddItems),
            true,
            null,
            (c, o, n) => { });

    /// <summary>
    /// Identifies the <see cref="CanUserRemoveItems"/> dependency property.
    /// </summary>
    public static readonly DependencyProperty CanUserRemoveItemsProperty =
        DependencyPropertyEx.Register<CollectionEditorControl, bool>(
            nameof(CanUserRemoveItems),
            true,
            null,
            (c, o, n) => { });

    /// <summary>
    /// Identifies the <see cref="CanUserSortItems"/> dependency property.
    /// </summary>
    public static readonly DependencyProperty CanUserSortItemsProperty =
        DependencyPropertyEx.Register<CollectionEditorControl, bool>(
            nameof(CanUserSortItems),
            true,
            null,
            (c, o, n) => { });

    /// <summary>
    /// Identifies the <see cref="ShowResetButton"/> dependency property.
    /// </summary>
    public static readonly DependencyProperty ShowResetButtonProperty =
      DependencyPropertyEx.Register<CollectionEditorControl, bool>(
        nameof(ShowResetButton),
        false,
        null,
        (c, o, n) => { });
    #endregion

    #region DependencyProperty Handling

    /// <summary>
    /// Gets or sets the property grid used to edit the selected item.
    /// </summary>
    public C1PropertyGrid ItemsEditor
    {
      get => (C1PropertyGrid)GetValue(ItemsEditorProperty);
      set => SetValue(ItemsEditorProperty, value);
    }

    /// <summary>
    /// Gets or sets the list used to select the edited item.
    /// </summary>
    public ListBox ItemsSelector
    {
      get => (ListBox)GetValue(ItemsSelectorProperty);
      set => SetValue(ItemsSelectorProperty, value);
    }

    /// <summary>
    /// Gets or sets the collection whose items are edited.
    /// </summary>
    public IEnumerable ItemsSource
    {
      get => (IEnumerable)GetValue(ItemsSourceProperty);
      set => SetValue(ItemsSourceProperty, value);
    }

    private void OnItemsSourceChanged(IEnumerable oldValue, IEnumerable newValue)
    {
      // Equal values are ignored, so assigning the same source again keeps the current
      // DataCollection and selection.
      if (object.Equals(oldValue, newValue))
      {
        return;
      }

      if (DataCollection != null)
      {
        // The handler is detached from the old collection before it is replaced, so changes to it
        // no longer refresh the buttons.
        DetachFromDataCollection();
      }

      if (newValue != null)
      {
        // The source is wrapped by the first match in this order: IDataCollection as is, then
        // ICollectionView, IBindingList, DataTable, a primitive, enum or string item type, and
        // finally any enumerable.
        DataCollection = newValue as IDataCollection<object>;
        _isInternalDataCollection = DataCollection == null;
        if (DataCollection == null)
        {
          if (newValue is ICollectionView)
          {
            DataCollection = new C1CollectionViewDataCollection(newValue as ICollectionView, true);
          }
          else if (newValue is IBindingList list)
          {
            DataCollection = list.AsDataCollection();
          }
          else if (newValue is DataTable dt)
          {
            DataCollection = dt.AsDataCollection();
          }
        }
        if ( DataCollection == null)
        {
          var type = newValue.GetItemType();
          // Plain values are wrapped in WrapValueCollection of the item type. The wrapper is built
          // by reflection from its first constructor, which is passed the source and this control.
          if (type.IsPrimitive || type.IsEnum || type == typeof(string))
          {
            var constructor = typeof(WrapValueCollection<>).MakeGenericType(type).GetConstructors().FirstOrDefault();
            DataCollection = (IDataCollection<object>) constructor.Invoke(new object[] {newValue, this});
          }
          else
          {
            DataCollection = new C1DataCollection<object>(newValue);
          }
        }
        AttachToDataCollection();
      }
      else
      {
        DataCollection = null;
      }
      DisableEditorParts();

      // Before the template applies, the selector does not exist yet. InitializeUI binds it later.
      if (IsUIInitialized)
      {
        _elementItemsSelector.ItemsSource = DataCollection;
      }
    }

    /// <summary>
    /// Gets or sets a style applied to the embedded <see cref="ItemsEditor"/> control.
    /// </summary>
    public Style EditorStyle
    {
      get => (Style)GetValue(EditorStyleProperty);
      set => SetValue(EditorStyleProperty, value);
    }

    private void OnEditorStyleChanged()
    {
      if (IsUIInitialized && _elementItemsEditor != null)
      {
        // The style is applied only after the template exists. InitializeUI calls this again so an
        // earlier value is not lost.
        _elementItemsEditor.Style = EditorStyle;
      }
    }

    /// <summary>
    /// Gets or sets a style applied to the embedded <see cref="ItemsSelector"/> control.
    /// </summary>
    public Style SelectorStyle
    {
      get => (Style)GetValue(SelectorStyleProperty);
      set => SetValue(SelectorStyleProperty, value);
    }

    private void OnSelectorStyleChanged()
    {
      if (IsUIInitialized && _elementItemsSelector != null)
      {
        _elementItemsSelector.Style = SelectorStyle;
      }
    }

    /// <summary>
    /// Gets or sets a value that indicates whether the user has the ability to add items to the collection.
    /// </summary>
    public bool CanUserAddItems
    {
      get => (bool)GetValue(CanUserAddItemsProperty);
      set => SetValue(CanUserAddItemsProperty, value);
    }

    /// <summary>
    /// Gets or sets a value that indicates whether the user has the ability to remove items from the collection.
    /// </summary>
    public bool CanUserRemoveItems
    {
      get => (bool)GetValue(CanUserRemoveItemsProperty);
      set => SetValue(CanUserRemoveItemsProperty, value);
    }

    /// <summary>
    /// Gets or sets a value that indicates whether the user has the ability to sort items in the collection.
    /// </summary>
    public bool CanUserSortItems
    {
      get => (bool)GetValue(CanUserSortItemsProperty);
      set => SetValue(CanUserSortItemsProperty, value);
    }

    /// <summary>
    /// Gets or sets a value that indicates whether Reset button will be shown in the <see cref="ItemsEditor"/> property grid.
    /// </summary>
    public bool ShowResetButton
    {
      get => (bool)GetValue(ShowResetButtonProperty);
      set => SetValue(ShowResetButtonProperty, value);
    }
    #endregion
  }
}
