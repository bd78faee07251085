/*
 * Defines the layout and display options of a paged document viewer pane and builds and refills
 * the grid that shows its pages. Each public option is a dependency property. Its change callback
 * passes the new value to an Internal setter, which stores it in a field, applies it to the root
 * element, scroll viewer or page panel, rebuilds the page layout when pages are loaded, and raises
 * PropertyChanged. CreateLayout builds the root grid, the scroll bars and the page viewer.
 * UpdatePagesLayout and UpdatePagesGrid choose which page holders form the visible page set and
 * place them in grid cells. The page set count and number properties convert between the 1-based
 * PageSetNumber and the 0-based _pageSetIndex, and _inUpdatePageSetIndex tells a navigation
 * request apart from a plain sync.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using C1.Document;
using C1.Util.DX;
using C1.WPF.Document;
using C1.WPF.DxToolkit;

namespace C1.WPF.Viewer
{
    public partial class FlexViewerPane : DxHost, INotifyPropertyChanged, IC1HighlightingManager
    {
        internal PageGridPanel PagePanel
        {
            get
            {
                return _pagePanel;
            }
        }

        #region Options
        public FlexViewerRotateView RotateView
        {
            get
            {
                return (FlexViewerRotateView)GetValue(RotateViewProperty);
            }

            set
            {
                SetValue(RotateViewProperty, value);
            }
        }

        /// <summary>
        /// Every option below follows this pattern: the dependency property callback casts the
        /// sender and new value and assigns them to the matching Internal setter, which holds all
        /// side effects.
        /// </summary>
        private static void OnRotateViewChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((FlexViewerPane)d).RotateViewInternal = (FlexViewerRotateView)e.NewValue;
        }

        internal FlexViewerRotateView RotateViewInternal
        {
            get
            {
                return _rotateView;
            }

            set
            {
                // The thumbs-to-draw list is cleared on every set, even when no pages are loaded
                // or the layout is not paginated.
                ClearThumbsToDraw();
                _rotateView = value;
                // Rotation is applied to pages only when pages exist and the layout is paginated;
                // in non-paginated mode EffectiveRotateView reports NoRotation whatever is stored
                // here.
                if (_hasPages &&
                    _paginated)
                {
                    // Rotate all pages
                    int max = _pageHolders.Count;
                    for (int i = 0; i < max; i++)
                    {
                        // Each holder recomputes its own size from the new _rotateView, which has
                        // already been stored above, so the order of these two steps matters.
                        _pageHolders[i].UpdateSizeForRotatedView();
                    }

                    // No need to update the size of the thumbs content, just update the preview size
                    var baseWidth = (float)_thumbPagePreviewSize.Width;
                    var baseHeight = (float)_thumbPagePreviewSize.Height;
                    var elements = _thumbPanel.Elements;
                    for (int i = 0; i < elements.Count; i++)
                    {
                        ((ThumbElement)elements[i]).UpdatePagePreviewSize(baseWidth, baseHeight);
                    }

                    // Page positions change with rotation, so history entries and the current
                    // scroll offset are discarded and the view returns to the origin.
                    ClearHistory();
                    _pageViewer.SetScrollOffset(0, 0);
                }

                OnPropertyChanged("RotateView");
            }
        }

        /// <summary>
        /// Callers that draw or measure pages read this instead of RotateViewInternal, so
        /// unpaginated content is never rotated even when a rotation is stored.
        /// </summary>
        internal FlexViewerRotateView EffectiveRotateView
        {
            get
            {
                if (!_paginated)
                {
                    return FlexViewerRotateView.NoRotation;
                }

                return _rotateView;
            }
        }

        public FlexViewerContentAlignment NonPaginatedContentAlignment
        {
            get
            {
                return (FlexViewerContentAlignment)GetValue(NonPaginatedContentAlignmentProperty);
            }

            set
            {
                SetValue(NonPaginatedContentAlignmentProperty, value);
            }
        }

        private static void OnNonPaginatedContentAlignmentChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((FlexViewerPane)d).NonPaginatedContentAlignmentInternal = (FlexViewerContentAlignment)e.NewValue;
        }

        internal FlexViewerContentAlignment NonPaginatedContentAlignmentInternal
        {
            get
            {
                return _nonPaginatedContentAlignment;
            }

            set
            {
                // The alignment is applied to _pageViewer at once only in non-paginated mode;
                // paginated mode keeps the centered alignment set in CreatePagesViewer, and the
                // stored value is used again whenever UpdateNonPaginatedAlignment runs.
                _nonPaginatedContentAlignment = value;
                if (!_paginated)
                {
                    UpdateNonPaginatedAlignment();
                }

                OnPropertyChanged("NonPaginatedContentAlignment");
            }
        }

        public FlexViewerScrollBars ScrollBars
        {
            get
            {
                return (FlexViewerScrollBars)GetValue(ScrollBarsProperty);
            }

            set
            {
                SetValue(ScrollBarsProperty, value);
            }
        }

        private static void OnScrollBarsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((FlexViewerPane)d).ScrollBarsInternal = (FlexViewerScrollBars)e.NewValue;
        }

        internal FlexViewerScrollBars ScrollBarsInternal
        {
            get
            {
                return _scrollBars;
            }

            set
            {
                _scrollBars = value;
                // The cast relies on RootElement.Content being the DxGridPanel installed by
                // CreateLayout; grid row and column sizes are recomputed along with scroll bar
                // visibility.
                UpdateScrollHosts((DxGridPanel)RootElement.Content);
                OnPropertyChanged("ScrollBars");
            }
        }

        public Thickness Padding
        {
            get
            {
                return (Thickness)GetValue(PaddingProperty);
            }

            set
            {
                SetValue(PaddingProperty, value);
            }
        }

        private static void OnPaddingChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((FlexViewerPane)d).PaddingInternal = (Thickness)e.NewValue;
        }

        internal Thickness PaddingInternal
        {
            get
            {
                return _padding;
            }

            set
            {
                _padding = value;
                // This padding goes to the root element, outside the scroll bars, whereas
                // PageAreaPadding goes to the scroll viewer that holds the pages.
                RootElement.Padding.Update((float)value.Left, (float)value.Top, (float)value.Right, (float)value.Bottom);
                OnPropertyChanged("Padding");
            }
        }

        [Obsolete("Use the ScrollMode instead.")]
        public bool Continuous
        {
            get
            {
                return (bool)GetValue(ContinuousProperty);
            }

            set
            {
                SetValue(ContinuousProperty, value);
            }
        }

        private static void OnContinuousChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((FlexViewerPane)d).ContinuousInternal = (bool)e.NewValue;
        }

        internal bool ContinuousInternal
        {
            get
            {
                // Any mode other than Paginated counts as continuous, so ContinuousSnapPage also
                // reads as true here.
                return _scrollMode != ScrollMode.Paginated;
            }

            set
            {
                // Writing through the public ScrollMode updates the dependency property, so its
                // callback runs ScrollModeInternal and relays out the pages. true maps to
                // ContinuousPage and false to Paginated.
                ScrollMode = value ? ScrollMode.ContinuousPage : ScrollMode.Paginated;
                OnPropertyChanged("Continuous");
            }
        }


        public ScrollMode ScrollMode
        {
            get
            {
                return (ScrollMode)GetValue(ScrollModeProperty);
            }

            set
            {
                SetValue(ScrollModeProperty, value);
            }
        }

        private static void OnScrollModeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((FlexViewerPane)d).ScrollModeInternal = (ScrollMode)e.NewValue;
        }

        internal ScrollMode ScrollModeInternal
        {
            get
            {
                return _scrollMode;
            }

            set
            {
                // The value is stored in both branches; the page grid is rebuilt only when pages
                // are loaded and the layout is paginated.
                if (!_hasPages ||
                    !_paginated)
                {
                    _scrollMode = value;
                }
                else
                {
                    _scrollMode = value;
                    UpdatePagesLayout();
                }

                OnPropertyChanged("ScrollMode");
            }
        }

        public bool WideLayout
        {
            get
            {
                return (bool)GetValue(WideLayoutProperty);
            }

            set
            {
                SetValue(WideLayoutProperty, value);
            }
        }

        private static void OnWideLayoutChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((FlexViewerPane)d).WideLayoutInternal = (bool)e.NewValue;
        }

        internal bool WideLayoutInternal
        {
            get
            {
                return _wideLayout;
            }

            set
            {
                // The relayout happens only under the condition where UpdatePagesGrid takes the
                // wide-page path: wide pages present, facing pages off and a single column.
                // Otherwise the value is only stored.
                if (!_hasWidePages ||
                    _facingPages ||
                    _cols > 1)
                {
                    _wideLayout = value;
                }
                else
                {
                    _wideLayout = value;
                    UpdatePagesLayout();
                }

                OnPropertyChanged("WideLayout");
            }
        }

        public bool FacingPages
        {
            get
            {
                return (bool)GetValue(FacingPagesProperty);
            }

            set
            {
                SetValue(FacingPagesProperty, value);
            }
        }

        private static void OnFacingPagesChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((FlexViewerPane)d).FacingPagesInternal = (bool)e.NewValue;
        }

        internal bool FacingPagesInternal
        {
            get
            {
                return _facingPages;
            }

            set
            {
                if (!_hasPages ||
                    !_paginated)
                {
                    _facingPages = value;
                }
                else
                {
                    _facingPages = value;
                    UpdatePagesLayout();
                }

                OnPropertyChanged("FacingPages");
            }
        }

        public int PageRows
        {
            get
            {
                return (int)GetValue(PageRowsProperty);
            }

            set
            {
                SetValue(PageRowsProperty, value);
            }
        }

        private static void OnPageRowsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((FlexViewerPane)d).PageRowsInternal = (int)e.NewValue;
        }

        internal int PageRowsInternal
        {
            get
            {
                return  _rows;
            }

            set
            {
                // Zero or negative rows are rejected before _rows changes, because _rows is a
                // divisor in PageSetCountInternal and UpdateGridForWidePages and a multiplier for
                // page set sizes.
                if (value < 1)
                {
                    throw new ArgumentOutOfRangeException();
                }

                // Continuous mode is also skipped here, because UpdatePagesGrid shows every page
                // in continuous mode and does not use _rows there.
                if (!_hasPages ||
                    ContinuousInternal ||
                    !_paginated)
                {
                    _rows = value;
                }
                else
                {
                    _rows = value;
                    UpdatePagesLayout();
                }

                OnPropertyChanged("PageRows");
            }
        }

        public int PageColumns
        {
            get
            {
                return (int)GetValue(PageColumnsProperty);
            }

            set
            {
                SetValue(PageColumnsProperty, value);
            }
        }

        private static void OnPageColumnsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((FlexViewerPane)d).PageColumnsInternal = (int)e.NewValue;
        }

        internal int PageColumnsInternal
        {
            get
            {
                return _cols;
            }

            set
            {
                if (value < 1)
                {
                    throw new ArgumentOutOfRangeException();
                }

                // Unlike rows, continuous mode still triggers a relayout, since the column count
                // decides where each page is placed in the grid in every paginated mode.
                if (!_hasPages ||
                    !_paginated)
                {
                    _cols = value;
                }
                else
                {
                    _cols = value;
                    UpdatePagesLayout();
                }

                OnPropertyChanged("PageColumns");
            }
        }

        public FlexViewerZoomMode ZoomMode
        {
            get
            {
                return (FlexViewerZoomMode)GetValue(ZoomModeProperty);
            }

            set
            {
                SetValue(ZoomModeProperty, value);
            }
        }

        private static void OnZoomModeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((FlexViewerPane)d).ZoomModeInternal = (FlexViewerZoomMode)e.NewValue;
        }

        internal FlexViewerZoomMode ZoomModeInternal
        {
            get
            {
                return _zoomMode;
            }

            set
            {
                _zoomMode = value;
                // No layout is rebuilt here; the page panel is only marked dirty, so the new zoom
                // mode takes effect on its next layout pass.
                _pagePanel.SetDirty();
                OnPropertyChanged("ZoomMode");
            }
        }

        public double ZoomFactor
        {
            get
            {
                return (double)GetValue(ZoomFactorProperty);
            }

            set
            {
                SetValue(ZoomFactorProperty, value);
            }
        }

        /// <summary>
        /// The double dependency property value is narrowed to float, the type used by the scroll
        /// viewer.
        /// </summary>
        private static void OnZoomFactorChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((FlexViewerPane)d).ZoomFactorInternal = (float)(double)e.NewValue;
        }

        internal float ZoomFactorInternal
        {
            get
            {
                // The getter reads the viewer's live zoom, not the dependency property, so the two
                // can differ while _inSetZoomFactor suppresses forwarding.
                return _pageViewer.ZoomFactor;
            }

            set
            {
                // While _inSetZoomFactor is set, the new value stays in the dependency property
                // only and the viewer keeps its zoom; no PropertyChanged is raised from this
                // setter.
                if (!_inSetZoomFactor)
                {
                    _pageViewer.ZoomFactor = value;
                }
            }
        }

        public double MinZoomFactor
        {
            get
            {
                return (double)GetValue(MinZoomFactorProperty);
            }

            set
            {
                SetValue(MinZoomFactorProperty, value);
            }
        }

        private static void OnMinZoomFactorChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((FlexViewerPane)d).MinZoomFactorInternal = (float)(double)e.NewValue;
        }

        internal float MinZoomFactorInternal
        {
            get
            {
                return _pageViewer.MinZoomFactor;
            }

            set
            {
                // Min and max zoom are held only by the viewer; the getters read them back from
                // it, not from a field.
                _pageViewer.MinZoomFactor = value;
                OnPropertyChanged("MinZoomFactor");
            }
        }

        public double MaxZoomFactor
        {
            get
            {
                return (double)GetValue(MaxZoomFactorProperty);
            }

            set
            {
                SetValue(MaxZoomFactorProperty, value);
            }
        }

        private static void OnMaxZoomFactorChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((FlexViewerPane)d).MaxZoomFactorInternal = (float)(double)e.NewValue;
        }

        internal float MaxZoomFactorInternal
        {
            get
            {
                return _pageViewer.MaxZoomFactor;
            }

            set
            {
                _pageViewer.MaxZoomFactor = value;
                OnPropertyChanged("MaxZoomFactor");
            }
        }

        public Size LinkOverpan
        {
            get
            {
                return (Size)GetValue(LinkOverpanProperty);
            }

            set
            {
                SetValue(LinkOverpanProperty, value);
            }
        }

        private static void OnLinkOverpanChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((FlexViewerPane)d).LinkOverpanInternal = (Size)e.NewValue;
        }

        internal Size LinkOverpanInternal
        {
            get
            {
                return _linkOverpan;
            }

            set
            {
                // The link and page overpan sizes are only stored and announced here; nothing is
                // relaid out when they change.
                _linkOverpan = value;
                OnPropertyChanged("LinkOverpan");
            }
        }

        public Size PageOverpan
        {
            get
            {
                return (Size)GetValue(PageOverpanProperty);
            }

            set
            {
                SetValue(PageOverpanProperty, value);
            }
        }

        private static void OnPageOverpanChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((FlexViewerPane)d).PageOverpanInternal = (Size)e.NewValue;
        }

        internal Size PageOverpanInternal
        {
            get
            {
                return _pageOverpan;
            }

            set
            {
                _pageOverpan = value;
                OnPropertyChanged("PageOverpan");
            }
        }

        public Size PageSpacing
        {
            get
            {
                return (Size)GetValue(PageSpacingProperty);
            }

            set
            {
                SetValue(PageSpacingProperty, value);
            }
        }

        private static void OnPageSpacingChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((FlexViewerPane)d).PageSpacingInternal = (Size)e.NewValue;
        }

        internal Size PageSpacingInternal
        {
            get
            {
                return _pageSpacing;
            }

            set
            {
                _pageSpacing = value;
                // Height sets the gap between page rows and Width the gap between page columns.
                _pagePanel.VerticalSpacing = (float)value.Height;
                _pagePanel.HorizontalSpacing = (float)value.Width;
                OnPropertyChanged("PageSpacing");
            }
        }

        public Thickness PageAreaPadding
        {
            get
            {
                return (Thickness)GetValue(PageAreaPaddingProperty);
            }

            set
            {
                SetValue(PageAreaPaddingProperty, value);
            }
        }

        private static void OnPageAreaPaddingChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((FlexViewerPane)d).PageAreaPaddingInternal = (Thickness)e.NewValue;
        }

        internal Thickness PageAreaPaddingInternal
        {
            get
            {
                return _pageAreaPadding;
            }

            set
            {
                _pageAreaPadding = value;
                // The four sides are passed as floats to the scroll viewer's padding, so they
                // surround the page grid inside the scrolled area.
                _pageViewer.Padding.Update((float)value.Left, (float)value.Top, (float)value.Right, (float)value.Bottom);
                OnPropertyChanged("PageAreaPadding");
            }
        }

        public Size LoadingPageSize
        {
            get
            {
                return (Size)GetValue(LoadingPageSizeProperty);
            }

            set
            {
                SetValue(LoadingPageSizeProperty, value);
            }
        }

        private static void OnLoadingPageSizeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((FlexViewerPane)d).LoadingPageSizeInternal = (Size)e.NewValue;
        }

        internal Size LoadingPageSizeInternal
        {
            get
            {
                return _loadingPageSize;
            }

            set
            {
                _loadingPageSize = value;
                // The loading page size is only stored and announced; pages already shown are not
                // resized here.
                OnPropertyChanged("LoadingPageSize");
            }
        }
        #endregion

        #region Tools
        public bool DoZoomIn()
        {
            // While the pane is busy, the request is dropped but reported as handled by returning
            // true.
            if (BusyOrSettingBusy)
            {
                // Still busy, just return
                return true;
            }

            // Switching to Custom first stops a fit-based zoom mode from overriding the step. The
            // result is whatever the viewer reports for the zoom step.
            ZoomMode = FlexViewerZoomMode.Custom;
            return _pageViewer.ZoomInOut(true);
        }

        public bool DoZoomOut()
        {
            if (BusyOrSettingBusy)
            {
                // Still busy, just return
                return true;
            }

            // Same flow as DoZoomIn, with the viewer asked to step outward.
            ZoomMode = FlexViewerZoomMode.Custom;
            return _pageViewer.ZoomInOut(false);
        }
        #endregion

        #region Layout
        /// <summary>
        /// Creates the layout for the viewer pane.
        /// </summary>
        private void CreateLayout()
        {
            // Both bars start disabled and send their Scroll events to this pane's handlers.
            _vScrollBar = new DxVScrollBar();
            _vScrollBar.Enabled = false;
            _vScrollBar.Scroll += new EventHandler<DxScrollEventArgs>(vScrollBar_Scroll);

            _hScrollBar = new DxHScrollBar();
            _hScrollBar.Enabled = false;
            _hScrollBar.Scroll += new EventHandler<DxScrollEventArgs>(hScrollBar_Scroll);

            var root = RootElement;
            root.Padding.Update((float)_padding.Left, (float)_padding.Top, (float)_padding.Right, (float)_padding.Bottom);

            // The grid puts content in cell (0,0), the vertical bar in column 1 and the horizontal
            // bar in row 1. Column 0 and row 0 get size -1, the same value used for page columns
            // in UpdatePagesGrid.
            var hg = new DxGridPanel();
            root.Content = hg;
            hg.SetColumnWidth(0, -1);
            hg.SetRowHeight(0, -1);
            hg.AddElement(_vScrollBar, 0, 1);
            hg.AddElement(_hScrollBar, 1, 0);
            // The bars must be in the grid before their row and column sizes are set. The page
            // viewer is created after the bars because it assigns their ScrollableElement.
            UpdateScrollHosts(hg);

            CreatePagesViewer(hg);
            CreateThumbsViewer(hg);
        }

        private void UpdateScrollHosts(DxGridPanel hg)
        {
            // Without Direct2D support both bars are hidden and the grid sizes are left as they
            // are, whatever ScrollBars says.
            if (!SupportsD2D)
            {
                _vScrollBar.Visible = false;
                _hScrollBar.Visible = false;
                return;
            }

            var sb = _scrollBars;
            if (sb == FlexViewerScrollBars.Both ||
                sb == FlexViewerScrollBars.Vertical)
            {
                _vScrollBar.Visible = true;
                // A visible bar reserves a fixed size of 18 divided by DxConst.DpiK; a hidden bar
                // has its column or row size reset so that no space is kept for it.
                hg.SetColumnWidth(1, 18f / DxConst.DpiK);
            }
            else
            {
                _vScrollBar.Visible = false;
                hg.ResetColumnWidth(1);
            }

            if (sb == FlexViewerScrollBars.Both ||
                sb == FlexViewerScrollBars.Horizontal)
            {
                _hScrollBar.Visible = true;
                hg.SetRowHeight(1, 18f / DxConst.DpiK);
            }
            else
            {
                _hScrollBar.Visible = false;
                hg.ResetRowHeight(1);
            }
        }

        /// <summary>
        /// Creates the layout for the pages viewer.
        /// </summary>
        private void CreatePagesViewer(DxGridPanel hg)
        {
            _pageViewer = new DxScrollViewer();
            _pageViewer.AllowPanningFeedback = true;
            if (!TouchProcessor.IsWindows8)
            {
                // In .NET 4.0 we cannot draw on top of the Direct2DContent
                _pageViewer.GdiCompatible = true;
            }
            // Paginated layouts use the page area color with centered content, and non-paginated
            // ones use the page fill color with the configured alignment.
            if (_paginated)
            {
                _pageViewer.BackColor = new ColorF(PageAreaBackColor);
                _pageViewer.HorizontalAlignment = DxAlignment.Center;
            }
            else
            {
                _pageViewer.BackColor = new ColorF(PageFillColor);
                UpdateNonPaginatedAlignment();
            }

            _pageViewer.DoubleBuffered = true;
            // The viewer's offset, extent and zoom changes are routed back to this pane's
            // handlers.
            _pageViewer.ScrollOffsetChanged += this.svScrollOffsetChanged;
            _pageViewer.ScrollExtentChanged += this.svScrollExtentChanged;
            _pageViewer.ZoomFactorChanged += this.svZoomFactorChanged;

            _pageViewer.Padding.Update((float)_pageAreaPadding.Left, (float)_pageAreaPadding.Top, (float)_pageAreaPadding.Right, (float)_pageAreaPadding.Bottom);

            hg.AddElement(_pageViewer, 0, 0);

            // The page panel becomes the viewer's content and the scroll target of both bars; it
            // is first given the spacing held in _pageSpacing.
            _pagePanel = new PageGridPanel(this);
            _pagePanel.VerticalSpacing = (float)_pageSpacing.Height;
            _pagePanel.HorizontalSpacing = (float)_pageSpacing.Width;
            _pageViewer.Content = _pagePanel;

            _vScrollBar.ScrollableElement = _pagePanel;
            _hScrollBar.ScrollableElement = _pagePanel;
        }

        private void UpdateNonPaginatedAlignment()
        {
            // Enum values other than these three leave the viewer's current alignment unchanged.
            switch (_nonPaginatedContentAlignment)
            {
                case FlexViewerContentAlignment.Near:
                    _pageViewer.HorizontalAlignment = DxAlignment.Near;
                    break;
                case FlexViewerContentAlignment.Far:
                    _pageViewer.HorizontalAlignment = DxAlignment.Far;
                    break;
                case FlexViewerContentAlignment.Center:
                    _pageViewer.HorizontalAlignment = DxAlignment.Center;
                    break;
            }
        }

        private void UpdatePagesLayout()
        {
            // Nothing happens before pages are loaded. Otherwise the history and scroll offset are
            // reset, because the page positions change with the new layout.
            if (_hasPages)
            {
                ClearHistory();
                _pageViewer.SetScrollOffset(0, 0);

                // A forced reflow rebuilds the grid. The returned page set index is synced only
                // when it differs, and PageSetCount is republished first.
                int index = UpdatePagesGrid(true);
                PageSetCount = this.PageSetCountInternal;
                if (_pageSetIndex != index)
                {
                    UpdatePageSetIndex(index);
                }
            }
        }

        private int UpdatePagesGrid(bool forceReflow)
        {
            // The page to keep in view is the active target's page if one exists, otherwise the
            // current page. It is clamped into range: with no pages, -1 becomes 0.
            int index = _activeTarget != null ? _activeTarget.PageIndex : _pageIndex;
            if (index >= _pageCount)
            {
                index = _pageCount - 1;
            }

            if (index < 0)
            {
                index = 0;
            }

            int cols = 1;
            bool paginated = _paginated;
            if (paginated)
            {
                // Facing pages always use two columns whatever _cols is. Only a single-column
                // paginated layout with wide pages and WideLayout uses the wide-page grid.
                cols = _facingPages ? 2 : _cols;
                if (_hasWidePages
                    && _wideLayout
                    && cols == 1)
                {
                    return UpdateGridForWidePages(forceReflow, index);
                }
            }

            // Update and re-populate grid with visible pages
            int pageSetIndex = 0;
            // The previous visible range is kept so that the grid is rebuilt only when the range
            // moves or shrinks, and is appended to when it only grows.
            int minPageTmp = _viewMinPage;
            int maxPageTmp = _viewMaxPage;
            if (!paginated)
            {
                // Non-paginated mode shows one page at a time, so the page set index equals the
                // page index.
                pageSetIndex = index;
                _viewMinPage = index;
                _viewMaxPage = index;
            }
            else
            {
                if (ContinuousInternal)
                {
                    _viewMinPage = 0;
                    _viewMaxPage = _pageCount - 1;
                }
                else
                {
                    // A page set holds _rows * cols pages. For example, 2 rows and 3 columns give
                    // 6 per set, and set 1 covers pages 6 to 11.
                    pageSetIndex = GetPageSetIndex(index);
                    int numPerSet = _rows * cols;
                    if (!_facingPages)
                    {
                        _viewMinPage = numPerSet * pageSetIndex;
                        _viewMaxPage = _viewMinPage + numPerSet - 1;
                    }
                    else if (pageSetIndex > 0)
                    {
                        // With facing pages the first set holds one page fewer, so later sets
                        // shift back by one. With 1 row (2 per set), set 0 shows page 0, set 1
                        // shows pages 1-2 and set 2 shows pages 3-4.
                        _viewMinPage = pageSetIndex * numPerSet - 1;
                        _viewMaxPage = _viewMinPage + numPerSet - 1;
                    }
                    else
                    {
                        _viewMinPage = 0;
                        _viewMaxPage = numPerSet - 2;
                    }

                    // The last set may be partial, so the range end is clamped to the last page.
                    if (_viewMaxPage >= _pageCount)
                    {
                        _viewMaxPage = _pageCount - 1;
                    }
                }
            }

            var elements = _pagePanel.Elements;
            // A full rebuild is done when forced, when the panel is empty, when the range start
            // moved, or when the range shrank. Growth at the end only takes the append branch
            // below.
            if (forceReflow
                || elements.Count == 0
                || _viewMinPage != minPageTmp
                || _viewMaxPage < maxPageTmp)
            {
                elements.Clear(true);
                for (int i = _viewMinPage; i <= _viewMaxPage; i++)
                {
                    elements.Add(new PageFrameElement(_pageHolders[i]));
                }

                _pagePanel.ClearColumns();
                // In the first facing set, element i-1 goes to row i/2, column i%2. Page 0 (i=1)
                // lands at row 0, column 1, alone on the right, then pages 1 and 2 fill row 1.
                if (paginated && _facingPages && pageSetIndex == 0)
                {
                    _pagePanel.SetColumnWidth(0, -1);
                    _pagePanel.SetColumnWidth(1, -1);
                    // In facing pages mode. First page is next to column 1.
                    for (int i = 1; i <= elements.Count; i++)
                    {
                        _pagePanel.SetCell(elements[i - 1], i / 2, i % 2);
                    }
                }
                else if (cols == 1)
                {
                    _pagePanel.SetColumnWidth(0, -1);
                    for (int i = 0; i < elements.Count; i++)
                    {
                        _pagePanel.SetCell(elements[i], i, 0);
                    }
                }
                else
                {
                    // A first set with fewer pages than columns is narrowed: 2 pages with 4
                    // columns give 2 columns. Element i then goes to row i/cols, column i%cols, so
                    // element 4 with 3 columns is at row 1, column 1.
                    if (cols > elements.Count && pageSetIndex == 0)
                    {
                        cols = elements.Count;
                    }
                    for (int i = 0; i < cols; i++)
                    {
                        _pagePanel.SetColumnWidth(i, -1);
                    }

                    for (int i = 0; i < elements.Count; i++)
                    {
                        _pagePanel.SetCell(elements[i], i / cols, i % cols);
                    }
                }
            }
            else if (maxPageTmp < _viewMaxPage)
            {
                // Up
                maxPageTmp++;
                // After the increment, maxPageTmp is the first new page, and maxPageTmp -
                // minPageTmp is its position in elements. An old range of 0-4 growing to 0-7
                // appends pages 5-7 and places elements from index 5.
                for (int i = maxPageTmp; i <= _viewMaxPage; i++)
                {
                    elements.Add(new PageFrameElement(_pageHolders[i]));
                }
                // The loops below place only the appended elements with the same formulas as the
                // full rebuild; the facing loop counts from 1, so it starts one past the new
                // element's index.
                if (paginated && _facingPages && pageSetIndex == 0)
                {
                    // In facing pages mode. First page is next to column 1.
                    for (int i = maxPageTmp + 1; i <= elements.Count; i++)
                    {
                        _pagePanel.SetCell(elements[i - 1], i / 2, i % 2);
                    }
                }
                else if (cols == 1)
                {
                    for (int i = maxPageTmp - minPageTmp; i < elements.Count; i++)
                    {
                        _pagePanel.SetCell(elements[i], i, 0);
                    }
                }
                else
                {
                    if (cols > elements.Count && pageSetIndex == 0)
                    {
                        cols = elements.Count;
                    }
                    // Only columns not yet defined are given a width, starting at the first new
                    // element's position and running up to cols.
                    for (int i = maxPageTmp - minPageTmp; i < cols; i++)
                    {
                        _pagePanel.SetColumnWidth(i, -1);
                    }

                    for (int i = maxPageTmp - minPageTmp; i < elements.Count; i++)
                    {
                        _pagePanel.SetCell(elements[i], i / cols, i % cols);
                    }
                }
            }

            // In continuous mode this stays 0, so the whole document counts as one page set.
            return pageSetIndex;
        }

        /// <summary>
        /// Wide-page layout places each loaded page at its own grid coordinates (page.X, page.Y). A
        /// page set is a band of _rows grid rows, numbered page.Y / _rows. The band number is
        /// returned as the page set index.
        /// </summary>
        private int UpdateGridForWidePages(bool forceReflow, int index)
        {
            int curRow = 0;
            int maxCol = 0;
            int oldViewPageCount = _viewPageCount;
            _viewPageCount = 0;
            DxElementCollection elements;
            if (ContinuousInternal)
            {
                _viewMinPage = 0;
                _viewMaxPage = _pageCount - 1;

                // In continuous mode every holder is in range; only loaded pages are counted, and
                // the widest column index is tracked.
                for (int i = 0; i < _pageCount; i++)
                {
                    C1Page page = _pageHolders[i].Page;
                    if (page != null)
                    {
                        _viewPageCount++;
                        if (maxCol < page.X)
                        {
                            maxCol =  page.X;
                        }
                    }
                }
            }
            else
            {
                // The backward search starts at the target page itself, because the holder is read
                // before the decrement. The first loaded page found fixes the band in curRow and
                // is counted once.
                int indexOld = index;

                // First, look up to the previous page set
                while (index > 0)
                {
                    var page = _pageHolders[index].Page;
                    index--;
                    if (page != null)
                    {
                        curRow = page.Y / _rows;
                        _viewPageCount++;
                        if (maxCol < page.X)
                        {
                            maxCol = page.X;
                        }
                        break;
                    }
                }
                // The search continues backward while loaded pages stay in the same band. Holders
                // with no page are skipped but still fall inside the range.
                while (index >= 0)
                {
                    var page = _pageHolders[index].Page;
                    if (page != null)
                    { 
                        if ((page.Y / _rows) == curRow)
                        {
                            _viewPageCount++;
                            if (maxCol < page.X)
                            {
                                maxCol = page.X;
                            }
                        }
                        else
                        {
                            break;
                        }
                    }
                    index--;
                }

                // The loop stops one holder past the band's first page, or at -1, so +1 gives the
                // first holder in range.
                _viewMinPage = index + 1;

                // Now, look down
                index = indexOld + 1;
                // The forward scan starts after the original target and stops at the first loaded
                // page of another band; the range ends just before it.
                while (index < _pageCount)
                {
                    var page = _pageHolders[index].Page;
                    if (page != null)
                    { 
                        if ((page.Y / _rows) != curRow)
                        {
                            break;
                        }

                        _viewPageCount++;
                        if (maxCol < page.X)
                        {
                            maxCol = page.X;
                        }
                    }
                    index++;
                }

                _viewMaxPage = index - 1;
            }

            elements = _pagePanel.Elements;

            // A rebuild is skipped only when not forced, the panel is not empty and the count of
            // loaded visible pages is unchanged.
            if (forceReflow
                || elements.Count == 0
                || _viewPageCount != oldViewPageCount)
            {
                elements.Clear(true);
                _pagePanel.ClearColumns();

                for (int i = 0; i <= maxCol; i++)
                {
                    _pagePanel.SetColumnWidth(i, -1);
                }
                // curPage is the first grid row of the band. With _rows 2 and band 2 it is 4, so a
                // page at Y 5, X 1 goes to row 1, column 1. Holders with no page get no element.
                int curPage = curRow * _rows;
                for (int i = _viewMinPage; i <= _viewMaxPage; i++)
                {
                    C1PageHolder holder = _pageHolders[i];
                    C1Page page = holder.Page;
                    if (page != null)
                    {

                        _pagePanel.AddElement(new PageFrameElement(holder), page.Y - curPage, page.X);
                    }
                }
            }
            return curRow;
        }
        #endregion

        #region Turn pages
        internal bool TurnPages(bool down, Delegate d = null)
        {
            // Snapping works only in ContinuousSnapPage mode; any other mode returns false without
            // scrolling.
            if (_scrollMode != ScrollMode.ContinuousSnapPage)
            {
                return false;
            }

            // top and bottom are the viewport edges in panel coordinates, because the panel's
            // PixelTop is the negated scroll offset.
            var top = -_pagePanel.PixelTop;
            var bottom = top + this.PageViewer.PixelHeight;
            var pfeList = _pagePanel.Elements.InnerList;

            // Find out the best top page and bottom page to show.
            int topPage = -1;
            int bottomPage = -1;
            float topDelta = -1;
            float bottomDelta = -1;
            for (int i = 0; i <= pfeList.Count - 1; i++)
            {
                var pfe = (PageFrameElement)pfeList[i];
                var pe = (PageElement)pfe.Content;
                var pageTop = pfe.PixelTop;
                var pageBottom = pfe.PixelBottom;
                // Only visible, non-empty pages count, and only the first page found containing
                // each edge is kept. The deltas are that page's bottom minus the viewport height,
                // and that page's top.
                if (pe.IsVisible
                    && !pe.EmptyBounds)
                {
                    int pageIndex = pe.PageHolder.PageIndex;
                    if (pageTop <= top && top < pageBottom
                        && topPage == -1)
                    {
                        topPage = pageIndex;
                        topDelta = pfe.PixelBottom - this.PageViewer.PixelHeight;
                    }

                    if (pageTop <= bottom && bottom < pageBottom
                        && bottomPage == -1)
                    {
                        bottomPage = pageIndex;
                        bottomDelta = pfe.PixelTop;
                    }
                }
            }

            // Snapping happens only when the viewport spans two different pages. For example, with
            // top 1200, height 500, page A 1000-1600 and page B 1610-2210, going down scrolls by
            // 1610 - 1200 = 410, bringing B's top to the viewport top. Going up scrolls by 1600 -
            // 1700 = -100, bringing A's bottom to the viewport bottom.
            if (topPage != -1 && bottomPage != -1
                && topPage != bottomPage)
            {
                PageViewer.PixelScrollBy((down ? bottomDelta : topDelta) + PagePanel.PixelTop, false, true, d);
                return true;
            }

            // When both edges are on one page, or an edge lies in a gap between pages, no snap is
            // done and false is returned.
            return false;
        }
        #endregion

        #region Page count
        public int PageSetCount
        {
            get
            {
                return (int)GetValue(PageSetCountProperty);
            }

            internal set
            {
                SetValue(PageSetCountProperty, value);
            }
        }

        private static void OnPageSetCountChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((FlexViewerPane)d).SetPageSetCount((int)e.NewValue);
        }

        private void SetPageSetCount(int value)
        {
            // A count of zero resets the page set index to -1, which makes PageSetNumber 0.
            if (value == 0)
            {
                UpdatePageSetIndex(-1);
            }

            OnPropertyChanged("PageSetCount");
        }

        internal int PageSetCountInternal
        {
            get
            {
                // There are no sets without pages. Non-paginated mode has one page per set, and
                // continuous mode has a single set.
                if (_pageCount == 0)
                {
                    return 0;
                }
                if (!_paginated)
                {
                    return _pageCount;
                }
                else if (ContinuousInternal)
                {
                    return 1;
                }
                else if (_facingPages)
                {
                    // The first facing set holds one page less. With 1 row and 5 pages this gives
                    // 5/2 + 1 = 3 sets: {0}, {1,2}, {3,4}.
                    return ((_pageCount / (_rows * 2)) + 1);
                }

                if (_hasWidePages
                    && _wideLayout
                    && _cols <= 1)
                {
                    // The scan goes from the last holder down to index 1. The band of the last
                    // loaded page plus one gives the count, and 1 is returned when none is loaded.
                    for (int i = _pageHolders.Count - 1; i > 0; i--)
                    {
                        C1Page page = _pageHolders[i].Page;
                        if (page != null)
                        {
                            return (page.Y / _rows) + 1;
                        }
                    }

                    return 1;
                }

                // This is the rounded-up quotient of pages per set: 13 pages with 2 rows of 3 give
                // 12/6 + 1 = 3 sets.
                return ((_pageCount - 1) / (_cols * _rows) + 1);
            }
        }

        public int PageSetNumber
        {
            get
            {
                return (int)GetValue(PageSetNumberProperty);
            }

            set
            {
                // The CLR setter clamps to 1..count, or to 0 when there are no sets. Bindings that
                // call SetValue directly skip this, so SetPageSetNumber clamps again.
                int count = this.PageSetCountInternal;
                if (count <= 0)
                {
                    value = 0;
                }
                else if (value > count)
                {
                    value = count;
                }
                else if (value < 1)
                {
                    value = 1;
                }
                SetValue(PageSetNumberProperty, value);
            }
        }

        private static void OnPageSetNumberChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((FlexViewerPane)d).SetPageSetNumber((int)e.NewValue);
        }

        private void SetPageSetNumber(int value)
        {
            int count = PageSetCountInternal;
            if (count > 0)
            {
                // An out-of-range value is corrected by setting the property again. That second
                // change runs this method with the clamped value and raises the notification, so
                // the current call returns early.
                if (value > count)
                {
                    PageSetNumber = count;
                    return;
                }
                else if (value < 1)
                {
                    PageSetNumber = 1;
                    return;
                }

                // When set from UpdatePageSetIndex, the number is only being synced and no
                // navigation happens. Otherwise it is a request to show that page set.
                if (!_inUpdatePageSetIndex)
                {
                    bool historyTracking = _pageHistoryTracking;
                    // Leaving thumbnail view records the stored target in history explicitly and
                    // turns history tracking off for the jump that follows.
                    if (_thumbViewActive)
                    {
                        // Activate pages view
                        ThumbViewMode = false;
                        if (_storedTarget != null)
                        {
                            AddTargetToHistory(_storedTarget);
                        }
                        historyTracking = false;
                    }
                    SetPageSetIndex(value - 1, count, historyTracking);
                }
            }

            OnPropertyChanged("PageSetNumber");
        }

        /// <summary>
        /// The flag is saved and restored rather than cleared, so nested calls keep the outer
        /// state. While it is set, SetPageSetNumber only announces the new number.
        /// </summary>
        private void UpdatePageSetIndex(int pageSetIndex)
        {
            _pageSetIndex = pageSetIndex;
            bool oldValue = _inUpdatePageSetIndex;
            _inUpdatePageSetIndex = true;
            this.PageSetNumber = pageSetIndex + 1;
            _inUpdatePageSetIndex = oldValue;
        }

        public int PageCount
        {
            get
            {
                return (int)GetValue(PageCountProperty);
            }

            internal set
            {
                SetValue(PageCountProperty, value);
            }
        }

        private static void OnPageCountChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((FlexViewerPane)d).SetPageCount((int)e.NewValue);
        }

        private void SetPageCount(int value)
        {
            // A page count of zero resets the current page index to -1.
            if (value == 0)
            {
                UpdatePageIndex(-1);
            }

            OnPropertyChanged("PageCount");
        }
        #endregion

    }
}
