/*
 * Wraps a data source in a list of ListViewItem entries (Items) and keeps the selected rows as a
 * set of indexes in a C1RangeSelectionManager, with FocusIndex as the keyboard cursor. The
 * template's scroll viewer hosts a ListViewPanel, created on first use, which realizes
 * ListViewItemView containers through CreateItem and PrepareItem. Changes to the collection pass
 * through OnItemsCollectionChanging and OnItemsCollectionChanged, which remap the selected indexes
 * and the focus index. When the selection manager changes, UpdateSelectionApi writes SelectedItem,
 * SelectedIndex and SelectedItems back, inside a counted update scope that stops their change
 * callbacks from feeding the values back in. Taps, touch cross-slides, check box clicks and keys
 * all end in Select or HandleSelectedItem, and scroll viewer view changes become a panel viewport
 * in unzoomed coordinates.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Input;
using System.Windows.Data;
using System.Windows.Controls.Primitives;
using C1.WPF.Core;
using C1.CodeGeneration;
using C1.DataCollection;
using C1.WPF.DataCollection;
using C1.WPF.ListView.Automation;
using C1.WPF.ListView.Resources;

namespace C1.WPF.ListView
{
  /// <summary>
  /// Represents a data-bound control that displays items in a list view.
  /// </summary>
  [C1Control]
  [C1TemplatePart(Name = "ScrollViewer", Type = typeof(C1ScrollViewer))]
  [C1TemplatePart(Name = "SelectAll", Type = typeof(C1CheckBox))]
  [StyleTypedProperty(Property = "SelectAllStyle", StyleTargetType = typeof(C1CheckBox))]
  [TemplatePart(Name = "ScrollViewer", Type = typeof(C1ScrollViewer))]
  [TemplatePart(Name = "SelectAll", Type = typeof(C1CheckBox))]
  [LicenseProvider(typeof(SA3.SA3LicenseProvider))]
  public class C1ListView : C1ItemsControl, INotifyPropertyChanged, IAutomationProperties
  {
    /// <summary>
    /// Zoom factor last passed to UpdateViewport; it starts at 1 so offsets and viewport sizes pass
    /// through unscaled until the scroll viewer reports a different factor.
    /// </summary>
    internal double ZoomScale { get; private set; }= 1;
    private bool _isZooming;
    /// <summary>
    /// True when the latest key was a navigation key for the current orientation; item views draw
    /// their cursor border only while this is set.
    /// </summary>
    private bool _isNavigatingWithKeyboard;
    /// <summary>
    /// Created on first read of Panel and cleared by FinalizeUI, so a re-applied template gets a
    /// fresh panel with new helpers.
    /// </summary>
    private ListViewPanel _panel;
    /// <summary>
    /// Holds the selected indexes for the whole control; SelectedItem, SelectedIndex, SelectedItems
    /// and each view's IsSelected are all derived from it.
    /// </summary>
    private C1RangeSelectionManager _selectionManager;
    /// <summary>
    /// Direction of the current drag, recorded in OnDragStarted and tested by IsCrossSlide.
    /// </summary>
    private C1DragDirection _dragDirection;
    /// <summary>
    /// The view hit when a touch cross-slide started, with its index and its selection state at
    /// that moment, so OnDragDelta decides against the starting state rather than the current one.
    /// </summary>
    private ListViewItemView _draggedItem;
    private int _draggedItemIndex;
    private bool _draggedItemIsSelected;
    /// <summary>
    /// Exists only while IsSwipeEnabled is true; InitializeDragHelper and FinalizeDragHelper create
    /// and release it.
    /// </summary>
    private C1.WPF.Core.C1DragHelper _dragHelper;
    private  C1.WPF.Core.C1TapHelper _tapHelper;
    /// <summary>
    /// Data item that was selected when a Reset started; after the rebuild it is looked up again
    /// and reselected if still present.
    /// </summary>
    private object _selectedItemAtReset;
    /// <summary>
    /// Automation peer cached by OnCreateAutomationPeer and dropped when AutomationEnabled is
    /// turned off.
    /// </summary>
    private C1ListViewAutomationPeer _peer;
    private C1ScrollViewer _elementScrollViewer;
    private C1CheckBox _elementSelectAll;

    /// <summary>
    /// Pointer travel passed to the drag helper before a move counts as a drag.
    /// </summary>
    internal const double GESTURE_THRESHOLD = 10d;
    /// <summary>
    /// Cumulative cross-axis travel at which a swipe flips an item's selection: a delta of 19 keeps
    /// the starting state, while 20 or -20 flips it.
    /// </summary>
    internal const double HINTING_THRESHOLD = 20d;

    static C1ListView()
    {
      // Points the default style key at this type so the theme style registered for C1ListView
      // applies.
      DefaultStyleKeyProperty.OverrideMetadata(typeof(C1ListView), new FrameworkPropertyMetadata(typeof(C1ListView)));
    }

    public C1ListView()
    {
      // Validates the license before any state is built, then builds the model so Items and
      // SelectionManager exist before any template or property callback can reach them.
      SA3.LicenseHelper.Validate(typeof(C1ListView), this);
      InitializeModel();
    }

    /// <summary>
    /// True from the first OnApplyTemplate until Dispose; it tells a repeated template application
    /// to detach the previous UI wiring first.
    /// </summary>
    private bool IsUIInitialized { get; set; }

    /// <summary>
    /// The template may be applied more than once, so the wiring on the old parts is undone before
    /// the new parts are fetched and initialized.
    /// </summary>
    public override void OnApplyTemplate()
    {
      if (IsUIInitialized)
      {
        // Without this, handlers would stay attached to the old scroll viewer and check box, and
        // the old panel would be reused.
        FinalizeUI();
      }
      base.OnApplyTemplate();
      IsUIInitialized = true;
      // Either part may be missing from a custom template; every later use checks these fields for
      // null.
      _elementScrollViewer = GetTemplateChild("ScrollViewer") as C1ScrollViewer;
      _elementSelectAll = GetTemplateChild("SelectAll") as C1CheckBox;
      InitializeUI();
    }

    /// <summary>
    /// Tears down the UI wiring before the model, because FinalizeUI still reads helper fields, and
    /// disposes the template parts last; the base is called whether or not disposal already
    /// happened.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (!IsDisposed)
      {
        if (disposing)
        {
          if (IsUIInitialized)
          {
            FinalizeUI();
            IsUIInitialized = false;
          }
          FinalizeModel();
          _elementScrollViewer?.Dispose();
          _elementSelectAll?.Dispose();
          _elementScrollViewer = null;
          _elementSelectAll = null;
        }
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Items and the selection manager are created here, once per instance; the manager starts in
    /// Single mode to match the SelectionMode default.
    /// </summary>
    private void InitializeModel()
    {
      Items = new ListViewItemsCollection(this);
      Items.CollectionChanging += OnItemsCollectionChanging;
      Items.CollectionChanged += OnItemsCollectionChanged;
      _selectionManager = new C1RangeSelectionManager();
      _selectionManager.SelectionMode = C1SelectionMode.Single;
      _selectionManager.SelectionChanging += OnSelectionManagerSelectionChanging;
      _selectionManager.SelectionChanged += OnSelectionManagerSelectionChanged;
      Selection = new ListViewSelection(this);
      // The initial SelectedItems collection is assigned inside an update scope, so
      // OnSelectedItemsChanged returns at once: it neither pushes an empty selection nor
      // subscribes to this collection's changes.
      using (StartUpdatingSelection())
      {
        SelectedItems = new ObservableCollection<object>();
      }
    }

    /// <summary>
    /// Disposes Items and removes the handlers added in InitializeModel; after this, Items is null
    /// and the control can no longer take item changes.
    /// </summary>
    private void FinalizeModel()
    {
      ((IDisposable)Items).Dispose();
      Items.CollectionChanging -= OnItemsCollectionChanging;
      Items.CollectionChanged -= OnItemsCollectionChanged;
      Items = null;
      _selectionManager.SelectionChanging -= OnSelectionManagerSelectionChanging;
      _selectionManager.SelectionChanged -= OnSelectionManagerSelectionChanged;
    }

    /// <summary>
    /// Runs after the template parts are fetched; binds the scroll viewer's zoom and scroll bar
    /// settings to this control's properties and wires view change events.
    /// </summary>
    private void InitializeUI()
    {
      // In a designer the list is filled with placeholder rows so the template has something to
      // show.
      if (ViewEx.IsDesignTime(this))
      {
        LoadDesignTimeData();
      }
      if (_elementScrollViewer != null)
      {
        BindingEx.SetBinding(_elementScrollViewer, C1ScrollViewer.ZoomModeProperty, this, nameof(ZoomMode), BindingMode.Default, null, true);
        BindingEx.SetBinding(_elementScrollViewer, C1ScrollViewer.MinZoomFactorProperty, this, nameof(MinZoom), BindingMode.Default, null, true);
        BindingEx.SetBinding(_elementScrollViewer, C1ScrollViewer.MaxZoomFactorProperty, this, nameof(MaxZoom), BindingMode.Default, null, true);
        BindingEx.SetBinding(_elementScrollViewer, C1ScrollViewer.HorizontalScrollBarVisibilityProperty, this, nameof(HorizontalScrollBarVisibility), BindingMode.Default, null, true);
        BindingEx.SetBinding(_elementScrollViewer, C1ScrollViewer.VerticalScrollBarVisibilityProperty, this, nameof(VerticalScrollBarVisibility), BindingMode.Default, null, true);
        _elementScrollViewer.SizeChanged += OnScrollViewerSizeChanged;
        _elementScrollViewer.ViewChanging += OnScrollViewerViewChanging;
        _elementScrollViewer.ViewChanged += OnScrollViewerViewChanged;
        // Reading Panel here creates the panel if needed and runs InitializePanel, which reads the
        // scroll viewer's offsets, so the scroll viewer field has to be set first.
        _elementScrollViewer.Content = Panel;
      }
      if (_elementSelectAll != null)
      {
        // Select-all visibility follows ShowSelectAll through a visibility converter.
        BindingEx.SetBinding(_elementSelectAll, VisibilityProperty, this, nameof(ShowSelectAll), BindingMode.Default, new VisibilityConverter(), true);
        _elementSelectAll.Checked += OnSelectAllToggled;
        _elementSelectAll.Unchecked += OnSelectAllToggled;
        _elementSelectAll.Indeterminate += OnSelectAllToggled;
        // Brings the check box in line with the current mode and selection, since both may have
        // been set before the template arrived.
        UpdateSelectAllEnabled();
        UpdateSelectAllState();
      }
    }

    /// <summary>
    /// Reverses InitializeUI and InitializePanel for the current parts: clears the panel, detaches
    /// view change and toggle handlers, and releases the tap and drag helpers.
    /// </summary>
    private void FinalizeUI()
    {
      // Dropping the panel makes the next Panel read build a new one and attach new helpers to it.
      _panel = null;
      if (_elementScrollViewer != null)
      {
        _elementScrollViewer.ViewChanging -= OnScrollViewerViewChanging;
        _elementScrollViewer.ViewChanged -= OnScrollViewerViewChanged;
      }
      if (_elementSelectAll != null)
      {
        _elementSelectAll.Checked -= OnSelectAllToggled;
        _elementSelectAll.Unchecked -= OnSelectAllToggled;
        _elementSelectAll.Indeterminate -= OnSelectAllToggled;
      }
      if (_tapHelper != null)
      {
        _tapHelper.Tapped -= OnPanelTapped;
        _tapHelper.Holding -= OnPanelHolding;
        // The tap helper field is not cleared here; InitializePanel replaces it when a new panel
        // is created.
        _tapHelper.FinalizeHelper();
      }
      FinalizeDragHelper();
    }

    /// <summary>
    /// Called once for each new panel from the Panel getter; sets the viewport first, then attaches
    /// the tap helper to the panel.
    /// </summary>
    protected virtual void InitializePanel()
    {
      UpdateViewport();
      _tapHelper = new C1.WPF.Core.C1TapHelper(Panel, false, true, true);
      _tapHelper.Tapped += OnPanelTapped;
      _tapHelper.Holding += OnPanelHolding;

      // In a designer only taps are wired; orientation and drag helper setup are skipped.
      if (ViewEx.IsDesignTime(this))
      {
        return;
      }
      UpdatePanelOrientation();
      InitializeDragHelper();
    }

    /// <summary>
    /// The null check keeps repeated calls, from both InitializePanel and OnIsSwipeEnabledChanged,
    /// from adding handlers twice; the helper is attached to the control itself, not the panel.
    /// </summary>
    private void InitializeDragHelper()
    {
      if (IsSwipeEnabled && _dragHelper == null)
      {
        _dragHelper = new C1DragHelper(this, C1DragHelperMode.Scrolling | C1DragHelperMode.Tearing | C1DragHelperMode.Hovering, GESTURE_THRESHOLD, false, true, true, false, false);
        _dragHelper.DragPreview += OnDragPreview;
        _dragHelper.DragStarted += OnDragStarted;
        _dragHelper.DragDelta += OnDragDelta;
        _dragHelper.DragCompleted += OnDragCompleted;
      }
    }

    /// <summary>
    /// Safe to call when no helper exists; the field is cleared so InitializeDragHelper can create
    /// a new one later.
    /// </summary>
    private void FinalizeDragHelper()
    {
      if (_dragHelper != null)
      {
        _dragHelper.DragPreview -= OnDragPreview;
        _dragHelper.DragStarted -= OnDragStarted;
        _dragHelper.DragDelta -= OnDragDelta;
        _dragHelper.DragCompleted -= OnDragCompleted;
        _dragHelper.FinalizeHelper();
        _dragHelper = null;
      }
    }

    /// <summary>
    /// Raised before the collection changes, while old indexes still refer to the items being
    /// removed or replaced.
    /// </summary>
    private void OnItemsCollectionChanging(object sender, NotifyCollectionChangedEventArgs e)
    {
      UpdatingSelectionAndCursor(e);
    }

    /// <summary>
    /// Raised after the change: the panel updates its views first, then selection and focus indexes
    /// are remapped to the new positions.
    /// </summary>
    private void OnItemsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
      _panel?.OnItemsChanged(e);
      UpdateSelectionAndCursor(e);
    }

    /// <summary>
    /// Turning automation off (false or null) drops the cached peer, so turning it on later builds
    /// a new one.
    /// </summary>
    public bool? AutomationEnabled
    {
      get => AutomationProperties.GetEnabled(this);
      set
      {
        if (!value.HasValue || value.Value == false)
        {
          _peer = null;
        }
        AutomationProperties.SetEnabled(this, value);
        OnPropertyChanged();
      }
    }

    /// <summary>
    /// Indicates if the item selection has to be skipped.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [Browsable(false)]
    internal bool SkipSelection { get; set; }

    /// <summary>
    /// Gets the <see cref="C1RangeSelectionManager"/> used by the <see cref="C1ListView"/>.
    /// </summary>
    internal C1RangeSelectionManager SelectionManager
    {
      get => _selectionManager;
    }

    /// <summary>
    /// Gets the ListViewPanel of the C1ListView.
    /// </summary>
    internal ListViewPanel Panel
    {
      // Builds the panel lazily through the overridable GetPanel, stretches it horizontally and
      // wires it; any read of Panel can therefore create the panel.
      get
      {
        if (_panel == null)
        {
          _panel = GetPanel();
          _panel.HorizontalAlignment = HorizontalAlignment.Stretch;
          InitializePanel();
        }
        return _panel;
      }
    }

    /// <summary>
    /// Override point for a derived control to supply its own panel type.
    /// </summary>
    protected virtual ListViewPanel GetPanel()
    {
      return new ListViewPanel(this);
    }

    /// <summary>
    /// Occurs when <see cref="P:C1.WPF.ListView.C1ListView.SelectionManager" /> changes selection.
    /// </summary>
    public event EventHandler<SelectionChangedEventArgs<int>> SelectionChanging;

    /// <summary>
    /// Occurs when user changes selection.
    /// </summary>
    public event EventHandler<SelectionChangedEventArgs<int>> SelectionChanged;

    /// <summary>
    /// Occurs when a property value changes.
    /// </summary>
    public event PropertyChangedEventHandler PropertyChanged;

    /// <summary>
    /// True between the scroll viewer's ViewChanging and ViewChanged events.
    /// </summary>
    public bool IsScrolling { get; private set; }

    /// <summary>
    /// Null until a template supplies the ScrollViewer part and again after Dispose.
    /// </summary>
    protected internal C1ScrollViewer ScrollViewer
    {
      get { return _elementScrollViewer; }
    }

    /// <summary>
    /// Occurs when <see cref="P:C1.WPF.ListView.ListViewPanel.VerticalOffset" /> is changed.
    /// </summary>
    public event EventHandler VerticalOffsetChanged;

    /// <summary>
    /// Occurs when <see cref="P:C1.WPF.ListView.ListViewPanel.HorizontalOffset" /> is changed.
    /// </summary>
    public event EventHandler HorizontalOffsetChanged;

    /// <summary>
    /// Occurs when the <see cref="P:C1.WPF.ListView.C1ListView.Zoom" /> is changed.
    /// </summary>
    public event EventHandler ZoomChanged;

    #region ------------------ControlProperties

  /// <summary>
  /// Identifies the <see cref="ItemWidth"/> dependency property.
  /// </summary>
  public static readonly DependencyProperty ItemWidthProperty =
      DependencyPropertyEx.Register<C1ListView, double>("ItemWidth",
      double.NaN,
      null,
      (c, o, n) =>
      {
        // Runs for every change of ItemWidth, including changes back to NaN.
        c.OnItemWidthChanged();
      });

    /// <summary>
    /// Gets or sets the width of each item in the control.
    /// </summary>
    [C1Category("Appearance")]
    [C1Description("ItemWidth")]
    [DefaultValue(double.NaN)]
    [C1DependencyProperty]
    private double _itemWidth = double.NaN;

    /// <summary>
    /// NaN by default; OnItemWidthChanged asks the panel to recompute item size whenever it
    /// changes.
    /// </summary>
    public double ItemWidth
    {
      get { return (double)GetValue(ItemWidthProperty); }
      set { SetValue(ItemWidthProperty, value); }
    }

    /// <summary>
    /// The panel recomputes item size before both the scroll viewer and the panel are asked to
    /// measure again.
    /// </summary>
    private void OnItemWidthChanged()
    {
      _panel?.UpdateActualItemSize();
      Refresh();
    }

    /// <summary>
    /// Identifies the <see cref="ItemHeight"/> dependency property.
    /// </summary>
    public static readonly DependencyProperty ItemHeightProperty =
        DependencyPropertyEx.Register<C1ListView, double>("ItemHeight",
        double.NaN,
        null,
        (c, o, n) =>
        {
          // Runs for every change of ItemHeight.
          c.OnItemHeightChanged();
        });

    /// <summary>
    /// Gets or sets the height of each item in the control.
    /// </summary>
    [C1Category("Appearance")]
    [C1Description("ItemHeight")]
    [DefaultValue(double.NaN)]
    [C1DependencyProperty]
    private double _itemHeight = double.NaN;

    /// <summary>
    /// NaN by default; handled the same way as ItemWidth.
    /// </summary>
    public double ItemHeight
    {
      get { return (double)GetValue(ItemHeightProperty); }
      set { SetValue(ItemHeightProperty, value); }
    }

    /// <summary>
    /// Same steps as OnItemWidthChanged, for the other axis.
    /// </summary>
    private void OnItemHeightChanged()
    {
      _panel?.UpdateActualItemSize();
      Refresh();
    }

    /// <summary>
    /// Identifies the <see cref="PreviewItemTemplate"/> dependency property.
    /// </summary>
    public static readonly DependencyProperty PreviewItemTemplateProperty =
        DependencyPropertyEx.Register<C1ListView, DataTemplate>("PreviewItemTemplate",
        null,
        null,
        (c, o, n) =>
        {
        });

    /// <summary>
    /// Gets or sets a <see cref="DataTemplate"/> object for the preview content of the control item during D&amp;D Operation.
    /// </summary>
    [C1Category("Appearance")]
    [C1Description("PreviewItemTemplate")]
    [DefaultValue(null)]
    [C1DependencyProperty]
    private DataTemplate _previewItemTemplate;

    /// <summary>
    /// Used by PrepareItem as the drag preview template; when it is null the item's own template
    /// serves as preview.
    /// </summary>
    public DataTemplate PreviewItemTemplate
    {
      get { return (DataTemplate)GetValue(PreviewItemTemplateProperty); }
      set { SetValue(PreviewItemTemplateProperty, value); }
    }

    /// <summary>
    /// Identifies the <see cref="Orientation"/> dependency property.
    /// </summary>
    public static readonly DependencyProperty OrientationProperty =
        DependencyPropertyEx.Register<C1ListView, Orientation>("Orientation",
        Orientation.Vertical,
        null,
        (c, o, n) =>
        {
          // Runs for every change of Orientation; keyboard navigation and the swipe axis both read
          // the new value.
          c.OnOrientationChanged();
          
        });

    /// <summary>
    /// Gets or sets a value indicating whether items are arranged horizontally or vertically.
    /// </summary>
    /// <remarks>
    /// Vertical: The items are arranged in a single column from top to bottom.
    /// Horizontal: The items are arranged in a single row from left to right.
    /// </remarks>
    [C1Category("Appearance")]
    [C1Description("Orientation")]
    [DefaultValue(Orientation.Vertical)]
    [C1DependencyProperty]
    private Orientation _orientation = Orientation.Vertical;

    /// <summary>
    /// Vertical lists respond to Up and Down keys, horizontal lists to Left and Right; the
    /// cross-slide axis is the other one.
    /// </summary>
    public Orientation Orientation
    {
      get { return (Orientation)GetValue(OrientationProperty); }
      set { SetValue(OrientationProperty, value); }
    }

    /// <summary>
    /// Orientation changes the item length axis, so item size is recomputed before the layout
    /// refresh.
    /// </summary>
    private void OnOrientationChanged()
    {
      UpdatePanelOrientation();
      _panel?.UpdateActualItemSize();
      Refresh();
    }

    /// <summary>
    /// Identifies the <see cref="RefreshWhileScrolling"/> dependency property.
    /// </summary>
    public static readonly DependencyProperty RefreshWhileScrollingProperty =
        DependencyPropertyEx.Register<C1ListView, bool>("RefreshWhileScrolling",
        true,
        null,
        (c, o, n) =>
        {
        });

    /// <summary>
    /// Gets or sets a value indicating whether UI has to be refreshed while scrolling.
    /// </summary>
    [C1Category("Appearance")]
    [C1Description("RefreshWhileScrolling")]
    [DefaultValue(true)]
    [C1DependencyProperty]
    private bool _refreshWhileScrolling = true;

    public bool RefreshWhileScrolling
    {
      get { return (bool)GetValue(RefreshWhileScrollingProperty); }
      set { SetValue(RefreshWhileScrollingProperty, value); }
    }

    /// <summary>
    /// Identifies the <see cref="Zoom"/> dependency property.
    /// </summary>
    public static readonly DependencyProperty ZoomProperty =
        DependencyPropertyEx.Register<C1ListView, double>("Zoom",
        1.0,
        null,
        (c, o, n) =>
        {
          // Runs for every change of Zoom; OnZoomChanged applies it only when ZoomMode allows
          // zooming.
          c.OnZoomChanged();
        });

    /// <summary>
    /// Gets or sets a value indicating the zoom factor of the control.
    /// </summary>
    [C1Category("Behavior")]
    [C1Description("Zoom")]
    [DefaultValue(1.0)]
    [C1DependencyProperty]
    private double _zoom = 1.0;

    /// <summary>
    /// Zoom factor applied to the scroll viewer by OnZoomChanged.
    /// </summary>
    public double Zoom
    {
      get { return (double)GetValue(ZoomProperty); }
      set { SetValue(ZoomProperty, value); }
    }

    /// <summary>
    /// When ZoomMode is Disabled, a new Zoom value is stored but not applied and ZoomChanged is not
    /// raised.
    /// </summary>
    private void OnZoomChanged()
    {
      if (ZoomMode == ZoomMode.Disabled)
      {
        return;
      }
      if (ScrollViewer != null)
      {
        // Reading Panel creates the panel if it is missing, so this branch always has a panel to
        // lay out.
        if (Panel != null)
        {
          // Offsets are captured before UpdateLayout and passed back with the new factor, so the
          // scroll position survives the relayout.
          double horizontalOffset = ScrollViewer.HorizontalOffset;
          double verticalOffset = ScrollViewer.VerticalOffset;
          Panel.UpdateLayout();
          ScrollViewer.ChangeView(horizontalOffset, verticalOffset, Zoom, true);
        }
        Refresh();
      }
      // Raised whenever zooming is enabled, even if no scroll viewer exists yet.
      ZoomChanged?.Invoke(this, new EventArgs());
    }

    /// <summary>
    /// Identifies the <see cref="MinZoom"/> dependency property.
    /// </summary>
    public static readonly DependencyProperty MinZoomProperty =
        DependencyPropertyEx.Register<C1ListView, double>("MinZoom",
        0.3,
        null,
        (c, o, n) =>
        {
          // Runs for every change of MinZoom.
          c.OnMinZoomChanged();
        });

    /// <summary>
    /// Gets or sets a value indicating the minimum zoom factor for the control.
    /// </summary>
    [C1Category("Behavior")]
    [C1Description("MinZoom")]
    [DefaultValue(0.3)]
    [C1DependencyProperty]
    private double _minZoom = 0.3;

    /// <summary>
    /// Bound to the scroll viewer's minimum zoom factor in InitializeUI; ActualMinZoom gives a
    /// clamped value.
    /// </summary>
    public double MinZoom
    {
      get { return (double)GetValue(MinZoomProperty); }
      set { SetValue(MinZoomProperty, value); }
    }

    /// <summary>
    /// Only remeasures the panel; the limit itself reaches the scroll viewer through the binding.
    /// </summary>
    private void OnMinZoomChanged()
    {
      _panel?.InvalidateMeasure();
    }

    /// <summary>
    /// Identifies the <see cref="MaxZoom"/> dependency property.
    /// </summary>
    public static readonly DependencyProperty MaxZoomProperty =
        DependencyPropertyEx.Register<C1ListView, double>("MaxZoom",
        3.0,
        null,
        (c, o, n) =>
        {
          // Runs for every change of MaxZoom.
          c.OnMaxZoomChanged();
        });

    /// <summary>
    /// Gets or sets a value indicating the maximum zoom factor for the control.
    /// </summary>
    [C1Category("Behavior")]
    [C1Description("MaxZoom")]
    [DefaultValue(3.0)]
    [C1DependencyProperty]
    private double _maxZoom = 3.0;

    /// <summary>
    /// Bound to the scroll viewer's maximum zoom factor; ActualMaxZoom treats NaN, infinity and
    /// values below double.Epsilon as no limit.
    /// </summary>
    public double MaxZoom
    {
      get { return (double)GetValue(MaxZoomProperty); }
      set { SetValue(MaxZoomProperty, value); }
    }

    /// <summary>
    /// Same as OnMinZoomChanged.
    /// </summary>
    private void OnMaxZoomChanged()
    {
      _panel?.InvalidateMeasure();
    }

    /// <summary>
    /// Identifies the <see cref="ZoomMode"/> dependency property.
    /// </summary>
    public static readonly DependencyProperty ZoomModeProperty =
        DependencyPropertyEx.Register<C1ListView, ZoomMode>("ZoomMode",
                                                            ZoomMode.Disabled,
                                                            null,
                                                            (c, o, n) =>
                                                            {
                                                            });

    /// <summary>
    /// Gets or sets a value indicating whether the zoom function is enabled or disabled in the control.
    /// </summary>
    [C1Category("Behavior")]
    [C1Description("ZoomMode")]
    [DefaultValue(ZoomMode.Disabled)]
    [C1DependencyProperty]
    private ZoomMode _zoomMode = ZoomMode.Disabled;

    /// <summary>
    /// Bound to the scroll viewer's zoom mode and also checked by OnZoomChanged before applying
    /// Zoom.
    /// </summary>
    public ZoomMode ZoomMode
    {
      get { return (ZoomMode)GetValue(ZoomModeProperty); }
      set { SetValue(ZoomModeProperty, value); }
    }

    /// <summary>
    /// Identifies the <see cref="VerticalScrollBarVisibility"/> dependency property.
    /// </summary>
    public static readonly DependencyProperty VerticalScrollBarVisibilityProperty =
        DependencyPropertyEx.Register<C1ListView, ScrollBarVisibility>("VerticalScrollBarVisibility",
        ScrollBarVisibility.Auto,
        null,
        (c, o, n) =>
        {
        });

    /// <summary>
    /// Gets or sets the vertical scrollbar visibility.
    /// </summary>
    [C1Category("Appearance")]
    [C1Description("VerticalScrollBarVisibility")]
    [DefaultValue(ScrollBarVisibility.Auto)]
    [C1DependencyProperty]
    private ScrollBarVisibility _verticalScrollBarVisibility = ScrollBarVisibility.Auto;

    /// <summary>
    /// Bound to the scroll viewer in InitializeUI; changes reach it through that binding.
    /// </summary>
    public ScrollBarVisibility VerticalScrollBarVisibility
    {
      get { return (ScrollBarVisibility)GetValue(VerticalScrollBarVisibilityProperty); }
      set { SetValue(VerticalScrollBarVisibilityProperty, value); }
    }

    /// <summary>
    /// Identifies the <see cref="HorizontalScrollBarVisibility"/> dependency property.
    /// </summary>
    public static readonly DependencyProperty HorizontalScrollBarVisibilityProperty =
        DependencyPropertyEx.Register<C1ListView, ScrollBarVisibility>("HorizontalScrollBarVisibility",
        ScrollBarVisibility.Auto,
        null,
        (c, o, n) =>
        {
        });

    /// <summary>
    /// Gets or sets the horizontal scrollbar visibility.
    /// </summary>
    [C1Category("Appearance")]
    [C1Description("HorizontalScrollBarVisibility")]
    [DefaultValue(ScrollBarVisibility.Auto)]
    [C1DependencyProperty]
    private ScrollBarVisibility _horizontalScrollBarVisibility = ScrollBarVisibility.Auto;

    /// <summary>
    /// Bound to the scroll viewer in InitializeUI, like the vertical setting.
    /// </summary>
    public ScrollBarVisibility HorizontalScrollBarVisibility
    {
      get { return (ScrollBarVisibility)GetValue(HorizontalScrollBarVisibilityProperty); }
      set { SetValue(HorizontalScrollBarVisibilityProperty, value); }
    }

    /// <summary>
    /// Identifies the <see cref="MouseOverBrush"/> dependency property.
    /// </summary>
    public static readonly DependencyProperty MouseOverBrushProperty =
        DependencyPropertyEx.Register<C1ListView, Brush>("MouseOverBrush", null, null, (c, o, n) =>
        {
        });

    /// <summary>
    /// Gets or sets a brush that describes the foreground color of the control when it has mouse over.
    /// </summary>
    [C1Category("Appearance")]
    [C1Description("MouseOverBrush")]
    [DefaultValue((Brush)null)]
    [C1DependencyProperty]
    private Brush _mouseOverBrush;

    /// <summary>
    /// Bound into every item view by CreateItem; a change also remeasures the panel through
    /// OnPropertyChanged.
    /// </summary>
    public Brush MouseOverBrush
    {
      get { return (Brush)GetValue(MouseOverBrushProperty); }
      set { SetValue(MouseOverBrushProperty, value); }
    }

    /// <summary>
    /// Identifies the <see cref="CursorBorderBrush"/> dependency property.
    /// </summary>
    public static readonly DependencyProperty CursorBorderBrushProperty =
        DependencyPropertyEx.Register<C1ListView, Brush>("CursorBorderBrush", null, null, (c, o, n) =>
        {
        });

    /// <summary>
    /// Gets or sets a brush that describes the border color of the cursor.
    /// </summary>
    [C1Category("Appearance")]
    [C1Description("CursorBorderBrush")]
    [DefaultValue((Brush)null)]
    [C1DependencyProperty]
    private Brush _cursorBorderBrush;

    /// <summary>
    /// Bound into every item view; item views draw the cursor border only during keyboard
    /// navigation.
    /// </summary>
    public Brush CursorBorderBrush
    {
      get { return (Brush)GetValue(CursorBorderBrushProperty); }
      set { SetValue(CursorBorderBrushProperty, value); }
    }

    /// <summary>
    /// Identifies the <see cref="IsSwipeEnabled"/> dependency property.
    /// </summary>
    public static readonly DependencyProperty IsSwipeEnabledProperty =
        DependencyPropertyEx.Register<C1ListView, bool>("IsSwipeEnabled",
        false,
        null,
        (c, o, n) =>
        {
            // Runs for every change of IsSwipeEnabled.
            c.OnIsSwipeEnabledChanged();
        });

    /// <summary>
    /// Gets or sets a value indicating whether the C1ListView supports swipe to select.
    /// </summary>
    /// <remarks>
    /// Use this property to enable/disable the selecting items by swiping mouse on a specified empty area.
    /// </remarks>
    [C1Category("Behavior")]
    [C1Description("IsSwipeEnabled")]
    [DefaultValue(false)]
    [C1DependencyProperty]
    private bool _isSwipeEnabled;

    /// <summary>
    /// Swipe selection works only with touch input and only while SelectionMode is not None.
    /// </summary>
    public bool IsSwipeEnabled
    {
      get { return (bool)GetValue(IsSwipeEnabledProperty); }
      set { SetValue(IsSwipeEnabledProperty, value); }
    }

    /// <summary>
    /// Adds or removes the drag helper at run time, so turning swipe off also stops the drag
    /// preview, delta and completion handlers.
    /// </summary>
    private void OnIsSwipeEnabledChanged()
    {
      if (IsSwipeEnabled)
      {
        InitializeDragHelper();
        return;
      }
      FinalizeDragHelper();
    }

    #region selection

    /// <summary>
    /// Identifies the <see cref="SelectionMode"/> dependency property.
    /// </summary>
    public static readonly DependencyProperty SelectionModeProperty =
        DependencyPropertyEx.Register<C1ListView, C1SelectionMode>("SelectionMode",
        C1SelectionMode.Single,
        null,
        (c, o, n) =>
        {
          // Runs for every change of SelectionMode.
          c.OnSelectionModeChanged();
        });

    [C1DependencyProperty]
    private C1SelectionMode _selectionMode = C1SelectionMode.Single;

    /// <summary>
    /// Copied into the selection manager by OnSelectionModeChanged; it also decides how taps and
    /// keys change the selection.
    /// </summary>
    public C1SelectionMode SelectionMode
    {
      get { return (C1SelectionMode)GetValue(SelectionModeProperty); }
      set { SetValue(SelectionModeProperty, value); }
    }

    /// <summary>
    /// The manager gets the new mode before any selection is rebuilt, so the rebuild follows the
    /// new rules; select-all state and enabled state are refreshed because both depend on the mode.
    /// </summary>
    private void OnSelectionModeChanged()
    {
      SelectionManager.SelectionMode = SelectionMode;
      switch (SelectionMode)
      {
        // None clears everything; Single keeps only the item at SelectedIndex, so indexes {2, 5,
        // 7} with SelectedIndex 2 become {2}; other modes keep the current set.
        case C1SelectionMode.None:
          UnselectAll();
          break;
        case C1SelectionMode.Single:
          object selectedItem = SelectedItem;
          int selectedIndex = SelectedIndex;
          UnselectAll();
          if (selectedItem != null)
          {
            // UpdateSelectedItem also moves FocusIndex to the kept index.
            UpdateSelectedItem(selectedIndex, true, true);
          }
          break;
      }
      UpdateSelectAllState();
      UpdateSelectAllEnabled();
    }
    #endregion

    #region selected item

    /// <summary>
    /// Identifies the <see cref="SelectedItem" /> dependency property.
    /// </summary>
    public static readonly DependencyProperty SelectedItemProperty =
        DependencyPropertyEx.Register<C1ListView, object>(nameof(SelectedItem),
        null,
         null,
        (c, o, n) => { c.OnSelectedItemChanged(); });

    /// <summary>
    /// Gets or sets the currently selected item. This only applies if
    /// <see cref="C1ListView.SelectionMode"/> is set to <see cref="C1SelectionMode.Single"/> or
    /// <see cref="C1SelectionMode.Multiple"/>.
    /// </summary>
    [C1Description("SelectedItem")]
    [DefaultValue(null)]
    [C1DependencyProperty]
    private object _selectedItem = null;

    /// <summary>
    /// Setting a data item or one of this list's ListViewItem entries selects it through
    /// SelectedIndex.
    /// </summary>
    public object SelectedItem
    {
      get { return GetValue(SelectedItemProperty); }
      set { SetValue(SelectedItemProperty, value); }
    }

    /// <summary>
    /// Skipped while the control writes this property itself; otherwise the value is turned into an
    /// index, by container position for this list's own ListViewItem and by data item for anything
    /// else, and assigning SelectedIndex performs the selection.
    /// </summary>
    private void OnSelectedItemChanged()
    {
      if (IsUpdatingSelection)
      {
        return;
      }
      var listViewItem = SelectedItem as ListViewItem;
      // If the lookup yields a negative index, OnSelectedIndexChanged clears the selection.
      SelectedIndex = listViewItem != null && listViewItem.ListView == this ? Items.IndexOf(listViewItem) : Items.IndexOfItem(SelectedItem);
    }
    #endregion

    #region selected items

    /// <summary>
    /// Identifies the <see cref="SelectedItems" /> dependency property.
    /// </summary>
    public static readonly DependencyProperty SelectedItemsProperty =
        DependencyPropertyEx.Register<C1ListView, IEnumerable<object>>(nameof(SelectedItems),
        null,
         null,
        (c, o, n) => { c.OnSelectedItemsChanged(o, n); });

    /// <summary>
    /// Gets or sets the currently selected items. This only applies if <see cref="C1ListView.SelectionMode"/> is set
    /// to <see cref="C1SelectionMode.MultipleBox"/> or <see cref="C1SelectionMode.Extended"/>.
    /// </summary>
    [C1Description("SelectedItems")]
    [DefaultValue(null)]
    [C1DependencyProperty(OnChangedNeedsValues = true)]
    private IEnumerable<object> _selectedItems = null;

    /// <summary>
    /// When not data bound, UpdateSelectionApi replaces this with the actual items of the selected
    /// indexes.
    /// </summary>
    public IEnumerable<object> SelectedItems
    {
      get { return (IEnumerable<object>)GetValue(SelectedItemsProperty); }
      set { SetValue(SelectedItemsProperty, value); }
    }

    /// <summary>
    /// Skipped during internal updates; otherwise the selection is rebuilt from the new collection,
    /// and the change subscription moves from the old collection to the new one so later adds and
    /// removes resynchronize the whole selection.
    /// </summary>
    private void OnSelectedItemsChanged(IEnumerable<object> oldValue, IEnumerable<object> newValue)
    {
      if (IsUpdatingSelection)
      {
        return;
      }
      UpdateSelectionFromSelectedItems(newValue);
      if (oldValue is INotifyCollectionChanged oldCollection)
      {
        oldCollection.CollectionChanged -= OnSelectedItemsCollectionChanged;
      }
      if (newValue is INotifyCollectionChanged newCollection)
      {
        newCollection.CollectionChanged += OnSelectedItemsCollectionChanged;
      }
    }
    #endregion

    #region check boxes

    /// <summary>
    /// Identifies the <see cref="ShowCheckBoxes" /> dependency property.
    /// </summary>
    public static readonly DependencyProperty ShowCheckBoxesProperty =
        DependencyPropertyEx.Register<C1ListView, bool>(nameof(ShowCheckBoxes),
        false,
        null,
        (l, o, n) =>
        {
          // Runs for every change of ShowCheckBoxes.
          l.OnShowCheckBoxesChanged();
        });

    /// <summary>
    /// Gets or sets a value indicating whether check boxes needs to be shown to users to select multiple item.
    /// </summary>
    /// <remarks>If <see cref="P:C1.WPF.ListView.C1ListView.ShowCheckBoxes" /> is false and <see cref="P:C1.WPF.ListView.C1ListView.SelectionMode" /> is 
    /// <see cref="F:C1.WPF.Core.C1SelectionMode.Multiple" />
    /// then control will allow multiple selection using ctrl key without check boxes.</remarks>
    [C1Description("ShowCheckBoxes")]
    [DefaultValue(false)]
    [C1DependencyProperty]
    private bool _showCheckBoxes;

    /// <summary>
    /// In Single mode with check boxes, HandleSelectedItem treats every change as Ctrl-modified;
    /// group headers never get a box.
    /// </summary>
    public bool ShowCheckBoxes
    {
      get { return (bool)GetValue(ShowCheckBoxesProperty); }
      set { SetValue(ShowCheckBoxesProperty, value); }
    }

    /// <summary>
    /// Asks the panel to update the selection state of its item views; this reads Panel, so it
    /// creates the panel if none exists yet.
    /// </summary>
    private void OnShowCheckBoxesChanged()
    {
      Panel?.UpdateIsSelected();
    }
    #endregion

    #region Checkbox Captions

    /// <summary>
    /// Identifies the <see cref="ShowSelectAll" /> dependency property.
    /// </summary>
    public static readonly DependencyProperty ShowSelectAllProperty =
        DependencyPropertyEx.Register<C1ListView, bool>(nameof(ShowSelectAll),
        false,
        null, (l, o, n) => { });

    /// <summary>
    /// Gets or sets a value indicating whether users can select all items.
    /// </summary>
    [C1Description("ShowSelectAll")]
    [DefaultValue(false)]
    [C1DependencyProperty]
    private bool _showSelectAll;

    /// <summary>
    /// Bound to the select-all check box's Visibility through a converter in InitializeUI.
    /// </summary>
    public bool ShowSelectAll
    {
      get { return (bool)GetValue(ShowSelectAllProperty); }
      set { SetValue(ShowSelectAllProperty, value); }
    }

    /// <summary>
    /// Identifies the <see cref="CanSelectAll" /> dependency property.
    /// </summary>
    public static readonly DependencyProperty CanSelectAllProperty =
        DependencyPropertyEx.Register<C1ListView, bool>(nameof(CanSelectAll),
        true,
        null,
        (l, o, n) =>
        {
          // Runs for every change of CanSelectAll.
          l.OnCanSelectAllChanged();
        });

    /// <summary>
    /// Gets or sets a value indicating whether select all item button is enabled.
    /// </summary>
    [C1Description("CanSelectAll")]
    [DefaultValue(true)]
    [C1DependencyProperty]
    private bool _canSelectAll = true;

    /// <summary>
    /// The select-all check box is enabled only when this is true and SelectionMode is not Single.
    /// </summary>
    public bool CanSelectAll
    {
      get { return (bool)GetValue(CanSelectAllProperty); }
      set { SetValue(CanSelectAllProperty, value); }
    }

    /// <summary>
    /// Only the enabled state depends on this value.
    /// </summary>
    private void OnCanSelectAllChanged()
    {
      UpdateSelectAllEnabled();
    }

    /// <summary>
    /// Identifies the <see cref="SelectAllStyle" /> dependency property.
    /// </summary>
    public static readonly DependencyProperty SelectAllStyleProperty =
      DependencyPropertyEx.Register<C1ListView, Style>(nameof(SelectAllStyle), null, null, (l, o, n) => { });

    /// <summary>
    /// Gets or sets a value indicating the <see cref="System.Windows.Style" /> of the 
    /// <see cref="P:C1.WPF.ListView.C1ListView.SelectAll" /> check box.
    /// </summary>
    [C1Description("HideBusyIndicatorSelector")]
    [DefaultValue(null)]
    [C1DependencyProperty]
    private Style _selectAllStyle;

    public Style SelectAllStyle
    {
      get { return (Style)GetValue(SelectAllStyleProperty); }
      set { SetValue(SelectAllStyleProperty, value); }
    }

    /// <summary>
    /// Identifies the <see cref="SelectAllCaption" /> dependency property.
    /// </summary>
    public static readonly DependencyProperty SelectAllCaptionProperty =
        DependencyPropertyEx.Register<C1ListView, string>("SelectAllCaption",
        global::C1.WPF.ListView.Resources.Resources.CheckList_SelectAllCaption,
        null,
        (l, o, n) =>
        {
          // Runs for every change of SelectAllCaption.
          l.OnSelectAllCaptionChanged();
        });

    /// <summary>
    /// Gets or sets the caption for select all button.
    /// </summary>
    [C1Category("Appearance")]
    [C1Description("SelectAllCaption")]
    [DefaultValue("Select All")]
    [C1DependencyProperty]
    private string _selectAllCaption = global::C1.WPF.ListView.Resources.Resources.CheckList_SelectAllCaption;

    /// <summary>
    /// Shown as the check box content while not every item is selected, including when the list is
    /// empty.
    /// </summary>
    public string SelectAllCaption
    {
      get { return (string)GetValue(SelectAllCaptionProperty); }
      set { SetValue(SelectAllCaptionProperty, value); }
    }

    /// <summary>
    /// The caption in use is chosen by UpdateSelectAllState, so the whole state is recomputed.
    /// </summary>
    private void OnSelectAllCaptionChanged()
    {
      UpdateSelectAllState();
    }

    /// <summary>
    /// Identifies the <see cref="UnSelectAllCaption" /> dependency property.
    /// </summary>
    public static readonly DependencyProperty UnSelectAllCaptionProperty =
        DependencyPropertyEx.Register<C1ListView, string>("UnSelectAllCaption",
        global::C1.WPF.ListView.Resources.Resources.CheckList_UnSelectAllCaption,
        null,
        (l, o, n) =>
        {
          // Runs for every change of UnSelectAllCaption.
          l.OnUnSelectAllCaptionChanged();
        });

    /// <summary>
    /// Gets or sets the caption for unselect all button.
    /// </summary>
    [C1Category("Appearance")]
    [C1Description("UnselectAllCaption")]
    [DefaultValue("Unselect All")]
    [C1DependencyProperty]
    private string _unSelectAllCaption = global::C1.WPF.ListView.Resources.Resources.CheckList_UnSelectAllCaption;

    /// <summary>
    /// Shown as the check box content once every item is selected.
    /// </summary>
    public string UnSelectAllCaption
    {
      get { return (string)GetValue(UnSelectAllCaptionProperty); }
      set { SetValue(UnSelectAllCaptionProperty, value); }
    }

    private void OnUnSelectAllCaptionChanged()
    {
      UpdateSelectAllState();
    }
    #endregion


    #region template
    /// <summary>
    /// Identifies the <see cref="SelectedIndex"/> dependency property.
    /// </summary>
    public static readonly DependencyProperty SelectedIndexProperty =
        DependencyPropertyEx.Register<C1ListView, int>("SelectedIndex",
        -1,
        null,
        (c, o, n) =>
        {
          // Runs with old and new values; OnSelectedIndexChanged uses only the new one.
          c.OnSelectedIndexChanged(o, n);

        });

    /// <summary>
    /// Gets or sets the zero-based index of the selected item, -1 if no item is selected (default).
    /// </summary>
    [C1Category("Appearance")]
    [C1Description("SelectedIndex")]
    [DefaultValue(-1)]
    [C1DependencyProperty(OnChangedNeedsValues = true)]
    private int _selectedIndex = -1;

    /// <summary>
    /// Defaults to -1; UpdateSelectionApi sets it to the manager's primary index after each
    /// selection change.
    /// </summary>
    public int SelectedIndex
    {
      get { return (int)GetValue(SelectedIndexProperty); }
      set { SetValue(SelectedIndexProperty, value); }
    }

    /// <summary>
    /// Skipped during internal updates; a negative value clears the selection, a value inside the
    /// list selects that single index, and a value at or past Items.Count leaves the selection
    /// unchanged.
    /// </summary>
    private void OnSelectedIndexChanged(int oldValue, int newValue)
    {
      if (IsUpdatingSelection)
      {
        return;
      }
      if (newValue < 0)
      {
        ClearSelection();
        return;
      }
      if (newValue < Items.Count)
      {
        Select(newValue);
      }
    }

    /// <summary>
    /// Identifies the <see cref="SelectedBackground"/> dependency property.
    /// </summary>
    public static readonly DependencyProperty SelectedBackgroundProperty =
        DependencyPropertyEx.Register<C1ListView, Brush>("SelectedBackground", null, null, (c, o, n) =>
        {
        });

    /// <summary>
    /// Gets or sets a Brush describing the border color of a selected item.
    /// </summary>
    [C1Category("Appearance")]
    [C1Description("SelectedBackground")]
    [DefaultValue((Brush)null)]
    [C1DependencyProperty]
    private Brush _selectedBackground;

    /// <summary>
    /// Bound into each item view by CreateItem.
    /// </summary>
    public Brush SelectedBackground
    {
      get { return (Brush)GetValue(SelectedBackgroundProperty); }
      set { SetValue(SelectedBackgroundProperty, value); }
    }

    /// <summary>
    /// Runs its callback when disposed; StartUpdatingSelection returns one so a using block
    /// decrements the update counter even when the body throws.
    /// </summary>
    private class SelectionUpdate : IDisposable
    {
      private Action _dispose;

      public SelectionUpdate(Action dispose)
      {
        _dispose = dispose;
      }

      public void Dispose()
      {
        _dispose();
      }
    }
    #endregion
    #endregion

    #region Items

    /// <summary>
    /// Gets the UI items.
    /// </summary>
    public ListViewItemsCollection Items { get; private set; }

    /// <summary>
    /// Gets the data items.
    /// </summary>
    public IDataCollection<object> DataCollection { get; internal set; }

    internal event EventHandler<CacheDataCollectionItemEventArgs<ListViewItem>> ItemLoaded;
    
    /// <summary>
    /// Raises ItemLoaded with the arguments it is given.
    /// </summary>
    internal void OnItemLoaded(CacheDataCollectionItemEventArgs<ListViewItem> e)
    {
      ItemLoaded?.Invoke(this, e);
    }

    /// <summary>
    /// Raised with the item view as sender, before the view is released.
    /// </summary>
    internal void OnItemContainerUnloaded(ListViewItemView item)
    {
      ItemContainerUnloading?.Invoke(item, new EventArgs());
    }

    /// <summary>
    /// Raised at the end of PrepareItem with the prepared item view as sender.
    /// </summary>
    internal void OnItemContainerLoaded(ListViewItemView item)
    {
      ItemContainerLoaded?.Invoke(item, new EventArgs());
    }

    /// <summary>
    /// Occurs after item container is loaded.
    /// </summary>
    public event EventHandler ItemContainerLoaded;

    /// <summary>
    /// Occurs before item container is unloaded.
    /// </summary>
    public event EventHandler ItemContainerUnloading;
    #endregion

    #region Zoom

    /// <summary>
    /// Gets the minimum zoom.
    /// </summary>
    public double ActualMinZoom => (double.IsNaN(this.MinZoom) || double.IsInfinity(this.MinZoom) || this.MinZoom < double.Epsilon) ? double.Epsilon : this.MinZoom;

    /// <summary>
    /// Gets the maximum zoom.
    /// </summary>
    public double ActualMaxZoom => (double.IsNaN(this.MaxZoom) || double.IsInfinity(this.MaxZoom) || this.MaxZoom < double.Epsilon) ? double.PositiveInfinity : this.MaxZoom;

    /// <summary>
    /// Raises PropertyChanged on each assignment, even when the value does not change.
    /// </summary>
    public bool IsZooming
    {
      get
      {
        return this._isZooming;
      }
      private set
      {
        this._isZooming = value;
        OnPropertyChanged();
      }
    }

    #endregion
    #region selection implementation

    /// <summary>
    /// Invoked from the manager's SelectionChanging handler; derived classes can override it, and
    /// the event is always raised with this control as sender.
    /// </summary>
    protected virtual void OnSelectionChanging(object sender, SelectionChangedEventArgs<int> e)
    {
      SelectionChanging?.Invoke(this, e);
    }

    /// <summary>
    /// Invoked after the public selection properties have been refreshed and the update scope has
    /// closed.
    /// </summary>
    protected virtual void OnSelectionChanged(object sender, SelectionChangedEventArgs<int> e)
    {
      SelectionChanged?.Invoke(this, e);
    }

    private void OnVerticalOffsetChanged(EventArgs e)
    {
      VerticalOffsetChanged?.Invoke(this, e);
    }

    private void OnHorizontalOffsetChanged(EventArgs e)
    {
      HorizontalOffsetChanged?.Invoke(this, e);
    }

    /// <summary>
    /// Raises ItemHolding with the held item view, not the control, as sender.
    /// </summary>
    protected virtual void OnItemHolding(object sender, C1TappedEventArgs e)
    {
      ItemHolding?.Invoke(sender, e);
    }
    #endregion
    #region updating selection

    /// <summary>
    /// Occurs when user taps any list view item.
    /// </summary>
    public event EventHandler<C1TappedEventArgs> ItemTapping;

    /// <summary>
    /// Occurs when user taps any list view item.
    /// </summary>
    public event EventHandler<C1TappedEventArgs> ItemTapped;

    /// <summary>
    /// Occurs when user holds any list view item.
    /// </summary>
    public event EventHandler<C1TappedEventArgs> ItemHolding;

    /// <summary>
    /// Nesting depth of internal selection updates; a counter rather than a flag lets scopes nest,
    /// and callbacks check IsUpdatingSelection to skip re-entry.
    /// </summary>
    int _updatingSelection = 0;

    /// <summary>
    /// Each call must be disposed exactly once; a missed dispose would leave every selection
    /// property callback ignored from then on.
    /// </summary>
    private IDisposable StartUpdatingSelection()
    {
      _updatingSelection++;
      return new SelectionUpdate(() => { _updatingSelection--; });
    }

    private bool IsUpdatingSelection => _updatingSelection > 0;
    #endregion

    #region public methods



    /// <summary>
    /// Selects the whole range as one ordered set, so 5 items give 0 to 4; an empty list leaves the
    /// selection alone.
    /// </summary>
    public void SelectAll()
    {
      if (Items.Count>0)
      {
        SelectionManager.SetSelection(new C1OrderedSet(0, Items.Count - 1));
      }
    }

    /// <summary>
    /// Clears only when something is selected, so an empty selection raises no change.
    /// </summary>
    public void UnselectAll()
    {
      if (SelectionManager.SelectedItems.Count > 0)
      {
        SelectionManager.ClearSelection();
      }
    }

    /// <summary>
    /// Unlike UnselectAll, always calls the manager, even when nothing is selected.
    /// </summary>
    public void ClearSelection()
    {
      SelectionManager.ClearSelection();
    }

    public void Select(C1OrderedSet indexes)
    {
      Select((IOrderedSet<int>)indexes);
    }
    /// <summary>
    /// Checks every index before changing anything, so one bad index leaves the old selection
    /// intact: with 5 items, {1, 5} throws ArgumentOutOfRangeException; a valid set replaces the
    /// whole selection.
    /// </summary>
    public void Select(IOrderedSet<int> indexes)
    {
      if (indexes.Any(index => index < 0 || index >= Items.Count))
      {
        throw new ArgumentOutOfRangeException("indexes");
      }
      SelectionManager.SetSelection(indexes);
    }
    /// <summary>
    /// Ctrl semantics are forced when the caller passes ctrl or when the list is in Single mode
    /// with check boxes, so a check box click in Single mode behaves like a Ctrl-click.
    /// </summary>
    internal void HandleSelectedItem(int index, bool isSelected, bool ctrl = false, bool shift = false)
    {
      SelectionManager.HandleSelectionChange(index, isSelected, ctrl || SelectionMode == C1SelectionMode.Single && ShowCheckBoxes, shift);
    }

    internal bool IsItemSelected(int index)
    {
      // Tests the manager's set, not the view, so it answers for items without a realized view
      // too.
      return SelectionManager.Contains(index);
    }

    private void OnSelectionManagerSelectionChanging(object sender, SelectionChangedEventArgs<int> e)
    {
      OnSelectionChanging(this, e);
    }

    /// <summary>
    /// Views, the select-all box and the public properties are updated inside an update scope so
    /// their change callbacks do not feed the selection back; the public event fires after the
    /// scope, once those values agree.
    /// </summary>
    private void OnSelectionManagerSelectionChanged(object sender, SelectionChangedEventArgs<int> e)
    {
      using (StartUpdatingSelection())
      {
        Panel?.UpdateIsSelected();
        UpdateSelectAllState();
        UpdateSelectionApi();
      }
      OnSelectionChanged(this, e);
    }
    #endregion

    #region items collection changed
    /// <summary>
    /// Runs before items leave: selected indexes inside the removed or replaced range are dropped
    /// while they still point at those items, so removing 2 items at 3 with selection {1, 4} leaves
    /// {1}.
    /// </summary>
    private void UpdatingSelectionAndCursor(NotifyCollectionChangedEventArgs e)
    {
      switch (e.Action)
      {
        case NotifyCollectionChangedAction.Remove:
          // Only indexes that are actually selected are passed on, keeping the removal set as
          // small as the overlap.
          C1OrderedSet removedIndexes = Enumerable.Range(e.OldStartingIndex, e.OldItems.Count).Where(oldIndex => SelectionManager.SelectedItems.Contains(oldIndex)).ToArray();

          SelectionManager.ModifySelection(new C1OrderedSet(), removedIndexes);
          break;
        case NotifyCollectionChangedAction.Replace:
          C1OrderedSet replacedIndexes = Enumerable.Range(e.OldStartingIndex, e.OldItems.Count).Where(oldIndex => SelectionManager.SelectedItems.Contains(oldIndex)).ToArray();

          SelectionManager.ModifySelection(new C1OrderedSet(), replacedIndexes);
          break;
        case NotifyCollectionChangedAction.Reset:
          // A Reset makes every index meaningless, so the selected data item is remembered and the
          // index set cleared.
          _selectedItemAtReset = SelectedItem;
          SelectionManager.ClearSelection();
          break;
      }
    }

    /// <summary>
    /// Runs after the collection changes and remaps selected and focused indexes to the new
    /// positions, then refreshes the views' selection state for every action.
    /// </summary>
    private void UpdateSelectionAndCursor(NotifyCollectionChangedEventArgs e)
    {
      switch (e.Action)
      {
        case NotifyCollectionChangedAction.Add:
          // Asks the manager to move stored indexes for the NewItems.Count items inserted at
          // NewStartingIndex.
          SelectionManager.Shift(e.NewStartingIndex, e.NewItems.Count);

          if (e.NewItems.Count == 1)
          {
              // A single inserted ListViewItem that was not generated and is locally marked
              // selected joins the selection with Ctrl semantics, keeping the current set.
              if (e.NewItems.Cast<ListViewItem>().Where(i => !i.IsGenerated && i.LocalIsSelected).FirstOrDefault() != null)
              {
                SelectionManager.HandleSelectionChange(e.NewStartingIndex, true, true);
              }
          }

          using (StartUpdatingSelection())
          {
            // Inside the scope, raising SelectedIndex does not reselect anything: with
            // SelectedIndex 4, inserting 2 items at 3 gives 6; UpdateSelectionApi then sets it
            // from the manager's set if one is selected.
            if (SelectedIndex >= e.NewStartingIndex)
            {
              SelectedIndex += e.NewItems.Count;
            }
            UpdateSelectionApi();
         

            // FocusIndex moves with its item; the setter redraws the cursor at the new index.
            if (FocusIndex >= e.NewStartingIndex)
            {
              FocusIndex += e.NewItems.Count;
            }
          }
         
          break;
        case NotifyCollectionChangedAction.Remove:
          // Closes the gap left by the removed items in the manager's index set.
          SelectionManager.Shrink(e.OldStartingIndex, e.OldItems.Count);
          
          using (StartUpdatingSelection())
          {
            UpdateSelectionApi();
          }

          // A focus inside the removed range is cleared and one after it moves back: removing 2
          // items at 3 turns focus 7 into 5 and focus 4 into -1.
          if (FocusIndex >= 0)
          {
            if (FocusIndex >= e.OldStartingIndex && FocusIndex < e.OldStartingIndex + e.OldItems.Count)
            {
              FocusIndex = -1;
            }
            else if (FocusIndex >= e.OldStartingIndex + e.OldItems.Count)
            {
              FocusIndex -= e.OldItems.Count;
            }
          }

          break;
        case NotifyCollectionChangedAction.Replace:

          // Equal counts leave every position unchanged; otherwise the old range is removed and
          // the new one inserted so later indexes move by the difference.
          if (e.OldItems.Count != e.NewItems.Count)
          {
            SelectionManager.Shrink(e.OldStartingIndex, e.OldItems.Count);
            SelectionManager.Shift(e.NewStartingIndex, e.NewItems.Count);
          }

          using (StartUpdatingSelection())
          {
            UpdateSelectionApi();
          }

          // A positive FocusIndex inside the replaced range is cleared because its item is gone.
          if(FocusIndex > 0 && FocusIndex >= e.OldStartingIndex && FocusIndex < e.OldStartingIndex + e.OldItems.Count)
          {
            FocusIndex = -1;
          }
          
          break;
        case NotifyCollectionChangedAction.Move:
          int removedCount = e.OldItems.Count;
          int addedCount = e.NewItems.Count;
          // Positive when the item moves toward the end: moving index 2 to 5 gives 3.
          int shift = e.NewStartingIndex - e.OldStartingIndex;

          if (SelectionManager.SelectedItems.Any())
          {
            if (SelectionManager.SelectedItems.Count == 1 && e.OldItems.Count == 1) //now only one item can be moved using C1 DataCollection API
            {
              int oldIndex = SelectionManager.SelectedItems[0];

              // The moved item itself follows its move; moving 2 to 5 turns selection 2 into 5.
              if (oldIndex == e.OldStartingIndex)
              {
                SelectionManager.SetSelection(oldIndex + shift);
              }
              else if (shift > 0 && oldIndex >= e.OldStartingIndex + removedCount && oldIndex < e.NewStartingIndex + addedCount)
              {
                SelectionManager.SetSelection(oldIndex - e.NewItems.Count);
              }
              else if (shift < 0 && oldIndex >= e.NewStartingIndex && oldIndex < e.OldStartingIndex)
              {
                SelectionManager.SetSelection(oldIndex + e.NewItems.Count);
              }
            }
            else
            {
              // Any other combination of selection size and moved count drops the selection rather
              // than remap it.
              SelectionManager.ClearSelection();
            }
          }

          // Focus follows the same three rules as the single selected index above.
          if(FocusIndex >= 0)
          {
            if(FocusIndex >= e.OldStartingIndex && FocusIndex < e.OldStartingIndex + removedCount)
            {
              FocusIndex += shift;
            }
            else if (shift > 0 && FocusIndex >= e.OldStartingIndex + removedCount && FocusIndex < e.NewStartingIndex + addedCount)
            {
              FocusIndex -= addedCount;
            }
            else if (shift < 0 && FocusIndex >= e.NewStartingIndex && FocusIndex < e.OldStartingIndex)
            {
              FocusIndex += addedCount;
            }
          }

          break;
        case NotifyCollectionChangedAction.Reset:
          // Despite its name, this holds the saved item's position after the rebuild; if the item
          // is still present it is selected again at its new index.
          int selectedItemsCount = Items.IndexOfItem(_selectedItemAtReset);
          if (selectedItemsCount >= 0)
          {
            SelectionManager.HandleSelectionChange(selectedItemsCount,true);
          }
          break;
      }
      // Realized views take their IsSelected from the remapped set for every kind of change.
      Panel?.UpdateIsSelected();
    } 
    #endregion

    #region selected items

    private bool CrossSlideEnabled
    {
      get
      {
        // Cross-slide selection needs swipe turned on and a mode that allows selecting.
        return IsSwipeEnabled && (SelectionMode != C1SelectionMode.None);
      }
    }

    /// <summary>
    /// Maps each object to its ListViewItem, drops objects not in the list, removes duplicates and
    /// replaces the selection: [A, B, A, X], with A at 0, B at 2 and X absent, gives {0, 2}; null
    /// gives an empty selection.
    /// </summary>
    private void UpdateSelectionFromSelectedItems(IEnumerable<object> selectedItems)
    {
      List<int> indexes = new List<int>();
      if (selectedItems != null)
      {
        foreach (var item in selectedItems)
        {
          var index = GetListViewItemFromModel(item);
          if (index != null)
          {
            indexes.Add(index.Index);
          }
        }
      }
      SelectionManager.SetSelection(indexes.Distinct().ToArray());
    }

    /// <summary>
    /// Any change to a bound SelectedItems collection rebuilds the whole selection from its current
    /// contents.
    /// </summary>
    private void OnSelectedItemsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
      UpdateSelectionFromSelectedItems(SelectedItems);
    }

    /// <summary>
    /// Indexes at or past Items.Count are ignored; selecting moves the focus to the index, and
    /// deselecting the focused item hides its cursor border without moving FocusIndex.
    /// </summary>
    internal void UpdateSelectedItem(int index, bool isSelected, bool isCtrl = false)
    {
      if (Items.Count > index)
      {
        HandleSelectedItem(index, isSelected, isCtrl);

        if (isSelected)
        {
          FocusIndex = index;
        }
        else
        {
          if (FocusIndex == index)
          {
            ListViewItemView item = Panel.GetViewByIndex(index);
            if (item != null)
            {
              item.IsCursor = false;
            }
          }
        }
      }
    }

    /// <summary>
    /// Rebuilds the public selection values from the manager's index set; callers wrap it in an
    /// update scope so the property callbacks do not feed these values back.
    /// </summary>
    private void UpdateSelectionApi()
    {
      var selectedItems = SelectionManager.SelectedItems.Select(index => Items[index]).ToList();

      // A data-bound SelectedItems is left for the binding source; otherwise it is replaced only
      // when the sequence of actual items differs, avoiding needless change notifications.
      if ( !BindingEx.IsDataBound(this, SelectedItemsProperty))
      {
        // A deferred query over the snapshot list, so the assigned value is not an observable
        // collection.
        var ss = selectedItems.Select(item => item.GetActualItem());
        if ( SelectedItems==null ||!ss.SequenceEqual(SelectedItems))
        {
          SelectedItems = ss;
        }
      }

      if (selectedItems.Count > 0)
      {
        // The manager's own SelectedItem wins; otherwise the first index in the set, so {3, 7}
        // with none gives 3.
        int index = SelectionManager.SelectedItem ?? (SelectionManager.SelectedItems.Count > 0 ? SelectionManager.SelectedItems.First() : -1);

        //we use Item[index] instead of selectedItems.First because when using GroupItem in selectedItems
        //then SelectedItem will be null
        var selectedItem = Items[index].GetActualItem();
        // Compared with Equals so an equal value is not written again.
        if (SelectedItem == null || !SelectedItem.Equals(selectedItem))
        {
          SelectedItem = selectedItem;
        }
        SelectedIndex = index;
      }
      else
      {
        // An empty selection resets both single-item properties.
        SelectedItem = null;
        SelectedIndex = -1;
      }
    }

    #endregion

    /// <summary>
    /// Has three states: nothing selected shows SelectAllCaption unchecked, some selected shows it
    /// indeterminate, and all selected shows UnSelectAllCaption; with 5 items, 0, 3 and 5 selected
    /// give false, null and true.
    /// </summary>
    private void UpdateSelectAllState()
    {
      if (_elementSelectAll == null)
      {
        return;
      }
      int count=SelectionManager.SelectedItems.Count;

      // An empty list has count 0 equal to Items.Count 0, but the count == 0 test keeps it in the
      // unchecked branch.
      if (count != Items.Count || count==0)
      {
        _elementSelectAll.Content = SelectAllCaption;
        _elementSelectAll.IsChecked = count>0?(bool?)null:false;
      }
      else
      {
        _elementSelectAll.Content = UnSelectAllCaption;
        // In Single mode the full-selection branch still reports unchecked.
        _elementSelectAll.IsChecked = SelectionMode != C1SelectionMode.Single;
      }
    }

    /// <summary>
    /// Disabled whenever CanSelectAll is false or the mode is Single.
    /// </summary>
    private void UpdateSelectAllEnabled()
    {
      if (_elementSelectAll != null)
      {
        _elementSelectAll.IsEnabled = CanSelectAll && SelectionMode != C1SelectionMode.Single;
      }
    }

    /// <summary>
    /// Programmatic IsChecked changes made inside an update scope are ignored here, so only user
    /// toggles act.
    /// </summary>
    private void OnSelectAllToggled(object sender, RoutedEventArgs e)
    {
      if (IsUpdatingSelection)
        return;
      // In None mode the box is pushed back to unchecked and nothing is selected.
      if (SelectionMode == C1SelectionMode.None)
      {
        if (_elementSelectAll != null)
          _elementSelectAll.IsChecked = false;
        return;
      }
      // Unchecking clears the selection and checking selects everything; an indeterminate state
      // from a click changes nothing.
      if (IsSelectAll == false)
      {
        UnselectAll();
      }
      else if (IsSelectAll == true)
      {
        SelectAll();
      }

      // Recomputes the box from the actual selection, which also replaces an indeterminate click
      // result with the state the selection implies; the keyboard cursor is cleared afterwards.
      UpdateSelectAllState();
      FocusIndex = -1;
    }

    /// <summary>
    /// With swipe on, a vertical list uses the helper's scrolling mode and a horizontal list its
    /// tearing mode; both capture the element when the pointer is pressed.
    /// </summary>
    private void OnDragPreview(object sender, C1DragPreviewEventArgs e)
    {
      if (IsSwipeEnabled)
      {
        if (Orientation == Orientation.Vertical)
        {
          e.Mode = C1DragHelperMode.Scrolling;
          e.CaptureElementOnPointerPressed = true;
        }
        else
        {
          e.Mode = C1DragHelperMode.Tearing;
          e.CaptureElementOnPointerPressed = true;
        }
      }
    }
    /// <summary>
    /// Only touch drags with CrossSlideEnabled count; the direction is stored so IsCrossSlide can
    /// test it, and a cross-slide records the hit view, its index and its starting selection.
    /// </summary>
    private void OnDragStarted(object sender, C1DragStartedEventArgs e)
    {
      if (e.PointerDeviceType == C1PointerDeviceType.Touch && CrossSlideEnabled)
      {
        _dragDirection = e.Direction;
        if (IsCrossSlide)
        {
          _draggedItem = e.HitTest<ListViewItemView>();
          if (_draggedItem != null)
          {
            _draggedItemIndex = _draggedItem.Index;
            _draggedItemIsSelected = SelectionManager.Contains(_draggedItemIndex);
          }
          // Marked handled only for cross-slides; drags along the list axis are left unhandled.
          e.Handled = true;
        }
      }
    }

    /// <summary>
    /// Compares the wanted state with the view's current state on each delta, so the selection
    /// changes once when the threshold is crossed and again if the finger comes back under it.
    /// </summary>
    private void OnDragDelta(object sender, C1DragDeltaEventArgs e)
    {
      if (e.PointerDeviceType == C1PointerDeviceType.Touch && CrossSlideEnabled)
      {
        if (IsCrossSlide && _draggedItem != null)
        {
          bool wasSelected = _draggedItemIsSelected;

          // An inertial delta ends the drag and flips the item from its starting state, so a fast
          // flick still toggles it.
          if (e.IsInertial)
          {
            e.Complete();
            //inertial... 
            ///need to select it - user could swipe item very fast that there is no chance for
            ///swipe hinting to work
            wasSelected = !_draggedItemIsSelected;
            if (_draggedItem.IsSelected != wasSelected)
            {
              SelectionManager.HandleSelectionChange(_draggedItemIndex, wasSelected, false);
            }
          }
          else
          {
            // Raises the dragged view above its neighbours so the hinting slide draws over them.
            BringToFront(_draggedItem);
            // Travel is measured across the list: X for a vertical list, Y for a horizontal one.
            double delta = Orientation == Orientation.Vertical ? e.CumulativeTranslation.X : e.CumulativeTranslation.Y;

            //numbers are based on direction as well, so it doesn't always mean first direction 
            //is negative and second is positive

            if (Math.Abs(delta) >= HINTING_THRESHOLD)
            {
              wasSelected = !_draggedItemIsSelected;
            }

            _draggedItem.Hinting(Orientation == Orientation.Horizontal ? Orientation.Vertical : Orientation.Horizontal, delta);

            if (_draggedItem.IsSelected != wasSelected)
            {
              SelectionManager.HandleSelectionChange(_draggedItemIndex, wasSelected, false);
            }
          }

          e.Handled = true;
        }
      }
    }

    /// <summary>
    /// Only one direction counts: Right for a vertical list and Down for a horizontal one; Left and
    /// Up drags are not cross-slides.
    /// </summary>
    private bool IsCrossSlide
    {
      get
      {
        return (Orientation == Orientation.Horizontal && _dragDirection == C1DragDirection.Down)
                           ||
                 (Orientation == Orientation.Vertical && _dragDirection == C1DragDirection.Right);
      }
    }

    /// <summary>
    /// Ends the hinting animation of the dragged view; the selection itself was already set during
    /// the deltas.
    /// </summary>
    private void OnDragCompleted(object sender, C1DragCompletedEventArgs e)
    {
      if (e.PointerDeviceType == C1PointerDeviceType.Touch && CrossSlideEnabled)
      {
        if (_draggedItem != null)
        {
          _draggedItem.StopHinting();
        }
      }
    }

    #region focus
    /// <summary>
    /// -1 means no focused item.
    /// </summary>
    private int _focusIndex = -1;

    /// <summary>
    /// The setter clears the cursor at the old index before drawing it at the new one, even when
    /// the value is unchanged.
    /// </summary>
    internal int FocusIndex
    {
      get
      {
        return _focusIndex;
      }
      set
      {
        if (_focusIndex > -1)
        {
          UpdateCursor(_focusIndex, false);
        }

        _focusIndex = value;

        if (_focusIndex > -1)
        {
          UpdateCursor(_focusIndex, true);
        }
      }
    }

    /// <summary>
    /// Negative indexes and items without a realized view are skipped; the cursor shows only while
    /// navigating with the keyboard.
    /// </summary>
    internal void UpdateCursor(int index, bool cursor)
    {
      if (index > -1)
      {
        var item = Panel.GetViewByIndex(index);
        if(item != null)
        {
          item.IsCursor = cursor && IsNavigatingWithKeyboard;
        }
      }
    }

    /// <summary>
    /// Hides the cursor border while the control lacks focus without changing FocusIndex.
    /// </summary>
    protected override void OnLostFocus(RoutedEventArgs e)
    {
      base.OnLostFocus(e);
      UpdateCursor(FocusIndex, false);
    }

    /// <summary>
    /// Redraws the cursor on return; it becomes visible only if keyboard navigation is still
    /// active.
    /// </summary>
    protected override void OnGotFocus(RoutedEventArgs e)
    {
      base.OnGotFocus(e);
      UpdateCursor(FocusIndex, true);
    }
    #endregion

    /// <summary>
    /// Each new view binds to the control's content alignment and brushes, so later changes to
    /// those properties reach views that already exist.
    /// </summary>
    internal ListViewItemView CreateItem()
    {
      ListViewItemView item = new ListViewItemView();
      item.State = C1ListBoxItemState.Full;
      BindingEx.SetBinding(item, Control.VerticalContentAlignmentProperty, this, nameof(VerticalContentAlignment), BindingMode.OneWay, null, true);
      BindingEx.SetBinding(item, Control.HorizontalContentAlignmentProperty, this, nameof(HorizontalContentAlignment), BindingMode.OneWay);
      BindingEx.SetBinding(item, ListViewItemView.MouseOverBrushProperty, this, nameof(MouseOverBrush), BindingMode.OneWay);
      BindingEx.SetBinding(item, ListViewItemView.CursorBorderBrushProperty, this, nameof(CursorBorderBrush), BindingMode.OneWay);
      BindingEx.SetBinding(item, ListViewItemView.SelectedBackgroundProperty, this, nameof(SelectedBackground), BindingMode.OneWay);
      return item;
    }

    /// <summary>
    /// Prepares a recycled or new view for one item; all view state is set from the model here.
    /// </summary>
    internal void PrepareItem(int index, ListViewItemView itemView, ListViewItem item)
    {
      DataTemplate itemTemplate =null;
      Style itemStyle = null;

      // Group rows use the first GroupStyle entry's header template and container style, falling
      // back to the default group template and style.
      if (item.IsGroup)
      {
        if(this.GroupStyle!=null && this.GroupStyle.Any())
        {
          itemTemplate = this.GroupStyle[0].HeaderTemplate;
          if (this.GroupStyle[0].ContainerStyle != null)
          {
            itemStyle = this.GroupStyle[0].ContainerStyle;
          }
        }

        if(itemTemplate==null)
        {
          itemTemplate = this.DefaultGroupTemplate;
        }

        if(itemStyle==null)
        {
          itemStyle = this.DefaultGroupStyle;
        }
      }
      else
      {
        // Items take the template selector's result first, then ItemTemplate, then the default
        // template.
        itemTemplate = this.ItemTemplateSelector?.SelectTemplate(item, itemView) ?? ItemTemplate ?? DefaultItemTemplate;

        if (ItemContainerStyle != null)
        {
          itemStyle = this.ItemContainerStyle;
        }
        // When a style selector exists its result replaces ItemContainerStyle, even when it
        // returns null.
        if (this.ItemContainerStyleSelector != null)
        {
          itemStyle = this.ItemContainerStyleSelector.SelectStyle(item, itemView);
        }
      }

      ContentControlEx.SetContentTemplate(itemView, itemTemplate);
      ViewEx.SetStyle(itemView, itemStyle);

      // The drag preview uses PreviewItemTemplate when set, otherwise the item's own template.
      DataTemplate previewTemplate = this.PreviewItemTemplate ?? itemTemplate;
      if (previewTemplate != null)
      {
        itemView.PreviewContentTemplate = previewTemplate;
      }

      object actualItem = item.Content;

      itemView.Content = actualItem;
      itemView.DataContext = actualItem;
      // Element content is not reused as preview content, since a WPF element can have only one
      // visual parent.
      if (!(actualItem is FrameworkElement))
      {
        itemView.PreviewContent = actualItem;
      }

      // The view's IsEnabled follows the item's IsEnabled, which keyboard navigation also uses to
      // skip items.
      BindingEx.SetBinding(itemView, IsEnabledProperty, item, nameof(item.IsEnabled), BindingMode.Default);

      // Selection, check box and cursor state come from the model because a recycled view still
      // carries its previous item's values.
      itemView.IsSelected = IsChecked(index);
      itemView.ShowCheckBox = ShowCheckBox(index);
      itemView.IsCursor = index == FocusIndex && IsNavigatingWithKeyboard;

      // Must stay paired with ReleaseItem, or recycled views would gather duplicate handlers.
      itemView.CheckboxClicked += OnCheckBoxClicked;

      OnItemContainerLoaded(itemView);
    }

    internal void ReleaseItem(ListViewItemView itemView)
    {
      itemView.CheckboxClicked -= OnCheckBoxClicked;
    }

    /// <summary>
    /// Moves focus to the clicked item and toggles it; unchecking always uses Ctrl semantics so
    /// only that item is removed, while checking passes the real Ctrl state; Shift is passed either
    /// way for range changes.
    /// </summary>
    private void OnCheckBoxClicked(object sender, RoutedEventArgs e)
    {
      var item = sender as ListViewItemView;
      bool shift = KeyboardEx.IsMouseShiftPressed(e);
      bool ctrl = KeyboardEx.IsMouseCtrlPressed(e);

      FocusIndex = item.Index;

      if (item.IsSelected)
      {
        HandleSelectedItem(item.Index, !item.IsSelected, true,shift);
      }
      else
      {
        HandleSelectedItem(item.Index, !item.IsSelected, ctrl, shift);
      }
    }

    #region offset and refresh

    /// <summary>
    /// Passes null for the horizontal offset and zoom; does nothing before the template provides a
    /// scroll viewer.
    /// </summary>
    public void ScrollToVerticalOffset(double offset)
    {
      _elementScrollViewer?.ChangeView(null, offset, null, true);
    }

    /// <summary>
    /// Same as ScrollToVerticalOffset with the axes swapped.
    /// </summary>
    public void ScrollToHorizontalOffset(double offset)
    {
      _elementScrollViewer?.ChangeView(offset, null, null, true);
    }

    /// <summary>
    /// Updated in OnScrollViewerViewChanging from the target view, in scroll viewer units, not
    /// divided by zoom.
    /// </summary>
    public double HorizontalOffset { get; private set; }

    public double VerticalOffset { get; private set; }

    internal double ViewportWidth
    {
      get
      {
        // Returns 0 before a template is applied.
        return ScrollViewer?.ViewportWidth ?? 0;
      }
    }

    internal double ViewportHeight
    {
      get
      {
        return ScrollViewer?.ViewportHeight ?? 0;
      }
    }

    private void OnScrollViewerSizeChanged(object sender, SizeChangedEventArgs e)
    {
      UpdateViewport();
    }

    /// <summary>
    /// Uses the target view, so the panel's viewport moves before the scroll finishes; refresh is
    /// off to avoid a remeasure on every step, and the offset events fire only for offsets that
    /// actually change.
    /// </summary>
    private void OnScrollViewerViewChanging(object sender, C1ScrollViewerViewChangingEventArgs e)
    {
      this.IsScrolling = true;

      this.UpdateViewport(
        horizontalOffset: e.NextView.HorizontalOffset,
        verticalOffset: e.NextView.VerticalOffset,
        zoomScale: e.NextView.ZoomFactor,
        refresh: false
        );

      if (e.NextView.HorizontalOffset != this.HorizontalOffset)
      {
        this.HorizontalOffset = e.NextView.HorizontalOffset;
        this.OnHorizontalOffsetChanged(new EventArgs());
      }

      if (e.NextView.VerticalOffset != this.VerticalOffset)
      {
        this.VerticalOffset = e.NextView.VerticalOffset;
        this.OnVerticalOffsetChanged(new EventArgs());
      }
    }

    /// <summary>
    /// The remeasure skipped while scrolling happens once the view settles.
    /// </summary>
    private void OnScrollViewerViewChanged(object sender, C1ScrollViewerViewChangedEventArgs e)
    {
      this.IsScrolling = false;
      this._panel?.InvalidateMeasure();
    }

    /// <summary>
    /// Recomputes the viewport from the scroll viewer's current offsets and the last zoom factor,
    /// then refreshes layout.
    /// </summary>
    private void UpdateViewport()
    {
        this.UpdateViewport(
            horizontalOffset: this.ScrollViewer == null ? 0 : this.ScrollViewer.HorizontalOffset,
            verticalOffset: this.ScrollViewer == null ? 0 : this.ScrollViewer.VerticalOffset,
            zoomScale: this.ZoomScale
            );
    }

    /// <summary>
    /// Converts scroll viewer values into unzoomed panel coordinates by dividing by zoomScale:
    /// offset 300 at zoom 1.5 becomes 200, and a 600 by 400 viewport at zoom 2 becomes 300 by 200.
    /// </summary>
    private void UpdateViewport(double horizontalOffset, double verticalOffset, double zoomScale, bool refresh = true)
    {
      // Compared before the assignment so ZoomChanged fires only when the factor really differs
      // from the last one applied.
      var zoomChanged = this.ZoomScale != zoomScale;

      this.ZoomScale = zoomScale;

      if (this.ScrollViewer != null)
      {
        double viewportWidth = Math.Max(0, this.ViewportWidth / zoomScale);
        double viewportHeight = Math.Max(0, this.ViewportHeight / zoomScale);
        double verticalOffsetValue = verticalOffset / zoomScale;
        double horizontalOffsetValue = horizontalOffset / zoomScale;

        // Without a panel the conversion has nowhere to go; the panel gets its viewport when
        // InitializePanel calls UpdateViewport.
        if(this._panel!=null)
        {
          this._panel.Viewport = new Rect(horizontalOffsetValue, verticalOffsetValue, viewportWidth, viewportHeight);
        }
      }

      if (refresh)
      {
        this.Refresh();
      }

      if (zoomChanged)
      {
        this.ZoomChanged?.Invoke(this, new EventArgs());
      }
    }

    /// <summary>
    /// Remeasures the scroll viewer and the panel; either may be absent.
    /// </summary>
    internal void Refresh()
    {
      this.ScrollViewer?.InvalidateMeasure();
      this._panel?.InvalidateMeasure();
    }

    /// <summary>
    /// Forwards to the panel for one item index; nothing happens before the panel exists.
    /// </summary>
    public void Refresh(int itemIndex)
    {
      this._panel?.Refresh(itemIndex);
    }

    /// <summary>
    /// Forwards the area and the animation flag to the scroll viewer.
    /// </summary>
    public void BringIntoView(Rect area, bool changeZoomIfNecessary = true, bool disableAnimation = false)
    {
        this.ScrollViewer.ScrollIntoView(area, disableAnimation);
    }

    /// <summary>
    /// Returns without scrolling when there is no panel, no scroll viewer or no item.
    /// </summary>
    public void BringIndexIntoView(int index, Rect? subOffset = null, bool changeZoomIfNecessary = true, bool disableAnimation = false)
    {
      Rect itemPosition;

      if (this._panel == null || this.ScrollViewer == null || this.Items.Count == 0)
      {
        return;
      }

      itemPosition = this.GetItemPosition(index);

      // A non-empty subOffset is taken relative to the item's top-left corner and its size
      // replaces the item's: an item at (0, 400, 300, 50) with subOffset (10, 5, 100, 20) gives
      // (10, 405, 100, 20).
      if (subOffset != null)
      {
        if (!subOffset.Value.IsEmpty)
        {
          subOffset = subOffset.Value;
          itemPosition = new Rect(
            itemPosition.X + subOffset.Value.X,
            itemPosition.Y + subOffset.Value.Y,
            subOffset.Value.Width,
            subOffset.Value.Height
            );
        }
      }

      this.BringIntoView(itemPosition, changeZoomIfNecessary, disableAnimation);
    }

    /// <summary>
    /// First and last visible item indexes from the panel; (-1, -1) if Panel is null.
    /// </summary>
    public (int start, int end) VisibleRange
    {
      get
      {
        return this.Panel?.VisibleRange ?? (-1, -1);
      }
    }


    #endregion


    #region Navigation
    internal bool IsNavigatingWithKeyboard => _isNavigatingWithKeyboard;

    /// <summary>
    /// Either sets the flag directly, as taps do with false, or derives it from the key; returns
    /// the new value.
    /// </summary>
    internal bool SetIsNavigatingWithKeyboard(bool checkKey, Key key = Key.None, bool value = false)
    {
      if(!checkKey)
      {
        _isNavigatingWithKeyboard = value;
      }
      else
      {
        _isNavigatingWithKeyboard = IsKeyboardNavigation(key);
      }
      return _isNavigatingWithKeyboard;
    }

    /// <summary>
    /// Arrow keys count only along the list's axis; PageUp, PageDown, Home, End and F4 always
    /// count, and any other key turns keyboard navigation off.
    /// </summary>
    protected virtual bool IsKeyboardNavigation(Key key = Key.None)
    {
      bool isKeyboardNavigation = false;

      switch (key)
      {
        case Key.Left:
        case Key.Right:
          if (Orientation == Orientation.Horizontal)
          {
            isKeyboardNavigation = true;
          }
          break;
        case Key.PageUp:
        case Key.PageDown:
        case Key.Home:
        case Key.End:
        case Key.F4:
          isKeyboardNavigation = true;
          break;
        case Key.Up:
        case Key.Down:
          if (Orientation == Orientation.Vertical)
          {
            isKeyboardNavigation = true;
          }
          break;
      }
      return isKeyboardNavigation;
    }

    /// <summary>
    /// Handles selection of list items using navigation, Space or Enter keys.
    /// </summary>
    /// <param name="e"></param>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [Browsable(false)]
    internal void HandlePreviewKeyUp(KeyEventArgs e, bool forceSelection = false)
    {
      // Space or Enter toggles the focused item; if its view is not realized the comparison gives
      // false and the call asks for deselection.
      if (e.Key == Key.Space || e.Key == Key.Return)
      {
        if (FocusIndex >= 0)
        {
          var item = Panel.GetViewByIndex(FocusIndex);
          HandleSelectedItem(FocusIndex, item?.IsSelected == false, KeyboardEx.IsCtrlPressed(e), KeyboardEx.IsShiftPressed(e));
          e.Handled = true;
        }
      }
      else if (e.Key >= Key.PageUp && e.Key <= Key.Down
        && !((e.Key == Key.Up || e.Key == Key.Down) && Orientation == Orientation.Horizontal)
        && !((e.Key == Key.Left || e.Key == Key.Right) && Orientation == Orientation.Vertical)
        && FocusIndex >= 0)
      {
        // On key up, selection follows the focus only when forced, in MultipleBox mode, or with
        // Shift in Multiple mode.
        var selectionMode = SelectionMode;
        bool shift = KeyboardEx.IsShiftPressed(e);
        if (forceSelection || selectionMode == C1SelectionMode.MultipleBox || (shift && selectionMode == C1SelectionMode.Multiple))
        {
          var item = Panel.GetViewByIndex(FocusIndex);
          HandleSelectedItem(FocusIndex, item?.IsSelected == false, KeyboardEx.IsCtrlPressed(e), shift);
        }
      }
    }

    /// <summary>
    /// Handles navigation and selection of list items.
    /// </summary>
    /// <param name="e"></param>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [Browsable(false)]
    public virtual void HandlePreviewKeyDown(KeyEventArgs e)
    {
      // Updates the keyboard flag before navigating, so the cursor border shows on the item that
      // receives focus.
      SetIsNavigatingWithKeyboard(true,e.Key);
      NavigateItem(e, true);
    }

    /// <summary>
    /// Moves FocusIndex for one key and scrolls it into view without animation; an empty list does
    /// nothing.
    /// </summary>
    internal virtual void NavigateItem(KeyEventArgs e, bool isPerformSelect = true)
    {
      if (Items.Count == 0)
      {
        return;
      }
      SetIsNavigatingWithKeyboard(true, e.Key);
      int max = Items.Count - 1;
      switch (e.Key)
      {
        // Starts from the focus, else from SelectedIndex, else before the first item, and skips
        // disabled items forward: focus 2 with 3 and 4 disabled and 5 enabled moves to 5; with no
        // enabled item after, the focus stays.
        case Key.Down:
          if (!IsHorizontal)
          {
            e.Handled = true;

            if (FocusIndex >= max)
            {
              return;
            }

            int index = FocusIndex >= 0 ? FocusIndex :
                        SelectedIndex >= 0 ? SelectedIndex :
                        -1;

            int nextIndex = index < 0 ? 0 : index + 1;

            bool isEnabled = false;

            for (int i = nextIndex; i <= max; i++)
            {
              var item = Items[i];
              if (item != null && item.IsEnabled)
              {
                nextIndex = i;
                isEnabled = true;
                break;
              }
            }

            if (!isEnabled)
            {
              return;
            }

            FocusIndex = nextIndex;

            BringIndexIntoView(FocusIndex, disableAnimation: true);
          }
          break;
        case Key.Up:
          if (!IsHorizontal)
          {
            e.Handled = true;
            // Without a focus it starts at 0; from focus 0 the start is -1, the loop does not run
            // and the focus stays.
            int nextIndex = FocusIndex < 0 ? 0 : FocusIndex - 1;
            bool isEnabled = false;
            for (int i = nextIndex; i > -1; i--)
            {
              var item = Items[i];
              if (item != null && item.IsEnabled)
              {
                isEnabled = true;
                nextIndex = i;
                break;
              }
            }

            if (!isEnabled)
            {
              return;
            }

            FocusIndex = nextIndex;
            BringIndexIntoView(FocusIndex, disableAnimation:true);
          }
          break;
        // Left and Right move one step in a horizontal list without skipping disabled items.
        case Key.Right:
          if (IsHorizontal)
          {
            e.Handled = true;
            if (FocusIndex >= max)
            {
              return;
            }
            FocusIndex++;
            BringIndexIntoView(FocusIndex, disableAnimation: true);
          }
          break;
        case Key.Left:
          if (IsHorizontal)
          {
            e.Handled = true;
            if (FocusIndex <= 0)
            {
              return;
            }
            FocusIndex--;
            BringIndexIntoView(FocusIndex, disableAnimation: true);
          }
          break;
        // Jumps by the number of visible items: with items 10 to 19 visible and focus 5, the
        // target is 15, capped at the last index.
        case Key.PageDown:
          {
            e.Handled = true;

            // Nothing happens with an empty viewport or when the focus is already last.
            if (this.Viewport.IsEmpty || FocusIndex == max)
            {
              return;
            }

            var visibleItems = this.VisibleRange.Item2 - this.VisibleRange.Item1 + 1;
            var index = Math.Max(0, FocusIndex);
            var nextIndex = Math.Min(visibleItems + index, max);
            // A disabled target is replaced by the next enabled item, or the previous one if none
            // follows.
            CalculateNextIndex(ref nextIndex);

            if (nextIndex > -1 && index != nextIndex)
            {
              FocusIndex = nextIndex;
              this.BringIndexIntoView(nextIndex, disableAnimation: true);
            }
          }
          break;
        // The mirror of PageDown: with 10 items visible, focus 25 goes to 15 and focus 4 goes to
        // 0.
        case Key.PageUp:
          {
            e.Handled = true;
            if (this.Viewport.IsEmpty || FocusIndex == 0)
            {
              return;
            }

            var visibleItems = this.VisibleRange.Item2 - this.VisibleRange.Item1 + 1;
            var index = Math.Max(0, FocusIndex);
            var nextIndex = Math.Max(index - visibleItems, 0);
            CalculateNextIndex(ref nextIndex);

            if (nextIndex > -1 && index != nextIndex)
            {
              FocusIndex = nextIndex;
              this.BringIndexIntoView(nextIndex, disableAnimation: true);
            }
          }
          break;
        // Home searches forward from the first item for an enabled one and End searches backward
        // from the last.
        case Key.Home:
          e.Handled = true;
          JumpToItem(0, false, true);
          break;
        case Key.End:
          e.Handled = true;
          JumpToItem(max, true, true);
          break;
      }

      // In Single mode, a handled navigation key also selects the focused item unless Ctrl is
      // held; Shift alone still selects.
      if (e.Handled && SelectionMode == C1SelectionMode.Single && isPerformSelect)
      {
        if (FocusIndex >= 0 )
        {
          if ((KeyboardEx.IsShiftPressed(e) && !KeyboardEx.IsCtrlPressed(e))
                            ||
                            (!KeyboardEx.IsShiftPressed(e) && !KeyboardEx.IsCtrlPressed(e)))
          {
            Select(FocusIndex);
          }
        }
      }
    }

    /// <summary>
    /// Leaves an enabled target alone; otherwise takes the next enabled item, then the previous
    /// one, and -1 when none is enabled, which callers treat as no move.
    /// </summary>
    private void CalculateNextIndex(ref int nextIndex)
    {
      if (!Items[nextIndex].IsEnabled)
      {
        var index = GetNextAvailableItemIndex(nextIndex);

        if (index == -1)
        {
          index = GetPreviousAvailableItemIndex(nextIndex);
        }
        nextIndex = index;
      }
    }

    /// <summary>
    /// As passed by the callers, isUp true searches backward (End) and false searches forward
    /// (Home); -1 leaves the focus unchanged.
    /// </summary>
    private void JumpToItem(int index, bool isUp, bool disableAnimation = false)
    {
      if (!Items[index].IsEnabled)
      {
        if (isUp)
        {
         index = GetPreviousAvailableItemIndex(index);
        }
        else
        {
          index = GetNextAvailableItemIndex(index);
        }
      }

      if (index > -1)
      {
        FocusIndex = index;
        this.BringIndexIntoView(FocusIndex, disableAnimation: disableAnimation);
      }
    }

    protected override void OnPreviewKeyDown(KeyEventArgs e)
    {
      /// we need to override OnPreviewKeyDown method to handled the default tab key state
      ///https://stackoverflow.com/questions/7913437/detect-a-preview-tab-key-down-event
      if (e.Key == Key.Tab)
      {
        // When the control is not a tab stop, Tab is consumed here.
        if (!IsTabStop)
        {
          e.Handled = true;
        }
        else
        {
          base.OnPreviewKeyDown(e);
        }
      }
      else
      {
        // Non-Tab keys navigate first; the base handler sees only keys that navigation did not
        // handle.
        NavigateItem(e, true);
        if (!e.Handled)
        {
          base.OnPreviewKeyDown(e);
        }
      }
    }

    /// <summary>
    /// Key up while the select-all box is focused goes straight to the base so Space toggles the
    /// box rather than an item.
    /// </summary>
    protected override void OnPreviewKeyUp(KeyEventArgs e)
    {
      if(this._elementSelectAll!=null && ViewEx.GetIsFocused(this._elementSelectAll))
      {
        base.OnPreviewKeyUp(e);
        return;
      }

      SetIsNavigatingWithKeyboard(true, e.Key);

      // SkipSelection suppresses exactly one key up and is reset here.
      if (!SkipSelection)
      {
        HandlePreviewKeyUp(e, false);
      }
      else
      {
        SkipSelection = false;
      }

      if(!e.Handled)
      {
        base.OnPreviewKeyUp(e);
      }
    }

    #endregion
    /// <summary>
    /// Reads _panel directly, so the panel must already exist.
    /// </summary>
    internal double GetItemSizeByIndex(int index)
    {
      return _panel.GetItemLength(index);
    }

    /// <summary>
    /// Gets the bounds of the specified item.
    /// </summary>
    /// <param name="index"></param>
    /// <returns></returns>
    internal Rect GetItemPosition(int index)
    {
      // Returns an empty rect without a panel; otherwise the panel's rect for the item, offset by
      // _panel.GetPosition(this).
      if (_panel == null)
        return RectEx.Empty;
      var res = _panel.GetItemPosition(index, new Size(ActualWidth, ActualHeight));
      var p = _panel.GetPosition(this);
      res = RectEx.Offset(res, p);
      return res;
    }

    /// <summary>
    /// Unzoomed viewport last set on the panel by UpdateViewport; reading it creates the panel if
    /// needed.
    /// </summary>
    internal Rect Viewport { get => Panel.Viewport;}

    /// <summary>
    /// Acts only on the press; a hit item is handled as a tap, and the control takes focus even
    /// when empty space was pressed.
    /// </summary>
    private void OnPanelTapped(object sender, C1TappedEventArgs e)
    {
        if (_panel != null)
        {
            if (e.IsDown)
            {
                ListViewItemView item = e.HitTest<ListViewItemView>();
                if (item != null)
                {
                  OnItemTapped(item, e);
                }
                this.Focus();
            }
        }
    }

    /// <summary>
    /// ItemTapping handlers can stop all further handling by setting Handled; otherwise the tap
    /// turns off keyboard navigation, focuses the item and scrolls it into view.
    /// </summary>
    protected virtual void OnItemTapped(ListViewItemView item, C1TappedEventArgs e)
    {
      ItemTapping?.Invoke(item,e);

      if (e.Handled)
      {
        return;
      }

      SetIsNavigatingWithKeyboard(false);

      FocusIndex = item.Index;
      BringIndexIntoView(FocusIndex, changeZoomIfNecessary: true);

      var handled = false;

      // Selection runs for non-touch pointers when the mode allows selecting, and for every
      // pointer when swipe is off; with swipe on, touch selection is left to cross-slides.
      if ((SelectionMode != C1SelectionMode.None && e.PointerDeviceType != C1PointerDeviceType.Touch) || !IsSwipeEnabled)
      {
        // Right taps still select but are not marked handled afterwards.
        handled = !e.IsRightTapped;
        if (SelectionMode == C1SelectionMode.Single)
        {
          // In Single mode a tap selects an unselected item; a selected item is deselected only
          // with Ctrl or with check boxes shown.
          if (!item.IsSelected)
          {
            Select(item.Index);
          }
          else if (e.IsCtrlPressed || ShowCheckBoxes)
          {
            HandleSelectedItem(item.Index, false, true, false);
          }
        }
        else if (SelectionMode == C1SelectionMode.MultipleBox)
        {
          // In MultipleBox mode a tap with modifiers toggles with those modifiers, while a plain
          // tap only adds and never removes.
          if (e.IsCtrlPressed || e.IsShiftPressed)
          {
            HandleSelectedItem(item.Index, !item.IsSelected, e.IsCtrlPressed, e.IsShiftPressed);
          }
          else
          {
            if (!item.IsSelected)
            {
              HandleSelectedItem(item.Index, true, false, false);
            }
          }
        }
        else
        {
          // Other modes toggle the item, passing Ctrl and Shift to the manager.
          HandleSelectedItem(item.Index, !item.IsSelected, e.IsCtrlPressed, e.IsShiftPressed);
        }
      }

      // ItemTapped fires before the event is marked handled, so its handlers see the original
      // Handled value.
      ItemTapped?.Invoke(item, e);
      if (handled)
      {
        e.Handled = true;
      }
    }

    /// <summary>
    /// Raises ItemHolding only when the hold hits an item view.
    /// </summary>
    private void OnPanelHolding(object sender, C1TappedEventArgs e)
    {
      if (_panel != null)
      {
        ListViewItemView item = e.HitTest<ListViewItemView>();

        if (item != null)
        {
          this.OnItemHolding(item, e);
        }
      }
    }

    internal bool IsHorizontal { get => this.Orientation == Orientation.Horizontal; }

    #region data binding

    /// <summary>
    /// Detaches group notifications from the previous data collection, wraps the new source,
    /// rebuilds Items, reapplies a non-negative SelectedIndex, clears focus and refreshes every
    /// view.
    /// </summary>
    protected override void OnItemsSourceChangedProtected(IEnumerable oldValue, IEnumerable newValue)
    {
      if (this.DataCollection != null)
      {
        DataCollection.DetachGroupChanged<object>(OnGroupChanged);
      }

      if (newValue != null)
      {
        // A C1CollectionView supplies its own data collection, any other ICollectionView is
        // adapted, and a plain enumerable is wrapped unless it already is an IDataCollection.
        if (newValue is C1CollectionView collectionView)
        {
          DataCollection = collectionView.DataCollection;
        }
        else if (newValue is System.ComponentModel.ICollectionView)
        {
          DataCollection = new C1CollectionViewDataCollection(newValue as System.ComponentModel.ICollectionView, true);
        }
        else
        {
          DataCollection = newValue as IDataCollection<object> ?? new C1DataCollection<object>(newValue);
        }

        if (this.DataCollection != null)
        {
          this.DataCollection.AttachGroupChanged<object>(OnGroupChanged);
        }

        Items.BuildItems(DataCollection);
      }
      else
      {
        Items.BuildItems(null);
      }

      // Select checks the index against the rebuilt Items, so an index past the new count throws
      // ArgumentOutOfRangeException.
      if (SelectedIndex >= 0)
      {
        Select(SelectedIndex);
      }

      FocusIndex = -1;

      Panel.RefreshAll();
    }

    /// <summary>
    /// Any grouping change rebuilds all items from the data collection.
    /// </summary>
    private void OnGroupChanged(object sender, EventArgs e)
    {
      Items.BuildItems(DataCollection);
    }

    /// <summary>
    /// Skipped while a BeginUpdate batch is open; EndUpdate calls it once at the end.
    /// </summary>
    private void ReLoad()
    {
      if (_updating)
        return;
      if (_panel != null)
      {
        _panel.RefreshAll();
      }
      Refresh();
    }
    /// <summary>
    /// A flag, not a counter: one EndUpdate ends the batch even after several BeginUpdate calls.
    /// </summary>
    private bool _updating = false;
    internal void BeginUpdate()
    {
      _updating = true;
    }

    /// <summary>
    /// Clears the flag before ReLoad, otherwise ReLoad would skip its refresh.
    /// </summary>
    internal void EndUpdate()
    {
      _updating = false;
      ReLoad();
    }

    /// <summary>
    /// Clears the manager's index collection directly rather than through ClearSelection, then
    /// rebuilds the public selection properties from the empty set.
    /// </summary>
    internal void OnItemsCleared()
    {
      FocusIndex = -1;
      SelectionManager.SelectedItems.Clear();
      UpdateSelectionApi();
    }
    #endregion

    #region template
    /// <summary>
    /// Every realized view is refreshed so PrepareItem applies the new template.
    /// </summary>
    protected override void OnItemTemplateChanged(DataTemplate oldItemTemplate, DataTemplate newItemTemplate)
    {
      base.OnItemTemplateChanged(oldItemTemplate, newItemTemplate);
      _panel?.RefreshAll();
    }

    #endregion

    private void UpdatePanelOrientation()
    {
    }

    /// <summary>
    /// Takes the caller's member name, so a property setter raises PropertyChanged for itself.
    /// </summary>
    protected void OnPropertyChanged([CallerMemberNameAttribute] string propertyName = null)
    {
      if (PropertyChanged != null)
      {
        PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
      }
    }

    #region zIndex

    /// <summary>
    /// Sets ZIndex 1 on the given view and 0 on every other child of the panel.
    /// </summary>
    private void BringToFront(ListViewItemView listViewItem)
    {
      foreach (UIElement item in Panel.Children)
      {
        System.Windows.Controls.Panel.SetZIndex(item, item == listViewItem ? 1 : 0);
      }
    }

    /// <summary>
    /// Null both without a select-all part and when the box is indeterminate.
    /// </summary>
    internal bool? IsSelectAll
    {
      get
      {
        return this._elementSelectAll?.IsChecked;
      }
    }
    #endregion

    /// <summary>
    /// Answers from the manager's set, so it is correct for views being prepared before their state
    /// is applied.
    /// </summary>
    internal bool IsChecked(int index)
    {
      return SelectionManager?.SelectedItems.Contains(index) ?? false;
    }

    /// <summary>
    /// Group headers never show a check box, even when ShowCheckBoxes is true.
    /// </summary>
    internal bool ShowCheckBox(int index)
    {
      return ShowCheckBoxes && !(Items[index] is ListViewGroupItem);
    }

    public ListViewSelection Selection { get; private set; }

    /// <summary>
    /// A ListViewItem is returned as is; other objects are looked up by data item, and null or
    /// absent objects give null.
    /// </summary>
    private ListViewItem GetListViewItemFromModel(object model)
    {
      if (model != null)
      {
        var item = model as ListViewItem;
        if (item != null)
        {
          return item;
        }

        int index = Items.IndexOfItem(model);
        if (index >= 0 && Items.Count > index)
        {
          return Items[index];
        }
      }
      return null;
    }

    /// <summary>
    /// Deselects the last index in the manager's ordered set; LINQ Last throws
    /// InvalidOperationException when nothing is selected.
    /// </summary>
    internal void RemoveLastItem()
    {
      int removeItemIndex = SelectionManager.SelectedItems.Last();
      UpdateSelectedItem(removeItemIndex, false);
    }

    internal double GetItemOffset(int index)
    {
      return Panel.GetItemOffset(index);
    }

    internal ListViewItemView GetItemView(int index)
    {
      return Panel.GetViewByIndex(index);
    }

    /// <summary>
    /// Changes to content alignment, display member path or the item brushes remeasure the panel so
    /// realized views are laid out again.
    /// </summary>
    protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
    {
      base.OnPropertyChanged(e);

      if (e.Property == Control.HorizontalContentAlignmentProperty ||
          e.Property == Control.VerticalContentAlignmentProperty ||
          e.Property == ItemsControl.DisplayMemberPathProperty ||
          e.Property == SelectedBackgroundProperty ||
          e.Property == MouseOverBrushProperty ||
          e.Property == CursorBorderBrushProperty
       )
      {
        _panel?.InvalidateMeasure();
      }
    }

    /// <summary>
    /// Scans forward from currentIndex inclusive and returns the first enabled index, or -1; with 6
    /// items and 3 to 5 disabled, starting at 3 gives -1.
    /// </summary>
    internal int GetNextAvailableItemIndex(int currentIndex)
    {
      for (int i = currentIndex; i < Items.Count; i++)
      {
        if (Items[i].IsEnabled)
        {
          return i;
        }
      }
      return -1;
    }

    /// <summary>
    /// Scans backward from currentIndex inclusive; -1 when no enabled item is at or before it.
    /// </summary>
    internal int GetPreviousAvailableItemIndex(int currentIndex)
    {
      for (int i = currentIndex; i > -1; i--)
      {
        if (Items[i].IsEnabled)
        {
          return i;
        }
      }
      return -1;
    }

    #region automation peer

    /// <summary>
    /// A peer is created only when AutomationEnabled is true and is then reused; otherwise no peer
    /// is exposed.
    /// </summary>
    protected override AutomationPeer OnCreateAutomationPeer()
    {
      if (AutomationEnabled != null && AutomationEnabled.Value == true)
      {
        return _peer ?? (_peer = new C1ListViewAutomationPeer(this));
      }
      return null;
    }

    #endregion

    /// <summary>
    /// Adds ten placeholder text rows only when the list is empty, so real designer data is left
    /// alone.
    /// </summary>
    private void LoadDesignTimeData()
    {
      if (Items.Count == 0)
      {
        //load data for C1Preview/designer, not for the designer validation
        for (int i = 0; i < 10; i++)
        {
          Items.Add(new ListViewItem() { Content = $"Lorem ipsum" });
        }
      }
    }
  }
}
