/*
 * Lays out several consecutive month calendars (MMCalendarItem children) in a panel and keeps one
 * shared date selection across all of them. Update compares the control's actual size with the
 * size of one month slot for the current panel type to decide how many months fit. RebuildSlots
 * then recreates the children, starting at the clamped display date, and copies the appearance
 * settings onto each one. Tap, drag and arrow-key input all go through Select, which builds the
 * new date list from SelectionMode and the modifier keys, raises SelectionChanging so handlers can
 * edit it, writes the shared DateList and hands each month its own subset. SelectedDate and
 * SelectedDates mirror each other under the _changingSelection guard, while _internalChanged tells
 * the control's own list rewrites apart from outside ones. Back and forward navigation moves every
 * month together, and DisplayDate follows the first month.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using C1.WPF.Core;

namespace C1.WPF.Calendar
{
    /// <summary>
    /// Defines a control that renders multi control that lets the user select one or multiple dates.
    /// </summary>
    [C1.CodeGeneration.C1Control(NeedsInitializeStatic = true)]
    [StyleTypedProperty(Property = "MonthCalendarStyle", StyleTargetType = typeof(C1Calendar))]
    [StyleTypedProperty(Property = "MonthSlotStyle", StyleTargetType = typeof(MonthSlotPresenter))]
    [System.ComponentModel.LicenseProvider(typeof(SA3.SA3LicenseProvider))]
    public class C1MultiMonthCalendar : C1.WPF.Core.C1View, ICalendarHelperOwner
    {
        #region Statics
        /// <summary>
        /// Spacing around each month calendar, used both as the item Margin and in the slot size
        /// math.
        /// </summary>
        internal Thickness ItemMargin
        {
            // A new Thickness on each call: 15 left and right, 5 top and bottom. With the default
            // 250 by 250 month, each slot therefore measures 280 wide by 260 high (see
            // ActualItemWidth and ActualItemHeight).
            get { return new Thickness(15, 5, 15, 5); }
        }

        /// <summary>
        /// How many months fit in the current panel, as computed by Update. RebuildSlots caps
        /// MonthCount by this value. It is 0 until Update has measured a panel, and RebuildSlots
        /// then still builds one month.
        /// </summary>
        private int InternalMonthCount { get; set; }

        /// <summary>
        /// Panel that hosts the month containers. Update finds it lazily as the parent of the first
        /// container. It is reset to null when the template is applied or MonthsPanel changes, so
        /// the next Update looks it up again.
        /// </summary>
        private Panel? InternalItemsPanel { get; set; }

        [C1.CodeGeneration.C1DependencyProperty]
        private DateTime _displayDate = DateTime.Today;
        /// <summary>
        /// Defaults to today. A change only refreshes the navigation button states of existing
        /// months; the months themselves are rebuilt from ActualDisplayDate only when RebuildSlots
        /// runs.
        /// </summary>
        public static readonly DependencyProperty DisplayDateProperty =
            C1.WPF.Core.DependencyPropertyEx.Register<C1MultiMonthCalendar, DateTime>(nameof(DisplayDate),
            DateTime.Today, null, (c, o, n) => { c.OnDisplayDateChanged(); });

        [C1.CodeGeneration.C1DependencyProperty]
        private Orientation _monthElementOrientation;
        /// <summary>
        /// Orientation pushed to every existing month on change and copied into new months by
        /// RebuildSlots.
        /// </summary>
        public static readonly DependencyProperty MonthElementOrientationProperty =
            C1.WPF.Core.DependencyPropertyEx.Register<C1MultiMonthCalendar, Orientation>(nameof(MonthElementOrientation),
            Orientation.Horizontal,
            null,
            (c, o, n) => c.OnMonthElementOrientationChanged());

        [C1.CodeGeneration.C1DependencyProperty]
        private CalendarType _calendarType;
        /// <summary>
        /// Calendar system pushed to every existing month on change and copied into new months by
        /// RebuildSlots.
        /// </summary>
        public static readonly DependencyProperty CalendarTypeProperty =
            C1.WPF.Core.DependencyPropertyEx.Register<C1MultiMonthCalendar, CalendarType>(nameof(CalendarType), C1.WPF.Calendar.CalendarType.Default,
            null, (c, o, n) => c.OnCalendarTypeChanged());

        [C1.CodeGeneration.C1DependencyProperty]
        private DayOfWeek? _firstDayOfWeek;
        /// <summary>
        /// Null leaves the first day of the week to each month calendar. A non-null value is pushed
        /// to every month.
        /// </summary>
        public static readonly DependencyProperty FirstDayOfWeekProperty =
            C1.WPF.Core.DependencyPropertyEx.Register<C1MultiMonthCalendar, DayOfWeek?>(nameof(FirstDayOfWeek),
            null, null, (c, o, n) => c.OnFirstDayOfWeekChanged());

        [C1.CodeGeneration.C1DependencyProperty]
        private string _dayOfWeekFormat = null;
        /// <summary>
        /// A change pushes the format to each month and then rebuilds all months.
        /// </summary>
        public static readonly DependencyProperty DayOfWeekFormatProperty =
            C1.WPF.Core.DependencyPropertyEx.Register<C1MultiMonthCalendar, string>(nameof(DayOfWeekFormat), null, null, (c, o, n) => c.OnDayOfWeekFormatChanged());

        [C1.CodeGeneration.C1DependencyProperty]
        private string _headerMonthFormat = null;
        public static readonly DependencyProperty HeaderMonthFormatProperty =
            C1.WPF.Core.DependencyPropertyEx.Register<C1MultiMonthCalendar, string>(nameof(HeaderMonthFormat), null,
            null, (c, o, n) => c.OnHeaderMonthFormatChanged());

        [C1.CodeGeneration.C1DependencyProperty]
        private bool _showHeader = true;
        /// <summary>
        /// ShowHeader and ShowNavigationButtons are forwarded to every month on change and copied
        /// in RebuildSlots.
        /// </summary>
        public static readonly DependencyProperty ShowHeaderProperty =
        C1.WPF.Core.DependencyPropertyEx.Register<C1MultiMonthCalendar, bool>(nameof(ShowHeader), true,
            null, (c, o, n) => c.OnShowHeaderChanged());

        [C1.CodeGeneration.C1DependencyProperty]
        private bool _showNavigationButtons = true;
        public static readonly DependencyProperty ShowNavigationButtonsProperty =
            C1.WPF.Core.DependencyPropertyEx.Register<C1MultiMonthCalendar, bool>(nameof(ShowNavigationButtons),
            true, null, (c, o, n) => c.OnShowNavigationButtonsChanged());

        [C1.CodeGeneration.C1DependencyProperty]
        private bool _showAdjacentDay = true;
        /// <summary>
        /// Whether days from neighbouring months are shown and selectable. It also decides which
        /// months display previous- and next-month days (see UpdateItemsAdjacentDay).
        /// </summary>
        public static readonly DependencyProperty ShowAdjacentDayProperty =
            C1.WPF.Core.DependencyPropertyEx.Register<C1MultiMonthCalendar, bool>(nameof(ShowAdjacentDay),
                true, null, (c, o, n) => c.OnShowAdjacentDayChanged());

        /// <summary>
        /// Gets or sets a theme for the control when the theme is not specified explicitly.
        /// </summary>
        [C1.CodeGeneration.C1DependencyProperty]
        private ControlTheme _requestedTheme;
        /// <summary>
        /// A change looks up a resource dictionary through GetTheme and applies it to ThemeResource
        /// with SetCurrentValue, which keeps the property's existing value source.
        /// </summary>
        public static readonly DependencyProperty RequestedThemeProperty =
            C1.WPF.Core.DependencyPropertyEx.Register<C1MultiMonthCalendar, ControlTheme>(nameof(RequestedTheme),
            ControlTheme.Default, null, (c, o, n) => c.OnRequestedThemeChanged());

        [C1.CodeGeneration.C1DependencyProperty]
        private ResourceDictionary _themeResource;
        /// <summary>
        /// Any change runs OnThemeChanged, which may in turn set RequestedTheme from the
        /// dictionary's source path.
        /// </summary>
        public static readonly DependencyProperty ThemeResourceProperty =
            C1.WPF.Core.DependencyPropertyEx.Register<C1MultiMonthCalendar, ResourceDictionary>(nameof(ThemeResource), null,
            null, (c, o, n) => c.OnThemeResourceChanged());

        [C1.CodeGeneration.C1DependencyProperty(OnChangedCallback = "OnSelectedDateChanged", OnChangedNeedsValues = true)]
        private DateTime? _selectedDate;
        /// <summary>
        /// Single-date view of the selection, kept in step with SelectedDates by
        /// OnSelectedDateChanged and by the selection code.
        /// </summary>
        public static readonly DependencyProperty SelectedDateProperty =
            C1.WPF.Core.DependencyPropertyEx.Register<C1MultiMonthCalendar, DateTime?>(nameof(SelectedDate),
            null, null, (c, o, n) => c.OnSelectedDateChanged(o, n));

        [C1.CodeGeneration.C1DependencyProperty(OnChangedCallback = "MinMaxDateChanged")]
        private DateTime? _minDate;
        /// <summary>
        /// MinDate and MaxDate both rebuild all months and refresh them on change, because
        /// ActualDisplayDate and the navigation limits depend on them.
        /// </summary>
        public static readonly DependencyProperty MinDateProperty =
            C1.WPF.Core.DependencyPropertyEx.Register<C1MultiMonthCalendar, DateTime?>(nameof(MinDate),
            null, null, (c, o, n) => c.MinMaxDateChanged());

        [C1.CodeGeneration.C1DependencyProperty(OnChangedCallback = "MinMaxDateChanged")]
        private DateTime? _maxDate;
        public static readonly DependencyProperty MaxDateProperty =
            C1.WPF.Core.DependencyPropertyEx.Register<C1MultiMonthCalendar, DateTime?>(nameof(MaxDate),
            null, null, (c, o, n) => c.MinMaxDateChanged());

        [TypeConverter(typeof(ExpandableObjectConverter))]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [C1.CodeGeneration.C1DependencyProperty]
        private CalendarHelper _calendarHelper;
        /// <summary>
        /// A change rebuilds the months and notifies ICalendarHelperOwner listeners. Setting null
        /// re-evaluates the property instead.
        /// </summary>
        public static readonly DependencyProperty CalendarHelperProperty =
            C1.WPF.Core.DependencyPropertyEx.Register<C1MultiMonthCalendar, CalendarHelper>(nameof(CalendarHelper), null,
            null, (c, o, n) => c.OnCalendarHelperChanged());

        [C1.CodeGeneration.C1DependencyProperty]
        private ItemsPanelTemplate _daysPanel = null;
        /// <summary>
        /// DaysPanel and DaysOfWeekPanel have empty change callbacks and are not copied in
        /// RebuildSlots.
        /// </summary>
        public static readonly DependencyProperty DaysPanelProperty =
            C1.WPF.Core.DependencyPropertyEx.Register<C1MultiMonthCalendar, ItemsPanelTemplate>(nameof(DaysPanel), null, null, (c, o, n) => { });

        [C1.CodeGeneration.C1DependencyProperty]
        private DataTemplate _daySlotTemplate = null;
        /// <summary>
        /// DaySlotTemplate and the slot styles below are copied only when RebuildSlots creates
        /// months, so a change reaches the visible months at the next rebuild.
        /// </summary>
        public static readonly DependencyProperty DaySlotTemplateProperty =
            C1.WPF.Core.DependencyPropertyEx.Register<C1MultiMonthCalendar, DataTemplate>(nameof(DaySlotTemplate), null,
            null, (c, o, n) => { });

        [C1.CodeGeneration.C1DependencyProperty]
        private Style _daySlotStyle = null;
        public static readonly DependencyProperty DaySlotStyleProperty =
            C1.WPF.Core.DependencyPropertyEx.Register<C1MultiMonthCalendar, Style>(nameof(DaySlotStyle), null, null, (c, o, n) => { });

        [C1.CodeGeneration.C1DependencyProperty]
        private ItemsPanelTemplate _daysOfWeekPanel = null;
        public static readonly DependencyProperty DaysOfWeekPanelProperty =
            C1.WPF.Core.DependencyPropertyEx.Register<C1MultiMonthCalendar, ItemsPanelTemplate>(nameof(DaysOfWeekPanel), null,
            null, (c, o, n) => { });

        [C1.CodeGeneration.C1DependencyProperty]
        private DataTemplate _dayOfWeekSlotTemplate = null;
        public static readonly DependencyProperty DayOfWeekSlotTemplateProperty =
            C1.WPF.Core.DependencyPropertyEx.Register<C1MultiMonthCalendar, DataTemplate>(nameof(DayOfWeekSlotTemplate), null,
            null, (c, o, n) => { });

        [C1.CodeGeneration.C1DependencyProperty]
        private Style _dayOfWeekSlotStyle = null;
        public static readonly DependencyProperty DayOfWeekSlotStyleProperty =
            C1.WPF.Core.DependencyPropertyEx.Register<C1MultiMonthCalendar, Style>(nameof(DayOfWeekSlotStyle), null, null, (c, o, n) => { });

        /// <summary>
        /// Validated before the change by OnMonthCountChanging, which rejects values below 1; after
        /// a change Update recounts and rebuilds.
        /// </summary>
        [C1.CodeGeneration.C1DependencyProperty(OnChangingCallback = "OnMonthCountChanging", OnChangingNeedsValues = true,
            OnChangedCallback = "Update")]
        private int _monthCount = 1;
        /// <summary>
        /// Default is one month. The number actually shown is the smaller of this value and the
        /// count Update finds fits in the panel.
        /// </summary>
        public static readonly DependencyProperty MonthCountProperty =
            C1.WPF.Core.DependencyPropertyEx.Register<C1MultiMonthCalendar, int>(nameof(MonthCount),
            1, (c, o, n) => c.OnMonthCountChanging(o, n), (c, o, n) => { c.Update(); });

        [C1.CodeGeneration.C1DependencyProperty]
        private Style _monthCalendarStyle = null;
        /// <summary>
        /// MonthCalendarStyle, when set, replaces the Style of each month built by RebuildSlots.
        /// </summary>
        public static readonly DependencyProperty MonthCalendarStyleProperty =
            C1.WPF.Core.DependencyPropertyEx.Register<C1MultiMonthCalendar, Style>(nameof(MonthCalendarStyle), null,
            null, (c, o, n) => { });

        [C1.CodeGeneration.C1DependencyProperty]
        private Style _monthSlotStyle = null;
        public static readonly DependencyProperty MonthSlotStyleProperty =
            C1.WPF.Core.DependencyPropertyEx.Register<C1MultiMonthCalendar, Style>(nameof(MonthSlotStyle), null, null, (c, o, n) => { });

        /// <summary>
        /// Default months panel: a UniformGrid aligned top-left, whose rows and columns Update sets
        /// from the available size.
        /// </summary>
        [C1.CodeGeneration.C1DependencyProperty]
        private ItemsPanelTemplate _monthsPanel = XamlReaderEx.Parse<ItemsPanelTemplate>(
    "<ItemsPanelTemplate xmlns=\"http://schemas.microsoft.com/winfx/2006/xaml/presentation\" xmlns:x=\"http://schemas.microsoft.com/winfx/2006/xaml\" >\r\n" +
    "    <UniformGrid  VerticalAlignment=\"Top\" HorizontalAlignment=\"Left\"/>\r\n" +
    "</ItemsPanelTemplate>");

        /// <summary>
        /// The registered default is the same UniformGrid template, so IsDefaultPanel stays true
        /// until a different panel is assigned.
        /// </summary>
        public static readonly DependencyProperty MonthsPanelProperty =
          C1.WPF.Core.DependencyPropertyEx.Register<C1MultiMonthCalendar, ItemsPanelTemplate>(nameof(MonthsPanel),
          XamlReaderEx.Parse<ItemsPanelTemplate>(
    "<ItemsPanelTemplate xmlns=\"http://schemas.microsoft.com/winfx/2006/xaml/presentation\" xmlns:x=\"http://schemas.microsoft.com/winfx/2006/xaml\" >\r\n" +
    "    <UniformGrid  VerticalAlignment=\"Top\" HorizontalAlignment=\"Left\"/>\r\n" +
    "</ItemsPanelTemplate>"),
         null, (c, o, n) => c.OnMonthsPanelChanged());

        /// <summary>
        /// True while SetDefaultPanel assigns MonthsPanel, so OnMonthsPanelChanged does not mark
        /// the reset value as a custom panel.
        /// </summary>
        private bool _resettingPanel;
        /// <summary>
        /// Starts true for the built-in UniformGrid. Update uses it to pick the branch that sizes
        /// that grid.
        /// </summary>
        private bool _isDefaultPanel = true;
        internal bool IsDefaultPanel
        {
            get { return _isDefaultPanel; }
        }

        /// <summary>
        /// Restores the built-in UniformGrid template, for use when MonthsPanel is set to null.
        /// </summary>
        private void SetDefaultPanel()
        {
            // The flag must be set before the assignment because the assignment re-enters
            // OnMonthsPanelChanged synchronously.
            _resettingPanel = true;
            MonthsPanel = XamlReaderEx.Parse<ItemsPanelTemplate>(
                "\r\n<ItemsPanelTemplate xmlns=\"http://schemas.microsoft.com/winfx/2006/xaml/presentation\" xmlns:x=\"http://schemas.microsoft.com/winfx/2006/xaml\" >\r\n" +
                "    <UniformGrid  VerticalAlignment=\"Top\" HorizontalAlignment=\"Left\"/>\r\n" +
                "</ItemsPanelTemplate>");

            // Set after the assignment so the re-entrant change callback cannot leave it false.
            _isDefaultPanel = true;
            _resettingPanel = false;
        }

        [C1.CodeGeneration.C1DependencyProperty(OnChangedCallback = "Update")]
        private double _monthWidth = 250;
        /// <summary>
        /// MonthWidth and MonthHeight size each month and, with ItemMargin, the slot that Update
        /// divides the available space by, so a change triggers Update.
        /// </summary>
        public static readonly DependencyProperty MonthWidthProperty =
            C1.WPF.Core.DependencyPropertyEx.Register<C1MultiMonthCalendar, double>(nameof(MonthWidth), 250d,
            null, (c, o, n) => c.Update());

        [C1.CodeGeneration.C1DependencyProperty(OnChangedCallback = "Update")]
        private double _monthHeight = 250;
        public static readonly DependencyProperty MonthHeightProperty =
         C1.WPF.Core.DependencyPropertyEx.Register<C1MultiMonthCalendar, double>(nameof(MonthHeight), 250d,
         null, (c, o, n) => c.Update());

        [C1.CodeGeneration.C1DependencyProperty(OnChangingCallback = "OnSelectedDatesChanging", OnChangingNeedsValues = true,
            OnChangedCallback = "OnSelectedDatesChanged", OnChangedNeedsValues = true)]
        private System.Collections.Generic.IEnumerable<DateTime> _selectedDates;
        /// <summary>
        /// Has both a changing callback, which swaps the observed DateList, and a changed callback,
        /// which syncs SelectedDate and raises SelectionChanged.
        /// </summary>
        public static readonly DependencyProperty SelectedDatesProperty =
            C1.WPF.Core.DependencyPropertyEx.Register<C1MultiMonthCalendar, System.Collections.Generic.IEnumerable<DateTime>>(nameof(SelectedDates),
            null, (c, o, n) => c.OnSelectedDatesChanging(o, n), (c, o, n) => c.OnSelectedDatesChanged(o, n));

        /// <summary>
        /// The DateList the control actually edits and observes. After Select, SelectedDates is
        /// assigned this same instance.
        /// </summary>
        private DateList ActualSelectedDates;
        /// <summary>
        /// Runs before SelectedDates changes. It detaches from the current list and adopts the new
        /// one.
        /// </summary>
        private void OnSelectedDatesChanging(System.Collections.Generic.IEnumerable<DateTime> oldValue, System.Collections.Generic.IEnumerable<DateTime> newValue)
        {
            if (ActualSelectedDates != null) ActualSelectedDates.CollectionChanged -= ActualSelectedDates_CollectionChanged;
            if (newValue != null)
            {
                // A DateList is used as is, so its own CollectionChanged notifications reach the
                // control. Any other sequence is copied into a new DateList, so later edits to
                // that original sequence are not seen.
                ActualSelectedDates = newValue as DateList;
                if (ActualSelectedDates == null)
                {
                    ActualSelectedDates = new DateList();
                    foreach (DateTime d in newValue)
                    {
                        ActualSelectedDates.Add(d);
                    }
                }
            }
            else
            {
                // Null becomes an empty list, which keeps ActualSelectedDates non-null for the
                // selection code.
                ActualSelectedDates = new DateList();
            }

            // Reattached after every swap, so exactly one list is observed at a time.
            ActualSelectedDates.CollectionChanged += ActualSelectedDates_CollectionChanged;
        }

        /// <summary>
        /// After SelectedDates changes, SelectedDate becomes the first date, or null when the list
        /// is empty. SelectionChanged is raised in either case.
        /// </summary>
        private void OnSelectedDatesChanged(System.Collections.Generic.IEnumerable<DateTime> oldValue, System.Collections.Generic.IEnumerable<DateTime> newValue)
        {
            // Skipped when the change came from SelectedDate itself, which already holds the right
            // value.
            if (!_changingSelection)
            {
                try
                {
                    _changingSelection = true;
                    SelectedDate = ActualSelectedDates.Count > 0 ? ActualSelectedDates[0] : (DateTime?)null;
                }
                finally
                {
                    _changingSelection = false;
                }
            }

            OnSelectionChanged(new CalendarSelectionChangedEventArgs(SelectedDates));
        }

        /// <summary>
        /// Reacts to edits of the shared list. Only Reset notifications are handled; every other
        /// action returns at once.
        /// </summary>
        private async void ActualSelectedDates_CollectionChanged(object? sender, NotifyCollectionChangedEventArgs e)
        {

            if (e.Action != NotifyCollectionChangedAction.Reset)
            {
                return;
            }

            // Edits made by UpdateActualSelectedDates skip this block. Only outside rewrites move
            // the view and rebuild the months.
            if (!_internalChanged)
            {
                if (ActualSelectedDates.Count > 0)
                {
                    DateTime d = ActualSelectedDates[0];
                    // If the earliest selected date lies before the first shown month, the display
                    // jumps back to it.
                    if (d < ActualDisplayDate)
                    {
                        DisplayDate = d;
                    }

                    d = ActualSelectedDates.Last();
                    if (_calendarItemsBase.Count > 0)
                    {
                        C1Calendar calendar = _calendarItemsBase.Last();
                        if (d > calendar.ActualDisplayDate)
                        {
                            // If the latest selected date lies beyond the last month's display
                            // date, DisplayDate moves forward by the month difference that
                            // DateTimeEx.GetMonthDiff computes between the two dates.
                            DisplayDate = ActualDisplayDate.AddMonths(DateTimeEx.GetMonthDiff(d, calendar.ActualDisplayDate));
                        }
                    }
                }

                RebuildSlots();
            }

            // Runs for both internal and outside edits, so every month always shows the current
            // selection.
            UpdateCalendarSelectedDates();

            try
            {
                _changingSelection = true;
                // An empty list makes SelectedDate null; the flag keeps this write from feeding
                // back into SelectedDates.
                SelectedDate = ActualSelectedDates.Count > 0 ? ActualSelectedDates[0] : (DateTime?)null;
                // Each month is awaited in turn so it can navigate to match the new selection. The
                // flag stays set until all of them have finished.
                foreach (C1Calendar calendar in _calendarItemsBase)
                {
                    await calendar.NavigateMonth();
                }
            }
            finally
            {
                _changingSelection = false;
            }
        }

        [C1.CodeGeneration.C1DependencyProperty(StyleTargetType = typeof(C1.WPF.Core.C1Button))]
        private Style _prevButtonStyle;
        /// <summary>
        /// PrevButtonStyle and NextButtonStyle are applied only to months created by RebuildSlots.
        /// </summary>
        public static readonly DependencyProperty PrevButtonStyleProperty =
            C1.WPF.Core.DependencyPropertyEx.Register<C1MultiMonthCalendar, Style>(nameof(PrevButtonStyle),
            null, null, (c, o, n) => { });

        [C1.CodeGeneration.C1DependencyProperty(StyleTargetType = typeof(C1.WPF.Core.C1Button))]
        private Style _nextButtonStyle;
        public static readonly DependencyProperty NextButtonStyleProperty =
            C1.WPF.Core.DependencyPropertyEx.Register<C1MultiMonthCalendar, Style>(nameof(NextButtonStyle),
            null, null, (c, o, n) => { });

        [C1.CodeGeneration.C1DependencyProperty]
        private Brush _dayBackground;
        /// <summary>
        /// The day, selection, today and disabled brushes below are copied to months only in
        /// RebuildSlots; their empty callbacks leave existing months as they are.
        /// </summary>
        public static readonly DependencyProperty DayBackgroundProperty =
            C1.WPF.Core.DependencyPropertyEx.Register<C1MultiMonthCalendar, Brush>(nameof(DayBackground),
            null, null, (c, o, n) => { });

        [C1.CodeGeneration.C1DependencyProperty]
        private Brush _dayForeground;
        public static readonly DependencyProperty DayForegroundProperty =
            C1.WPF.Core.DependencyPropertyEx.Register<C1MultiMonthCalendar, Brush>(nameof(DayForeground),
            null, null, (c, o, n) => { });

        [C1.CodeGeneration.C1DependencyProperty]
        private Brush _dayBorderBrush;
        public static readonly DependencyProperty DayBorderBrushProperty =
            C1.WPF.Core.DependencyPropertyEx.Register<C1MultiMonthCalendar, Brush>(nameof(DayBorderBrush),
            null, null, (c, o, n) => { });

        [C1.CodeGeneration.C1DependencyProperty]
        private Thickness _dayBorderThickness;
        public static readonly DependencyProperty DayBorderThicknessProperty =
            C1.WPF.Core.DependencyPropertyEx.Register<C1MultiMonthCalendar, Thickness>(nameof(DayBorderThickness),
            default(Thickness), null, (c, o, n) => { });

        [C1.CodeGeneration.C1DependencyProperty]
        private Brush _selectionBackground;
        public static readonly DependencyProperty SelectionBackgroundProperty =
            C1.WPF.Core.DependencyPropertyEx.Register<C1MultiMonthCalendar, Brush>(nameof(SelectionBackground),
            null, null, (c, o, n) => { });

        [C1.CodeGeneration.C1DependencyProperty]
        private Brush _selectionForeground;
        public static readonly DependencyProperty SelectionForegroundProperty =
            C1.WPF.Core.DependencyPropertyEx.Register<C1MultiMonthCalendar, Brush>(nameof(SelectionForeground),
            null, null, (c, o, n) => { });

        [C1.CodeGeneration.C1DependencyProperty]
        private Brush _todayBrush;
        public static readonly DependencyProperty TodayBrushProperty =
            C1.WPF.Core.DependencyPropertyEx.Register<C1MultiMonthCalendar, Brush>(nameof(TodayBrush),
            null, null, (c, o, n) => { });

        [C1.CodeGeneration.C1DependencyProperty]
        private Style _adjacentDayStyle;
        public static readonly DependencyProperty AdjacentDayStyleProperty =
            C1.WPF.Core.DependencyPropertyEx.Register<C1MultiMonthCalendar, Style>(nameof(AdjacentDayStyle),
            null, null, (c, o, n) => { });

        [C1.CodeGeneration.C1DependencyProperty]
        private Brush _disabledForeground;
        public static readonly DependencyProperty DisabledForegroundProperty =
            C1.WPF.Core.DependencyPropertyEx.Register<C1MultiMonthCalendar, Brush>(nameof(DisabledForeground),
            null, null, (c, o, n) => { });

        [C1.CodeGeneration.C1DependencyProperty]
        private FontFamily _monthHeaderFontFamily;
        /// <summary>
        /// The month header font and colour properties below each push their new value to every
        /// existing month and are also copied in RebuildSlots.
        /// </summary>
        public static readonly DependencyProperty MonthHeaderFontFamilyProperty =
            C1.WPF.Core.DependencyPropertyEx.Register<C1MultiMonthCalendar, FontFamily>(
                nameof(MonthHeaderFontFamily), null, null, (c, o, n) => c.OnMonthHeaderFontFamilyChanged());

        [C1.CodeGeneration.C1DependencyProperty]
        private double _monthHeaderFontSize = 0;
        public static readonly DependencyProperty MonthHeaderFontSizeProperty =
            C1.WPF.Core.DependencyPropertyEx.Register<C1MultiMonthCalendar, double>(nameof(MonthHeaderFontSize),
            0, null, (c, o, n) => c.OnMonthHeaderFontSizeChanged());

        [C1.CodeGeneration.C1DependencyProperty]
        private FontWeight _monthHeaderFontWeight;
        public static readonly DependencyProperty MonthHeaderFontWeightProperty =
            C1.WPF.Core.DependencyPropertyEx.Register<C1MultiMonthCalendar, FontWeight>(nameof(MonthHeaderFontWeight),
            default(FontWeight), null, (c, o, n) => c.OnMonthHeaderFontWeightChanged());

        [C1.CodeGeneration.C1DependencyProperty]
        private Brush _monthHeaderBackground;
        public static readonly DependencyProperty MonthHeaderBackgroundProperty =
            C1.WPF.Core.DependencyPropertyEx.Register<C1MultiMonthCalendar, Brush>(nameof(MonthHeaderBackground),
            null, null, (c, o, n) => c.OnMonthHeaderBackgroundChanged());

        [C1.CodeGeneration.C1DependencyProperty]
        private Brush _monthHeaderForeground;
        public static readonly DependencyProperty MonthHeaderForegroundProperty =
            C1.WPF.Core.DependencyPropertyEx.Register<C1MultiMonthCalendar, Brush>(nameof(MonthHeaderForeground),
            null, null, (c, o, n) => c.OnMonthHeaderForegroundChanged());

        [C1.CodeGeneration.C1DependencyProperty(OnChangedCallback = "Refresh")]
        private Brush _mouseOverBrush;
        /// <summary>
        /// MouseOverBrush and MouseOverMode are copied in RebuildSlots, and a change refreshes
        /// every month.
        /// </summary>
        public static readonly DependencyProperty MouseOverBrushProperty =
            C1.WPF.Core.DependencyPropertyEx.Register<C1MultiMonthCalendar, Brush>(nameof(MouseOverBrush),
            null, null, (c, o, n) => c.Refresh());

        [C1.CodeGeneration.C1DependencyProperty(OnChangedCallback = "Refresh")]
        private CalendarMouseOverMode _mouseOverMode;
        public static readonly DependencyProperty MouseOverModeProperty =
            C1.WPF.Core.DependencyPropertyEx.Register<C1MultiMonthCalendar, CalendarMouseOverMode>(nameof(MouseOverMode),
            CalendarMouseOverMode.None, null, (c, o, n) => c.Refresh());


        [C1.CodeGeneration.C1DependencyProperty(OnChangedCallback = "OnBoldedDatesChanged", OnChangedNeedsValues = true)]
        private IEnumerable<DateTime> _boldedDates = new DateList();
        /// <summary>
        /// The registered default DateList is shared through metadata. InitializeModel therefore
        /// assigns each control its own DateList.
        /// </summary>
        public static readonly DependencyProperty BoldedDatesProperty =
            C1.WPF.Core.DependencyPropertyEx.Register<C1MultiMonthCalendar, System.Collections.Generic.IEnumerable<DateTime>>(
                nameof(BoldedDates), new DateList(), null,
              (c, o, n) => c.OnBoldedDatesChanged(o, n));

        [C1.CodeGeneration.C1DependencyProperty]
        private int _maxSelectionCount = -1;
        /// <summary>
        /// -1 means no limit. Select stops adding dates once the list reaches this count, and
        /// OnMaxSelectionCountChanged trims an existing selection.
        /// </summary>
        public static readonly DependencyProperty MaxSelectionCountProperty =
            C1.WPF.Core.DependencyPropertyEx.Register<C1MultiMonthCalendar, int>(nameof(MaxSelectionCount), -1,
            null, (c, o, n) => c.OnMaxSelectionCountChanged());

        [C1.CodeGeneration.C1DependencyProperty]
        private System.Windows.Controls.SelectionMode _selectionMode = System.Windows.Controls.SelectionMode.Extended;
        /// <summary>
        /// Extended by default. Select reads this value together with the Ctrl and Shift state to
        /// choose single, toggle or range selection.
        /// </summary>
        public static readonly DependencyProperty SelectionModeProperty =
            C1.WPF.Core.DependencyPropertyEx.Register<C1MultiMonthCalendar, System.Windows.Controls.SelectionMode>(nameof(SelectionMode),
            System.Windows.Controls.SelectionMode.Extended, null, (c, o, n) => c.OnSelectionModeChanged());

        /// <summary>
        /// Occurs before the selection changes.
        /// </summary>
        public event EventHandler<CalendarSelectionChangingEventArgs>? SelectionChanging;

        /// <summary>
        /// Occurs when the selection changes.
        /// </summary>
        public event EventHandler<CalendarSelectionChangedEventArgs>? SelectionChanged;

        /// <summary>
        /// Date of the previous range step. Select compares it with the range ends to decide which
        /// end a Shift-click moves and whether the range is built in reverse.
        /// </summary>
        private DateTime? _oldSelectedDate;

        /// <summary>
        /// Handles the <see cref="SelectionChanging" /> event by raising it.
        /// </summary>
        /// <param name="e">A <see cref="CalendarSelectionChangingEventArgs" /> that contains the event data.</param>
        protected internal virtual void OnSelectionChanging(CalendarSelectionChangingEventArgs e)
        {
            SelectionChanging?.Invoke(this, e);
        }

        /// <summary>
        /// Handles the <see cref="SelectionChanged" /> event by raising it.
        /// </summary>
        /// <param name="e">A <see cref="CalendarSelectionChangedEventArgs" /> that contains the event data.</param>
        protected internal virtual void OnSelectionChanged(CalendarSelectionChangedEventArgs e)
        {
            SelectionChanged?.Invoke(this, e);
        }

        /// <summary>
        /// Occurs when the <see cref="C1Calendar.CalendarHelper"/> property changes.
        /// </summary>
        event EventHandler? ICalendarHelperOwner.CalendarHelperChanged
        {
            // The explicit interface event forwards to the private CalendarHelperChanged event,
            // which OnCalendarHelperChanged raises after a new helper is set.
            add { CalendarHelperChanged += value; }
            remove { CalendarHelperChanged -= value; }
        }

        private event EventHandler? CalendarHelperChanged;

        #endregion

        /// <summary>
        /// Last date reached by tap, drag or arrow key. Arrow keys step from it, and drag ignores
        /// moves that stay on it.
        /// </summary>
        private DateTime? _anchorDate = null;
        /// <summary>
        /// Day slot from the most recent tap. OnManipulationCompleted uses it for adjacent-day
        /// clicks, and OnDragCompleted clears it.
        /// </summary>
        private CalendarDaySlotInfo? _selectedDaySlot;
        /// <summary>
        /// Null until the first Grid or UniformGrid pass of Update. It records whether that panel
        /// had no rows and columns of its own, and later passes reuse the recorded answer.
        /// </summary>
        private Nullable<bool> _emptyGrid = null;
        /// <summary>
        /// Guards Update against re-entry, including the Update call at the end of RebuildSlots.
        /// </summary>
        private bool _updating = false;
        private C1.WPF.Core.C1TapHelper? _tapHelper;
        private C1.WPF.Core.C1DragHelper? _dragHelper;
        /// <summary>
        /// Mutable list of month calendars. _calendarItems is its read-only view, exposed as
        /// CalendarItems.
        /// </summary>
        private DeferrableObservableCollection<C1Calendar> _calendarItemsBase;
        private ReadOnlyObservableCollection<C1Calendar>? _calendarItems;
        private bool _changingTheme = false;
        /// <summary>
        /// Assigned from outside this class. Until it is set, IsInitializedInternal is false and
        /// RebuildSlots and Update do nothing.
        /// </summary>
        internal C1CalendarPresenter? _presenter;
        /// <summary>
        /// Set while one of SelectedDate and SelectedDates is being written from the other, so the
        /// reverse change callback does not write back.
        /// </summary>
        private bool _changingSelection;
        private bool _mouseDownClearCalendars = false;
        /// <summary>
        /// Set while UpdateActualSelectedDates refills the list, so the collection handler treats
        /// the edit as internal.
        /// </summary>
        private bool _internalChanged = false;

        #region Theme

        /// <summary>
        /// Returns the default calendar theme whatever theme is requested.
        /// </summary>
        private static ResourceDictionary GetTheme(ControlTheme requested)
        {
            return C1CalendarResources.DefaultTheme;
        }

        /// <summary>
        /// When the theme dictionary comes from this assembly's Themes folder, derives a
        /// ControlTheme name from its path and syncs RequestedTheme to it.
        /// </summary>
        private void OnThemeChanged()
        {
            if (ThemeResource is not null)
            {
                var source = ThemeResource.Source?.OriginalString;
                if (source != null && source.Contains("/C1.WPF.Calendar;component/Themes"))
                {
                    // Keeps the text after "/Themes/" and cuts it at ".xaml", then removes
                    // slashes. For example, a source ending "Themes/A/B.xaml" yields "AB", which
                    // is parsed as a ControlTheme name.
                    source = source.Substring(source.IndexOf("/C1.WPF.Calendar;component/Themes/") + "/C1.WPF.Calendar;component/Themes/".Length);
                    source = source.Substring(0, source.IndexOf(".xaml"));
                    source = source.Replace("/", "");
                    // RequestedTheme is set only when the name parses and differs from the current
                    // value; otherwise the request is left as is.
                    if (Enum.TryParse(source, out ControlTheme theme) && theme != this.RequestedTheme)
                    {
                        SetValue(RequestedThemeProperty, theme);
                    }
                }
            }

            InvalidateTheme();
        }

        /// <summary>
        /// Makes WPF re-evaluate ThemeResource from its current value sources.
        /// </summary>
        protected void InvalidateTheme()
        {
            InvalidateProperty(ThemeResourceProperty);
        }

        #endregion


        /// <summary>
        /// Only a null helper is re-evaluated; a helper that is already set is left alone.
        /// </summary>
        protected void InvalidateCalendarHelper()
        {
            if (CalendarHelper == null)
            {
                InvalidateProperty(CalendarHelperProperty);
            }
        }

        /// <summary>
        /// Invoked by DP event
        /// </summary>
        private void OnMonthCountChanging(int oldValue, int newValue)
        {
            // Month counts below 1 are rejected before they are stored. For example, setting 0
            // throws ArgumentException and MonthCount stays unchanged.
            if (newValue < 1)
            {
                throw new ArgumentException("Invalid MonthCount value.");
            }
        }

        /// <summary>
        /// Moves the change subscription from the old bolded-dates collection to the new one, then
        /// pushes the dates to every month.
        /// </summary>
        private void OnBoldedDatesChanged(System.Collections.Generic.IEnumerable<DateTime>? oldValue, System.Collections.Generic.IEnumerable<DateTime>? newValue)
        {
            if (oldValue is INotifyCollectionChanged oldINotify)
            {
                oldINotify.CollectionChanged -= BoldedDates_CollectionChanged;
            }

            if (newValue is INotifyCollectionChanged newINotify)
            {
                newINotify.CollectionChanged += BoldedDates_CollectionChanged;
            }
            else if (newValue == null)
            {
                // Null is replaced with an empty DateList. That assignment re-enters this callback
                // with the new list, which is subscribed there.
                BoldedDates = new DateList();
            }

            UpdateCalendarBoldedDates();
        }

        /// <summary>
        /// Any edit to an observable bolded list is pushed again to every month.
        /// </summary>
        private void BoldedDates_CollectionChanged(object? sender, NotifyCollectionChangedEventArgs e)
        {
            UpdateCalendarBoldedDates();
        }

        /// <summary>
        /// Gives every month the same BoldedDates instance rather than a per-month subset.
        /// </summary>
        private void UpdateCalendarBoldedDates()
        {
            foreach (C1Calendar calendarItem in CalendarItems)
            {
                calendarItem.BoldedDates = BoldedDates;
            }
        }

        /// <summary>
        /// MonthHeaderFontSize defaults to 0, so the control's FontSize is used until a positive
        /// size is set.
        /// </summary>
        private double ActualHeaderFontSize
        {
            get { return MonthHeaderFontSize > 0 ? MonthHeaderFontSize : FontSize; }
        }

        #region Tapped Selection

        /// <summary>
        /// Finds the slot under the input point through its presenter, or null when no slot is hit.
        /// </summary>
        private CalendarSlotInfo? GetSlotFromPoint(C1.WPF.Core.C1InputEventArgs e)
        {
            CalendarSlotPresenter slotPresenter = e.HitTest<CalendarSlotPresenter>();

            return slotPresenter?.Slot;
        }

        /// <summary>
        /// Tap handler. For a day slot it updates the selection; then it lets the month under the
        /// pointer change its view mode and realigns the other months when a month cell was picked.
        /// </summary>
        private async void OnManipulationStarted(object sender, C1.WPF.Core.C1InputEventArgs e)
        {
            CalendarSlotInfo? slot = GetSlotFromPoint(e);

            // Null or disabled slots, such as dates outside MinDate and MaxDate, end the tap
            // without any change.
            if (slot == null || !slot.IsEnabled)
                return;

            if (slot is CalendarDaySlotInfo daySlot)
            {
                // Adjacent days of neighbouring months are ignored unless ShowAdjacentDay is on.
                if (daySlot.IsAdjacent && !ShowAdjacentDay)
                {
                    return;
                }

                if (this.SelectionMode == SelectionMode.Single)
                {
                    // In Single mode, tapping the date that is already selected does nothing.
                    if (daySlot.Date.Equals(SelectedDate))
                        return;
                }

                if (this.SelectionMode == SelectionMode.Extended)
                {
                    // In Extended mode, tapping the only selected date without Ctrl does nothing,
                    // so the selection is not rebuilt to the same value.
                    if (daySlot.Date.Equals(this.SelectedDate) && !e.IsCtrlPressed && this.SelectedDates != null && this.SelectedDates.Count() == 1)
                    {
                        return;
                    }
                }

                // isTapped is true, so in Multiple mode a plain tap toggles the date just as a
                // Ctrl-tap would.
                Select(daySlot.Date, e.IsCtrlPressed, e.IsShiftPressed, true);

                // An adjacent day belongs to another month, so every month's subset is pushed
                // again to show it there as well.
                if (daySlot.IsAdjacent && ShowAdjacentDay)
                {
                    UpdateCalendarSelectedDates();
                }

                // The tapped day becomes the anchor for drag and keyboard stepping.
                _anchorDate = daySlot.Date;
                _selectedDaySlot = daySlot;
            }

            C1Calendar? c1Calendar = e.HitTest<C1Calendar>();

            if (c1Calendar != null)
            {
                c1Calendar.Focus();
                // The hit month handles its own view change first. If a month cell was picked in a
                // year view, the other months are then laid out as consecutive months around it.
                await c1Calendar.UpdateViewMode(slot);
                if (slot is CalendarMonthSlotInfo)
                {
                    await UpdateViewMode(c1Calendar, c1Calendar.ActualDisplayDate, true);
                }
            }
        }

        /// <summary>
        /// At the end of a tap on an adjacent day, every month receives ClickOnAdjacent with that
        /// date.
        /// </summary>
        private void OnManipulationCompleted(object sender, C1.WPF.Core.C1InputEventArgs e)
        {
            if (_selectedDaySlot != null && _selectedDaySlot.IsAdjacent && ShowAdjacentDay)
            {
                foreach (C1Calendar calendar in _calendarItemsBase)
                {
                    calendar.ClickOnAdjacent(_selectedDaySlot.Date);
                }
            }
        }

        /// <summary>
        /// Gives month i the date newSelectedDate shifted by (i - index) months, where index is the
        /// position of calendar, and switches it to month view. For example, with three months and
        /// the middle one set to June, month 0 gets May and month 2 gets July. Month 0 also sets
        /// DisplayDate. With skipCurrent, calendar itself is left as it is.
        /// </summary>
        internal async Task UpdateViewMode(C1Calendar calendar, DateTime newSelectedDate, bool skipCurrent = true)
        {
            int index = _calendarItemsBase.IndexOf(calendar);

            for (int i = 0; i < _calendarItemsBase.Count; i++)
            {
                if (!(i == index && skipCurrent))
                {
                    var tempSelectedDate = newSelectedDate.AddMonths(i - index);
                    if (i == 0)
                    {
                        this.DisplayDate = tempSelectedDate;
                    }
                    await _calendarItemsBase[i].ChangeViewModeAsync(CalendarViewMode.Month, tempSelectedDate);
                }
            }
        }

        #endregion

        #region DragSelection

        /// <summary>
        /// Drag handler: extends or toggles the selection as the pointer crosses day slots.
        /// </summary>
        private void OnDragDelta(object sender, C1.WPF.Core.C1DragDeltaEventArgs e)
        {
            CalendarSlotInfo? slot = GetSlotFromPoint(e);

            if (slot == null || !slot.IsEnabled)
                return;

            if (slot is CalendarDaySlotInfo daySlot)
            {
                if (daySlot.IsAdjacent && !ShowAdjacentDay)
                {
                    return;
                }

                DateTime date = daySlot.Date;
                if (this.SelectionMode == SelectionMode.Single && date.Equals(this.SelectedDate))
                    return;

                // Same no-op rule as a tap: in Extended mode, re-entering the only selected date
                // without Ctrl changes nothing.
                if (this.SelectionMode == SelectionMode.Extended && date.Equals(this.SelectedDate) && !e.IsCtrlPressed && this.SelectedDates != null && this.SelectedDates.Count() == 1)
                {
                    return;
                }

                // While a selection exists, staying on the anchor date returns in both branches,
                // so a move within the same day is not processed again.
                if (SelectedDates != null && SelectedDates.Count() > 0)
                {
                    if (SelectedDates.Contains(date) && date.Equals(_anchorDate))
                    {
                        return;
                    }
                    else if (!SelectedDates.Contains(date) && date.Equals(_anchorDate))
                    {
                        return;
                    }
                }

                if (this.SelectionMode == SelectionMode.Single)
                {
                    Select(date, e.IsCtrlPressed, e.IsShiftPressed, false);
                }
                else if (this.SelectionMode == SelectionMode.Extended)
                {
                    // Extended mode forces Shift, so dragging grows a range from the existing
                    // selection to the current day.
                    Select(date, e.IsCtrlPressed, true, false);
                }
                else if (this.SelectionMode == SelectionMode.Multiple)
                {
                    // Multiple mode forces Ctrl, so each newly crossed day is toggled.
                    Select(date, true, e.IsShiftPressed, false);
                }

                // Moving the anchor means each day is handled once as the pointer passes over it.
                _anchorDate = date;

                e.Handled = true;
            }
        }

        private void OnDragCompleted(object sender, C1.WPF.Core.C1DragCompletedEventArgs e)
        {
            // Clearing the tapped slot here keeps OnManipulationCompleted from sending an
            // adjacent-day click after a drag.
            _selectedDaySlot = null;
        }

        #endregion

        #region SelectedDates
        /// <summary>
        /// Builds the next selection from SelectionMode and the modifiers, lets SelectionChanging
        /// handlers edit it, then stores it and updates every month.
        /// </summary>
        internal void Select(DateTime date, bool isCtrlPressed = false, bool isShiftPressed = false, bool isTapped = false)
        {
            // Multiple mode toggles on Ctrl or a tap, and Extended mode toggles on Ctrl. Shift
            // outside Single mode selects a range. Everything else, and Single mode always,
            // replaces the selection.
            bool isMultiple = this.SelectionMode == SelectionMode.Multiple && (isCtrlPressed || isTapped)
                || ((this.SelectionMode == SelectionMode.Extended) && isCtrlPressed);
            bool isExtended = this.SelectionMode != SelectionMode.Single && isShiftPressed;
            bool isSingle = this.SelectionMode == SelectionMode.Single || (!isMultiple && !isExtended);

            List<DateTime> newSelectedDates = new List<DateTime>();
            // Single and range selection start from an empty list; toggling starts from a copy of
            // the current dates.
            if (isSingle | isExtended)
            {
                newSelectedDates = new List<DateTime>();
            }
            else
            {
                if (SelectedDates == null) SelectedDates = new List<DateTime>();
                newSelectedDates = new List<DateTime>(SelectedDates);
            }

            if (isExtended)
            {
                // The range ends come from the current selection, or from SelectedDate or the
                // clicked date when nothing is selected.
                DateTime firstDate = (SelectedDates == null || !SelectedDates.Any()) ? (SelectedDate ?? date) : ActualSelectedDates.First();
                DateTime lastDate = (SelectedDates == null || !SelectedDates.Any()) ? (SelectedDate ?? date) : ActualSelectedDates.Last();

                if (!_oldSelectedDate.HasValue)
                {
                    _oldSelectedDate = firstDate;
                }

                bool reversed = false;
                // If the click lies before the range and the previous step was after its start,
                // the range is rebuilt downward from the old start. For example, with 10 to 12
                // selected and the previous step on the 12th, a Shift-click on the 7th gives
                // lastDate 10, reversed, and adds 10, 9, 8, 7.
                if (date < firstDate)
                {
                    if (_oldSelectedDate > firstDate)
                    {
                        lastDate = firstDate;
                        reversed = true;
                    }

                    firstDate = date;
                }
                else if (date > lastDate)
                {
                    lastDate = date;
                }
                else
                {
                    // For a click inside the range, a date after the previous step becomes the new
                    // start; otherwise a date before the end becomes the new end. For example,
                    // with 5 to 10 selected and the previous step on the 5th, clicking the 8th
                    // leaves 8 to 10.
                    if (date > _oldSelectedDate)
                    {
                        firstDate = date;
                    }
                    else if (date < lastDate)
                    {
                        lastDate = date;
                    }
                }

                _oldSelectedDate = date;

                // Inclusive day count. In the 5-to-8 example it is 4, and with MaxSelectionCount 2
                // the loop stops after the 5th and 6th.
                int range = (lastDate - firstDate).Days + 1;
                int maxRange = MaxSelectionCount == -1 ? int.MaxValue : MaxSelectionCount;

                for (int i = 0; i < range; i++)
                {
                    if (i == maxRange)
                    {
                        break;
                    }
                    if (reversed)
                    {
                        newSelectedDates.Add(lastDate.AddDays(-i));
                    }
                    else
                    {
                        newSelectedDates.Add(firstDate.AddDays(i));
                    }
                }
            }
            else
            {
                // Toggle, and the one-date case: a date already present is removed, otherwise it
                // is added while the limit allows. With MaxSelectionCount 0 nothing is added, so
                // the list stays empty and the selection below is cleared.
                if (newSelectedDates.Contains(date))
                {
                    newSelectedDates.Remove(date);
                }
                else
                {
                    if (newSelectedDates.Count < MaxSelectionCount || MaxSelectionCount == -1)
                        newSelectedDates.Add(date);
                }
            }

            // Handlers receive the proposed list and may replace or edit args.SelectedDates. Only
            // the list they leave behind is used below.
            CalendarSelectionChangingEventArgs selectionChanging = new CalendarSelectionChangingEventArgs(newSelectedDates);

            OnSelectionChanging(selectionChanging);

            try
            {

                _changingSelection = true;

                //selection was set by user
                if (selectionChanging.SelectedDates == null || selectionChanging.SelectedDates.Count == 0)
                {
                    SelectedDate = null;
                    UpdateActualSelectedDates(new List<DateTime>());
                }
                else if (isSingle)
                {
                    DateTime tempDate = selectionChanging.SelectedDates[0];

                    // Single selection: if the first proposed date is already SelectedDate, the
                    // proposed list is kept as it is. Otherwise SelectedDate moves to that date
                    // and the list is cut down to it alone.
                    if (tempDate.Equals(SelectedDate))
                    {
                        UpdateActualSelectedDates(selectionChanging.SelectedDates);
                    }
                    else
                    {
                        SelectedDate = selectionChanging.SelectedDates[0];
                        UpdateActualSelectedDates(new List<DateTime>() { (DateTime)SelectedDate });
                    }
                }
                else if (isMultiple | isExtended)
                {
                    UpdateActualSelectedDates(selectionChanging.SelectedDates);
                }

                // SelectedDates then refers to the shared DateList itself, so both hold the same
                // dates.
                SelectedDates = ActualSelectedDates;

                UpdateCalendarSelectedDates();

                OnSelectionChanged(new CalendarSelectionChangedEventArgs(SelectedDates));
            }
            finally
            {
                _changingSelection = false;
            }
        }

        /// <summary>
        /// Refills the shared list from newValue with the time part removed, and marks the edit as
        /// internal. Nothing happens when either list is null.
        /// </summary>
        private void UpdateActualSelectedDates(System.Collections.Generic.IEnumerable<DateTime> newValue)
        {
            if (ActualSelectedDates != null && newValue != null)
            {
                try
                {
                    _internalChanged = true;

                    // Batches the clear and the adds into one update unless a batch is already
                    // open.
                    if (!ActualSelectedDates.InUpdate)
                    {
                        ActualSelectedDates.BeginUpdate();
                    }

                    ActualSelectedDates.Clear();

                    foreach (DateTime d in newValue.Select(s => s.Date))
                    {
                        ActualSelectedDates.Add(d);
                    }

                    if (ActualSelectedDates.InUpdate)
                    {
                        ActualSelectedDates.EndUpdate();
                    }
                }
                finally
                {
                    _internalChanged = false;
                }
            }
        }

        /// <summary>
        /// Gives each month only the selected dates it can show. The first month, when it shows
        /// previous-month days, also gets dates from the month before. Otherwise the last month,
        /// when it shows next-month days, also gets dates from the month after. Every other month
        /// gets its own month only. The filters compare Month values only.
        /// </summary>
        internal void UpdateCalendarSelectedDates()
        {
            foreach (MMCalendarItem item in this.CalendarItems)
            {
                if (item.ShowAdjacentPreviousMonth)
                {
                    item.UpdateSelectedDates(SelectedDates.Where(x => (x.Month != item.DisplayDate.Month) ? (x.Month == item.DisplayDate.AddMonths(-1).Month) : true));
                }
                else if (item.ShowAdjacentNextMonth)
                {
                    item.UpdateSelectedDates(SelectedDates.Where(x => (x.Month != item.DisplayDate.Month) ? (x.Month == item.DisplayDate.AddMonths(1).Month) : true));
                }
                else
                {
                    item.UpdateSelectedDates(SelectedDates.Where(x => x.Month == item.DisplayDate.Month));
                }
            }
        }

        /// <summary>
        /// A direct SelectedDate change replaces SelectedDates with that one date, or with an empty
        /// DateList for null, unless the change came from the selection code.
        /// </summary>
        private void OnSelectedDateChanged(DateTime? oldValue, DateTime? newValue)
        {
            if (!_changingSelection)
            {
                try
                {
                    _changingSelection = true;
                    if (newValue == null)
                    {
                        SelectedDates = new DateList();
                    }
                    else
                    {
                        SelectedDates = new List<DateTime>() { newValue.Value };
                    }
                }
                finally
                {
                    _changingSelection = false;
                }
            }
        }
        #endregion

        /// <summary>
        /// Invoked by LayoutUpdated event
        /// </summary>
        private void OnLayoutUpdated(object? sender, EventArgs e)
        {
            // Runs on every layout pass of this element. Once initialized, it asks the
            // CalendarHelper to re-evaluate culture-dependent data.
            if (IsInitializedInternal && CalendarHelper != null)
            {
                CalendarHelper.InvalidateCulture(this);
            }
        }

        internal bool IsInitializedInternal
        {
            // Derived from _presenter. The setter ignores its value, so the assignment in
            // InitializeModel leaves this false.
            get { return _presenter != null; }
            set
            {
                ;
            }
        }

        protected void OnLoaded(object sender, RoutedEventArgs e)
        {
            // On load, the helper and theme properties are re-evaluated before a parent theme is
            // considered.
            InvalidateCalendarHelper();
            InvalidateTheme();

            // use parent theme if available
            if (this.ReadLocalValue(ThemeResourceProperty) == DependencyProperty.UnsetValue)
            {
                var resources = VTreeHelper.GetParentOfType(this, typeof(IThemeProvider)) as IThemeProvider;
                if (resources != null)
                    SetValue(ThemeResourceProperty, resources.ThemeResources);
            }
        }

        /// <summary>
        /// True while the first month can step back without passing MinDate, compared at the scale
        /// of its view: month, year or decade. For example, in month view showing March with
        /// MinDate on February 10, March 1 is later than February 1, so it is true.
        /// </summary>
        internal bool CanGoBack
        {
            get
            {
                DateTime min = this.ActualMinDate;

                var c = this._calendarItemsBase[0];
                if (c.ViewMode == CalendarViewMode.Month)
                {
                    return c.ActualDisplayDate.GetFirstDayOfMonth() > min.GetFirstDayOfMonth();
                }
                else if (c.ViewMode == CalendarViewMode.Year)
                {
                    return c.ActualDisplayDate.GetFirstDayOfYear() > min.GetFirstDayOfYear();
                }
                else
                {
                    return c.ActualDisplayDate.GetFirstDayOfDecade() > min.GetFirstDayOfDecade();
                }
            }
        }

        /// <summary>
        /// Steps every month back one unit of its view and syncs DisplayDate to the first month.
        /// </summary>
        internal void GoBack()
        {
            if (_calendarItemsBase.Count == 0)
            {
                return;
            }

            if (!CanGoBack)
                return;


            foreach (C1Calendar item in _calendarItemsBase)
            {
                item.GoBack();
            }

            this.DisplayDate = _calendarItemsBase[0].ActualDisplayDate;
            this.UpdateCalendarSelectedDates();
        }

        /// <summary>
        /// True while the last month can step forward without passing MaxDate: the next month, year
        /// or decade must start no later than the one containing MaxDate. No months means false.
        /// </summary>
        internal bool CanGoForward
        {
            get
            {
                if (_calendarItemsBase.Count == 0)
                {
                    return false;
                }

                DateTime max = this.ActualMaxDate;

                var c = this._calendarItemsBase.Last();
                if (c.ViewMode == CalendarViewMode.Month)
                {
                    return c.ActualDisplayDate.GetFirstDayOfMonth().AddMonths(1) <= max.GetFirstDayOfMonth();
                }
                else if (c.ViewMode == CalendarViewMode.Year)
                {
                    return c.ActualDisplayDate.GetFirstDayOfYear().AddYears(1) <= max.GetFirstDayOfYear();
                }
                else
                {
                    return c.ActualDisplayDate.GetFirstDayOfDecade().AddYears(10) <= max.GetFirstDayOfDecade();
                }
            }
        }

        /// <summary>
        /// Steps every month forward and syncs DisplayDate and the per-month selections, like
        /// GoBack.
        /// </summary>
        internal void GoForward()
        {
            if (_calendarItemsBase.Count == 0)
            {

                return;
            }

            if (!CanGoForward)
                return;


            foreach (C1Calendar item in _calendarItemsBase)
            {
                item.GoForward();
            }

            this.DisplayDate = _calendarItemsBase[0].ActualDisplayDate;
            this.UpdateCalendarSelectedDates();
        }

        internal ReadOnlyObservableCollection<C1Calendar> CalendarItems
        {
            get { return _calendarItems; }
        }

        /// <summary>
        /// Discards all months and creates new ones for consecutive months starting at
        /// ActualDisplayDate, then reapplies adjacent-day flags, selection and bolded dates, and
        /// calls Update.
        /// </summary>
        internal void RebuildSlots()
        {
            if (!IsInitializedInternal)
                return;

            int internalMonthCount = InternalMonthCount;
            // MonthCount is at least 1, so this is the smaller of MonthCount and the fitted count,
            // with a floor of one. For example, MonthCount 4 with room for 6 builds 4 months, and
            // before any measure (fitted count 0) builds 1.
            int monthCount = MonthCount > 0 ? Math.Min(MonthCount, internalMonthCount) : internalMonthCount;
            monthCount = Math.Max(monthCount, 1);

            // Each month is disposed before it is removed; iterating from the end keeps the
            // indexes valid.
            for (int i = _calendarItemsBase.Count - 1; i > -1; i--)
            {
                C1Calendar item = _calendarItemsBase[i];
                item.Dispose();
                _calendarItemsBase.Remove(item);
            }

            // Starts at the clamped display date, so the first month always lies within MinDate
            // and MaxDate.
            DateTime date = this.ActualDisplayDate;

            for (int i = 0; i < monthCount; i++)
            {
                // Navigation buttons and adjacent-month days start off on every month. The Update
                // and UpdateItemsAdjacentDay passes below turn on only the ones needed.
                MMCalendarItem calendarItem = new MMCalendarItem()
                {
                    DisplayDate = date,
                    EnableDragTap = false,
                    MultiMonthCalendar = this,
                    Width = this.MonthWidth,
                    Height = this.MonthHeight,
                    Margin = this.ItemMargin,
                    ShowAdjacentDay = ShowAdjacentDay,

                    TodayBackground = this.TodayBrush,
                    SelectionMode = this.SelectionMode,
                    ShowAdjacentNextMonth = false,
                    ShowAdjacentPreviousMonth = false,
                    ShowNextButton = false,
                    ShowPrevButton = false,
                    ShowNavigationButtons = this.ShowNavigationButtons,
                    ShowHeader = this.ShowHeader,
                    DayOfWeekFormat = this.DayOfWeekFormat,
                    HeaderMonthFormat = this.HeaderMonthFormat,
                    FirstDayOfWeek = this.FirstDayOfWeek,
                    CalendarType = this.CalendarType,
                    Orientation = MonthElementOrientation,
                    HeaderFontSize = this.ActualHeaderFontSize,
                    DisabledForeground = this.DisabledForeground,
                    SelectionBackground = this.SelectionBackground,
                    SelectionForeground = this.SelectionForeground,
                    DayBorderBrush = this.DayBorderBrush,
                    DayBackground = this.DayBackground,
                    DayForeground = this.DayForeground,
                    DayBorderThickness = this.DayBorderThickness,

                    HeaderBackground = this.MonthHeaderBackground,
                    HeaderFontFamily = this.MonthHeaderFontFamily,
                    HeaderFontWeight = this.MonthHeaderFontWeight,
                    HeaderForeground = this.MonthHeaderForeground,
                    MouseOverBrush = MouseOverBrush,
                    MouseOverMode = MouseOverMode
                };

                // Styles and templates are assigned only when set, so a month keeps its own
                // defaults otherwise.
                if (MonthCalendarStyle != null) calendarItem.Style = this.MonthCalendarStyle;
                if (AdjacentDayStyle != null) calendarItem.AdjacentDayStyle = this.AdjacentDayStyle;

                if (DayOfWeekSlotStyle != null) calendarItem.DayOfWeekStyle = this.DayOfWeekSlotStyle;
                if (DayOfWeekSlotTemplate != null) calendarItem.DayOfWeekSlotTemplate = this.DayOfWeekSlotTemplate;
                if (PrevButtonStyle != null) calendarItem.PrevButtonStyle = this.PrevButtonStyle;
                if (NextButtonStyle != null) calendarItem.NextButtonStyle = this.NextButtonStyle;
                if (DaySlotStyle != null) calendarItem.DayStyle = this.DaySlotStyle;
                if (DaySlotTemplate != null) calendarItem.DaySlotTemplate = this.DaySlotTemplate;

                _calendarItemsBase.Add(calendarItem);

                date = date.AddMonths(1);
            }

            UpdateItemsAdjacentDay();

            if (SelectedDates != null && SelectedDates.Any())
            {
                this.UpdateCalendarSelectedDates();
            }

            if (BoldedDates != null && BoldedDates.Any())
            {
                UpdateCalendarBoldedDates();
            }

            // When RebuildSlots runs from inside Update, the _updating guard makes this call
            // return at once. Otherwise Update recounts the fitting months and may rebuild again.
            Update();
        }

        /// <summary>
        /// With ShowAdjacentDay on, only the first month shows previous-month days and only the
        /// last shows next-month days; a single month shows both. With it off, the flags are left
        /// as RebuildSlots set them.
        /// </summary>
        private void UpdateItemsAdjacentDay()
        {
            if (ShowAdjacentDay)
            {
                for (int i = 0; i < _calendarItemsBase.Count; i++)
                {
                    MMCalendarItem item = _calendarItemsBase[i] as MMCalendarItem;

                    item.ShowAdjacentPreviousMonth = (i == 0);
                    item.ShowAdjacentNextMonth = (i == _calendarItemsBase.Count - 1);
                }
            }
        }

        /// <summary>
        /// MinDate without its time part, or DateTime.MinValue when unset.
        /// </summary>
        internal DateTime ActualMinDate
        {
            get
            {
                if (MinDate.HasValue)
                {
                    return MinDate.Value.Date;
                }
                else
                {
                    return DateTime.MinValue;
                }
            }
        }

        /// <summary>
        /// Never earlier than ActualMinDate. For example, MinDate January 10 with MaxDate January 5
        /// gives January 10.
        /// </summary>
        internal DateTime ActualMaxDate
        {
            get
            {
                return MathEx.Max(ActualMinDate, MaxDate.HasValue ? MaxDate.Value.Date : DateTime.MaxValue);
            }
        }

        /// <summary>
        /// DisplayDate clamped into the min and max range; in the example above it is always
        /// January 10.
        /// </summary>
        internal DateTime ActualDisplayDate
        {
            get
            {
                return MathEx.Max(ActualMinDate, MathEx.Min(ActualMaxDate, DisplayDate));
            }
        }

        /// <summary>
        /// Full slot height, including the vertical margins, used when counting rows.
        /// </summary>
        internal double ActualItemHeight
        {
            get
            {
                return MonthHeight + ItemMargin.Top + ItemMargin.Bottom;
            }
        }

        /// <summary>
        /// Full slot width, including the horizontal margins, used when counting columns.
        /// </summary>
        internal double ActualItemWidth
        {
            get { return MonthWidth + ItemMargin.Left + ItemMargin.Right; }
        }

        /// <summary>
        /// Arrow-key navigation: moves the anchor one day left or right, or a week up or down,
        /// selects it, and brings it into view. Returns true only when the key was handled.
        /// </summary>
        internal async Task<bool> HandleKeyDown(KeyEventArgs e, C1Calendar calendar)
        {
            Key key = e.GetKey();
            bool value = false;

            int diff = 0;

            switch (key)
            {
                case Key.Left:
                    diff = -1;
                    break;
                case Key.Right:
                    diff = +1;
                    break;
                case Key.Up:
                    diff = -7;
                    break;
                case Key.Down:
                    diff = +7;
                    break;
            }

            if (diff != 0)
            {
                // Only works once a date is selected and Ctrl is up; the anchor starts from
                // SelectedDate the first time.
                if (SelectedDate.HasValue && !e.IsCtrlPressed())
                {
                    if (_anchorDate == null)
                        _anchorDate = SelectedDate;

                    _anchorDate = _anchorDate.Value.AddDays(diff);

                    // Shift extends a range as in a Shift-click; without Shift the single date
                    // moves.
                    Select(_anchorDate.Value, e.IsCtrlPressed(), e.IsShiftPressed(), false);

                    if (CalendarItems.Count > 0)
                    {
                        DateTime min = CalendarItems.First().ActualDisplayDate;
                        DateTime max = CalendarItems.Last().ActualDisplayDate;

                        // If the anchor leaves the shown months, every month is realigned around
                        // the calling month. For example, with March and April shown and April 30
                        // moved down to May 7, a call from the April month gives April and May.
                        if (_anchorDate.Value < min.GetFirstDayOfMonth() || _anchorDate.Value > max.GetLastDayOfMonth())
                        {
                            await UpdateViewMode(calendar, _anchorDate.Value, false);
                            UpdateCalendarSelectedDates();
                        }
                    }

                    // Focus moves to the month containing the anchor, so the next key press is
                    // routed from there.
                    foreach (C1Calendar c1 in _calendarItemsBase)
                    {
                        if (c1.ActualDisplayDate.Month == _anchorDate.Value.Month && c1.ActualDisplayDate.Year == _anchorDate.Value.Year)
                        {
                            c1.Focus();
                            break;
                        }
                    }

                    value = true;
                }
            }

            return value;
        }

        #region ScopeCalendarChanges

        /// <summary>
        /// Limit changes can move ActualDisplayDate and change which days are enabled, so all
        /// months are rebuilt and redrawn.
        /// </summary>
        internal void MinMaxDateChanged()
        {
            RebuildSlots();
            Refresh();
        }

        #endregion

        /// <summary>
        /// Redraws every month without rebuilding them.
        /// </summary>
        internal void Refresh()
        {
            foreach (C1Calendar calendar in _calendarItemsBase)
            {
                calendar.Refresh();
            }
        }

        /// <summary>
        /// Turns on navigation buttons for a grid of col columns: with one column, the first month
        /// gets both. Otherwise the first month gets Back and the last month of the first row gets
        /// Next, or the last month when fewer than col exist. For example, 5 months in 3 columns
        /// put Next on month 2. It only turns buttons on; RebuildSlots creates months with them
        /// off.
        /// </summary>
        internal void UpdateNexPrevButtonGrid(int col)
        {
            if (col == 1)
            {
                this.CalendarItems[0].ShowPrevButton = true;
                this.CalendarItems[0].ShowNextButton = true;
            }
            else
            {
                this.CalendarItems[0].ShowPrevButton = true;
                int count = this.CalendarItems.Count;
                if (count >= col)
                {
                    this.CalendarItems[col - 1].ShowNextButton = true;
                }
                else
                {
                    this.CalendarItems[count - 1].ShowNextButton = true;
                }
            }

            Refresh();
        }

        /// <summary>
        /// Stacked vertically, or with a single month, the first month carries both buttons. A
        /// horizontal row puts Back on the first month and Next on the last.
        /// </summary>
        internal void UpdateNexPrevButton(Orientation orientation)
        {
            if (orientation == Orientation.Vertical)
            {
                var c = this.CalendarItems[0];
                c.ShowNextButton = true;
                c.ShowPrevButton = true;
            }
            else
            {
                if (this.CalendarItems.Count == 1)
                {
                    var c = this.CalendarItems[0];
                    c.ShowNextButton = true;
                    c.ShowPrevButton = true;
                }
                else
                {
                    var c1 = this.CalendarItems[0];
                    c1.ShowNextButton = false;
                    c1.ShowPrevButton = true;

                    var c2 = this.CalendarItems[this.CalendarItems.Count - 1];
                    c2.ShowNextButton = true;
                    c2.ShowPrevButton = false;
                }
            }

            Refresh();
        }

        /// <summary>
        /// Decides how many months fit in the current panel and how they are placed, rebuilds the
        /// months and sets their navigation buttons. It does nothing before the presenter exists
        /// and while a call is already running.
        /// </summary>
        internal void Update()
        {
            if (_updating || _presenter == null)
                return;

            _updating = true;

            try
            {
                if (InternalItemsPanel == null)
                {
                    // The panel is found through the first month container, so it stays null until
                    // at least one container has been generated.
                    MonthSlotPresenter? item = _presenter.ItemContainerGenerator.ContainerFromIndex(0) as MonthSlotPresenter;
                    if (item != null) InternalItemsPanel = item.GetParentPanel();
                }

                double height = this.ActualItemHeight;
                double width = this.ActualItemWidth;

                if (InternalItemsPanel != null)
                {
                    this.InternalMonthCount = 0;
                    UniformGrid? uni = InternalItemsPanel as UniformGrid;
                    // Built-in grid: rows and columns come from the control size divided by the
                    // slot size, with at least one of each. For example, 900 by 600 with 280 by
                    // 260 slots gives 3 columns and 2 rows, so 6 months fit.
                    if (IsDefaultPanel)
                    {
                        uni!.InvalidateMeasure();

                        uni.Rows = Math.Max((int)(ActualHeight / height), 1);
                        uni.Columns = Math.Max((int)(ActualWidth / width), 1);

                        this.InternalMonthCount = uni.Columns * uni.Rows;

                        RebuildSlots();

                        UpdateNexPrevButtonGrid(uni.Columns);
                    }
                    else
                    {
                        VirtualizingStackPanel? stack = InternalItemsPanel as VirtualizingStackPanel;

                        // A stack holds as many months as fit along its orientation, at least one.
                        if (stack != null)
                        {
                            if (stack.Orientation == Orientation.Horizontal)
                            {
                                InternalMonthCount = Math.Max((int)(ActualWidth / width), 1);
                            }
                            else
                            {
                                InternalMonthCount = Math.Max((int)(ActualHeight / height), 1);
                            }

                            RebuildSlots();

                            UpdateNexPrevButton(stack.Orientation);
                        }
                        else
                        {
                            Grid? grid = InternalItemsPanel as Grid;
                            if (grid != null)
                            {
                                int rows = grid.RowDefinitions.Count;
                                int cols = grid.ColumnDefinitions.Count;

                                // Whether the Grid came without definitions is recorded once.
                                // Later passes keep resizing a Grid that started empty and keep
                                // the definitions of one that did not.
                                if (!_emptyGrid.HasValue)
                                {
                                    _emptyGrid = rows == 0 && cols == 0;
                                }

                                if (_emptyGrid!.Value)
                                {
                                    rows = Math.Max((int)(ActualHeight / height), 1);
                                    cols = Math.Max((int)(ActualWidth / width), 1);

                                    // An empty Grid gets equal rows and columns sized from the
                                    // available space, like the built-in grid.
                                    grid.RowDefinitions.Clear();
                                    grid.ColumnDefinitions.Clear();

                                    for (int r = 0; r < rows; r++)
                                    {
                                        grid.RowDefinitions.Add(new RowDefinition());
                                    }

                                    for (int c = 0; c < cols; c++)
                                    {
                                        grid.ColumnDefinitions.Add(new ColumnDefinition());
                                    }
                                }

                                InternalMonthCount = Math.Max(rows, 1) * Math.Max(cols, 1);

                                RebuildSlots();

                                UpdateNexPrevButtonGrid(Math.Max(cols, 1));

                                // Containers are placed row by row into the grid cells, stopping
                                // once every month has a cell.
                                int count = 0;
                                MonthSlotPresenter? item = null;
                                for (int r = 0; r < rows; r++)
                                {
                                    for (int c = 0; c < cols; c++)
                                    {
                                        item = _presenter.ItemContainerGenerator.ContainerFromIndex(count) as MonthSlotPresenter;
                                        if (item != null)
                                        {
                                            Grid.SetRow(item, r);
                                            Grid.SetColumn(item, c);
                                        }
                                        count++;
                                        if (count >= this.CalendarItems.Count) break;
                                    }
                                }

                                UpdateNexPrevButtonGrid(Math.Max(cols, 1));
                            }
                            else
                            {
                                UniformGrid? uniform = InternalItemsPanel as UniformGrid;
                                if (uniform != null)
                                {
                                    // A UniformGrid without fixed Rows and Columns is sized from
                                    // the available space. One with its own values keeps them, and
                                    // the month count is their product.
                                    if (!_emptyGrid.HasValue)
                                    {
                                        _emptyGrid = uniform.Rows == 0 && uniform.Columns == 0;
                                    }

                                    if (_emptyGrid!.Value)
                                    {
                                        uniform.Rows = Math.Max((int)(ActualHeight / height), 1);
                                        uniform.Columns = Math.Max((int)(ActualWidth / width), 1);
                                    }

                                    this.InternalMonthCount = Math.Max(uniform.Rows, 1) * Math.Max(uniform.Columns, 1);

                                    RebuildSlots();

                                    UpdateNexPrevButtonGrid(Math.Max(uniform.Columns, 1));
                                }
                                else
                                {
                                    StackPanel? v = InternalItemsPanel as StackPanel;
                                    if(v != null)
                                    {
                                        if (v.Orientation == Orientation.Horizontal)
                                        {
                                            InternalMonthCount = Math.Max((int)(ActualWidth / width), 1);
                                        }
                                        else
                                        {
                                            InternalMonthCount = Math.Max((int)(ActualHeight / height), 1);
                                        }

                                        RebuildSlots();

                                        UpdateNexPrevButton(v.Orientation);
                                    }
                                    else
                                    {
                                        // Any other panel shows MonthCount months, and every month
                                        // gets both navigation buttons.
                                        this.InternalMonthCount = MonthCount;

                                        RebuildSlots();

                                        foreach (C1Calendar calendar in CalendarItems)
                                        {
                                            calendar.ShowNextButton = true;
                                            calendar.ShowPrevButton = true;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            finally
            {
                _updating = false;
            }
        }

        bool IsUIInitialized { get; set; }

        /// <summary>
        /// Points the default style key at this type and applies the focus overrides in
        /// InitializeStatic.
        /// </summary>
        static C1MultiMonthCalendar()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(C1MultiMonthCalendar), new FrameworkPropertyMetadata(typeof(C1MultiMonthCalendar)));
            InitializeStatic();
        }

        /// <summary>
        /// Validates the license before building the model, so the model setup runs only after
        /// validation.
        /// </summary>
        public C1MultiMonthCalendar()
        {
            SA3.LicenseHelper.Validate(typeof(C1MultiMonthCalendar), this);
            InitializeModel();
        }

        #region Template

        /// <summary>
        /// On a re-template, the old input helpers are finalized before new ones are attached to
        /// the new visual tree.
        /// </summary>
        public override void OnApplyTemplate()
        {
            if (IsUIInitialized)
            {
                FinalizeUI();
            }

            base.OnApplyTemplate();
            IsUIInitialized = true;
            InitializeUI();
        }

        /// <summary>
        /// Input helpers are released only on an explicit dispose of a control whose UI was set up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!this.IsDisposed)
            {
                if (disposing && IsUIInitialized)
                {
                    FinalizeUI();
                    IsUIInitialized = false;
                }
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Static
        /// <summary>
        /// The control itself takes no focus and draws no focus visual; focus goes to the
        /// individual month calendars instead.
        /// </summary>
        private static void InitializeStatic()
        {
            FocusVisualStyleProperty.OverrideMetadata(typeof(C1MultiMonthCalendar), new FrameworkPropertyMetadata((PropertyChangedCallback?)null));
            FocusableProperty.OverrideMetadata(typeof(C1MultiMonthCalendar), new FrameworkPropertyMetadata(false));
        }

        #endregion Static

        #region Model
        /// <summary>
        /// Creates the per-instance selection list, the month collections and the event hooks.
        /// RebuildSlots returns at once here because the presenter is not set yet.
        /// </summary>
        private void InitializeModel()
        {

            InvalidateTheme();

            // Assigned before the month collections exist; the changing callback attaches the
            // collection handler to this new DateList.
            this.SelectedDates = new DateList();
            _calendarItemsBase = new DeferrableObservableCollection<C1Calendar>();
            _calendarItems = new ReadOnlyObservableCollection<C1Calendar>(_calendarItemsBase);

            this.LayoutUpdated += OnLayoutUpdated;
            Loaded += OnLoaded;

            IsInitializedInternal = true;

            RebuildSlots();

            // A fresh DateList per control, so instances do not share the metadata default.
            this.BoldedDates = new DateList();

            // Setting the helper raises CalendarHelperChanged for owner listeners.
            this.CalendarHelper = new CalendarHelper();
        }
        #endregion

        #region UI
        /// <summary>
        /// Clears the cached panel so Update finds the panel of the new template, and attaches tap
        /// and two-axis drag helpers for selection input.
        /// </summary>
        private void InitializeUI()
        {
            this.InternalItemsPanel = null;
            _tapHelper = new C1.WPF.Core.C1TapHelper(this, false);

            _tapHelper.ManipulationStarted += OnManipulationStarted;
            _tapHelper.ManipulationCompleted += OnManipulationCompleted;

            _dragHelper = new C1.WPF.Core.C1DragHelper(
                this,
                C1.WPF.Core.C1DragHelperMode.Horizontal | C1.WPF.Core.C1DragHelperMode.Vertical,
                8,
                true,
                true,
                false,
                false,
                false);

            _dragHelper.DragDelta += OnDragDelta;
            _dragHelper.DragCompleted += OnDragCompleted;
        }

        /// <summary>
        /// Detaches the input handlers and releases both helpers; each step is skipped when its
        /// helper is already null.
        /// </summary>
        private void FinalizeUI()
        {
            if (this._tapHelper != null)
            {
                _tapHelper.ManipulationStarted -= OnManipulationStarted;
                _tapHelper.ManipulationCompleted -= OnManipulationCompleted;
                _tapHelper.FinalizeHelper();
                _tapHelper = null;
            }


            if (this._dragHelper != null)
            {
                _dragHelper.FinalizeHelper();
                _dragHelper.DragDelta -= OnDragDelta;
                _dragHelper.DragCompleted -= OnDragCompleted;

                _dragHelper = null;
            }
        }

        #endregion UI

        #region Properties

        /// <summary>
        /// Gets or sets the month to display if the calendar.
        /// </summary>
        public DateTime DisplayDate
        {
            get { return (DateTime)GetValue(DisplayDateProperty); }
            set { SetValue(DisplayDateProperty, value); }
        }

        /// <summary>
        /// A new display date changes whether back and forward are possible, so every month
        /// refreshes its navigation button states.
        /// </summary>
        private void OnDisplayDateChanged()
        {
            foreach (C1Calendar item in this._calendarItemsBase)
            {
                item.UpdateNavigationButtonStates();
            }
        }

        /// <summary>
        /// Gets or sets the orientation of the control's month elements.
        /// </summary>
        public Orientation MonthElementOrientation
        {
            get { return (Orientation)GetValue(MonthElementOrientationProperty); }
            set { SetValue(MonthElementOrientationProperty, value); }
        }

        private void OnMonthElementOrientationChanged()
        {
            foreach (C1Calendar item in this._calendarItemsBase)
            {
                item.Orientation = MonthElementOrientation;
            }
        }

        /// <summary>
        /// Gets or sets whether to use the Hijri calendar.
        /// </summary>
        public CalendarType CalendarType
        {
            get { return (CalendarType)GetValue(CalendarTypeProperty); }
            set { SetValue(CalendarTypeProperty, value); }
        }

        private void OnCalendarTypeChanged()
        {
            foreach (C1Calendar item in this._calendarItemsBase)
            {
                item.CalendarType = CalendarType;
            }
        }

        /// <summary>
        /// Gets or sets a value that indicates which day is considered the first day of the week.
        /// </summary>
        public DayOfWeek? FirstDayOfWeek
        {
            get { return (DayOfWeek?)GetValue(FirstDayOfWeekProperty); }
            set { SetValue(FirstDayOfWeekProperty, value); }
        }

        private void OnFirstDayOfWeekChanged()
        {
            foreach (C1Calendar item in this._calendarItemsBase)
            {
                item.FirstDayOfWeek = FirstDayOfWeek;
            }
        }

        /// <summary>
        /// Day-of-week header format passed to each month; null leaves the choice to the month
        /// calendar.
        /// </summary>
        public string DayOfWeekFormat
        {
            get { return (string)GetValue(DayOfWeekFormatProperty); }
            set { SetValue(DayOfWeekFormatProperty, value); }
        }

        private void OnDayOfWeekFormatChanged()
        {
            foreach (C1Calendar item in this._calendarItemsBase)
            {
                item.DayOfWeekFormat = DayOfWeekFormat;
            }
            RebuildSlots();
        }

        /// <summary>
        /// Header month format passed to each month; null leaves the choice to the month calendar.
        /// </summary>
        public string HeaderMonthFormat
        {
            get { return (string)GetValue(HeaderMonthFormatProperty); }
            set { SetValue(HeaderMonthFormatProperty, value); }
        }

        private void OnHeaderMonthFormatChanged()
        {
            foreach (C1Calendar item in this._calendarItemsBase)
            {
                item.HeaderMonthFormat = HeaderMonthFormat;
            }
        }

        public bool ShowHeader
        {
            get { return (bool)GetValue(ShowHeaderProperty); }
            set { SetValue(ShowHeaderProperty, value); }
        }

        private void OnShowHeaderChanged()
        {
            foreach (C1Calendar item in this._calendarItemsBase)
            {
                item.ShowHeader = ShowHeader;
            }
        }

        public bool ShowNavigationButtons
        {
            get { return (bool)GetValue(ShowNavigationButtonsProperty); }
            set { SetValue(ShowNavigationButtonsProperty, value); }
        }

        private void OnShowNavigationButtonsChanged()
        {
            foreach (C1Calendar item in this._calendarItemsBase)
            {
                item.ShowNavigationButtons = ShowNavigationButtons;
            }
        }

        public bool ShowAdjacentDay
        {
            get { return (bool)GetValue(ShowAdjacentDayProperty); }
            set { SetValue(ShowAdjacentDayProperty, value); }
        }

        /// <summary>
        /// No-op with no months; otherwise the first and last months get their adjacent flags
        /// before every month's setting is updated.
        /// </summary>
        private void OnShowAdjacentDayChanged()
        {
            if (this._calendarItemsBase.Count == 0)
            {
                return;
            }

            UpdateItemsAdjacentDay();

            foreach (C1Calendar item in this._calendarItemsBase)
            {
                item.ShowAdjacentDay = ShowAdjacentDay;
            }
        }

        /// <summary>
        /// Gets or sets a theme for the control when the theme is not specified explicitly.
        /// </summary>
        public ControlTheme RequestedTheme
        {
            get { return (ControlTheme)GetValue(RequestedThemeProperty); }
            set { SetValue(RequestedThemeProperty, value); }
        }

        /// <summary>
        /// Maps the theme through GetTheme and applies the resulting dictionary as the current
        /// ThemeResource value.
        /// </summary>
        private void OnRequestedThemeChanged()
        {
            ResourceDictionary themeResource = GetTheme(_requestedTheme);
            SetCurrentValue(ThemeResourceProperty, themeResource);
        }

        public ResourceDictionary ThemeResource
        {
            get { return (ResourceDictionary)GetValue(ThemeResourceProperty); }
            set { SetValue(ThemeResourceProperty, value); }
        }

        private void OnThemeResourceChanged()
        {
            OnThemeChanged();
        }

        public DateTime? SelectedDate
        {
            get { return (DateTime?)GetValue(SelectedDateProperty); }
            set { SetValue(SelectedDateProperty, value); }
        }

        public DateTime? MinDate
        {
            get { return (DateTime?)GetValue(MinDateProperty); }
            set { SetValue(MinDateProperty, value); }
        }

        public DateTime? MaxDate
        {
            get { return (DateTime?)GetValue(MaxDateProperty); }
            set { SetValue(MaxDateProperty, value); }
        }

        /// <summary>
        /// Gets or sets the object used to load day definitions into the calendar.
        /// </summary>
        [TypeConverter(typeof(ExpandableObjectConverter))]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public CalendarHelper CalendarHelper
        {
            get { return (CalendarHelper)GetValue(CalendarHelperProperty); }
            set { SetValue(CalendarHelperProperty, value); }
        }

        /// <summary>
        /// A null helper is re-evaluated; a new one rebuilds the months and notifies owner
        /// listeners with null event args.
        /// </summary>
        private void OnCalendarHelperChanged()
        {
            if (CalendarHelper == null)
            {
                InvalidateCalendarHelper();
            }
            else
            {
                if (CalendarHelper != null) RebuildSlots();
                if (CalendarHelperChanged != null) CalendarHelperChanged(this, null);
            }
        }

        public ItemsPanelTemplate DaysPanel
        {
            get { return (ItemsPanelTemplate)GetValue(DaysPanelProperty); }
            set { SetValue(DaysPanelProperty, value); }
        }

        public DataTemplate DaySlotTemplate
        {
            get { return (DataTemplate)GetValue(DaySlotTemplateProperty); }
            set { SetValue(DaySlotTemplateProperty, value); }
        }

        public Style DaySlotStyle
        {
            get { return (Style)GetValue(DaySlotStyleProperty); }
            set { SetValue(DaySlotStyleProperty, value); }
        }

        public ItemsPanelTemplate DaysOfWeekPanel
        {
            get { return (ItemsPanelTemplate)GetValue(DaysOfWeekPanelProperty); }
            set { SetValue(DaysOfWeekPanelProperty, value); }
        }

        public DataTemplate DayOfWeekSlotTemplate
        {
            get { return (DataTemplate)GetValue(DayOfWeekSlotTemplateProperty); }
            set { SetValue(DayOfWeekSlotTemplateProperty, value); }
        }
        public Style DayOfWeekSlotStyle
        {
            get { return (Style)GetValue(DayOfWeekSlotStyleProperty); }
            set { SetValue(DayOfWeekSlotStyleProperty, value); }
        }

        /// <summary>
        /// Upper bound on the number of months; the months actually shown are limited by the space
        /// the panel offers.
        /// </summary>
        public int MonthCount
        {
            get { return (int)GetValue(MonthCountProperty); }
            set { SetValue(MonthCountProperty, value); }
        }

        public Style MonthCalendarStyle
        {
            get { return (Style)GetValue(MonthCalendarStyleProperty); }
            set { SetValue(MonthCalendarStyleProperty, value); }
        }

        public Style MonthSlotStyle
        {
            get { return (Style)GetValue(MonthSlotStyleProperty); }
            set { SetValue(MonthSlotStyleProperty, value); }
        }

        /// <summary>
        /// Panel template for the months. Update handles UniformGrid, Grid, StackPanel and
        /// VirtualizingStackPanel roots, and shows MonthCount months in any other panel.
        /// </summary>
        public ItemsPanelTemplate MonthsPanel
        {
            get { return (ItemsPanelTemplate)GetValue(MonthsPanelProperty); }
            set { SetValue(MonthsPanelProperty, value); }
        }

        /// <summary>
        /// Invoked by DP event
        /// </summary>
        private void OnMonthsPanelChanged()
        {
            // Null restores the built-in grid; that assignment re-enters this method with a value.
            if (MonthsPanel == null)
            {
                SetDefaultPanel();
                return;
            }

            if (!_resettingPanel)
            {
                // Any other assignment marks the panel as custom, so Update sizes it by its type
                // instead of the built-in rules.
                _isDefaultPanel = false;
            }

            // The cached panel belongs to the old template, so it is dropped before Update looks
            // it up again.
            InternalItemsPanel = null;

            Update();
        }

        /// <summary>
        /// Gets or sets the <see cref="MMCalendarItem"/>'s Width. 
        /// </summary>
        public double MonthWidth
        {
            get { return (double)GetValue(MonthWidthProperty); }
            set { SetValue(MonthWidthProperty, value); }
        }

        /// <summary>
        /// Gets or sets the <see cref="MMCalendarItem"/>'s Height. 
        /// </summary>
        public double MonthHeight
        {
            get { return (double)GetValue(MonthHeightProperty); }
            set { SetValue(MonthHeightProperty, value); }
        }

        /// <summary>
        /// Dates currently selected. After any Select call it refers to the control's shared
        /// DateList.
        /// </summary>
        public System.Collections.Generic.IEnumerable<DateTime> SelectedDates
        {
            get { return (System.Collections.Generic.IEnumerable<DateTime>)GetValue(SelectedDatesProperty); }
            set { SetValue(SelectedDatesProperty, value); }
        }
        public System.Collections.Generic.IEnumerable<DateTime> BoldedDates
        {
            get { return (System.Collections.Generic.IEnumerable<DateTime>)GetValue(BoldedDatesProperty); }
            set { SetValue(BoldedDatesProperty, value); }
        }

        /// <summary>
        /// Maximum number of selected dates; -1 means unlimited.
        /// </summary>
        public int MaxSelectionCount
            {
                get { return (int)GetValue(MaxSelectionCountProperty); }
                set { SetValue(MaxSelectionCountProperty, value); }
            }

            /// <summary>
            /// -1 leaves the selection as it is. A positive limit trims dates from the end, 0
            /// clears SelectedDate, and values below -1 clear the whole selection; each case then
            /// refreshes the months.
            /// </summary>
            private void OnMaxSelectionCountChanged()
            {
                if (this.MaxSelectionCount != -1)
                {
                    if (this.MaxSelectionCount > 0 && ActualSelectedDates != null
                        && ActualSelectedDates.Count > this.MaxSelectionCount)
                    {
                        // Removes from the end down to the limit. For example, 5 dates with a
                        // limit of 3 remove indexes 4 and 3.
                        for (int i = ActualSelectedDates.Count - 1; i > this.MaxSelectionCount - 1; i--)
                            ActualSelectedDates.RemoveAt(i);
                    }

                    if (this.MaxSelectionCount == 0)
                    {
                        // Clearing SelectedDate also empties SelectedDates through
                        // OnSelectedDateChanged.
                        this.SelectedDate = null;
                    }

                    if (this.MaxSelectionCount < -1)
                    {
                        ActualSelectedDates.Clear();
                        this.SelectedDate = null;
                    }

                    this.UpdateCalendarSelectedDates();
                }
            }

            public System.Windows.Controls.SelectionMode SelectionMode
        {
                get { return (System.Windows.Controls.SelectionMode)GetValue(SelectionModeProperty); }
                set { SetValue(SelectionModeProperty, value); }
            }

            /// <summary>
            /// Switching to Single keeps only the first selected date, then refreshes what each
            /// month shows.
            /// </summary>
            private void OnSelectionModeChanged()
            {
                if (this.SelectionMode == System.Windows.Controls.SelectionMode.Single)
                {
                    if (this.SelectedDates != null && this.SelectedDates.Any())
                        this.SelectedDates = new List<DateTime>() { ActualSelectedDates[0] };
                }

                this.UpdateCalendarSelectedDates();
            }

        public Style PrevButtonStyle
        {
            get { return (Style)GetValue(PrevButtonStyleProperty); }
            set { SetValue(PrevButtonStyleProperty, value); }
        }

        public Style NextButtonStyle
        {
            get { return (Style)GetValue(NextButtonStyleProperty); }
            set { SetValue(NextButtonStyleProperty, value); }
        }

        public Brush DayBackground
        {
            get { return (Brush)GetValue(DayBackgroundProperty); }
            set { SetValue(DayBackgroundProperty, value); }
        }

        public Brush DayForeground
        {
            get { return (Brush)GetValue(DayForegroundProperty); }
            set { SetValue(DayForegroundProperty, value); }
        }

        public Brush DayBorderBrush
        {
            get { return (Brush)GetValue(DayBorderBrushProperty); }
            set { SetValue(DayBorderBrushProperty, value); }
        }

        public Thickness DayBorderThickness
        {
            get { return (Thickness)GetValue(DayBorderThicknessProperty); }
            set { SetValue(DayBorderThicknessProperty, value); }
        }

        public Brush SelectionBackground
        {
            get { return (Brush)GetValue(SelectionBackgroundProperty); }
            set { SetValue(SelectionBackgroundProperty, value); }
        }

        public Brush SelectionForeground
        {
            get { return (Brush)GetValue(SelectionForegroundProperty); }
            set { SetValue(SelectionForegroundProperty, value); }
        }

        public Brush TodayBrush
        {
            get { return (Brush)GetValue(TodayBrushProperty); }
            set { SetValue(TodayBrushProperty, value); }
        }

        public Style AdjacentDayStyle
        {
            get { return (Style)GetValue(AdjacentDayStyleProperty); }
            set { SetValue(AdjacentDayStyleProperty, value); }
        }

        public Brush DisabledForeground
        {
            get { return (Brush)GetValue(DisabledForegroundProperty); }
            set { SetValue(DisabledForegroundProperty, value); }
        }

        public System.Windows.Media.FontFamily MonthHeaderFontFamily
        {
            get { return (System.Windows.Media.FontFamily)GetValue(MonthHeaderFontFamilyProperty); }
            set { SetValue(MonthHeaderFontFamilyProperty, value); }
        }

        /// <summary>
        /// Header font family is pushed to every existing month on change.
        /// </summary>
        private void OnMonthHeaderFontFamilyChanged()
        {
            foreach (C1Calendar item in this._calendarItemsBase)
            {
                item.HeaderFontFamily = MonthHeaderFontFamily;
            }
        }

        public double MonthHeaderFontSize
        {
            get { return (double)GetValue(MonthHeaderFontSizeProperty); }
            set { SetValue(MonthHeaderFontSizeProperty, value); }
        }

        /// <summary>
        /// The stored header size is pushed to every month as it is; the FontSize fallback of
        /// ActualHeaderFontSize is applied in RebuildSlots.
        /// </summary>
        private void OnMonthHeaderFontSizeChanged()
        {
            foreach (C1Calendar item in this._calendarItemsBase)
            {
                item.HeaderFontSize = MonthHeaderFontSize;
            }
        }

        public FontWeight MonthHeaderFontWeight
        {
            get { return (FontWeight)GetValue(MonthHeaderFontWeightProperty); }
            set { SetValue(MonthHeaderFontWeightProperty, value); }
        }

        private void OnMonthHeaderFontWeightChanged()
        {
            foreach (C1Calendar item in this._calendarItemsBase)
            {
                item.HeaderFontWeight = MonthHeaderFontWeight;
            }
        }

        public Brush MonthHeaderBackground
        {
            get { return (Brush)GetValue(MonthHeaderBackgroundProperty); }
            set { SetValue(MonthHeaderBackgroundProperty, value); }
        }

        /// <summary>
        /// Header background and foreground are pushed to every existing month on change.
        /// </summary>
        private void OnMonthHeaderBackgroundChanged()
        {
            foreach (C1Calendar item in this._calendarItemsBase)
            {
                item.HeaderBackground = this.MonthHeaderBackground;
            }
        }

        public Brush MonthHeaderForeground
        {
            get { return (Brush)GetValue(MonthHeaderForegroundProperty); }
            set { SetValue(MonthHeaderForegroundProperty, value); }
        }

        private void OnMonthHeaderForegroundChanged()
        {
            foreach (C1Calendar item in this._calendarItemsBase)
            {
                item.HeaderForeground = this.MonthHeaderForeground;
            }
        }

        public Brush MouseOverBrush
        {
            get { return (Brush)GetValue(MouseOverBrushProperty); }
            set { SetValue(MouseOverBrushProperty, value); }
        }

        public CalendarMouseOverMode MouseOverMode
        {
            get { return (CalendarMouseOverMode)GetValue(MouseOverModeProperty); }
            set { SetValue(MouseOverModeProperty, value); }
        }

        #endregion
    }
}
