/*
 * Declares the calendar's dependency properties and the private state behind them. Each property
 * has a static DependencyPropertyEx.Register call and a CLR wrapper over GetValue and SetValue.
 * The Register call takes the name, the default, an optional changing callback, a changed callback
 * and sometimes a validation predicate. Most changed callbacks follow one pattern: they invalidate
 * the cached slot style the property feeds, then refresh either the one panel that shows it or all
 * panels through Refresh. Fonts are held as three C1Font objects built from getters over four
 * properties each; they are created in the constructor and disposed in Dispose.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using C1.WPF.Core;
using Windows = System.Windows;
using WinMedia = System.Windows.Media;

namespace C1.WPF.Calendar
{
    partial class C1Calendar
    {
        /// <summary>
        /// Year pages are 4 columns by 3 rows. YEAR_COLUMNS also sets the alignment step in
        /// GetFirstYear, so each year page starts on a multiple of 4.
        /// </summary>
        private const int YEAR_COLUMNS = 4;
        private const int YEAR_ROWS = 3;

        private const int DECADE_COLUMNS = 4;
        private const int DECADE_ROWS = 3;

        internal const double PanelMinWidth = 280;
        internal const double PanelMinHeight = 275;
        /// <summary>
        /// Standard .NET date format strings. "MMM" gives the abbreviated month name for month
        /// slots and "yyyy" a four-digit year. The leading "g" adds the era, and GetYearSlot and
        /// GetHeaderText use that form when the active calendar has more than one era.
        /// </summary>
        internal const string MONTH_FORMAT = "MMM";
        internal const string YEAR_FORMAT = "yyyy";
        internal const string YEAR_FORMAT_WITH_ERA = "gyyyy";
        static readonly DateTime[] NoSelectedDates = Array.Empty<DateTime>();
        #region Fields

        #region Fields - Dependency Properties

        /// <summary>
        /// The C1DependencyProperty attributes name the change, changing and validation callbacks;
        /// the explicit Register calls in the DependencyProperties region below wire those
        /// callbacks.
        /// </summary>
        [C1.CodeGeneration.C1DependencyProperty(OnChangedCallback = "OnBoldedDatesChanged", OnChangedNeedsValues = true)]
        IEnumerable<DateTime> _boldedDates;

        /// <summary>
        /// These three font fields are assigned by InitializeHeaderFont, InitializeDayOfWeekFont
        /// and InitializeTodayFont. The Get...Font methods return them to the header, day-of-week
        /// and today style builders.
        /// </summary>
        [C1.CodeGeneration.C1DependencyProperty]
        C1Font _headerFont;
        [C1.CodeGeneration.C1DependencyProperty]
        C1Font _dayOfWeekFont;
        [C1.CodeGeneration.C1DependencyProperty]
        C1Font _todayFont;
        [C1.CodeGeneration.C1DependencyProperty]
        string _dayOfWeekFormat;

        [C1.CodeGeneration.C1DependencyProperty(OnChangedCallback = "OnViewModeChanged", OnChangedNeedsValues = true)]
        CalendarViewMode _viewMode;
        /// <summary>
        /// DisplayDate has both a changing callback, which raises DisplayDateChanging, and a
        /// changed callback, which refreshes and raises DisplayDateChanged.
        /// </summary>
        [C1.CodeGeneration.C1DependencyProperty(OnChangingCallback = "OnDisplayDateChanging", OnChangingNeedsValues = true, OnChangedCallback = "OnDisplayDateChanged", OnChangedNeedsValues = true)]
        DateTime _displayDate = DateTime.Today;
        [C1.CodeGeneration.C1DependencyProperty]
        DayOfWeek? _firstDayOfWeek;
        [C1.CodeGeneration.C1DependencyProperty(ValidationCallback = "OnValidateMonthFormat")]
        string _headerMonthFormat;
        [C1.CodeGeneration.C1DependencyProperty(OnChangedCallback = "Refresh")]
        DateTime? _minDate;
        [C1.CodeGeneration.C1DependencyProperty(OnChangedCallback = "Refresh")]
        DateTime? _maxDate;
        [C1.CodeGeneration.C1DependencyProperty]
        Orientation _orientation;
        [C1.CodeGeneration.C1DependencyProperty]
        bool _showAdjacentDay = true;
        [C1.CodeGeneration.C1DependencyProperty(OnChangedCallback = "OnSelectedDateChanged", OnChangedNeedsValues = true)]
        DateTime? _selectedDate;
        [C1.CodeGeneration.C1DependencyProperty(OnChangingCallback = "OnSelectedDatesChanging", OnChangingNeedsValues = true, OnChangedCallback = "OnSelectedDatesChanged", OnChangedNeedsValues = true)]
        IEnumerable<DateTime> _selectedDates;
        [C1.CodeGeneration.C1DependencyProperty]
        bool _showNavigationButtons = true;
        [C1.CodeGeneration.C1DependencyProperty]
        bool _showHeader = true;

        [C1.CodeGeneration.C1DependencyProperty(StyleTargetType = typeof(C1Button))]
        Style _prevButtonStyle;
        [C1.CodeGeneration.C1DependencyProperty(StyleTargetType = typeof(C1Button))]
        Style _nextButtonStyle;
        [C1.CodeGeneration.C1DependencyProperty(StyleTargetType = typeof(ContentControl))]
        Style _prevIconStyle;
        [C1.CodeGeneration.C1DependencyProperty(StyleTargetType = typeof(ContentControl))]
        Style _nextIconStyle;
        [C1.CodeGeneration.C1DependencyProperty]
        C1IconTemplate _prevIconTemplate = C1IconTemplate.ChevronLeft;
        [C1.CodeGeneration.C1DependencyProperty]
        C1IconTemplate _nextIconTemplate = C1IconTemplate.ChevronRight;

        [C1.CodeGeneration.C1DependencyProperty]
        Style _adjacentDayStyle;
        [C1.CodeGeneration.C1DependencyProperty]
        Style _dayStyle;
        [C1.CodeGeneration.C1DependencyProperty]
        Style _boldDayStyle;
        [C1.CodeGeneration.C1DependencyProperty(OnChangedCallback = "Refresh")]
        Style _monthStyle;
        [C1.CodeGeneration.C1DependencyProperty(OnChangedCallback = "Refresh")]
        Style _yearStyle;
        [C1.CodeGeneration.C1DependencyProperty]
        Style _dayOfWeekStyle;
        [C1.CodeGeneration.C1DependencyProperty]
        Style _headerStyle;
        [C1.CodeGeneration.C1DependencyProperty]
        Style _selectionStyle;
        [C1.CodeGeneration.C1DependencyProperty]
        Style _todayStyle;
        [C1.CodeGeneration.C1DependencyProperty]
        Style _disabledStyle;

        [C1.CodeGeneration.C1DependencyProperty(OnChangedCallback = "Refresh")]
        DataTemplate _adjacentDaySlotTemplate;
        [C1.CodeGeneration.C1DependencyProperty(OnChangedCallback = "Refresh")]
        DataTemplate _dayOfWeekSlotTemplate;
        [C1.CodeGeneration.C1DependencyProperty(OnChangedCallback = "Refresh")]
        DataTemplate _daySlotTemplate;

        [C1.CodeGeneration.C1DependencyProperty(OnChangedCallback = "Refresh")]
        CalendarType _calendarType = CalendarType.Default;
        [C1.CodeGeneration.C1DependencyProperty]
        SelectionMode _selectionMode = SelectionMode.Single;
        /// <summary>
        /// -1 means no limit on the number of selected dates. Any other value is a cap applied by
        /// Select, OnSelectedDatesChanging and OnMaxSelectionCountChanged.
        /// </summary>
        [C1.CodeGeneration.C1DependencyProperty]
        int _maxSelectionCount = -1;
        [C1.CodeGeneration.C1DependencyProperty]
        Brush _dayBackground;
        [C1.CodeGeneration.C1DependencyProperty]
        Brush _dayForeground;
        [C1.CodeGeneration.C1DependencyProperty]
        Brush _dayBorderBrush;
        [C1.CodeGeneration.C1DependencyProperty]
        Thickness _dayBorderThickness;
        [C1.CodeGeneration.C1DependencyProperty]
        Thickness _dayPadding;
        [C1.CodeGeneration.C1DependencyProperty]
        Thickness _dayOfWeekPadding;
        [C1.CodeGeneration.C1DependencyProperty]
        Brush _dayOfWeekBackground;
        [C1.CodeGeneration.C1DependencyProperty]
        Brush _dayOfWeekForeground;
        [C1.CodeGeneration.C1DependencyProperty]
        Brush _headerBackground;
        [C1.CodeGeneration.C1DependencyProperty]
        Brush _headerForeground;
        [C1.CodeGeneration.C1DependencyProperty]
        Brush _selectionBackground;
        [C1.CodeGeneration.C1DependencyProperty]
        Brush _selectionForeground;
        [C1.CodeGeneration.C1DependencyProperty(OnChangedCallback = "Refresh")]
        Brush _mouseOverBrush;
        [C1.CodeGeneration.C1DependencyProperty(OnChangedCallback = "Refresh")]
        CalendarMouseOverMode _mouseOverMode = CalendarMouseOverMode.None;
        [C1.CodeGeneration.C1DependencyProperty]
        Brush _todayBackground;
        [C1.CodeGeneration.C1DependencyProperty]
        Brush _todayForeground;
        [C1.CodeGeneration.C1DependencyProperty]
        Brush _todayBorderBrush;
        [C1.CodeGeneration.C1DependencyProperty]
        Thickness _todayBorderThickness;
        [C1.CodeGeneration.C1DependencyProperty]
        Brush _disabledForeground;
        [C1.CodeGeneration.C1DependencyProperty]
        Brush _adjacentDayForeground;
        [C1.CodeGeneration.C1DependencyProperty]
        bool _isAnimated = true;

        #endregion
        #region Fields - Non Dependency Properties

        /// <summary>
        /// The normalized selection. OnSelectedDatesChanging rebuilds it from each new
        /// SelectedDates value using the selection-mode and count rules, Select refills it through
        /// UpdateActualSelectedDates, and IsDateSelected tests against it.
        /// </summary>
        DateList _actualSelectedDates;
        /// <summary>
        /// The last date clicked or extended to. Select compares Shift-click dates against it to
        /// decide which end of the current range moves.
        /// </summary>
        DateTime? _oldSelectedDate;
        /// <summary>
        /// Re-entrancy guard. It is set while Select, NavigateMonth or one of the
        /// SelectedDate/SelectedDates change handlers writes the other property, so the two
        /// handlers do not keep rewriting each other.
        /// </summary>
        bool _changingSelection;

        /// <summary>
        /// The slot under the pointer. It is set on enter, cleared on exit, and compared by
        /// reference in IsMouseOverSlot.
        /// </summary>
        CalendarSlotInfo _mouseHoverSlot;

        /// <summary>
        /// The theme lookup runs only when Theme is first read. Dispose disposes the theme only if
        /// it was created.
        /// </summary>
        Lazy<ThemeEx> _getThemeFunc;

        #region Element references

        /// <summary>
        /// Template parts looked up in OnApplyTemplate. They are null before a template is applied
        /// and again after Dispose, which is why the refresh and update methods check them for
        /// null.
        /// </summary>
        CalendarHeadersPanel _elementHeadersPanel;
        CalendarDaysPanel _elementDaysPanel;
        CalendarMonthsPanel _elementMonthsPanel;
        CalendarDaysOfWeekPanel _elementDaysOfWeekPanel;
        CalendarYearsPanel _elementYearsPanel;
        C1Button _elementNextButton;
        C1Button _elementPrevButton;

        Windows.FrameworkElement _elementHeaderView;
        Windows.FrameworkElement _elementDaysView;
        Windows.FrameworkElement _elementDaysOfWeekView;
        Windows.FrameworkElement _elementMonthView;
        Windows.FrameworkElement _elementYearView;
        Windows.FrameworkElement _elementDecadeView;

        #endregion

        #endregion

        #endregion

        #region DependencyProperties

        #region BoldedDates

        /// <summary>
        /// Replacing the collection moves the CollectionChanged subscription from the old instance
        /// to the new one, so adding or removing dates in an observable BoldedDates collection also
        /// refreshes the days panel.
        /// </summary>
        public static readonly DependencyProperty BoldedDatesProperty = DependencyPropertyEx.Register<C1Calendar, IEnumerable<DateTime>>(nameof(BoldedDates), null, null, (c, o, n) => c.OnBoldedDatesChanged(o, n));

        public IEnumerable<DateTime> BoldedDates
        {
            get => (IEnumerable<DateTime>)GetValue(BoldedDatesProperty);
            set => SetValue(BoldedDatesProperty, value);
        }
        #endregion

        #region HeaderFont

        /// <summary>
        /// The size defaults to NaN. The validation predicate accepts NaN or a positive number, so
        /// 0 or -2 is rejected while the NaN default stays allowed. The DayOfWeek and Today font
        /// sizes use the same rule.
        /// </summary>
        public static readonly DependencyProperty HeaderFontSizeProperty = DependencyPropertyEx.Register<C1Calendar, double>(nameof(HeaderFontSize), double.NaN, null, (c, o, n) => c.OnHeaderFontChanged(), d => double.IsNaN(d) || d > 0);
        /// <summary>
        /// All four header font parts run the same OnHeaderFontChanged callback.
        /// </summary>
        public static readonly DependencyProperty HeaderFontFamilyProperty = DependencyPropertyEx.Register<C1Calendar, FontFamily>(nameof(HeaderFontFamily), null, null, (c, o, n) => c.OnHeaderFontChanged());
        public static readonly DependencyProperty HeaderFontWeightProperty = DependencyPropertyEx.Register<C1Calendar, FontWeight>(nameof(HeaderFontWeight), FontWeights.Normal, null, (c, o, n) => c.OnHeaderFontChanged());
        public static readonly DependencyProperty HeaderFontStyleProperty = DependencyPropertyEx.Register<C1Calendar, FontStyle>(nameof(HeaderFontStyle), FontStyles.Normal, null, (c, o, n) => c.OnHeaderFontChanged());
        /// <summary>
        /// FontSizeConverter lets the size be written in XAML as text, such as "12pt", as well as a
        /// plain number.
        /// </summary>
        [System.ComponentModel.TypeConverter(typeof(Windows.FontSizeConverter))]
        public double HeaderFontSize
        {
            get { return (double)(GetValue(HeaderFontSizeProperty)); }
            set { SetValue(HeaderFontSizeProperty, value); }
        }
        public FontFamily HeaderFontFamily
        {
            get { return (FontFamily)(GetValue(HeaderFontFamilyProperty)); }
            set { SetValue(HeaderFontFamilyProperty, value); }
        }
        public FontWeight HeaderFontWeight
        {
            get { return (FontWeight)(GetValue(HeaderFontWeightProperty)); }
            set { SetValue(HeaderFontWeightProperty, value); }
        }
        public FontStyle HeaderFontStyle
        {
            get { return (FontStyle)(GetValue(HeaderFontStyleProperty)); }
            set { SetValue(HeaderFontStyleProperty, value); }
        }
        /// <summary>
        /// The header style sets the header font, so its cache is invalidated before the full
        /// refresh rebuilds every panel.
        /// </summary>
        void OnHeaderFontChanged()
        {
            _actualHeaderStyle.Invalidate();
            Refresh();
        }
        #endregion

        #region DayOfWeekFont

        public static readonly DependencyProperty DayOfWeekFontSizeProperty = DependencyPropertyEx.Register<C1Calendar, double>(nameof(DayOfWeekFontSize), double.NaN, null, (c, o, n) => c.OnDayOfWeekFontChanged(), d => double.IsNaN(d) || d > 0);
        public static readonly DependencyProperty DayOfWeekFontFamilyProperty = DependencyPropertyEx.Register<C1Calendar, FontFamily>(nameof(DayOfWeekFontFamily), null, null, (c, o, n) => c.OnDayOfWeekFontChanged());
        public static readonly DependencyProperty DayOfWeekFontWeightProperty = DependencyPropertyEx.Register<C1Calendar, FontWeight>(nameof(DayOfWeekFontWeight), FontWeights.Normal, null, (c, o, n) => c.OnDayOfWeekFontChanged());
        public static readonly DependencyProperty DayOfWeekFontStyleProperty = DependencyPropertyEx.Register<C1Calendar, FontStyle>(nameof(DayOfWeekFontStyle), FontStyles.Normal, null, (c, o, n) => c.OnDayOfWeekFontChanged());
        [System.ComponentModel.TypeConverter(typeof(Windows.FontSizeConverter))]
        public double DayOfWeekFontSize
        {
            get { return (double)(GetValue(DayOfWeekFontSizeProperty)); }
            set { SetValue(DayOfWeekFontSizeProperty, value); }
        }
        public FontFamily DayOfWeekFontFamily
        {
            get { return (FontFamily)(GetValue(DayOfWeekFontFamilyProperty)); }
            set { SetValue(DayOfWeekFontFamilyProperty, value); }
        }
        public FontWeight DayOfWeekFontWeight
        {
            get { return (FontWeight)(GetValue(DayOfWeekFontWeightProperty)); }
            set { SetValue(DayOfWeekFontWeightProperty, value); }
        }
        public FontStyle DayOfWeekFontStyle
        {
            get { return (FontStyle)(GetValue(DayOfWeekFontStyleProperty)); }
            set { SetValue(DayOfWeekFontStyleProperty, value); }
        }
        /// <summary>
        /// Invalidates the day-of-week style cache, whose builder reads this font, then refreshes
        /// every panel.
        /// </summary>
        void OnDayOfWeekFontChanged()
        {
            _actualDayOfWeekStyle.Invalidate();
            Refresh();
        }
        #endregion

        #region TodayFont

        public static readonly DependencyProperty TodayFontSizeProperty = DependencyPropertyEx.Register<C1Calendar, double>(nameof(TodayFontSize), double.NaN, null, (c, o, n) => c.OnTodayFontChanged(), d => double.IsNaN(d) || d > 0);
        public static readonly DependencyProperty TodayFontFamilyProperty = DependencyPropertyEx.Register<C1Calendar, FontFamily>(nameof(TodayFontFamily), null, null, (c, o, n) => c.OnTodayFontChanged());
        public static readonly DependencyProperty TodayFontWeightProperty = DependencyPropertyEx.Register<C1Calendar, FontWeight>(nameof(TodayFontWeight), FontWeights.Normal, null, (c, o, n) => c.OnTodayFontChanged());
        public static readonly DependencyProperty TodayFontStyleProperty = DependencyPropertyEx.Register<C1Calendar, FontStyle>(nameof(TodayFontStyle), FontStyles.Normal, null, (c, o, n) => c.OnTodayFontChanged());
        [System.ComponentModel.TypeConverter(typeof(Windows.FontSizeConverter))]
        public double TodayFontSize
        {
            get { return (double)(GetValue(TodayFontSizeProperty)); }
            set { SetValue(TodayFontSizeProperty, value); }
        }
        public FontFamily TodayFontFamily
        {
            get { return (FontFamily)(GetValue(TodayFontFamilyProperty)); }
            set { SetValue(TodayFontFamilyProperty, value); }
        }
        public FontWeight TodayFontWeight
        {
            get { return (FontWeight)(GetValue(TodayFontWeightProperty)); }
            set { SetValue(TodayFontWeightProperty, value); }
        }
        public FontStyle TodayFontStyle
        {
            get { return (FontStyle)(GetValue(TodayFontStyleProperty)); }
            set { SetValue(TodayFontStyleProperty, value); }
        }
        /// <summary>
        /// Invalidates the today style cache, whose builder reads this font, then refreshes every
        /// panel.
        /// </summary>
        void OnTodayFontChanged()
        {
            _actualTodayStyle.Invalidate();
            Refresh();
        }
        #endregion

        #region DayOfWeekFormat

        /// <summary>
        /// The format affects only weekday text. GetDayOfWeekSlot passes it to DayOfWeekEx.ToString
        /// along with DateTimeFormat, so only the day-of-week panel is refreshed.
        /// </summary>
        public static readonly DependencyProperty DayOfWeekFormatProperty = DependencyPropertyEx.Register<C1Calendar, string>(nameof(DayOfWeekFormat), null, null, (c, o, n) => c.OnDayOfWeekFormatChanged());

        public string DayOfWeekFormat
        {
            get { return (string)(GetValue(DayOfWeekFormatProperty)); }
            set { SetValue(DayOfWeekFormatProperty, value); }
        }
        private void OnDayOfWeekFormatChanged()
        {
            RefreshDaysOfWeek();
        }

        #endregion

        #region ViewMode

        /// <summary>
        /// The registered default is Month. Setting ViewMode directly swaps the views at once
        /// through OnViewModeChanged; ChangeViewModeAsync animates first and assigns ViewMode at
        /// the end.
        /// </summary>
        public static readonly DependencyProperty ViewModeProperty = DependencyPropertyEx.Register<C1Calendar, CalendarViewMode>(nameof(ViewMode), CalendarViewMode.Month, null, (c, o, n) => c.OnViewModeChanged(o, n));
        public CalendarViewMode ViewMode
        {
            get { return (CalendarViewMode)(GetValue(ViewModeProperty)); }
            set { SetValue(ViewModeProperty, value); }
        }
        #endregion

        #region DisplayDate

        /// <summary>
        /// The stored value is whatever was assigned. Navigation, CanGoBack/CanGoForward and the
        /// slot builders read ActualDisplayDate, which passes the stored value through
        /// GetValidDate.
        /// </summary>
        public static readonly DependencyProperty DisplayDateProperty = DependencyPropertyEx.Register<C1Calendar, DateTime>(nameof(DisplayDate), DateTime.Today, (c, o, n) => c.OnDisplayDateChanging(o, n), (c, o, n) => c.OnDisplayDateChanged(o, n));

        public DateTime DisplayDate
        {
            get { return (DateTime)(GetValue(DisplayDateProperty)); }
            set { SetValue(DisplayDateProperty, value); }
        }
        #endregion

        #region FirstDayOfWeek

        /// <summary>
        /// Null means the first day of the week comes from the culture (see ActualFirstDayOfWeek).
        /// A change rebuilds both the weekday row and the day grid, because both are laid out
        /// starting from that day.
        /// </summary>
        public static readonly DependencyProperty FirstDayOfWeekProperty = DependencyPropertyEx.Register<C1Calendar, DayOfWeek?>(nameof(FirstDayOfWeek), null, null, (c, o, n) => c.OnFirstDayOfWeekChanged());
        public DayOfWeek? FirstDayOfWeek
        {
            get { return (DayOfWeek? )(GetValue(FirstDayOfWeekProperty)); }
            set { SetValue(FirstDayOfWeekProperty, value); }
        }
        void OnFirstDayOfWeekChanged()
        {
            RefreshDaysOfWeek();
            RefreshDaysPanel();
        }
        #endregion

        #region HeaderMonthFormat

        /// <summary>
        /// OnValidateMonthFormat rejects a string that throws when used to format a date. Null or
        /// blank passes, and then GetHeaderText falls back to the calendar's year-month pattern.
        /// </summary>
        public static readonly DependencyProperty HeaderMonthFormatProperty = DependencyPropertyEx.Register<C1Calendar, string>(nameof(HeaderMonthFormat), null, null, (c, o, n) => c.OnHeaderMonthFormatChanged(), OnValidateMonthFormat);

        public string HeaderMonthFormat
        {
            get { return (string)(GetValue(HeaderMonthFormatProperty)); }
            set { SetValue(HeaderMonthFormatProperty, value); }
        }
        private void OnHeaderMonthFormatChanged()
        {
            RefreshHeader();
        }

        #endregion

        #region MinDate

        /// <summary>
        /// MinDate and MaxDate refresh all panels because they set the IsEnabled flag of day, month
        /// and year slots, and CanGoBack/CanGoForward also compare against them.
        /// </summary>
        public static readonly DependencyProperty MinDateProperty = DependencyPropertyEx.Register<C1Calendar, DateTime?>(nameof(MinDate), null, null, (c, o, n) => c.Refresh());
        public DateTime? MinDate
        {
            get { return (DateTime? )(GetValue(MinDateProperty)); }
            set { SetValue(MinDateProperty, value); }
        }
        #endregion

        #region MaxDate

        public static readonly DependencyProperty MaxDateProperty = DependencyPropertyEx.Register<C1Calendar, DateTime?>(nameof(MaxDate), null, null, (c, o, n) => c.Refresh());
        public DateTime? MaxDate
        {
            get { return (DateTime? )(GetValue(MaxDateProperty)); }
            set { SetValue(MaxDateProperty, value); }
        }
        #endregion

        #region Orientation

        /// <summary>
        /// Orientation switches every slot builder between its horizontal layout, with neighbouring
        /// pages to the left and right, and its vertical layout, with neighbouring pages above and
        /// below, so all panels are rebuilt.
        /// </summary>
        public static readonly DependencyProperty OrientationProperty = DependencyPropertyEx.Register<C1Calendar, Orientation>(nameof(Orientation), Orientation.Horizontal, null, (c, o, n) => c.OnOrientationChanged());

        public Orientation Orientation
        {
            get { return (Orientation)(GetValue(OrientationProperty)); }
            set { SetValue(OrientationProperty, value); }
        }
        void OnOrientationChanged()
        {
            Refresh();
        }

        #endregion

        #region ShowAdjacentDay

        /// <summary>
        /// GetDaysSlots produces adjacent-month days either way. ShowAdjacentDay decides whether
        /// GetDaySlot creates content for them and whether taps and drags on them select anything.
        /// </summary>
        public static readonly DependencyProperty ShowAdjacentDayProperty = DependencyPropertyEx.Register<C1Calendar, bool>(nameof(ShowAdjacentDay), true, null, (c, o, n) => c.OnShowAdjacentDayChanged());
        public bool ShowAdjacentDay
        {
            get { return (bool)(GetValue(ShowAdjacentDayProperty)); }
            set { SetValue(ShowAdjacentDayProperty, value); }
        }
        private void OnShowAdjacentDayChanged()
        {
            RefreshDaysPanel();
        }

        #endregion

        #region SelectedDate

        /// <summary>
        /// Setting SelectedDate from outside Select replaces SelectedDates with a one-item list, or
        /// with an empty DateList when the value is null.
        /// </summary>
        public static readonly DependencyProperty SelectedDateProperty = DependencyPropertyEx.Register<C1Calendar, DateTime?>(nameof(SelectedDate), null, null, (c, o, n) => c.OnSelectedDateChanged(o, n));

        /// <summary>
        /// Gets or sets the selected date.
        /// </summary>
        public DateTime? SelectedDate
        {
            get { return (DateTime? )(GetValue(SelectedDateProperty)); }
            set { SetValue(SelectedDateProperty, value); }
        }
        #endregion

        #region SelectedDates

        /// <summary>
        /// The changing callback rebuilds ActualSelectedDates from the incoming value before it is
        /// stored. The changed callback then syncs SelectedDate, raises SelectionChanged unless a
        /// drag is in progress, and refreshes.
        /// </summary>
        public static readonly DependencyProperty SelectedDatesProperty = DependencyPropertyEx.Register<C1Calendar, IEnumerable<DateTime>>(nameof(SelectedDates), null, (c, o, n) => c.OnSelectedDatesChanging(o, n), (c, o, n) => c.OnSelectedDatesChanged(o, n));

        /// <summary>
        /// Gets or sets the selected dates.
        /// </summary>
        public IEnumerable<DateTime> SelectedDates
        {
            get { return (IEnumerable<DateTime> )(GetValue(SelectedDatesProperty)); }
            set { SetValue(SelectedDatesProperty, value); }
        }

        /// <summary>
        /// Gets the actual selected dates.
        /// </summary>
        internal DateList ActualSelectedDates
        {
            get => _actualSelectedDates;
            private set => _actualSelectedDates = value;
        }
        #endregion

        #region ShowNavigationButtons

        public static readonly DependencyProperty ShowNavigationButtonsProperty = DependencyPropertyEx.Register<C1Calendar, bool>(nameof(ShowNavigationButtons), true, null, (c, o, n) => c.OnShowNavigationButtonsChanged());
        public bool ShowNavigationButtons
        {
            get { return (bool)(GetValue(ShowNavigationButtonsProperty)); }
            set { SetValue(ShowNavigationButtonsProperty, value); }
        }
        /// <summary>
        /// A navigation button is shown only when both the public ShowNavigationButtons and the
        /// internal ShowNextButton/ShowPrevButton flag are true. A button not yet taken from the
        /// template is skipped.
        /// </summary>
        void OnShowNavigationButtonsChanged()
        {
            if (_elementNextButton != null)
            {
                _elementNextButton.SetVisible(ShowNavigationButtons && ShowNextButton);
            }
            if (_elementPrevButton != null)
            {
                _elementPrevButton.SetVisible(ShowNavigationButtons && ShowPrevButton);
            }
        }
        #endregion

        #region ShowHeader

        public static readonly DependencyProperty ShowHeaderProperty = DependencyPropertyEx.Register<C1Calendar, bool>(nameof(ShowHeader), true, null, (c, o, n) => c.OnShowHeaderChanged());
        public bool ShowHeader
        {
            get { return (bool)(GetValue(ShowHeaderProperty)); }
            set { SetValue(ShowHeaderProperty, value); }
        }
        void OnShowHeaderChanged()
        {
            // The header view is null until a template is applied; InitializeUI applies ShowHeader
            // through UpdateHeaderVisibility at that point.
            if (_elementHeaderView != null)
            {
                _elementHeaderView.SetVisible(ShowHeader);
            }
        }
        #endregion

        #region Styles

        #region PrevButtonStyle

        /// <summary>
        /// The button and icon style and template properties have change callbacks that do nothing
        /// here.
        /// </summary>
        public static readonly DependencyProperty PrevButtonStyleProperty = DependencyPropertyEx.Register<C1Calendar, Style>(nameof(PrevButtonStyle), null, null, (c, o, n) => { });

        public Style PrevButtonStyle
        {
            get => (Style)(GetValue(PrevButtonStyleProperty));
            set => SetValue(PrevButtonStyleProperty, value);
        }
        #endregion

        #region NextButtonStyle

        public static readonly DependencyProperty NextButtonStyleProperty = DependencyPropertyEx.Register<C1Calendar, Style>(nameof(NextButtonStyle), null, null, (c, o, n) => { });

        public Style NextButtonStyle
        {
            get => (Style)(GetValue(NextButtonStyleProperty));
            set => SetValue(NextButtonStyleProperty, value);
        }
        #endregion

        #region PrevIconStyle

        public static readonly DependencyProperty PrevIconStyleProperty = DependencyPropertyEx.Register<C1Calendar, Style>(nameof(PrevIconStyle), null, null, (c, o, n) => { });

        public Style PrevIconStyle
        {
            get => (Style)(GetValue(PrevIconStyleProperty));
            set => SetValue(PrevIconStyleProperty, value);
        }
        #endregion

        #region NextIconStyle

        public static readonly DependencyProperty NextIconStyleProperty = DependencyPropertyEx.Register<C1Calendar, Style>(nameof(NextIconStyle), null, null, (c, o, n) => { });

        public Style NextIconStyle
        {
            get => (Style)(GetValue(NextIconStyleProperty));
            set => SetValue(NextIconStyleProperty, value);
        }
        #endregion

        #region PrevIconTemplate

        public static readonly DependencyProperty PrevIconTemplateProperty = DependencyPropertyEx.Register<C1Calendar, C1IconTemplate>(nameof(PrevIconTemplate), C1IconTemplate.ChevronLeft, null, (c, o, n) => { });

        public C1IconTemplate PrevIconTemplate
        {
            get => (C1IconTemplate)(GetValue(PrevIconTemplateProperty));
            set => SetValue(PrevIconTemplateProperty, value);
        }
        #endregion

        #region NextIconTemplate

        public static readonly DependencyProperty NextIconTemplateProperty = DependencyPropertyEx.Register<C1Calendar, C1IconTemplate>(nameof(NextIconTemplate), C1IconTemplate.ChevronRight, null, (c, o, n) => { });

        public C1IconTemplate NextIconTemplate
        {
            get => (C1IconTemplate)(GetValue(NextIconTemplateProperty));
            set => SetValue(NextIconTemplateProperty, value);
        }
        #endregion

        #region AdjacentDayStyle

        public static readonly DependencyProperty AdjacentDayStyleProperty = DependencyPropertyEx.Register<C1Calendar, Style>(nameof(AdjacentDayStyle), null, null, (c, o, n) => c.OnAdjacentDayStyleChanged());
        public Style AdjacentDayStyle
        {
            get { return (Style)(GetValue(AdjacentDayStyleProperty)); }
            set { SetValue(AdjacentDayStyleProperty, value); }
        }
        /// <summary>
        /// The adjacent style is built from ActualDayStyle plus AdjacentDayStyle, so only its own
        /// cache is cleared before the full refresh.
        /// </summary>
        void OnAdjacentDayStyleChanged()
        {
            _actualAdjacentStyle.Invalidate();
            Refresh();
        }
        #endregion

        #region DayStyle

        public static readonly DependencyProperty DayStyleProperty = DependencyPropertyEx.Register<C1Calendar, Style>(nameof(DayStyle), null, null, (c, o, n) => c.OnDayStyleChanged());
        public Style DayStyle
        {
            get { return (Style)(GetValue(DayStyleProperty)); }
            set { SetValue(DayStyleProperty, value); }
        }
        /// <summary>
        /// DayStyle is merged into the day style, which the adjacent, today, disabled, month and
        /// year builders start from, so all of those caches are cleared together.
        /// </summary>
        void OnDayStyleChanged()
        {
            InvalidateAllDayStyles();
        }
        #endregion

        #region BoldDayStyle

        public static readonly DependencyProperty BoldDayStyleProperty = DependencyPropertyEx.Register<C1Calendar, Style>(nameof(BoldDayStyle), null, null, (c, o, n) => c.OnBoldDayStyleChanged());
        public Style BoldDayStyle
        {
            get { return (Style)(GetValue(BoldDayStyleProperty)); }
            set { SetValue(BoldDayStyleProperty, value); }
        }
        /// <summary>
        /// BoldDayStyle is the only input to the bold style, so only its cache and the days panel
        /// are touched.
        /// </summary>
        void OnBoldDayStyleChanged()
        {
            _actualBoldDayStyle.Invalidate();
            RefreshDaysPanel();
        }
        #endregion

        #region MonthStyle

        public static readonly DependencyProperty MonthStyleProperty = DependencyPropertyEx.Register<C1Calendar, Style>(nameof(MonthStyle), null, null, (c, o, n) => c.Refresh());
        public Style MonthStyle
        {
            get { return (Style)(GetValue(MonthStyleProperty)); }
            set { SetValue(MonthStyleProperty, value); }
        }
        #endregion

        #region YearStyle

        public static readonly DependencyProperty YearStyleProperty = DependencyPropertyEx.Register<C1Calendar, Style>(nameof(YearStyle), null, null, (c, o, n) => c.Refresh());
        public Style YearStyle
        {
            get { return (Style)(GetValue(YearStyleProperty)); }
            set { SetValue(YearStyleProperty, value); }
        }
        #endregion

        #region DayOfWeekStyle

        public static readonly DependencyProperty DayOfWeekStyleProperty = DependencyPropertyEx.Register<C1Calendar, Style>(nameof(DayOfWeekStyle), null, null, (c, o, n) => c.OnDayOfWeekStyleChanged());
        public Style DayOfWeekStyle
        {
            get { return (Style)(GetValue(DayOfWeekStyleProperty)); }
            set { SetValue(DayOfWeekStyleProperty, value); }
        }
        void OnDayOfWeekStyleChanged()
        {
            _actualDayOfWeekStyle.Invalidate();
            RefreshDaysOfWeek();
        }
        #endregion

        #region HeaderStyle

        public static readonly DependencyProperty HeaderStyleProperty = DependencyPropertyEx.Register<C1Calendar, Style>(nameof(HeaderStyle), null, null, (c, o, n) => c.OnHeaderStyleChanged());
        public Style HeaderStyle
        {
            get { return (Style)(GetValue(HeaderStyleProperty)); }
            set { SetValue(HeaderStyleProperty, value); }
        }
        void OnHeaderStyleChanged()
        {
            _actualHeaderStyle.Invalidate();
            RefreshDaysOfWeek();
        }
        #endregion

        #region SelectionStyle

        public static readonly DependencyProperty SelectionStyleProperty = DependencyPropertyEx.Register<C1Calendar, Style>(nameof(SelectionStyle), null, null, (c, o, n) => c.OnSelectionStyleChanged());
        public Style SelectionStyle
        {
            get { return (Style)(GetValue(SelectionStyleProperty)); }
            set { SetValue(SelectionStyleProperty, value); }
        }
        /// <summary>
        /// Selection brushes and style appear only on day slots, so after the cache is invalidated
        /// only the days panel is refreshed.
        /// </summary>
        void OnSelectionStyleChanged()
        {
            _actualSelectionStyle.Invalidate();
            RefreshDaysPanel();
        }
        #endregion

        #region TodayStyle

        public static readonly DependencyProperty TodayStyleProperty = DependencyPropertyEx.Register<C1Calendar, Style>(nameof(TodayStyle), null, null, (c, o, n) => c.OnTodayStyleChanged());
        public Style TodayStyle
        {
            get { return (Style)(GetValue(TodayStyleProperty)); }
            set { SetValue(TodayStyleProperty, value); }
        }
        void OnTodayStyleChanged()
        {
            // Today properties affect a single day slot, so only the days panel is refreshed after
            // the today cache is cleared.
            _actualTodayStyle.Invalidate();
            RefreshDaysPanel();
        }
        #endregion

        #region DisabledStyle

        public static readonly DependencyProperty DisabledStyleProperty = DependencyPropertyEx.Register<C1Calendar, Style>(nameof(DisabledStyle), null, null, (c, o, n) => c.OnDisabledStyleChanged());
        public Style DisabledStyle
        {
            get { return (Style)(GetValue(DisabledStyleProperty)); }
            set { SetValue(DisabledStyleProperty, value); }
        }
        void OnDisabledStyleChanged()
        {
            _actualDisabledStyle.Invalidate();
            RefreshDaysPanel();
        }
        #endregion
        #endregion

        #region Templates

        #region AdjacentDaySlotTemplate
        /// <summary>
        /// The slot templates are read each time GetDaySlot or GetDayOfWeekSlot builds default
        /// content, so a refresh that rebuilds the slots is enough to apply a new template.
        /// </summary>
        public static readonly DependencyProperty AdjacentDaySlotTemplateProperty = DependencyPropertyEx.Register<C1Calendar, DataTemplate>(nameof(AdjacentDaySlotTemplate), null, null, (c, o, n) => c.Refresh());
        public DataTemplate AdjacentDaySlotTemplate
        {
            get { return (DataTemplate)(GetValue(AdjacentDaySlotTemplateProperty)); }
            set { SetValue(AdjacentDaySlotTemplateProperty, value); }
        }
        #endregion

        #region DayOfWeekSlotTemplate
        public static readonly DependencyProperty DayOfWeekSlotTemplateProperty = DependencyPropertyEx.Register<C1Calendar, DataTemplate>(nameof(DayOfWeekSlotTemplate), null, null, (c, o, n) => c.Refresh());
        public DataTemplate DayOfWeekSlotTemplate
        {
            get { return (DataTemplate)(GetValue(DayOfWeekSlotTemplateProperty)); }
            set { SetValue(DayOfWeekSlotTemplateProperty, value); }
        }
        #endregion

        #region DaySlotTemplate
        public static readonly DependencyProperty DaySlotTemplateProperty = DependencyPropertyEx.Register<C1Calendar, DataTemplate>(nameof(DaySlotTemplate), null, null, (c, o, n) => c.Refresh());
        public DataTemplate DaySlotTemplate
        {
            get { return (DataTemplate)(GetValue(DaySlotTemplateProperty)); }
            set { SetValue(DaySlotTemplateProperty, value); }
        }
        #endregion
        #endregion

        #region Behavior

        #region CalendarType

        /// <summary>
        /// CalendarType selects the DateTimeFormatInfo, and its Calendar sets the supported date
        /// range used by IsValidDate and GetValidDate, so every panel is rebuilt.
        /// </summary>
        public static readonly DependencyProperty CalendarTypeProperty = DependencyPropertyEx.Register<C1Calendar, CalendarType>(nameof(CalendarType), CalendarType.Default, null, (c, o, n) => c.Refresh());
        public CalendarType CalendarType
        {
            get { return (CalendarType)(GetValue(CalendarTypeProperty)); }
            set { SetValue(CalendarTypeProperty, value); }
        }

        #endregion

        #region SelectionMode

        public static readonly DependencyProperty SelectionModeProperty = DependencyPropertyEx.Register<C1Calendar, SelectionMode>(nameof(SelectionMode), SelectionMode.Single, null, (c, o, n) => c.OnSelectionModeChanged());
        public SelectionMode SelectionMode
        {
            get { return (SelectionMode)(GetValue(SelectionModeProperty)); }
            set { SetValue(SelectionModeProperty, value); }
        }

        void OnSelectionModeChanged()
        {
            // Switching to Single keeps only the first actual selected date.
            if (SelectionMode == SelectionMode.Single &&
                SelectedDates != null && SelectedDates.Any())
            {
                // Assigning a new one-item list runs OnSelectedDatesChanging again, which rebuilds
                // ActualSelectedDates under the new mode.
                SelectedDates = new List<DateTime> { ActualSelectedDates[0] };
            }
            Refresh();
        }
        #endregion

        #region MaxSelectionCount

        public static readonly DependencyProperty MaxSelectionCountProperty = DependencyPropertyEx.Register<C1Calendar, int>(nameof(MaxSelectionCount), -1, null, (c, o, n) => c.OnMaxSelectionCountChanged());

        public int MaxSelectionCount
        {
            get { return (int)(GetValue(MaxSelectionCountProperty)); }
            set { SetValue(MaxSelectionCountProperty, value); }
        }
        /// <summary>
        /// Changing MaxSelectionCount trims the current selection from the end; -1 leaves it
        /// unchanged.
        /// </summary>
        void OnMaxSelectionCountChanged()
        {
            if (SelectedDates == null)
            {
                return;
            }
            // Works on a copy, so the current SelectedDates value is not modified. With five
            // selected dates and MaxSelectionCount 3, the loop removes indices 4 and then 3 and
            // keeps the first three dates.
            List<DateTime> selectedDates = new List<DateTime>(SelectedDates);
            // Single mode trims too; because OnSelectedDatesChanging keeps one date in that mode,
            // only a cap of 0 empties it.
            if (SelectionMode == SelectionMode.Single && MaxSelectionCount > -1)
            {
                for (int i = selectedDates.Count - 1; i >= MaxSelectionCount; i--)
                {
                    selectedDates.RemoveAt(i);
                }
                SelectedDates = selectedDates;
            }
            else if (SelectionMode == SelectionMode.Multiple || SelectionMode == SelectionMode.Extended)
            {
                if (MaxSelectionCount > -1)
                {
                    for (int i = selectedDates.Count - 1; i >= MaxSelectionCount; i--)
                    {
                        selectedDates.RemoveAt(i);
                    }
                    SelectedDates = selectedDates;
                }
            }
            Refresh();
        }

        #endregion

        #endregion

        #region Colors

        #region DayBackground

        /// <summary>
        /// Every day-level brush, thickness and padding property takes the same route: clear all
        /// day-derived style caches, then refresh.
        /// </summary>
        public static readonly DependencyProperty DayBackgroundProperty = DependencyPropertyEx.Register<C1Calendar, Brush>(nameof(DayBackground), null, null, (c, o, n) => c.OnDayBackgroundChanged());
        public Brush DayBackground
        {
            get { return (Brush)(GetValue(DayBackgroundProperty)); }
            set { SetValue(DayBackgroundProperty, value); }
        }
        void OnDayBackgroundChanged()
        {
            InvalidateAllDayStyles();
        }
        #endregion

        #region DayForeground

        public static readonly DependencyProperty DayForegroundProperty = DependencyPropertyEx.Register<C1Calendar, Brush>(nameof(DayForeground), null, null, (c, o, n) => c.OnDayForegroundChanged());
        public Brush DayForeground
        {
            get { return (Brush)(GetValue(DayForegroundProperty)); }
            set { SetValue(DayForegroundProperty, value); }
        }
        void OnDayForegroundChanged()
        {
            InvalidateAllDayStyles();
        }
        #endregion

        #region DayBorderBrush

        public static readonly DependencyProperty DayBorderBrushProperty = DependencyPropertyEx.Register<C1Calendar, Brush>(nameof(DayBorderBrush), null, null, (c, o, n) => c.OnDayBorderBrushChanged());
        public Brush DayBorderBrush
        {
            get { return (Brush)(GetValue(DayBorderBrushProperty)); }
            set { SetValue(DayBorderBrushProperty, value); }
        }
        void OnDayBorderBrushChanged()
        {
            InvalidateAllDayStyles();
        }
        #endregion

        #region DayBorderThickness

        public static readonly DependencyProperty DayBorderThicknessProperty = DependencyPropertyEx.Register<C1Calendar, Windows.Thickness>(nameof(DayBorderThickness), new Windows.Thickness(), null, (c, o, n) => c.OnDayBorderThicknessChanged());
        public Windows.Thickness DayBorderThickness
        {
            get { return (Windows.Thickness)(GetValue(DayBorderThicknessProperty)); }
            set { SetValue(DayBorderThicknessProperty, value); }
        }
        void OnDayBorderThicknessChanged()
        {
            InvalidateAllDayStyles();
        }
        #endregion

        #region DayPadding

        public static readonly DependencyProperty DayPaddingProperty = DependencyPropertyEx.Register<C1Calendar, Windows.Thickness>(nameof(DayPadding), new Windows.Thickness(), null, (c, o, n) => c.OnDayPaddingChanged());
        public Windows.Thickness DayPadding
        {
            get { return (Windows.Thickness)(GetValue(DayPaddingProperty)); }
            set { SetValue(DayPaddingProperty, value); }
        }
        void OnDayPaddingChanged()
        {
            InvalidateAllDayStyles();
        }
        #endregion

        #region DayOfWeekPadding

        public static readonly DependencyProperty DayOfWeekPaddingProperty = DependencyPropertyEx.Register<C1Calendar, Windows.Thickness>(nameof(DayOfWeekPadding), new Windows.Thickness(), null, (c, o, n) => c.OnDayOfWeekPaddingChanged());
        public Windows.Thickness DayOfWeekPadding
        {
            get { return (Windows.Thickness)(GetValue(DayOfWeekPaddingProperty)); }
            set { SetValue(DayOfWeekPaddingProperty, value); }
        }
        void OnDayOfWeekPaddingChanged()
        {
            // Day-of-week padding, background and foreground feed only GetDayOfWeekStyle, so they
            // clear that one cache and refresh only the weekday row.
            _actualDayOfWeekStyle.Invalidate();
            RefreshDaysOfWeek();
        }
        #endregion

        #region DayOfWeekBackground

        public static readonly DependencyProperty DayOfWeekBackgroundProperty = DependencyPropertyEx.Register<C1Calendar, Brush>(nameof(DayOfWeekBackground), null, null, (c, o, n) => c.OnDayOfWeekBackgroundChanged());
        public Brush DayOfWeekBackground
        {
            get { return (Brush)(GetValue(DayOfWeekBackgroundProperty)); }
            set { SetValue(DayOfWeekBackgroundProperty, value); }
        }
        void OnDayOfWeekBackgroundChanged()
        {
            _actualDayOfWeekStyle.Invalidate();
            RefreshDaysOfWeek();
        }
        #endregion

        #region DayOfWeekForeground

        public static readonly DependencyProperty DayOfWeekForegroundProperty = DependencyPropertyEx.Register<C1Calendar, Brush>(nameof(DayOfWeekForeground), null, null, (c, o, n) => c.OnDayOfWeekForegroundChanged());
        public Brush DayOfWeekForeground
        {
            get { return (Brush)(GetValue(DayOfWeekForegroundProperty)); }
            set { SetValue(DayOfWeekForegroundProperty, value); }
        }
        void OnDayOfWeekForegroundChanged()
        {
            _actualDayOfWeekStyle.Invalidate();
            RefreshDaysOfWeek();
        }
        #endregion

        #region HeaderBackground

        public static readonly DependencyProperty HeaderBackgroundProperty = DependencyPropertyEx.Register<C1Calendar, Brush>(nameof(HeaderBackground), null, null, (c, o, n) => c.OnHeaderBackgroundChanged());
        public Brush HeaderBackground
        {
            get { return (Brush)(GetValue(HeaderBackgroundProperty)); }
            set { SetValue(HeaderBackgroundProperty, value); }
        }
        void OnHeaderBackgroundChanged()
        {
            // Header brushes also color the navigation buttons, so UpdateHeaderColors runs after
            // the refresh to copy them onto the buttons.
            _actualHeaderStyle.Invalidate();
            Refresh();
            UpdateHeaderColors();
        }
        #endregion

        #region HeaderForeground

        public static readonly DependencyProperty HeaderForegroundProperty = DependencyPropertyEx.Register<C1Calendar, Brush>(nameof(HeaderForeground), null, null, (c, o, n) => c.OnHeaderForegroundChanged());
        public Brush HeaderForeground
        {
            get { return (Brush)(GetValue(HeaderForegroundProperty)); }
            set { SetValue(HeaderForegroundProperty, value); }
        }
        void OnHeaderForegroundChanged()
        {
            _actualHeaderStyle.Invalidate();
            Refresh();
            UpdateHeaderColors();
        }
        #endregion

        #region SelectionBackground

        public static readonly DependencyProperty SelectionBackgroundProperty = DependencyPropertyEx.Register<C1Calendar, Brush>(nameof(SelectionBackground), null, null, (c, o, n) => c.OnSelectionBackgroundChanged());
        public Brush SelectionBackground
        {
            get { return (Brush)(GetValue(SelectionBackgroundProperty)); }
            set { SetValue(SelectionBackgroundProperty, value); }
        }
        void OnSelectionBackgroundChanged()
        {
            _actualSelectionStyle.Invalidate();
            RefreshDaysPanel();
        }
        #endregion

        #region SelectionForground

        public static readonly DependencyProperty SelectionForegroundProperty = DependencyPropertyEx.Register<C1Calendar, Brush>(nameof(SelectionForeground), null, null, (c, o, n) => c.OnSelectionForegroundChanged());
        public Brush SelectionForeground
        {
            get { return (Brush)(GetValue(SelectionForegroundProperty)); }
            set { SetValue(SelectionForegroundProperty, value); }
        }
        void OnSelectionForegroundChanged()
        {
            _actualSelectionStyle.Invalidate();
            RefreshDaysPanel();
        }
        #endregion

        #region MouseOverBrush

        public static readonly DependencyProperty MouseOverBrushProperty = DependencyPropertyEx.Register<C1Calendar, Brush>(nameof(MouseOverBrush), null, null, (c, o, n) => c.Refresh());
        public Brush MouseOverBrush
        {
            get { return (Brush)(GetValue(MouseOverBrushProperty)); }
            set { SetValue(MouseOverBrushProperty, value); }
        }
        #endregion

        #region MouseOverMode

        /// <summary>
        /// MouseOverMode is read by IsMouseOverSlot, which reports the hovered slot only in Slot
        /// mode.
        /// </summary>
        public static readonly DependencyProperty MouseOverModeProperty = DependencyPropertyEx.Register<C1Calendar, CalendarMouseOverMode>(nameof(MouseOverMode), CalendarMouseOverMode.None, null, (c, o, n) => c.Refresh());
        public CalendarMouseOverMode MouseOverMode
        {
            get { return (CalendarMouseOverMode)(GetValue(MouseOverModeProperty)); }
            set { SetValue(MouseOverModeProperty, value); }
        }
        #endregion

        #region TodayBackground

        public static readonly DependencyProperty TodayBackgroundProperty = DependencyPropertyEx.Register<C1Calendar, Brush>(nameof(TodayBackground), null, null, (c, o, n) => c.OnTodayBackgroundChanged());
        public Brush TodayBackground
        {
            get { return (Brush)(GetValue(TodayBackgroundProperty)); }
            set { SetValue(TodayBackgroundProperty, value); }
        }
        void OnTodayBackgroundChanged()
        {
            _actualTodayStyle.Invalidate();
            RefreshDaysPanel();
        }
        #endregion

        #region TodayForeground

        public static readonly DependencyProperty TodayForegroundProperty = DependencyPropertyEx.Register<C1Calendar, Brush>(nameof(TodayForeground), null, null, (c, o, n) => c.OnTodayForegroundChanged());
        public Brush TodayForeground
        {
            get { return (Brush)(GetValue(TodayForegroundProperty)); }
            set { SetValue(TodayForegroundProperty, value); }
        }
        void OnTodayForegroundChanged()
        {
            _actualTodayStyle.Invalidate();
            RefreshDaysPanel();
        }
        #endregion

        #region TodayBorderBrush

        public static readonly DependencyProperty TodayBorderBrushProperty = DependencyPropertyEx.Register<C1Calendar, Brush>(nameof(TodayBorderBrush), null, null, (c, o, n) => c.OnTodayBorderBrushChanged());
        public Brush TodayBorderBrush
        {
            get { return (Brush)(GetValue(TodayBorderBrushProperty)); }
            set { SetValue(TodayBorderBrushProperty, value); }
        }
        void OnTodayBorderBrushChanged()
        {
            _actualTodayStyle.Invalidate();
            RefreshDaysPanel();
        }
        #endregion

        #region TodayBorderThickness

        public static readonly DependencyProperty TodayBorderThicknessProperty = DependencyPropertyEx.Register<C1Calendar, Windows.Thickness>(nameof(TodayBorderThickness), new Windows.Thickness(), null, (c, o, n) => c.OnTodayBorderThicknessChanged());
        public Windows.Thickness TodayBorderThickness
        {
            get { return (Windows.Thickness)(GetValue(TodayBorderThicknessProperty)); }
            set { SetValue(TodayBorderThicknessProperty, value); }
        }
        void OnTodayBorderThicknessChanged()
        {
            _actualTodayStyle.Invalidate();
            RefreshDaysPanel();
        }
        #endregion

        #region DisabledForeground

        public static readonly DependencyProperty DisabledForegroundProperty = DependencyPropertyEx.Register<C1Calendar, Brush>(nameof(DisabledForeground), null, null, (c, o, n) => c.OnDisabledForegroundChanged());
        public Brush DisabledForeground
        {
            get { return (Brush)(GetValue(DisabledForegroundProperty)); }
            set { SetValue(DisabledForegroundProperty, value); }
        }
        void OnDisabledForegroundChanged()
        {
            _actualDisabledStyle.Invalidate();
            RefreshDaysPanel();
        }
        #endregion

        #region AdjacentDayForeground

        public static readonly DependencyProperty AdjacentDayForegroundProperty = DependencyPropertyEx.Register<C1Calendar, Brush>(nameof(AdjacentDayForeground), null, null, (c, o, n) => c.OnAdjacentDayForegroundChanged());
        public Brush AdjacentDayForeground
        {
            get { return (Brush)(GetValue(AdjacentDayForegroundProperty)); }
            set { SetValue(AdjacentDayForegroundProperty, value); }
        }
        void OnAdjacentDayForegroundChanged()
        {
            // AdjacentDayForeground feeds both the adjacent-day and the adjacent-year builders, so
            // both caches are cleared.
            _actualAdjacentStyle.Invalidate();
            _actualAdjacentYearStyle.Invalidate();
            Refresh();
        }
        #endregion

        #endregion

        #region IsAnimated

        /// <summary>
        /// The button click handlers and UpdateViewMode read IsAnimated to decide whether
        /// navigation and view changes animate; the change callback itself does nothing.
        /// </summary>
        public static readonly DependencyProperty IsAnimatedProperty = DependencyPropertyEx.Register<C1Calendar, bool>(nameof(IsAnimated), true, null, (c, o, n) => { });
        public bool IsAnimated
        {
            get { return (bool)(GetValue(IsAnimatedProperty)); }
            set { SetValue(IsAnimatedProperty, value); }
        }
        #endregion
        #endregion

        #region Styles-related methods

        private void InitializeHeaderFont()
        {
            // The C1Font receives getter delegates over the four HeaderFont properties, not their
            // current values.
            _headerFont = new C1Font(() => HeaderFontSize, () => HeaderFontFamily, () => HeaderFontWeight, () => HeaderFontStyle);
        }
        private void FinalizeHeaderFont()
        {
            // The null-conditional call makes a second finalize call harmless after the field has
            // been cleared.
            _headerFont?.Dispose();
            _headerFont = null;
        }
        internal C1Font GetHeaderFont()
        {
            return _headerFont;
        }
        /// <summary>
        /// Copies a C1Font into the four header font properties. Each assignment that changes a
        /// value runs OnHeaderFontChanged, so one call can invalidate and refresh up to four times.
        /// </summary>
        internal void SetHeaderFont(C1Font font)
        {
            HeaderFontSize = font.FontSize;
            HeaderFontFamily = font.NativeFontFamily;
            HeaderFontWeight = font.FontWeight;
            HeaderFontStyle = font.FontStyle;
        }

        private void InitializeDayOfWeekFont()
        {
            _dayOfWeekFont = new C1Font(() => DayOfWeekFontSize, () => DayOfWeekFontFamily, () => DayOfWeekFontWeight, () => DayOfWeekFontStyle);
        }
        private void FinalizeDayOfWeekFont()
        {
            _dayOfWeekFont?.Dispose();
            _dayOfWeekFont = null;
        }
        internal C1Font GetDayOfWeekFont()
        {
            return _dayOfWeekFont;
        }
        /// <summary>
        /// The same four-property copy for the weekday font, with each change running
        /// OnDayOfWeekFontChanged.
        /// </summary>
        internal void SetDayOfWeekFont(C1Font font)
        {
            DayOfWeekFontSize = font.FontSize;
            DayOfWeekFontFamily = font.NativeFontFamily;
            DayOfWeekFontWeight = font.FontWeight;
            DayOfWeekFontStyle = font.FontStyle;
        }

        private void InitializeTodayFont()
        {
            _todayFont = new C1Font(() => TodayFontSize, () => TodayFontFamily, () => TodayFontWeight, () => TodayFontStyle);
        }
        private void FinalizeTodayFont()
        {
            _todayFont?.Dispose();
            _todayFont = null;
        }
        internal C1Font GetTodayFont()
        {
            return _todayFont;
        }
        /// <summary>
        /// The same four-property copy for the today font, with each change running
        /// OnTodayFontChanged.
        /// </summary>
        internal void SetTodayFont(C1Font font)
        {
            TodayFontSize = font.FontSize;
            TodayFontFamily = font.NativeFontFamily;
            TodayFontWeight = font.FontWeight;
            TodayFontStyle = font.FontStyle;
        }
        #endregion
    }
}
