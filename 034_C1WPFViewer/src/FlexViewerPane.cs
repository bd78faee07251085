/*
 * Declares the state behind a document viewing pane that reports property changes through
 * INotifyPropertyChanged and implements IC1HighlightingManager. Internal constants hold the
 * default values for actions, zoom, scrolling, layout, spacing and thumbnails. Private fields hold
 * the pane's commands, its document source and page holders, its search and selection state, its
 * scroll viewers and panels, its navigation targets, its print queue and ticket, and its thumbnail
 * drawing queue. No method is declared here, so nothing sets an order of calls.
 */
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
        /// These defaults are const, so their values are compiled into every expression that reads
        /// them.
        /// </summary>
        internal const bool def_OpenActionEnabled = true;
        internal const bool def_CloseActionEnabled = true;
        internal const bool def_OpenExportedFile = true;
        /// <summary>
        /// There are twenty-six Command references. Each stays null until it is assigned.
        /// </summary>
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
        /// A DispatcherTimer raises its Tick event on the thread of the Dispatcher it belongs to,
        /// so handlers can touch UI elements without marshalling.
        /// </summary>
        private DispatcherTimer _timer;
        /// <summary>
        /// These flags start as false, the default for bool fields.
        /// </summary>
        private bool _longOperationCanceled;
        private bool _busy;
        private bool _settingBusy;

        /// <summary>
        /// An integer default of 10 for the page refresh rate, with no unit given at this point.
        /// </summary>
        internal const int def_PageRefreshRate = 10;

        #endregion
        #endregion

        #region document fields

        private C1.Document.C1DocumentSource _docSource;
        /// <summary>
        /// Stored as a long, so the value is not limited to the range of int.
        /// </summary>
        private long _docSourceID;
        private C1.Document.SSRSReportLocationBase _ssrsLocation;
        private NavigationTarget _docTarget;
        private List<C1PageHolder> _pageHolders;
        private int _nextPageToLoad;
        /// <summary>
        /// Volatile means every read sees the most recent write from any thread, with no cached
        /// copy. A background thread can set this flag and the UI thread can test it.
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

        #endregion

        #region search and selection fields

        private bool _inSetScrollOffset;
        private bool _inUpdateScrollBar;
        private bool _inSetZoomMode;
        private bool _inSetZoomFactor;
        /// <summary>
        /// Three separate highlight attribute sets, so find matches, the active find match and the
        /// selection can each be styled on their own.
        /// </summary>
        private C1.Document.C1HighlightAttrs _findMatchHighlight;
        private C1.Document.C1HighlightAttrs _activeFindMatchHighlight;
        private C1.Document.C1HighlightAttrs _selectionHighlight;
        private string _scheduledSearchText;
        private C1.Document.C1FindTextParams _lastSearchParams;
        /// <summary>
        /// Reference to the text search manager. It is null until assigned.
        /// </summary>
        private C1.Document.C1TextSearchManager _textSearchManager;
        /// <summary>
        /// The selected document range. It is null while nothing has been assigned.
        /// </summary>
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

        #endregion

        #region properties

        #region public

        #region fields

        /// <summary>
        /// Zero-based grid indices: columns 0 and 1 and rows 0 and 1.
        /// </summary>
        private const int c_PageViewerColumn = 0;
        private const int c_PageVScrollColumn = 1;
        private const int c_PageViewerRow = 0;
        private const int c_PageHScrollRow = 1;
        internal const int def_PageRows = 1;
        internal const int def_PageColumns = 1;
        internal const bool def_Continuous = true;
        /// <summary>
        /// Written with the full namespace, so the ScrollMode enum resolves even if another type
        /// with that name is in scope.
        /// </summary>
        internal const ScrollMode def_scrollMode = C1.WPF.Viewer.ScrollMode.Continuous;
        internal const bool def_WideLayout = true;
        internal const bool def_FacingPages = false;
        internal const FlexViewerZoomMode def_ZoomMode = FlexViewerZoomMode.ActualSize;
        internal const double def_ZoomFactor = 1.0;
        /// <summary>
        /// Together with def_MaxZoomFactor below, this spans 0.05 to 10.0, a ratio of 200 between
        /// the smallest and largest zoom. The default of 1.0 lies inside this range.
        /// </summary>
        internal const double def_MinZoomFactor = 0.05;
        internal const double def_MaxZoomFactor = 10.0;
        internal const FlexViewerScrollBars def_ScrollBars = FlexViewerScrollBars.Both;
        internal const FlexViewerRotateView def_RotateView = FlexViewerRotateView.NoRotation;
        internal const FlexViewerContentAlignment def_NonPaginatedContentAlignment = FlexViewerContentAlignment.Near;
        /// <summary>
        /// Size and Thickness are structs that cannot be const, so these defaults are static
        /// readonly. Each is built once when the type is initialized.
        /// </summary>
        internal static readonly Size def_PageOverpan = new Size(10, 10);
        internal static readonly Size def_LinkOverpan = new Size(2, 2);
        internal static readonly Size def_PageSpacing = new Size(6, 6);
        /// <summary>
        /// Thickness(6) sets all four sides to 6. def_Padding below sets all four sides to 0.
        /// </summary>
        internal static readonly Thickness def_PageAreaPadding = new Thickness(6);
        internal static readonly Thickness def_Padding = new Thickness(0);
        internal static readonly Size def_LoadingPageSize = new Size(810, 1050);
        #endregion fields

        #region view fields

        /// <summary>
        /// These view elements are null until assigned.
        /// </summary>
        private DxScrollViewer _pageViewer;
        private PageGridPanel _pagePanel;
        private DxVScrollBar _vScrollBar;
        private DxHScrollBar _hScrollBar;
        private FlexViewerRotateView _rotateView;
        private FlexViewerContentAlignment _nonPaginatedContentAlignment;
        private bool _facingPages;
        private FlexViewerZoomMode _zoomMode;
        /// <summary>
        /// Integer page bounds and count for the current view. Each starts at 0.
        /// </summary>
        private int _viewMinPage;
        private int _viewMaxPage;
        private int _viewPageCount;

        #endregion

        #region page navigation fields

        /// <summary>
        /// Page count, page set index and page index. Each starts at 0 until it is set.
        /// </summary>
        private int _pageCount;
        private int _pageSetIndex;
        private int _pageIndex;
        private NavigationTarget _activeTarget;
        private bool _inUpdatePageIndex;
        private bool _inUpdatePageSetIndex;
        private bool _pageHistoryTracking;

        #endregion

        #region rendering and printing fields

        private C1DXGraphics _graphics;
        private TouchManipulation _lastTouchManipulation;
        /// <summary>
        /// A nullable bool has three states: true, false and null. Null is a distinct "not set"
        /// value.
        /// </summary>
        private bool? _turnPageDown;
        /// <summary>
        /// The print queue, its ticket and an ownership flag are kept together. The flag records
        /// whether the queue belongs to this pane.
        /// </summary>
        private PrintQueue _printQueue;
        private PrintTicket _printTicket;
        private bool _ownPrintQueue;
        /// <summary>
        /// Three ints that start at 0: from, to and delta.
        /// </summary>
        private int _printPageFrom;
        private int _printPageTo;
        private int _printPageDelta;
        /// <summary>
        /// Single-precision floats, unlike the double constants above.
        /// </summary>
        private float _printPageWidth;
        private float _printPageHeight;
        private bool _printing;

        #endregion

        #region appearance fields


        #endregion

        #region thumbnail fields

        /// <summary>
        /// Internal thumbnail defaults: a font size of 14.0, a spacing of 10.0, vertical scrolling,
        /// thumbnail view allowed, and thumbnail view mode off.
        /// </summary>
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
        /// Volatile, so a flag set on one thread is seen at once by reads on another.
        /// </summary>
        private volatile bool _invalidateThumbPanel;
        private C1DXGraphics _thumbExtraGraphics;
        /// <summary>
        /// The Queue hands out thumbnails in first-in, first-out order.
        /// </summary>
        private Queue<ThumbElement> _thumbsToDraw;
        /// <summary>
        /// HashSet.Add returns false and stores nothing when the index is already present, so each
        /// page index is held at most once.
        /// </summary>
        private HashSet<int> _thumbIndices;

        #endregion

        #endregion
        #endregion
    }
}
