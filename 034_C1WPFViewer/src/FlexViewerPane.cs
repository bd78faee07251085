using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Printing;
using System.Resources;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Threading;
using C1.WPF.DxToolkit;
using C1.Document;
using C1.WPF.Document;
using C1.WPF.Document.Util;
using C1.WPF.Localization;
using C1.WPF.Viewer.Properties;


namespace C1.WPF.Viewer
{
    /// <summary>
    /// Provides simplest implementation of basic interface elements used to create a document viewing area.
    /// Instance of this class is usually a child of one of the following containers:
    /// <see cref="C1FlexViewer"/>, <see cref="C1SimpleViewer"/>, <see cref="FlexViewerPreview"/>.
    /// </summary>
    [LicenseProvider(typeof(SA3.SA3LicenseProvider))]
    [ToolboxItem(true)]
    public partial class FlexViewerPane : DxHost, INotifyPropertyChanged, IC1HighlightingManager
    {
        #region static

        #region fields

        /// <summary>
        /// The registered defaults of OpenActionEnabled, CloseActionEnabled and OpenExportedFile
        /// read these constants, so changing a value here changes the property default too. Being
        /// const, each value is compiled into every use site in the assembly.
        /// </summary>
        internal const bool def_OpenActionEnabled = true;
        internal const bool def_CloseActionEnabled = true;
        internal const bool def_OpenExportedFile = true;
        private Command _openCommand;
        private Command _closeCommand;
        private Command _printCommand;
        private Command _exportCommand;
        private Command _refreshCommand;
        private Command _stopOperationCommand;
        private Command _selectAllCommand;
        private Command _deselectAllCommand;
        private Command _copyTextCommand;
        private Command _firstPageCommand;
        private Command _previousPageCommand;
        private Command _nextPageCommand;
        private Command _lastPageCommand;
        private Command _navigateBackwardCommand;
        private Command _navigateForwardCommand;
        private Command _actualSizeCommand;
        private Command _pageWidthCommand;
        private Command _wholePageCommand;
        private Command _zoomInCommand;
        private Command _zoomOutCommand;
        private Command _rotateClockwiseCommand;
        private Command _rotateCounterClockwiseCommand;
        private Command _onePageViewCommand;
        private Command _facingPagesCommand;
        private Command _twoPagesViewCommand;
        private Command _fourPagesViewCommand;
        /// <summary>
        /// DispatcherTimer raises Tick on the thread that owns its Dispatcher, so handlers can
        /// touch UI elements directly. Ticks are queued behind other work of higher priority, so
        /// intervals are not exact.
        /// </summary>
        private DispatcherTimer _timer;
        private bool _longOperationCanceled;
        private bool _busy;
        private bool _settingBusy;

        /// <summary>
        /// Identifies the <see cref="Busy"/> dependency property.
        /// </summary>
        /// <remarks>
        /// Indicates whether long time operation is currently running.
        /// </remarks>
        public static readonly DependencyProperty BusyProperty = DependencyProperty.Register("Busy", typeof(bool),
            typeof(FlexViewerPane), new PropertyMetadata(false, OnBusyChanged, CoerceBusy));

        /// <summary>
        /// Identifies the <see cref="StatusText"/> dependency property.
        /// </summary>
        /// <remarks>
        /// Indicates the status of the current operation.
        /// </remarks>
        public static readonly DependencyProperty StatusTextProperty = DependencyProperty.Register("StatusText", typeof(string),
            typeof(FlexViewerPane), new PropertyMetadata(string.Empty, OnStatusTextChanged));

        /// <summary>
        /// Identifies the <see cref="OpenActionEnabled"/> dependency property.
        /// </summary>      
        ///  <remarks>
        /// Indicates whether the opening document is enabled.
        /// </remarks>
        public static readonly DependencyProperty OpenActionEnabledProperty = DependencyProperty.Register("OpenActionEnabled", typeof(bool),
           typeof(FlexViewerPane), new PropertyMetadata(def_OpenActionEnabled));

        /// <summary>
        /// Identifies the <see cref="CloseActionEnabled"/> dependency property.
        /// </summary>
        /// <remarks>
        /// Indicates whether the closing document is enabled.
        /// </remarks>
        public static readonly DependencyProperty CloseActionEnabledProperty = DependencyProperty.Register("CloseActionEnabled", typeof(bool),
            typeof(FlexViewerPane), new PropertyMetadata(def_CloseActionEnabled));

        /// <summary>
        /// Identifies the <see cref="OpenExportedFile"/> dependency property.
        /// </summary>
        ///  <remarks>
        /// Indicates whether the exported file should be opened after the export operation.
        /// </remarks>
        public static readonly DependencyProperty OpenExportedFileProperty = DependencyProperty.Register("OpenExportedFile", typeof(bool),
          typeof(FlexViewerPane), new PropertyMetadata(def_OpenExportedFile));

        internal const int def_PageRefreshRate = 10;

        #endregion
        #endregion

        #region document fields

        private C1.Document.C1DocumentSource _docSource;
        private long _docSourceID;
        private C1.Document.SSRSReportLocationBase _ssrsLocation;
        private NavigationTarget _docTarget;
        private List<C1PageHolder> _pageHolders;
        private int _nextPageToLoad;
        /// <summary>
        /// Volatile, so a write made on one thread is seen by reads on another without a lock. It
        /// makes single reads and writes visible but does not make a read followed by a write
        /// atomic.
        /// </summary>
        private volatile bool _regenerated;
        private bool _docSourceAttached;
        private bool _docSourceInitialized;
        private bool _hasPages;
        private bool _hasWidePages;
        private bool _loadingPageSizeUpdated;
        private bool _paginatedInternalChange;
        private bool _paginatedSet;
        private bool _paramsPrepared;
        private bool _paramsValidated;
        private bool _ssrsMode;
        /// <summary>
        /// Declared without a value, like the other dependency property fields below. Each must be
        /// registered before any instance reads or sets it, or GetValue and SetValue receive a null
        /// identifier and throw.
        /// </summary>
        public static readonly DependencyProperty PageRefreshRateProperty;
        public static readonly DependencyProperty UseAsyncRenderingProperty;
        public static readonly DependencyProperty DocumentSourceProperty;
        public static readonly DependencyProperty PaginatedProperty;
        public static readonly DependencyProperty HasParametersProperty;
        public static readonly DependencyProperty HasPagesProperty;
        public static readonly DependencyProperty HasWidePagesProperty;
        public static readonly DependencyProperty SsrsModeProperty;
        public static readonly DependencyProperty GeneratingProperty;

        #endregion

        #region search and selection fields

        private bool _inSetScrollOffset;
        private bool _inUpdateScrollBar;
        private bool _inSetZoomMode;
        private bool _inSetZoomFactor;
        private C1.Document.C1HighlightAttrs _findMatchHighlight;
        private C1.Document.C1HighlightAttrs _activeFindMatchHighlight;
        private C1.Document.C1HighlightAttrs _selectionHighlight;
        private string _scheduledSearchText;
        private C1.Document.C1FindTextParams _lastSearchParams;
        private C1.Document.C1TextSearchManager _textSearchManager;
        private C1.Document.C1DocumentRange _selectedRange;
        private bool _limitSearchToCurrentPage;
        private PressedPointInfo _pressedPpi;
        private bool _selectMouseMode;
        private bool _selectionStarted;
        private bool _linkCursorMode;
        private bool _statusTextShown;
        private bool _searchStarted;
        private bool _thenSearchPrev;
        private bool _scheduledMatchWholeWord;
        private bool _scheduledMatchCase;
        private bool _scheduledSearchUp;
        public static readonly DependencyProperty HasSelectionProperty;
        public static readonly DependencyProperty SelectMouseModeProperty;
        public static readonly DependencyProperty LimitSearchToCurrentPageProperty;

        #endregion

        #region properties

        #region public

        #region fields

        /// <summary>
        /// Column and row indexes for the page viewer and its scroll bars. Each scroll bar index is
        /// one past the viewer's on its own axis, so the indexes must stay distinct or two elements
        /// end up in the same cell.
        /// </summary>
        private const int c_PageViewerColumn = 0;
        private const int c_PageVScrollColumn = 1;
        private const int c_PageViewerRow = 0;
        private const int c_PageHScrollRow = 1;
        internal const int def_PageRows = 1;
        internal const int def_PageColumns = 1;
        internal const bool def_Continuous = true;
        internal const ScrollMode def_scrollMode = C1.WPF.Viewer.ScrollMode.Continuous;
        internal const bool def_WideLayout = true;
        internal const bool def_FacingPages = false;
        internal const FlexViewerZoomMode def_ZoomMode = FlexViewerZoomMode.ActualSize;
        internal const double def_ZoomFactor = 1.0;
        /// <summary>
        /// The default zoom range spans 0.05 to 10.0, a 200-fold span. It must keep def_ZoomFactor
        /// (1.0) inside it: a minimum above 1.0 or a maximum below it would conflict with the
        /// default factor.
        /// </summary>
        internal const double def_MinZoomFactor = 0.05;
        internal const double def_MaxZoomFactor = 10.0;
        internal const FlexViewerScrollBars def_ScrollBars = FlexViewerScrollBars.Both;
        internal const FlexViewerRotateView def_RotateView = FlexViewerRotateView.NoRotation;
        internal const FlexViewerContentAlignment def_NonPaginatedContentAlignment = FlexViewerContentAlignment.Near;
        /// <summary>
        /// Size and Thickness are structs, which C# cannot declare const, hence static readonly.
        /// Reading a readonly struct field yields a copy, so callers cannot alter the shared
        /// default through it.
        /// </summary>
        internal static readonly Size def_PageOverpan = new Size(10, 10);
        internal static readonly Size def_LinkOverpan = new Size(2, 2);
        internal static readonly Size def_PageSpacing = new Size(6, 6);
        internal static readonly Thickness def_PageAreaPadding = new Thickness(6);
        internal static readonly Thickness def_Padding = new Thickness(0);
        internal static readonly Size def_LoadingPageSize = new Size(810, 1050);
        #endregion fields

        #region view fields

        private DxScrollViewer _pageViewer;
        private PageGridPanel _pagePanel;
        private DxVScrollBar _vScrollBar;
        private DxHScrollBar _hScrollBar;
        private FlexViewerRotateView _rotateView;
        private FlexViewerContentAlignment _nonPaginatedContentAlignment;
        private bool _facingPages;
        private FlexViewerZoomMode _zoomMode;
        private int _viewMinPage;
        private int _viewMaxPage;
        private int _viewPageCount;
        public static readonly DependencyProperty RotateViewProperty;
        public static readonly DependencyProperty NonPaginatedContentAlignmentProperty;
        public static readonly DependencyProperty ScrollBarsProperty;
        public static readonly DependencyProperty PaddingProperty;
        public static readonly DependencyProperty ContinuousProperty;
        public static readonly DependencyProperty ScrollModeProperty;
        public static readonly DependencyProperty WideLayoutProperty;
        public static readonly DependencyProperty FacingPagesProperty;
        public static readonly DependencyProperty PageRowsProperty;
        public static readonly DependencyProperty PageColumnsProperty;
        public static readonly DependencyProperty ZoomModeProperty;
        public static readonly DependencyProperty ZoomFactorProperty;
        public static readonly DependencyProperty MinZoomFactorProperty;
        public static readonly DependencyProperty MaxZoomFactorProperty;
        public static readonly DependencyProperty LinkOverpanProperty;
        public static readonly DependencyProperty PageOverpanProperty;
        public static readonly DependencyProperty PageSpacingProperty;
        public static readonly DependencyProperty PageAreaPaddingProperty;
        public static readonly DependencyProperty LoadingPageSizeProperty;

        #endregion

        #region page navigation fields

        private int _pageCount;
        private int _pageSetIndex;
        private int _pageIndex;
        private NavigationTarget _activeTarget;
        private bool _inUpdatePageIndex;
        private bool _inUpdatePageSetIndex;
        private bool _pageHistoryTracking;
        public static readonly DependencyProperty PageSetCountProperty;
        public static readonly DependencyProperty PageSetNumberProperty;
        public static readonly DependencyProperty PageCountProperty;
        public static readonly DependencyProperty PageNumberProperty;
        public static readonly DependencyProperty PageHistoryTrackingProperty;
        public static readonly DependencyProperty HasBackwardHistoryProperty;
        public static readonly DependencyProperty HasForwardHistoryProperty;

        #endregion

        #region rendering and printing fields

        private C1DXGraphics _graphics;
        private TouchManipulation _lastTouchManipulation;
        /// <summary>
        /// Nullable, so besides true and false it holds a third, unset state. Check HasValue before
        /// reading Value, which throws when no value is set.
        /// </summary>
        private bool? _turnPageDown;
        private PrintQueue _printQueue;
        private PrintTicket _printTicket;
        private bool _ownPrintQueue;
        private int _printPageFrom;
        private int _printPageTo;
        private int _printPageDelta;
        private float _printPageWidth;
        private float _printPageHeight;
        private bool _printing;

        #endregion

        #region appearance fields

        /// <summary>
        /// These colors, the brushes and the size and thickness defaults below have no initializer
        /// here. They can only be set by a static initializer or the static constructor of this
        /// class. Field initializers in different files of a partial class run in an unspecified
        /// order, so any value built from another one belongs in the static constructor.
        /// </summary>
        private static readonly Color def_PageAreaBackColor;
        private static readonly Color def_PageFillColor;
        private static readonly Color def_LoadingPageForeColor;
        private static readonly Color def_FindMatchHighlightColor;
        private static readonly Color def_ActiveFindMatchHighlightColor;
        private static readonly Color def_SelectionHighlightColor;
        private static readonly Color def_TouchGripBackColor;
        private static readonly Color def_TouchGripBorderColor;
        private static readonly Color def_ThumbAreaBackColor;
        private static readonly Color def_ThumbBackColorHot;
        private static readonly Color def_ThumbBackColorSelected;
        private static readonly Color def_ThumbBackColorPressed;
        private static readonly Color def_ThumbPageBackColor;
        private static readonly Color def_ThumbPageNumBackColor;
        private static readonly Color def_ThumbPageNumForeColor;
        /// <summary>
        /// Each brush is a single instance shared by every pane that uses it as a default. A change
        /// made to it through one pane shows in all of them.
        /// </summary>
        internal static readonly SolidColorBrush def_PageAreaBackground;
        internal static readonly SolidColorBrush def_PageBackground;
        internal static readonly SolidColorBrush def_LoadingPageForeground;
        internal static readonly SolidColorBrush def_FindMatchHighlightBrush;
        internal static readonly SolidColorBrush def_ActiveFindMatchHighlightBrush;
        internal static readonly SolidColorBrush def_SelectionHighlightBrush;
        internal static readonly SolidColorBrush def_TouchGripBackground;
        internal static readonly SolidColorBrush def_TouchGripBorderBrush;
        internal static readonly SolidColorBrush def_ThumbAreaBackground;
        internal static readonly SolidColorBrush def_ThumbHotBackground;
        internal static readonly SolidColorBrush def_ThumbSelectedBackground;
        internal static readonly SolidColorBrush def_ThumbPressedBackground;
        internal static readonly SolidColorBrush def_ThumbPageBackground;
        internal static readonly SolidColorBrush def_ThumbPageNumBackground;
        internal static readonly SolidColorBrush def_ThumbPageNumForeground;
        public static readonly DependencyProperty PageAreaBackgroundProperty;
        public static readonly DependencyProperty PageBackgroundProperty;
        public static readonly DependencyProperty LoadingPageForegroundProperty;
        public static readonly DependencyProperty FindMatchHighlightBrushProperty;
        public static readonly DependencyProperty ActiveFindMatchHighlightBrushProperty;
        public static readonly DependencyProperty SelectionHighlightBrushProperty;
        public static readonly DependencyProperty TouchGripBackgroundProperty;
        public static readonly DependencyProperty TouchGripBorderBrushProperty;
        public static readonly DependencyProperty ThumbAreaBackgroundProperty;
        public static readonly DependencyProperty ThumbHotBackgroundProperty;
        public static readonly DependencyProperty ThumbSelectedBackgroundProperty;
        public static readonly DependencyProperty ThumbPressedBackgroundProperty;
        public static readonly DependencyProperty ThumbPageBackgroundProperty;
        public static readonly DependencyProperty ThumbPageNumBackgroundProperty;
        public static readonly DependencyProperty ThumbPageNumForegroundProperty;

        #endregion

        #region thumbnail fields

        internal static readonly Size def_ThumbPagePreviewSize;
        internal static readonly Size def_ThumbPageNumSize;
        internal static readonly Thickness def_ThumbAreaPadding;
        internal static readonly Thickness def_ThumbPadding;
        internal const double def_ThumbPageNumFontSize = 14.0;
        internal const double def_ThumbPageNumSpacing = 10.0;
        internal const FlexViewerThumbScrollDirection def_ThumbScrollDirection = FlexViewerThumbScrollDirection.Vertical;
        internal const bool def_AllowThumbView = true;
        internal const bool def_ThumbViewMode = false;
        private DxScrollViewer _thumbViewer;
        private ThumbFlowPanel _thumbPanel;
        private FlexViewerThumbScrollDirection _thumbScrollDirection;
        private bool _thumbViewActive;
        private bool _thumbViewMode;
        private float _lastThumbOffset;
        private NavigationTarget _storedTarget;
        /// <summary>
        /// Static, so one object is shared by every pane in the process. Anything synchronized on
        /// it is serialized across all instances, not just within this one.
        /// </summary>
        private static object _extraSync;
        /// <summary>
        /// Volatile for the same reason as _regenerated: it is read and written without a lock, and
        /// a check-then-clear on it is not atomic.
        /// </summary>
        private volatile bool _invalidateThumbPanel;
        private C1DXGraphics _thumbExtraGraphics;
        private Queue<ThumbElement> _thumbsToDraw;
        /// <summary>
        /// A HashSet holds each index at most once. Add returns false for an index already present,
        /// and Contains is constant time on average.
        /// </summary>
        private HashSet<int> _thumbIndices;
        public static readonly DependencyProperty AllowThumbViewProperty;
        public static readonly DependencyProperty ThumbViewModeProperty;
        public static readonly DependencyProperty ThumbViewActiveProperty;
        public static readonly DependencyProperty ThumbScrollDirectionProperty;
        public static readonly DependencyProperty ThumbPagePreviewSizeProperty;
        public static readonly DependencyProperty ThumbAreaPaddingProperty;
        public static readonly DependencyProperty ThumbPaddingProperty;
        public static readonly DependencyProperty ThumbPageNumSizeProperty;
        public static readonly DependencyProperty ThumbPageNumFontSizeProperty;
        public static readonly DependencyProperty ThumbPageNumSpacingProperty;

        #endregion

        #endregion
        #endregion
    }
}
