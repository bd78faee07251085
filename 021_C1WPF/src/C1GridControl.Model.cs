using System;
using System.Linq;
using C1.WPF.Core;
using System.Windows;
using SA3;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;

#if MIGRATION
namespace C1.WPF
#else
namespace C1.WPF.Grid
#endif
{
    partial class C1GridControl
    {
        #region Initialize

        private void InitializeModel()
        {
            this.Adapter = new GridControlAdapter();
            this.KeyboardHandler = new GridControlKeyboardHandler();
            this.UpdateAnimation = new GridUpdateAnimation { Duration = TimeSpan.FromMilliseconds(500), Easing = C1.WPF.Core.C1Easing.CircleOut };
            this.GridLinesWidth = DeviceEx.RuntimePlatform == "Android" ? 1.0 / DeviceEx.ForContext(this).ScreenDensity : Math.Max(1.0 / DeviceEx.ForContext(this).ScreenDensity, 0.5);
            this._actualCellStyle = new CachedValue<Style>(this.GetCellStyle);
            this._actualSelectionStyle = new CachedValue<Style>(this.GetSelectionStyle);
            this._actualCursorStyle = new CachedValue<Style>(this.GetCursorStyle);
            this._editHandler = new GridControlEditHandler(this);
            this._selectionHandler = new GridControlSelectionHandler(this);
            this.ZoomScale = 1;
            this._isAutoScrolling = false;

            this.PreviewLostKeyboardFocus += OnPreviewLostKeyboardFocus;
        }

        private void FinalizeModel()
        {
            this._editHandler = null;
            this._selectionHandler = null;
            this._keyboardHandler = null;
            this._adapter = null;
            this._actualCellStyle.Dispose();
            this._actualSelectionStyle.Dispose();
            this._actualCursorStyle.Dispose();
            this.UpdateAnimation = null;
            this._animations.Clear();
            this._animations = null;
            this._createdCellsPanel.Clear();
            this._createdCellsPanel = null;
            this._animationsSemaphore = null;

            this.PreviewLostKeyboardFocus -= OnPreviewLostKeyboardFocus;
        }

        private void InitializeUI()
        {
            if (ViewEx.IsDesignTime(this))
            {
                this.LoadDesignTimeData();
            }

            this.ScrollViewer = this.GetTemplateChild("ScrollViewer") as C1ScrollViewer;
            this.SelectionLayer = this.GetTemplateChild("SelectionLayer") as GridSelectionLayer;
            this.ManipulationLayer = this.GetTemplateChild("ManipulationLayer") as GridManipulationLayer;
            this.ContentPanel = new GridControlPanel(this);
            this.TopPanel = new GridControlPanel(this);
            this.BottomPanel = new GridControlPanel(this);
            this.LeftPanel = new GridControlPanel(this);
            this.TopLeftPanel = new GridControlPanel(this);
            this.BottomLeftPanel = new GridControlPanel(this);
            this.TopRightPanel = new GridControlPanel(this);
            this.RightPanel = new GridControlPanel(this);
            this.BottomRightPanel = new GridControlPanel(this);
            this.ScrollViewer.IsTabStop = false;
            this.ScrollViewer.UseLayoutRounding = false;
            this.ContentPanel.UseLayoutRounding = false;
            this.TopPanel.UseLayoutRounding = false;
            this.BottomPanel.UseLayoutRounding = false;
            this.LeftPanel.UseLayoutRounding = false;
            this.TopLeftPanel.UseLayoutRounding = false;
            this.BottomLeftPanel.UseLayoutRounding = false;
            this.TopRightPanel.UseLayoutRounding = false;
            this.RightPanel.UseLayoutRounding = false;
            this.BottomRightPanel.UseLayoutRounding = false;

            this.ContentPanel.SnapsToDevicePixels = true;
            this.TopPanel.SnapsToDevicePixels = true;
            this.BottomPanel.SnapsToDevicePixels = true;
            this.LeftPanel.SnapsToDevicePixels = true;
            this.TopLeftPanel.SnapsToDevicePixels = true;
            this.BottomLeftPanel.SnapsToDevicePixels = true;
            this.TopRightPanel.SnapsToDevicePixels = true;
            this.RightPanel.SnapsToDevicePixels = true;
            this.BottomRightPanel.SnapsToDevicePixels = true;

            this.ScrollViewer.Loaded += OnScrollViewerLoaded;
            this.ScrollViewer.SizeChanged += OnScrollViewerSizeChanged;
            this.ScrollViewer.MinZoomFactor = 1; // stop zooming
            this.ScrollViewer.ViewChanging += OnScrollViewerViewChanging;
            this.ScrollViewer.ViewChanged += OnScrollViewerViewChanged;
            this.ScrollViewer.Scroll += OnScrollViewerScroll;
            this.ScrollViewer.SetBinding(C1ScrollViewer.VerticalScrollBarVisibilityProperty, this, "VerticalScrollBarVisibility", BindingMode.Default);
            this.ScrollViewer.SetBinding(C1ScrollViewer.HorizontalScrollBarVisibilityProperty, this, "HorizontalScrollBarVisibility", BindingMode.Default);
            this.ScrollViewer.Content = this.ContentPanel;
            this.ScrollViewer.TopHeader = this.TopPanel;
            this.ScrollViewer.TopLeftHeader = this.TopLeftPanel;
            this.ScrollViewer.LeftHeader = this.LeftPanel;
            this.ScrollViewer.BottomHeader = this.BottomPanel;
            this.ScrollViewer.BottomLeftHeader = this.BottomLeftPanel;
            this.ScrollViewer.TopRightHeader = this.TopRightPanel;
            this.ScrollViewer.RightHeader = this.RightPanel;
            this.ScrollViewer.BottomRightHeader = this.BottomRightPanel;
            this.UpdateScrollViewerBringFocus();
            this.ScrollViewer.HorizontalSmallChange = this.Adapter.DefaultColumn.Width.Value;
            this.ScrollViewer.VerticalSmallChange = this.Adapter.DefaultRow.Height.Value;
            this.ScrollViewer.ToolTipShown += this.OnToolTipShown;
            this.ScrollViewer.SetBinding(C1.WPF.Core.C1ScrollViewer.ScrollTipStyleProperty, this, "ScrollTipStyle", BindingMode.Default);

            this.dragHelper = new C1.WPF.Core.C1DragHelper(this, C1DragHelperMode.TranslateXY);
            this.dragHelper.DragPreview += OnDragPreview;
            this.dragHelper.DragStarted += OnDragStarted;
            this.dragHelper.DragDelta += OnDragDelta;
            this.dragHelper.DragCompleted += OnDragCompleted;
            this.tapHelper = new C1.WPF.Core.C1TapHelper(this, false, true, true);
            this.tapHelper.ManipulationStarted += OnManipulationStarted;
            this.tapHelper.ManipulationCompleted += OnManipulationCompleted;
            this.tapHelper.Tapped += OnTapped;
            this.tapHelper.DoubleTapped += OnDoubleTapped;
            this.tapHelper.Holding += OnHolding;
            this.hoverHelper = new C1.WPF.Core.C1HoverHelper(this);
            this.hoverHelper.PointerEntered += OnPointerEntered;
            this.hoverHelper.PointerMoved += OnPointerMoved;
            this.hoverHelper.PointerExited += OnPointerExited;
            this.CreateAdorners();
            this.UpdateZoomMode();
            this.UpdateBackground();
            this.UpdateDisplayRanges();
        }

        private void FinalizeUI()
        {
            this.StopAnimations();
            if (this.ScrollViewer != null)
            {
                this.ScrollViewer.VerticalScrollBarVisibility = ScrollBarVisibility.Hidden;
                this.ScrollViewer.HorizontalScrollBarVisibility = ScrollBarVisibility.Hidden;
                this.ScrollViewer.Loaded -= OnScrollViewerLoaded;
                this.ScrollViewer.SizeChanged -= OnScrollViewerSizeChanged;
                this.ScrollViewer.ViewChanging -= OnScrollViewerViewChanging;
                this.ScrollViewer.ViewChanged -= OnScrollViewerViewChanged;
                this.ScrollViewer.Scroll -= OnScrollViewerScroll;
                this.ScrollViewer.ToolTipShown -= this.OnToolTipShown;
                this.ScrollViewer.Content = null;
                this.ScrollViewer.TopHeader = null;
                this.ScrollViewer.TopLeftHeader = null;
                this.ScrollViewer.LeftHeader = null;
                this.ScrollViewer = null;
            }
            if (this.tapHelper != null)
            {
                this.tapHelper.Tapped -= OnTapped;
                this.tapHelper.DoubleTapped -= OnDoubleTapped;
                this.tapHelper.Holding -= OnHolding;
                this.tapHelper.ManipulationStarted -= OnManipulationStarted;
                this.tapHelper.ManipulationCompleted -= OnManipulationCompleted;
                this.tapHelper.FinalizeHelper();
                this.tapHelper = null;
            }
            if (this.dragHelper != null)
            {
                this.dragHelper.DragPreview -= OnDragPreview;
                this.dragHelper.DragStarted -= OnDragStarted;
                this.dragHelper.DragDelta -= OnDragDelta;
                this.dragHelper.DragCompleted -= OnDragCompleted;
                this.dragHelper.FinalizeHelper();
                this.dragHelper = null;
            }
            if (this.hoverHelper != null)
            {
                this.hoverHelper.PointerEntered -= OnPointerEntered;
                this.hoverHelper.PointerMoved -= OnPointerMoved;
                this.hoverHelper.PointerExited -= OnPointerExited;
                this.hoverHelper.FinalizeHelper();
                this.hoverHelper = null;
            }
            this.ContentPanel?.Dispose();
            this.ContentPanel = null;
            this.LeftPanel?.Dispose();
            this.LeftPanel = null;
            this.TopPanel?.Dispose();
            this.TopPanel = null;
            this.BottomPanel?.Dispose();
            this.BottomPanel = null;
            this.TopLeftPanel?.Dispose();
            this.TopLeftPanel = null;
            this.BottomLeftPanel?.Dispose();
            this.BottomLeftPanel = null;
            this.TopRightPanel?.Dispose();
            this.TopRightPanel = null;
            this.RightPanel?.Dispose();
            this.RightPanel = null;
            this.BottomRightPanel?.Dispose();
            this.BottomRightPanel = null;
            if (this.ManipulationLayer != null)
            {
                this.ManipulationLayer.Dispose();
                this.ManipulationLayer = null;
            }
            if (this.SelectionLayer != null)
            {
                this.SelectionLayer.Dispose();
                this.SelectionLayer = null;
            }
            this.HorizontalOffset = this.VerticalOffset = 0;
            this.ZoomScale = 1;
        }

        #endregion
#region Properties: Public
        /// <summary>
        /// Gets or sets whether the selection marquee is shown.
        /// </summary>
        public bool ShowMarquee
        {
            get
            {
                return (bool)this.GetValue(ShowMarqueeProperty);
            }
            set
            {
                this.SetValue(ShowMarqueeProperty, value);
            }
        }

        /// <summary>
        /// Called when the <see cref="ShowMarquee"/> property changed.
        /// </summary>
        private void OnShowMarqueeChanged()
        {
            if (!IsLoaded)
            {
                return;
            }
            this.SelectionLayer?.InvalidateLayer();
        }

        /// <summary>
        /// Specifies the action to perform upon the TAB key.
        /// </summary>
        public GridTabAction KeyActionTab
        {
            get
            {
                return (GridTabAction)this.GetValue(KeyActionTabProperty);
            }
            set
            {
                this.SetValue(KeyActionTabProperty, value);
            }
        }

        /// <summary>
        /// Called when the <see cref="KeyActionTab"/> property changed.
        /// </summary>
        private void OnKeyActionTabChanged()
        {
            this.UpdateScrollViewerBringFocus();
        }

        /// <summary>
        /// Specifies the action to perform upon the ENTER key for entering or moving focus.
        /// </summary>
        public GridEnterAction KeyActionEnter
        {
            get
            {
                return (GridEnterAction)this.GetValue(KeyActionEnterProperty);
            }
            set
            {
                this.SetValue(KeyActionEnterProperty, value);
            }
        }

        /// <summary>
        /// Specifies how the grid zooms to fit the view.
        /// </summary>
        public GridZoomMode ZoomMode
        {
            get
            {
                return (GridZoomMode)this.GetValue(ZoomModeProperty);
            }
            set
            {
                this.SetValue(ZoomModeProperty, value);
            }
        }

        /// <summary>
        /// Specifies the orientation that the user can scroll through the grid.
        /// </summary>
        public GridScrollMode ScrollMode
        {
            get
            {
                return (GridScrollMode)this.GetValue(ScrollModeProperty);
            }
            set
            {
                this.SetValue(ScrollModeProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets a style custom style to use when scrolling in tooltip mode.
        /// </summary>
        public Style ScrollTipStyle
        {
            get
            {
                return (Style)this.GetValue(ScrollTipStyleProperty);
            }
            set
            {
                this.SetValue(ScrollTipStyleProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets an action to be performed when a cell loses focus.
        /// </summary>
        public GridLostFocusEditMode LostFocusEditMode
        {
            get
            {
                return (GridLostFocusEditMode)this.GetValue(LostFocusEditModeProperty);
            }
            set
            {
                this.SetValue(LostFocusEditModeProperty, value);
            }
        }

        /// <summary>
        /// Vertical Scrolling
        /// </summary>
        public ScrollBarVisibility VerticalScrollBarVisibility
        {
            get
            {
                return (ScrollBarVisibility)this.GetValue(VerticalScrollBarVisibilityProperty);
            }
            set
            {
                this.SetValue(VerticalScrollBarVisibilityProperty, value);
            }
        }

        /// <summary>
        /// Horizontal Scrolling
        /// </summary>
        public ScrollBarVisibility HorizontalScrollBarVisibility
        {
            get
            {
                return (ScrollBarVisibility)this.GetValue(HorizontalScrollBarVisibilityProperty);
            }
            set
            {
                this.SetValue(HorizontalScrollBarVisibilityProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets which lines are shown in the content area.
        /// </summary>
        public GridLinesVisibility GridLinesVisibility
        {
            get
            {
                return (GridLinesVisibility)this.GetValue(GridLinesVisibilityProperty);
            }
            set
            {
                this.SetValue(GridLinesVisibilityProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets a <see cref="Brush"/> that specifies how the content grid lines are painted.
        /// </summary>
        public Brush GridLinesBrush
        {
            get
            {
                return (Brush)this.GetValue(GridLinesBrushProperty);
            }
            set
            {
                this.SetValue(GridLinesBrushProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets a <see cref="Brush"/> that specifies how the frozen lines are painted.
        /// </summary>
        public Brush FrozenLinesBrush
        {
            get
            {
                return (Brush)this.GetValue(FrozenLinesBrushProperty);
            }
            set
            {
                this.SetValue(FrozenLinesBrushProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the width of the grid lines.
        /// </summary>
        public double GridLinesWidth
        {
            get
            {
                return (double)this.GetValue(GridLinesWidthProperty);
            }
            set
            {
                this.SetValue(GridLinesWidthProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the padding inside every cell.
        /// </summary>
        public Thickness CellPadding
        {
            get
            {
                return (Thickness)this.GetValue(CellPaddingProperty);
            }
            set
            {
                this.SetValue(CellPaddingProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets if animations should be used on supported operations.
        /// </summary>
        public bool IsAnimated
        {
            get
            {
                return (bool)this.GetValue(IsAnimatedProperty);
            }
            set
            {
                this.SetValue(IsAnimatedProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the background of cells that the mouse is over.
        /// </summary>
        public Brush MouseOverBrush
        {
            get
            {
                return (Brush)this.GetValue(MouseOverBrushProperty);
            }
            set
            {
                this.SetValue(MouseOverBrushProperty, value);
            }
        }

        /// <summary>
        /// Called when the <see cref="MouseOverBrush"/> property changed.
        /// </summary>
        private void OnMouseOverBrushChanged()
        {
            this.Refresh(null, true);
        }

        /// <summary>
        /// Gets or sets the visual <see cref="Brush"/> that describes the contents of the selection adorner element.
        /// </summary>
        public Brush SelectionAdornerBrush
        {
            get
            {
                return (Brush)this.GetValue(SelectionAdornerBrushProperty);
            }
            set
            {
                this.SetValue(SelectionAdornerBrushProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="Brush"/> that specifies the border of the selection adorner element.
        /// </summary>
        public Brush SelectionAdornerBorderBrush
        {
            get
            {
                return (Brush)this.GetValue(SelectionAdornerBorderBrushProperty);
            }
            set
            {
                this.SetValue(SelectionAdornerBorderBrushProperty, value);
            }
        }

        /// <summary>
        /// Style used for content cells.
        /// </summary>
        public Style CellStyle
        {
            get
            {
                return (Style)this.GetValue(CellStyleProperty);
            }
            set
            {
                this.SetValue(CellStyleProperty, value);
            }
        }

        /// <summary>
        /// Called when the <see cref="CellStyle"/> property changed.
        /// </summary>
        private void OnCellStyleChanged()
        {
            this._actualCellStyle.Invalidate();
            this.Refresh(null, true);
        }

        /// <summary>
        /// Style used for the selection.
        /// </summary>
        public Style SelectionStyle
        {
            get
            {
                return (Style)this.GetValue(SelectionStyleProperty);
            }
            set
            {
                this.SetValue(SelectionStyleProperty, value);
            }
        }

        /// <summary>
        /// Called when the <see cref="SelectionStyle"/> property changed.
        /// </summary>
        private void OnSelectionStyleChanged()
        {
            this._actualSelectionStyle.Invalidate();
            this._actualCursorStyle.Invalidate();
            this.Refresh(null, true);
        }

        /// <summary>
        /// Style used for the cursor.
        /// </summary>
        public Style CursorStyle
        {
            get
            {
                return (Style)this.GetValue(CursorStyleProperty);
            }
            set
            {
                this.SetValue(CursorStyleProperty, value);
            }
        }

        /// <summary>
        /// Called when the <see cref="CursorStyle"/> property changed.
        /// </summary>
        private void OnCursorStyleChanged()
        {
            this._actualCursorStyle.Invalidate();
            this.Refresh(null, true);
        }

#endregion
    }
}
