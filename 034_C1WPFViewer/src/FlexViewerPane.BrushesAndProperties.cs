/*
 * Declares the viewer pane's default colors, brushes, sizes and paddings, registers its dependency
 * properties, and holds the plain fields that mirror many of them. It also covers construction,
 * disposal, the busy state, the status text and the open and close enable flags. Each dependency
 * property takes its default from a static def_ value or a literal. Callbacks such as
 * OnBusyChanged raise PropertyChanged with the property name, while OnOpenActionEnabledChanged
 * copies the new value into an internal property and its field. Busy can be read publicly but is
 * changed through BusyInternal, which rejects a second busy request, switches the wait cursor,
 * updates Busy and refreshes the busy-dependent commands. The constructor starts a timer and
 * builds the layout, highlighting and commands, and Dispose undoes the timer, document source and
 * print queue.
 */
using C1.Document;
using C1.WPF.Document;
using C1.WPF.DxToolkit;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Threading;
using System.Printing;
using P = System.Windows.Shapes.Path;
using System.Windows.Media.Animation;
using C1.WPF.Viewer.Resources;
using C1.WPF.Ribbon;
using C1.WPF.DateTimeEditors;
using C1.WPF.Viewer;
using System.Windows.Documents;
using System.Windows.Shell;

namespace C1.WPF.Viewer
{
    /// <summary>
    /// Provides a low-level UI for displaying C1 document objects.
    /// </summary>
    public partial class FlexViewerPane : DxHost, INotifyPropertyChanged, IC1HighlightingManager
    {
        #region -- shared resource

        /// <summary>
        /// These default colors feed both the static default brushes below and the per-instance
        /// color fields. Static field initializers within one declaration run in textual order, so
        /// each color is set before the brush built from it.
        /// </summary>
        static Color def_PageAreaBackColor = Colors.LightGray;
        static Color def_PageFillColor = Colors.White;
        static Color def_LoadingPageForeColor = Colors.Black;
        static Color def_FindMatchHighlightColor = Color.FromRgb(244, 167, 33);
        static Color def_ActiveFindMatchHighlightColor = Colors.Red;
        /// <summary>
        /// Alpha 128 of 255 makes the default selection fill about half opaque, so the page content
        /// underneath stays visible through it.
        /// </summary>
        static Color def_SelectionHighlightColor = Color.FromArgb(128, 51, 153, 255);
        static Color def_TouchGripBackColor = Colors.White;
        static Color def_TouchGripBorderColor = Color.FromRgb(210, 71, 38);
        static Color def_ThumbAreaBackColor = Colors.LightGray;
        /// <summary>
        /// The hot thumbnail background has alpha 100 (about 39% opaque) and the selected one alpha
        /// 200 (about 78%), so these two states differ in opacity as well as in color.
        /// </summary>
        static Color def_ThumbBackColorHot = Color.FromArgb(100, 255, 255, 255);
        static Color def_ThumbBackColorSelected = Color.FromArgb(200, 255, 228, 225);
        static Color def_ThumbBackColorPressed = Colors.Tomato;
        static Color def_ThumbPageBackColor = Colors.White;
        static Color def_ThumbPageNumBackColor = Color.FromRgb(0, 95, 135);
        static Color def_ThumbPageNumForeColor = Colors.White;
        /// <summary>
        /// These are the default values passed to the brush dependency properties. Because they are
        /// static, one brush of each kind is the default for every pane.
        /// </summary>
        static SolidColorBrush def_PageAreaBackground = new SolidColorBrush(def_PageAreaBackColor);
        static SolidColorBrush def_PageBackground = new SolidColorBrush(def_PageFillColor);
        static SolidColorBrush def_LoadingPageForeground = new SolidColorBrush(def_LoadingPageForeColor);
        static SolidColorBrush def_FindMatchHighlightBrush = new SolidColorBrush(def_FindMatchHighlightColor);
        static SolidColorBrush def_ActiveFindMatchHighlightBrush = new SolidColorBrush(def_ActiveFindMatchHighlightColor);
        static SolidColorBrush def_SelectionHighlightBrush = new SolidColorBrush(def_SelectionHighlightColor);
        static SolidColorBrush def_TouchGripBackground = new SolidColorBrush(def_TouchGripBackColor);
        static SolidColorBrush def_TouchGripBorderBrush = new SolidColorBrush(def_TouchGripBorderColor);
        static SolidColorBrush def_ThumbAreaBackground = new SolidColorBrush(def_ThumbAreaBackColor);
        static SolidColorBrush def_ThumbHotBackground = new SolidColorBrush(def_ThumbBackColorHot);
        static SolidColorBrush def_ThumbSelectedBackground = new SolidColorBrush(def_ThumbBackColorSelected);
        static SolidColorBrush def_ThumbPressedBackground = new SolidColorBrush(def_ThumbBackColorPressed);
        static SolidColorBrush def_ThumbPageBackground = new SolidColorBrush(def_ThumbPageBackColor);
        static SolidColorBrush def_ThumbPageNumBackground = new SolidColorBrush(def_ThumbPageNumBackColor);
        static SolidColorBrush def_ThumbPageNumForeground = new SolidColorBrush(def_ThumbPageNumForeColor);
        /// <summary>
        /// By default a thumbnail preview is 120 by 150 device-independent units and its
        /// page-number box is 50 by 40.
        /// </summary>
        static Size def_ThumbPagePreviewSize = new Size(120, 150);
        static Size def_ThumbPageNumSize = new Size(50, 40);
        /// <summary>
        /// Left and top take def_ThumbPageNumFontSize while right and bottom are fixed at 4. For
        /// example, a font size of 14 would give a padding of (14, 14, 4, 4).
        /// </summary>
        static Thickness def_ThumbAreaPadding = new Thickness(def_ThumbPageNumFontSize, def_ThumbPageNumFontSize, 4, 4);
        /// <summary>
        /// Uniform padding of 10 units on all four sides of each thumbnail.
        /// </summary>
        static Thickness def_ThumbPadding = new Thickness(10);
        static object _extraSync = new object();
        #endregion

        #region -- dependency properties

        /// <summary>
        /// Busy defaults to false, and its wrapper only has an internal setter, so outside code can
        /// observe the busy state but not change it.
        /// </summary>
        public static readonly DependencyProperty BusyProperty = DependencyProperty.Register("Busy", typeof(bool), typeof(FlexViewerPane), new PropertyMetadata(false, OnBusyChanged));
        public static readonly DependencyProperty StatusTextProperty = DependencyProperty.Register("StatusText", typeof(string), typeof(FlexViewerPane), new PropertyMetadata(string.Empty, OnStatusTextChanged));
        public static readonly DependencyProperty OpenActionEnabledProperty = DependencyProperty.Register("OpenActionEnabled", typeof(bool), typeof(FlexViewerPane), new PropertyMetadata(def_OpenActionEnabled, OnOpenActionEnabledChanged));
        public static readonly DependencyProperty CloseActionEnabledProperty = DependencyProperty.Register("CloseActionEnabled", typeof(bool), typeof(FlexViewerPane), new PropertyMetadata(def_CloseActionEnabled, OnCloseActionEnabledChanged));
        /// <summary>
        /// OpenExportedFile and ThumbViewActive register no change callback, so a change to either
        /// raises no PropertyChanged from this class.
        /// </summary>
        public static readonly DependencyProperty OpenExportedFileProperty = DependencyProperty.Register("OpenExportedFile", typeof(bool), typeof(FlexViewerPane), new PropertyMetadata(def_OpenExportedFile));
        public static readonly DependencyProperty PageRefreshRateProperty = DependencyProperty.Register("PageRefreshRate", typeof(int), typeof(FlexViewerPane), new PropertyMetadata(def_PageRefreshRate, OnPageRefreshRateChanged));
        public static readonly DependencyProperty UseAsyncRenderingProperty = DependencyProperty.Register("UseAsyncRendering", typeof(bool), typeof(FlexViewerPane), new PropertyMetadata(true, OnUseAsyncRenderingChanged));
        /// <summary>
        /// DocumentSource defaults to null, so a new pane has no document source attached until one
        /// is assigned.
        /// </summary>
        public static readonly DependencyProperty DocumentSourceProperty = DependencyProperty.Register("DocumentSource", typeof(C1DocumentSource), typeof(FlexViewerPane), new PropertyMetadata(null, OnDocumentSourceChanged));
        /// <summary>
        /// Paginated is a nullable bool whose default, null, is distinct from both true and false.
        /// </summary>
        public static readonly DependencyProperty PaginatedProperty = DependencyProperty.Register("Paginated", typeof(bool?), typeof(FlexViewerPane), new PropertyMetadata(null, OnPaginatedChanged));
        public static readonly DependencyProperty HasParametersProperty = DependencyProperty.Register("HasParameters", typeof(bool), typeof(FlexViewerPane), new PropertyMetadata(false, OnHasParametersChanged));
        public static readonly DependencyProperty HasPagesProperty = DependencyProperty.Register("HasPages", typeof(bool), typeof(FlexViewerPane), new PropertyMetadata(false, OnHasPagesChanged));
        public static readonly DependencyProperty HasWidePagesProperty = DependencyProperty.Register("HasWidePages", typeof(bool), typeof(FlexViewerPane), new PropertyMetadata(false, OnHasWidePagesChanged));
        public static readonly DependencyProperty SsrsModeProperty = DependencyProperty.Register("SsrsMode", typeof(bool), typeof(FlexViewerPane), new PropertyMetadata(false, OnSsrsModeChanged));
        public static readonly DependencyProperty GeneratingProperty = DependencyProperty.Register("Generating", typeof(bool), typeof(FlexViewerPane), new PropertyMetadata(false, OnGeneratingChanged));
        public static readonly DependencyProperty HasSelectionProperty = DependencyProperty.Register("HasSelection", typeof(bool), typeof(FlexViewerPane), new PropertyMetadata(false, OnHasSelectionChanged));
        public static readonly DependencyProperty SelectMouseModeProperty = DependencyProperty.Register("SelectMouseMode", typeof(bool), typeof(FlexViewerPane), new PropertyMetadata(false, OnSelectMouseModeChanged));
        public static readonly DependencyProperty LimitSearchToCurrentPageProperty = DependencyProperty.Register("LimitSearchToCurrentPage", typeof(bool), typeof(FlexViewerPane), new PropertyMetadata(false, OnLimitSearchToCurrentPage));
        /// <summary>
        /// Rotation, non-paginated alignment and scroll bars default to NoRotation, Near and Both,
        /// the same scroll-bar value _scrollBars starts with.
        /// </summary>
        public static readonly DependencyProperty RotateViewProperty = DependencyProperty.Register("RotateView", typeof(FlexViewerRotateView), typeof(FlexViewerPane), new PropertyMetadata(FlexViewerRotateView.NoRotation, OnRotateViewChanged));
        public static readonly DependencyProperty NonPaginatedContentAlignmentProperty = DependencyProperty.Register("NonPaginatedContentAlignment", typeof(FlexViewerContentAlignment), typeof(FlexViewerPane), new PropertyMetadata(FlexViewerContentAlignment.Near, OnNonPaginatedContentAlignmentChanged));
        public static readonly DependencyProperty ScrollBarsProperty = DependencyProperty.Register("ScrollBars", typeof(FlexViewerScrollBars), typeof(FlexViewerPane), new PropertyMetadata(FlexViewerScrollBars.Both, OnScrollBarsChanged));
        public static readonly DependencyProperty PaddingProperty = DependencyProperty.Register("Padding", typeof(Thickness), typeof(FlexViewerPane), new PropertyMetadata(def_Padding, OnPaddingChanged));
        /// <summary>
        /// Continuous, WideLayout and UseAsyncRendering default to true, and FacingPages to false.
        /// </summary>
        public static readonly DependencyProperty ContinuousProperty = DependencyProperty.Register("Continuous", typeof(bool), typeof(FlexViewerPane), new PropertyMetadata(true, OnContinuousChanged));
        public static readonly DependencyProperty ScrollModeProperty = DependencyProperty.Register("ScrollMode", typeof(ScrollMode), typeof(FlexViewerPane), new PropertyMetadata(C1.WPF.Viewer.ScrollMode.Continuous, OnScrollModeChanged));
        public static readonly DependencyProperty WideLayoutProperty = DependencyProperty.Register("WideLayout", typeof(bool), typeof(FlexViewerPane), new PropertyMetadata(true, OnWideLayoutChanged));
        public static readonly DependencyProperty FacingPagesProperty = DependencyProperty.Register("FacingPages", typeof(bool), typeof(FlexViewerPane), new PropertyMetadata(false, OnFacingPagesChanged));
        public static readonly DependencyProperty PageRowsProperty = DependencyProperty.Register("PageRows", typeof(int), typeof(FlexViewerPane), new PropertyMetadata(def_PageRows, OnPageRowsChanged));
        public static readonly DependencyProperty PageColumnsProperty = DependencyProperty.Register("PageColumns", typeof(int), typeof(FlexViewerPane), new PropertyMetadata(def_PageColumns, OnPageColumnsChanged));
        public static readonly DependencyProperty ZoomModeProperty = DependencyProperty.Register("ZoomMode", typeof(FlexViewerZoomMode), typeof(FlexViewerPane), new PropertyMetadata(FlexViewerZoomMode.ActualSize, OnZoomModeChanged));
        public static readonly DependencyProperty ZoomFactorProperty = DependencyProperty.Register("ZoomFactor", typeof(double), typeof(FlexViewerPane), new PropertyMetadata(def_ZoomFactor, OnZoomFactorChanged));
        public static readonly DependencyProperty MinZoomFactorProperty = DependencyProperty.Register("MinZoomFactor", typeof(double), typeof(FlexViewerPane), new PropertyMetadata(def_MinZoomFactor, OnMinZoomFactorChanged));
        public static readonly DependencyProperty MaxZoomFactorProperty = DependencyProperty.Register("MaxZoomFactor", typeof(double), typeof(FlexViewerPane), new PropertyMetadata(def_MaxZoomFactor, OnMaxZoomFactorChanged));
        public static readonly DependencyProperty LinkOverpanProperty = DependencyProperty.Register("LinkOverpan", typeof(Size), typeof(FlexViewerPane), new PropertyMetadata(def_LinkOverpan, OnLinkOverpanChanged));
        public static readonly DependencyProperty PageOverpanProperty = DependencyProperty.Register("PageOverpan", typeof(Size), typeof(FlexViewerPane), new PropertyMetadata(def_PageOverpan, OnPageOverpanChanged));
        public static readonly DependencyProperty PageSpacingProperty = DependencyProperty.Register("PageSpacing", typeof(Size), typeof(FlexViewerPane), new PropertyMetadata(def_PageSpacing, OnPageSpacingChanged));
        public static readonly DependencyProperty PageAreaPaddingProperty = DependencyProperty.Register("PageAreaPadding", typeof(Thickness), typeof(FlexViewerPane), new PropertyMetadata(def_PageAreaPadding, OnPageAreaPaddingChanged));
        public static readonly DependencyProperty LoadingPageSizeProperty = DependencyProperty.Register("LoadingPageSize", typeof(Size), typeof(FlexViewerPane), new PropertyMetadata(def_LoadingPageSize, OnLoadingPageSizeChanged));
        /// <summary>
        /// PageSetCount, PageSetNumber, PageCount and PageNumber all start at 0 and each has its
        /// own change callback.
        /// </summary>
        public static readonly DependencyProperty PageSetCountProperty = DependencyProperty.Register("PageSetCount", typeof(int), typeof(FlexViewerPane), new PropertyMetadata(0, OnPageSetCountChanged));
        public static readonly DependencyProperty PageSetNumberProperty = DependencyProperty.Register("PageSetNumber", typeof(int), typeof(FlexViewerPane), new PropertyMetadata(0, OnPageSetNumberChanged));
        public static readonly DependencyProperty PageCountProperty = DependencyProperty.Register("PageCount", typeof(int), typeof(FlexViewerPane), new PropertyMetadata(0, OnPageCountChanged));
        public static readonly DependencyProperty PageNumberProperty = DependencyProperty.Register("PageNumber", typeof(int), typeof(FlexViewerPane), new PropertyMetadata(0, OnPageNumberChanged));
        /// <summary>
        /// History tracking and both history flags start false, consistent with the navigation
        /// lists below starting empty.
        /// </summary>
        public static readonly DependencyProperty PageHistoryTrackingProperty = DependencyProperty.Register("PageHistoryTracking", typeof(bool), typeof(FlexViewerPane), new PropertyMetadata(false, OnPageHistoryTrackingChanged));
        public static readonly DependencyProperty HasBackwardHistoryProperty = DependencyProperty.Register("HasBackwardHistory", typeof(bool), typeof(FlexViewerPane), new PropertyMetadata(false, OnHasBackwardHistoryChanged));
        public static readonly DependencyProperty HasForwardHistoryProperty = DependencyProperty.Register("HasForwardHistory", typeof(bool), typeof(FlexViewerPane), new PropertyMetadata(false, OnHasForwardHistoryChanged));
        /// <summary>
        /// The brush properties are typed as SolidColorBrush rather than Brush, so only a
        /// SolidColorBrush or null can be assigned. Each default is one of the shared static
        /// brushes above.
        /// </summary>
        public static readonly DependencyProperty PageAreaBackgroundProperty = DependencyProperty.Register("PageAreaBackground", typeof(SolidColorBrush), typeof(FlexViewerPane), new PropertyMetadata(def_PageAreaBackground, OnPageAreaBackgroundChanged));
        public static readonly DependencyProperty PageBackgroundProperty = DependencyProperty.Register("PageBackground", typeof(SolidColorBrush), typeof(FlexViewerPane), new PropertyMetadata(def_PageBackground, OnPageBackgroundChanged));
        public static readonly DependencyProperty LoadingPageForegroundProperty = DependencyProperty.Register("LoadingPageForeground", typeof(SolidColorBrush), typeof(FlexViewerPane), new PropertyMetadata(def_LoadingPageForeground, OnLoadingPageForegroundChanged));
        public static readonly DependencyProperty FindMatchHighlightBrushProperty = DependencyProperty.Register("FindMatchHighlightBrush", typeof(SolidColorBrush), typeof(FlexViewerPane), new PropertyMetadata(def_FindMatchHighlightBrush, OnFindMatchHighlightBrushChanged));
        public static readonly DependencyProperty ActiveFindMatchHighlightBrushProperty = DependencyProperty.Register("ActiveFindMatchHighlightBrush", typeof(SolidColorBrush), typeof(FlexViewerPane), new PropertyMetadata(def_ActiveFindMatchHighlightBrush, OnActiveFindMatchHighlightBrushChanged));
        public static readonly DependencyProperty SelectionHighlightBrushProperty = DependencyProperty.Register("SelectionHighlightBrush", typeof(SolidColorBrush), typeof(FlexViewerPane), new PropertyMetadata(def_SelectionHighlightBrush, OnSelectionHighlightBrushChanged));
        public static readonly DependencyProperty TouchGripBackgroundProperty = DependencyProperty.Register("TouchGripBackground", typeof(SolidColorBrush), typeof(FlexViewerPane), new PropertyMetadata(def_TouchGripBackground, OnTouchGripBackgroundChanged));
        public static readonly DependencyProperty TouchGripBorderBrushProperty = DependencyProperty.Register("TouchGripBorderBrush", typeof(SolidColorBrush), typeof(FlexViewerPane), new PropertyMetadata(def_TouchGripBorderBrush, OnTouchGripBorderBrushChanged));
        public static readonly DependencyProperty ThumbAreaBackgroundProperty = DependencyProperty.Register("ThumbAreaBackground", typeof(SolidColorBrush), typeof(FlexViewerPane), new PropertyMetadata(def_ThumbAreaBackground, OnThumbAreaBackgroundChanged));
        public static readonly DependencyProperty ThumbHotBackgroundProperty = DependencyProperty.Register("ThumbHotBackground", typeof(SolidColorBrush), typeof(FlexViewerPane), new PropertyMetadata(def_ThumbHotBackground, OnThumbHotBackgroundChanged));
        public static readonly DependencyProperty ThumbSelectedBackgroundProperty = DependencyProperty.Register("ThumbSelectedBackground", typeof(SolidColorBrush), typeof(FlexViewerPane), new PropertyMetadata(def_ThumbSelectedBackground, OnThumbSelectedBackgroundChanged));
        public static readonly DependencyProperty ThumbPressedBackgroundProperty = DependencyProperty.Register("ThumbPressedBackground", typeof(SolidColorBrush), typeof(FlexViewerPane), new PropertyMetadata(def_ThumbPressedBackground, OnThumbPressedBackgroundChanged));
        public static readonly DependencyProperty ThumbPageBackgroundProperty = DependencyProperty.Register("ThumbPageBackground", typeof(SolidColorBrush), typeof(FlexViewerPane), new PropertyMetadata(def_ThumbPageBackground, OnThumbPageBackgroundChanged));
        public static readonly DependencyProperty ThumbPageNumBackgroundProperty = DependencyProperty.Register("ThumbPageNumBackground", typeof(SolidColorBrush), typeof(FlexViewerPane), new PropertyMetadata(def_ThumbPageNumBackground, OnThumbPageNumBackgroundChanged));
        public static readonly DependencyProperty ThumbPageNumForegroundProperty = DependencyProperty.Register("ThumbPageNumForeground", typeof(SolidColorBrush), typeof(FlexViewerPane), new PropertyMetadata(def_ThumbPageNumForeground, OnThumbPageNumForegroundChanged));
        /// <summary>
        /// AllowThumbView starts true, matching the _allowThumbView field, while ThumbViewMode
        /// starts false.
        /// </summary>
        public static readonly DependencyProperty AllowThumbViewProperty = DependencyProperty.Register("AllowThumbView", typeof(bool), typeof(FlexViewerPane), new PropertyMetadata(true, OnAllowThumbViewChanged));
        public static readonly DependencyProperty ThumbViewModeProperty = DependencyProperty.Register("ThumbViewMode", typeof(bool), typeof(FlexViewerPane), new PropertyMetadata(false, OnThumbViewModeChanged));
        public static readonly DependencyProperty ThumbViewActiveProperty = DependencyProperty.Register("ThumbViewActive", typeof(bool), typeof(FlexViewerPane), new PropertyMetadata(false));
        /// <summary>
        /// Thumbnails scroll vertically by default.
        /// </summary>
        public static readonly DependencyProperty ThumbScrollDirectionProperty = DependencyProperty.Register("ThumbScrollDirection", typeof(FlexViewerThumbScrollDirection), typeof(FlexViewerPane), new PropertyMetadata(FlexViewerThumbScrollDirection.Vertical, OnThumbScrollDirectionChanged));
        /// <summary>
        /// The thumbnail size and spacing properties take their defaults from the same static
        /// values as the _thumb fields below.
        /// </summary>
        public static readonly DependencyProperty ThumbPagePreviewSizeProperty = DependencyProperty.Register("ThumbPagePreviewSize", typeof(Size), typeof(FlexViewerPane), new PropertyMetadata(def_ThumbPagePreviewSize, OnThumbPagePreviewSizeChanged));
        public static readonly DependencyProperty ThumbAreaPaddingProperty = DependencyProperty.Register("ThumbAreaPadding", typeof(Thickness), typeof(FlexViewerPane), new PropertyMetadata(def_ThumbAreaPadding, OnThumbAreaPaddingChanged));
        public static readonly DependencyProperty ThumbPaddingProperty = DependencyProperty.Register("ThumbPadding", typeof(Thickness), typeof(FlexViewerPane), new PropertyMetadata(def_ThumbPadding, OnThumbPaddingChanged));
        public static readonly DependencyProperty ThumbPageNumSizeProperty = DependencyProperty.Register("ThumbPageNumSize", typeof(Size), typeof(FlexViewerPane), new PropertyMetadata(def_ThumbPageNumSize, OnThumbPageNumSizeChanged));
        public static readonly DependencyProperty ThumbPageNumFontSizeProperty = DependencyProperty.Register("ThumbPageNumFontSize", typeof(double), typeof(FlexViewerPane), new PropertyMetadata(def_ThumbPageNumFontSize, OnThumbPageNumFontSizeChanged));
        public static readonly DependencyProperty ThumbPageNumSpacingProperty = DependencyProperty.Register("ThumbPageNumSpacing", typeof(double), typeof(FlexViewerPane), new PropertyMetadata(def_ThumbPageNumSpacing, OnThumbPageNumSpacingChanged));
        #endregion

        #region -- fields

        /// <summary>
        /// Set through OpenActionEnabledInternal whenever the OpenActionEnabled property changes.
        /// It starts at true, while the property itself starts at def_OpenActionEnabled.
        /// </summary>
        bool _openActionEnabled = true;
        bool _closeActionEnabled = true;
        /// <summary>
        /// Starts from def_PageRefreshRate, the same value PageRefreshRateProperty uses as its
        /// default.
        /// </summary>
        int _pageRefreshRate = def_PageRefreshRate;
        bool _asyncRendering = true;
        /// <summary>
        /// _paginated starts at true while the Paginated property starts at null, so at
        /// construction the field and the property hold different values.
        /// </summary>
        bool _paginated = true;
        int _searchedOnPage = -1;
        /// <summary>
        /// Matches the Continuous default of ScrollModeProperty.
        /// </summary>
        ScrollMode _scrollMode = C1.WPF.Viewer.ScrollMode.Continuous;
        bool _wideLayout = true;
        /// <summary>
        /// Row and column counts start from def_PageRows and def_PageColumns, the same defaults as
        /// PageRowsProperty and PageColumnsProperty.
        /// </summary>
        int _rows = def_PageRows;
        int _cols = def_PageColumns;
        /// <summary>
        /// The overpan, spacing, padding and loading-page sizes start from the same def_ values as
        /// their dependency properties.
        /// </summary>
        Size _pageOverpan = def_PageOverpan;
        Size _linkOverpan = def_LinkOverpan;
        Size _pageSpacing = def_PageSpacing;
        Thickness _pageAreaPadding = def_PageAreaPadding;
        Size _loadingPageSize = def_LoadingPageSize;
        FlexViewerScrollBars _scrollBars = FlexViewerScrollBars.Both;
        Thickness _padding = def_Padding;
        /// <summary>
        /// These lists are created empty for each pane, consistent with HasBackwardHistory and
        /// HasForwardHistory defaulting to false.
        /// </summary>
        List<NavigationTarget> _backwardHistory = new List<NavigationTarget>();
        List<NavigationTarget> _forwardHistory = new List<NavigationTarget>();
        /// <summary>
        /// The print job name starts as an empty string rather than null.
        /// </summary>
        string _printJobName = string.Empty;
        /// <summary>
        /// Each pane keeps its own copy of every color, initialized from the static defaults.
        /// Changing an instance field leaves the shared def_ colors and brushes untouched.
        /// </summary>
        Color _pageAreaBackColor = def_PageAreaBackColor;
        Color _pageFillColor = def_PageFillColor;
        Color _loadingPageForeColor = def_LoadingPageForeColor;
        Color _findMatchHighlightColor = def_FindMatchHighlightColor;
        Color _activeFindMatchHighlightColor = def_ActiveFindMatchHighlightColor;
        Color _selectionHighlightColor = def_SelectionHighlightColor;
        Color _touchGripBackColor = def_TouchGripBackColor;
        Color _touchGripBorderColor = def_TouchGripBorderColor;
        Color _thumbAreaBackColor = def_ThumbAreaBackColor;
        Color _thumbBackColorHot = def_ThumbBackColorHot;
        Color _thumbBackColorSelected = def_ThumbBackColorSelected;
        Color _thumbBackColorPressed = def_ThumbBackColorPressed;
        Color _thumbPageBackColor = def_ThumbPageBackColor;
        Color _thumbPageNumBackColor = def_ThumbPageNumBackColor;
        Color _thumbPageNumForeColor = def_ThumbPageNumForeColor;
        /// <summary>
        /// The thumbnail layout values start from the same static defaults as the matching
        /// thumbnail dependency properties.
        /// </summary>
        Size _thumbPageNumSize = def_ThumbPageNumSize;
        Size _thumbPagePreviewSize = def_ThumbPagePreviewSize;
        Thickness _thumbAreaPadding = def_ThumbAreaPadding;
        Thickness _thumbPadding = def_ThumbPadding;
        double _thumbPageNumFontSize = def_ThumbPageNumFontSize;
        double _thumbPageNumSpacing = def_ThumbPageNumSpacing;
        bool _allowThumbView = true;
        int _targetThumbIndex = -1;
        #endregion

        #region -- ctor
        /// <summary>
        /// The static constructor runs once per application domain, before the first FlexViewerPane
        /// is created.
        /// </summary>
        static FlexViewerPane()
        {
            // Points the default style key at FlexViewerPane itself, so WPF looks up this pane's
            // own theme style instead of the base class's.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(FlexViewerPane), new FrameworkPropertyMetadata(typeof(FlexViewerPane)));
            // Each typeof(...).GetType() makes the runtime resolve that type, which loads the
            // assembly containing it while this static constructor runs. The returned objects are
            // discarded.
            typeof(C1.WPF.BarCode.C1BarCode).GetType();
            typeof(C1.WPF.Chart.FlexChart).GetType();
            typeof(C1.Ssrs.ReportSession).GetType();
            typeof(C1.Word.C1WordDocument).GetType();
            typeof(C1.Zip.C1ZipFile).GetType();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FlexViewerPane"/> class.
        /// </summary>
        public FlexViewerPane()
        {
            SA3.LicenseHelper.Validate(typeof(FlexViewerPane), this);

            // The timer ticks every 300 milliseconds from the moment the pane is constructed.
            // Dispose stops it when called with disposing set to true.
            _timer = new DispatcherTimer();
            _timer.Interval = new TimeSpan(0, 0, 0, 0, 300);
            _timer.Start();

            CreateLayout();
            InitHighlightingManager();
            InitCommands();
            // In WPF, LayoutUpdated is raised after layout passes anywhere in the dispatcher's
            // tree, not only for this element, so the handler can run often.
            LayoutUpdated += C1FlexViewerPane_LayoutUpdated;            
        }
        /// <summary>
        /// Managed cleanup (timer, document source, print queue) runs only when disposing is true.
        /// base.Dispose runs in both cases and comes last.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _timer.Stop();
                DetachDocumentSource();
                DisposePrintQueue();
            }

            base.Dispose(disposing);
        }
        #endregion

        #region ** busy handling
        /// <summary>
        /// Gets a value indicating whether the viewer is currently busy (loading, printing, generating, saving or exporting).
        /// </summary>
        public bool Busy
        {
            get { return (bool)GetValue(BusyProperty); }
            internal set { SetValue(BusyProperty, value); }
        }
        /// <summary>
        /// Only forwards the change as PropertyChanged("Busy"). WPF calls it only when the
        /// effective value actually changes.
        /// </summary>
        static private void OnBusyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((FlexViewerPane)d).OnPropertyChanged("Busy");
        }

        /// <summary>
        /// _busy is the state that guards operations, and the Busy dependency property is kept in
        /// step with it for binding while the pane is not disposed.
        /// </summary>
        internal bool BusyInternal
        {
            get { return _busy; }
            set
            {
                // Only a request to become busy is checked; clearing busy is always accepted.
                if (value)
                {
                    // For example, with the pane idle, setting true succeeds, and a second true
                    // then throws PaneIsBusy because _busy is already set. A true assignment made
                    // by a handler while another assignment is still running also throws, because
                    // _settingBusy is set.
                    if (_busy || _settingBusy)
                        throw new FlexViewerException(C1.WPF.Viewer.Resources.Resources.PaneIsBusy);
                }

                // _settingBusy marks the window in which the cursor, the Busy property and the
                // commands are being updated. The finally block clears it even if a handler or
                // UpdateBusyCommands throws.
                _settingBusy = true;
                try
                {
                    _busy = value;
                    // After disposal only _busy changes; the cursor, the Busy property and the
                    // commands are left as they were.
                    if (!IsDisposed)
                    {
                        if (value)
                            UseWaitCursor = true;
                        else
                        {
                            // Clearing busy also clears any pending cancel request, so the next
                            // operation starts out uncanceled.
                            _longOperationCanceled = false;
                            UseWaitCursor = false;
                        }
                        // When the value differs, this raises OnBusyChanged, and thus
                        // PropertyChanged("Busy"), while _settingBusy is still true. A listener
                        // that sets BusyInternal to true at that point gets the exception.
                        Busy = value;
                        UpdateBusyCommands();
                    }
                }
                finally
                {
                    _settingBusy = false;
                }
            }
        }

        /// <summary>
        /// True while busy and also for the whole length of any BusyInternal assignment, including
        /// one that clears busy. This is exactly the condition under which setting BusyInternal to
        /// true throws.
        /// </summary>
        internal bool BusyOrSettingBusy
        {
            get { return _busy || _settingBusy; }
        }

        /// <summary>
        /// Set by CancelLongOperation and reset to false when BusyInternal is cleared on a pane
        /// that is not disposed.
        /// </summary>
        internal bool LongOperationCanceled
        {
            get { return _longOperationCanceled; }
        }

        /// <summary>
        /// Does nothing when the pane is not busy. Each call made while busy sets the flag and
        /// raises PropertyChanged("LongOperationCanceled") again, even if the flag was already set.
        /// </summary>
        internal void CancelLongOperation()
        {
            if (BusyInternal)
            {
                _longOperationCanceled = true;
                OnPropertyChanged("LongOperationCanceled");
            }
        }
        #endregion

        #region ** status text
        // what we would like to show in status bar
        public string StatusText
        {
            // Defaults to string.Empty; OnStatusTextChanged raises PropertyChanged("StatusText")
            // on each actual change.
            get { return (string)GetValue(StatusTextProperty); }
            set { SetValue(StatusTextProperty, value); }
        }

        static private void OnStatusTextChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((FlexViewerPane)d).OnPropertyChanged("StatusText");
        }
        #endregion

        #region ** Enable (open allowed / close allowed)
        /// <summary>
        /// Gets or sets a value indicating whether the open action of the viewer is enabled.
        /// </summary>
        public bool OpenActionEnabled
        {
            get { return (bool)GetValue(OpenActionEnabledProperty); }
            set { SetValue(OpenActionEnabledProperty, value); }
        }
        /// <summary>
        /// WPF calls this only when the effective value changes, so the internal setter and the
        /// command notification run once per real change of OpenActionEnabled.
        /// </summary>
        static private void OnOpenActionEnabledChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((FlexViewerPane)d).OpenActionEnabledInternal = (bool)e.NewValue;
        }

        /// <summary>
        /// Assigning this property directly stores the field and notifies _openCommand but does not
        /// write the OpenActionEnabled dependency property, so the two can hold different values.
        /// </summary>
        internal bool OpenActionEnabledInternal
        {
            get { return _openActionEnabled; }
            set
            {
                _openActionEnabled = value;
                // Notifies _openCommand on every assignment, even when the new value equals the
                // old one.
                _openCommand.OnCanExecuteChanged();
            }
        }
        /// <summary>
        /// Gets or sets a value indicating whether the close action of the viewer is enabled.
        /// </summary>
        public bool CloseActionEnabled
        {
            get { return (bool)GetValue(CloseActionEnabledProperty); }
            set { SetValue(CloseActionEnabledProperty, value); }
        }
        /// <summary>
        /// Works like the open callback: the new value is copied into CloseActionEnabledInternal.
        /// </summary>
        static private void OnCloseActionEnabledChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((FlexViewerPane)d).CloseActionEnabledInternal = (bool)e.NewValue;
        }
        #endregion
    }
}
