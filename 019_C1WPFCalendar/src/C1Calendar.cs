/*
 * Implements a calendar control with month, year and decade views. It builds slot descriptions for
 * days, weekdays, months, years and headers and hands them to the template's panels, and it
 * handles selection, navigation and view switching. OnApplyTemplate looks up the template parts
 * and InitializeUI wires transforms, gestures and buttons, after which Refresh pushes new slots to
 * every panel. Navigation changes DisplayDate, whose changed callback refreshes; swipes shift the
 * panels, and OnRendering, hooked while the control is loaded, eases them back or completes the
 * page turn. Selection goes through Select, which raises SelectionChanging, fills
 * ActualSelectedDates and assigns SelectedDates, with _changingSelection and _isDragging
 * controlling re-entry and event timing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using C1.WPF.Core;

namespace C1.WPF.Calendar
{
    [LicenseProvider(typeof(SA3.SA3LicenseProvider))]
    [C1.CodeGeneration.C1Control(GenerateTheme = true)]
    [C1.CodeGeneration.C1TemplatePart(Name = "HeadersPanel", Type = typeof(CalendarHeadersPanel))]
    [C1.CodeGeneration.C1TemplatePart(Name = "DaysPanel", Type = typeof(CalendarDaysPanel))]
    [C1.CodeGeneration.C1TemplatePart(Name = "MonthsPanel", Type = typeof(CalendarMonthsPanel))]
    [C1.CodeGeneration.C1TemplatePart(Name = "DaysOfWeekPanel", Type = typeof(CalendarDaysOfWeekPanel))]
    [C1.CodeGeneration.C1TemplatePart(Name = "YearsPanel", Type = typeof(CalendarYearsPanel))]
    [C1.CodeGeneration.C1TemplatePart(Name = "NextButton", Type = typeof(C1Button))]
    [C1.CodeGeneration.C1TemplatePart(Name = "PrevButton", Type = typeof(C1Button))]
    [C1.CodeGeneration.C1TemplatePart(Name = "HeaderView", Type = typeof(FrameworkElement))]
    [C1.CodeGeneration.C1TemplatePart(Name = "DaysView", Type = typeof(FrameworkElement))]
    [C1.CodeGeneration.C1TemplatePart(Name = "DaysOfWeekView", Type = typeof(FrameworkElement))]
    [C1.CodeGeneration.C1TemplatePart(Name = "MonthView", Type = typeof(FrameworkElement))]
    [C1.CodeGeneration.C1TemplatePart(Name = "YearView", Type = typeof(FrameworkElement))]
    [C1.CodeGeneration.C1TemplatePart(Name = "DecadeView", Type = typeof(FrameworkElement))]
    [TemplatePart(Name = "HeadersPanel", Type = typeof(CalendarHeadersPanel))]
    [TemplatePart(Name = "DaysPanel", Type = typeof(CalendarDaysPanel))]
    [TemplatePart(Name = "MonthsPanel", Type = typeof(CalendarMonthsPanel))]
    [TemplatePart(Name = "DaysOfWeekPanel", Type = typeof(CalendarDaysOfWeekPanel))]
    [TemplatePart(Name = "YearsPanel", Type = typeof(CalendarYearsPanel))]
    [TemplatePart(Name = "NextButton", Type = typeof(C1Button))]
    [TemplatePart(Name = "PrevButton", Type = typeof(C1Button))]
    [TemplatePart(Name = "HeaderView", Type = typeof(FrameworkElement))]
    [TemplatePart(Name = "DaysView", Type = typeof(FrameworkElement))]
    [TemplatePart(Name = "DaysOfWeekView", Type = typeof(FrameworkElement))]
    [TemplatePart(Name = "MonthView", Type = typeof(FrameworkElement))]
    [TemplatePart(Name = "YearView", Type = typeof(FrameworkElement))]
    [TemplatePart(Name = "DecadeView", Type = typeof(FrameworkElement))]
    public partial class C1Calendar : C1View
    {
        #region ctor

        static C1Calendar()
        {
            // Makes WPF look up the default style keyed by C1Calendar for this control.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(C1Calendar), new FrameworkPropertyMetadata(typeof(C1Calendar)));
        }

        public C1Calendar()
        {
            // ThemeEx.ForContext runs only when Theme is first read.
            _getThemeFunc = new Lazy<ThemeEx>(() => ThemeEx.ForContext(this));

            SA3.LicenseHelper.Validate(typeof(C1Calendar), this);

            // The fonts are created before anything else here, because the header, day-of-week and
            // today style builders read them.
            InitializeHeaderFont();
            InitializeDayOfWeekFont();
            InitializeTodayFont();

            InitializeModel();
        }

        private void InitializeModel()
        {
            Adapter = new CalendarAdapter();
            PreviousDisplayDate = DateTime.Today;

            // The style caches are created before SelectedDates is assigned below. That assignment
            // runs OnSelectedDatesChanging and OnSelectedDatesChanged, and the latter calls
            // Refresh.
            _actualSlotStyle = new CachedValue<Style>(GetSlotStyle);
            _actualHeaderStyle = new CachedValue<Style>(GetHeaderStyle);
            _actualDayOfWeekStyle = new CachedValue<Style>(GetDayOfWeekStyle);
            _actualDayStyle = new CachedValue<Style>(GetDayStyle);
            _actualBoldDayStyle = new CachedValue<Style>(GetBoldDayStyle);
            _actualAdjacentStyle = new CachedValue<Style>(GetAdjacentStyle);
            _actualDisabledStyle = new CachedValue<Style>(GetDisabledStyle);
            _actualTodayStyle = new CachedValue<Style>(GetTodayStyle);
            _actualMonthStyle = new CachedValue<Style>(GetMonthStyle);
            _actualDisabledMonthStyle = new CachedValue<Style>(GetDisabledMonthStyle);
            _actualYearStyle = new CachedValue<Style>(GetYearStyle);
            _actualAdjacentYearStyle = new CachedValue<Style>(GetAdjacentYearStyle);
            _actualDisabledYearStyle = new CachedValue<Style>(GetDisabledYearStyle);
            _actualSelectionStyle = new CachedValue<Style>(GetSelectionStyle);

            // Default view-mode animation: 400 ms, which AnimateOut and AnimateIn split into two
            // 200 ms halves, with a zoom factor of 8.
            ViewModeAnimation = new CalendarViewModeAnimation
            {
                Duration = TimeSpan.FromMilliseconds(400),
                AnimationMode = CalendarViewModeAnimationMode.Zoom,
                ScaleFactor = 8
            };
            // Page-turn animation that AnimateBack and AnimateForward run through
            // C1Animation.AnimateAsync.
            NavigateAnimation = new C1Animation
            {
                Duration = TimeSpan.FromMilliseconds(400),
                Easing = C1Easing.CircleOut
            };

            // Starting with an empty DateList also subscribes
            // ActualSelectedDates_CollectionChanged, which happens inside OnSelectedDatesChanging.
            SelectedDates = new DateList();

            // OnLoaded hooks OnRendering for swipe snapping, and OnUnloaded unhooks it.
            Loaded += OnLoaded;
            Unloaded += OnUnloaded;
        }

        // Set to true once a template has been applied and InitializeUI has run; Dispose clears it
        // after FinalizeUI.
        private bool IsUIInitialized { get; set; }

        internal ThemeEx Theme => _getThemeFunc.Value;

        public override void OnApplyTemplate()
        {
            if (IsUIInitialized)
            {
                // FinalizeUI also removes the Loaded and Unloaded handlers and the render-loop
                // hook, so they are added back here, including the hook when already loaded.
                FinalizeUI();
                Loaded += OnLoaded;
                Unloaded += OnUnloaded;
                if (IsLoaded)
                {
                    C1RenderThread.Rendering += OnRendering;
                }
            }
            base.OnApplyTemplate();
            // Set before the parts are looked up, so the next template application goes through
            // the FinalizeUI branch above.
            IsUIInitialized = true;

            // The "as" casts give null for a missing part or one of the wrong type.
            _elementHeadersPanel = GetTemplateChild("HeadersPanel") as CalendarHeadersPanel;
            _elementDaysPanel = GetTemplateChild("DaysPanel") as CalendarDaysPanel;
            _elementMonthsPanel = GetTemplateChild("MonthsPanel") as CalendarMonthsPanel;
            _elementDaysOfWeekPanel = GetTemplateChild("DaysOfWeekPanel") as CalendarDaysOfWeekPanel;
            _elementYearsPanel = GetTemplateChild("YearsPanel") as CalendarYearsPanel;
            _elementNextButton = GetTemplateChild("NextButton") as C1Button;
            _elementPrevButton = GetTemplateChild("PrevButton") as C1Button;
            _elementHeaderView = GetTemplateChild("HeaderView") as FrameworkElement;
            _elementDaysView = GetTemplateChild("DaysView") as FrameworkElement;
            _elementDaysOfWeekView = GetTemplateChild("DaysOfWeekView") as FrameworkElement;
            _elementMonthView = GetTemplateChild("MonthView") as FrameworkElement;
            _elementYearView = GetTemplateChild("YearView") as FrameworkElement;
            _elementDecadeView = GetTemplateChild("DecadeView") as FrameworkElement;

            InitializeUI();
        }

        // Every part looked up in OnApplyTemplate must be present, because this method
        // dereferences them without null checks.
        private void InitializeUI()
        {
            // The header row is forced to left-to-right, whatever FlowDirection the control
            // inherits.
            _elementHeaderView.FlowDirection = FlowDirection.LeftToRight;

            _elementHeadersPanel.UseLayoutRounding = false;
            _elementMonthView.UseLayoutRounding = false;
            _elementDaysOfWeekPanel.UseLayoutRounding = false;
            _elementDaysPanel.UseLayoutRounding = false;
            _elementMonthsPanel.UseLayoutRounding = false;
            _elementYearsPanel.UseLayoutRounding = false;

            // Centered origins make the view-mode zoom in AnimateOut and AnimateIn scale each view
            // around its middle.
            _elementMonthView.RenderTransformOrigin = new Point(0.5, 0.5);
            _elementYearView.RenderTransformOrigin = new Point(0.5, 0.5);
            _elementDecadeView.RenderTransformOrigin = new Point(0.5, 0.5);

            // Each element gets its own TransformGroup holding a ScaleTransform and a
            // TranslateTransform, so no transform instance is shared between elements.
            _elementHeadersPanel.RenderTransform = CreateRenderTransform();
            _elementDaysOfWeekPanel.RenderTransform = CreateRenderTransform();
            _elementDaysPanel.RenderTransform = CreateRenderTransform();
            _elementMonthsPanel.RenderTransform = CreateRenderTransform();
            _elementYearsPanel.RenderTransform = CreateRenderTransform();
            _elementMonthView.RenderTransform = CreateRenderTransform();
            _elementYearView.RenderTransform = CreateRenderTransform();
            _elementDecadeView.RenderTransform = CreateRenderTransform();

            _elementHeadersPanel.Calendar = this;
            _elementDaysOfWeekPanel.Calendar = this;
            _elementDaysPanel.Calendar = this;
            _elementMonthsPanel.Calendar = this;
            _elementYearsPanel.Calendar = this;

            // Clipping hides content outside each view, such as the neighbouring pages that the
            // slot builders place at negative or beyond-grid rows and columns.
            _elementHeaderView.SetClipToBounds(true);
            _elementDaysOfWeekView.SetClipToBounds(true);
            _elementDaysView.SetClipToBounds(true);
            _elementYearView.SetClipToBounds(true);
            _elementDecadeView.SetClipToBounds(true);

            // The starting state follows ViewMode. The month view is never hidden, only faded and
            // made non-interactive; the year and decade views are also hidden when they are not
            // current.
            _elementMonthView.SetUserInteractionEnabled(ViewMode == CalendarViewMode.Month);
            _elementMonthView.SetAlpha(ViewMode == CalendarViewMode.Month ? 1.0 : 0.0);
            _elementYearView.SetVisible(ViewMode == CalendarViewMode.Year);
            _elementYearView.SetUserInteractionEnabled(ViewMode == CalendarViewMode.Year);
            _elementYearView.SetAlpha(ViewMode == CalendarViewMode.Year ? 1.0 : 0.0);
            _elementDecadeView.SetVisible(ViewMode == CalendarViewMode.Decade);
            _elementDecadeView.SetUserInteractionEnabled(ViewMode == CalendarViewMode.Decade);
            _elementDecadeView.SetAlpha(ViewMode == CalendarViewMode.Decade ? 1.0 : 0.0);

            // Gesture helpers exist only if EnableDragTap is true when the template is applied;
            // FinalizeUI detaches and releases them.
            if (EnableDragTap)
            {
                _tapHelper = new C1TapHelper(this, false, true, true);
                _tapHelper.ManipulationStarted += OnManipulationStarted;
                _tapHelper.ManipulationCompleted += OnManipulationCompleted;

                _dragHelper = new C1DragHelper(this, C1DragHelperMode.TranslateXY, 8, true, true, false, false, false);
                _dragHelper.DragStarted += OnDragStarted;
                _dragHelper.DragDelta += OnDragDelta;
                _dragHelper.DragCompleted += OnDragCompleted;
            }

            _elementPrevButton.Click += OnPrevClick;
            _elementNextButton.Click += OnNextClick;

            // Once every part is wired, colors, visibility and button states are applied and the
            // panels are filled for the first time.
            UpdateBackground();
            UpdateHeaderColors();
            UpdateHeaderVisibility();
            UpdateNavigationButtonsOrientation();
            UpdateNavigationButtonsVisibility();
            UpdateNavigationButtonStates();
            Refresh();
        }

        private void FinalizeUI()
        {
            // Detaches the handlers added by InitializeModel, OnLoaded and InitializeUI and
            // releases the gesture helpers; the part references themselves are left in place.
            Loaded -= OnLoaded;
            Unloaded -= OnUnloaded;
            C1RenderThread.Rendering -= OnRendering;

            if (_tapHelper != null)
            {
                _tapHelper.ManipulationStarted -= OnManipulationStarted;
                _tapHelper.ManipulationCompleted -= OnManipulationCompleted;
                _tapHelper.FinalizeHelper();
                _tapHelper = null;
            }
            if (_dragHelper != null)
            {
                _dragHelper.DragStarted -= OnDragStarted;
                _dragHelper.DragDelta -= OnDragDelta;
                _dragHelper.DragCompleted -= OnDragCompleted;
                _dragHelper.FinalizeHelper();
                _dragHelper = null;
            }
            if (_elementPrevButton != null)
            {
                _elementPrevButton.Click -= OnPrevClick;
            }
            if (_elementNextButton != null)
            {
                _elementNextButton.Click -= OnNextClick;
            }
        }

        #endregion

        #region Reloading

        private void OnBoldedDatesChanged(IEnumerable<DateTime> oldValue, IEnumerable<DateTime> newValue)
        {
            // Unsubscribing from the old value first stops a collection that has been replaced
            // from refreshing this calendar later.
            if (oldValue is INotifyCollectionChanged oldNotifyCollectionChanged)
            {
                oldNotifyCollectionChanged.CollectionChanged -= OnBoldedDatesCollectionChanged;
            }
            if (newValue is INotifyCollectionChanged newNotifyCollectionChanged)
            {
                newNotifyCollectionChanged.CollectionChanged += OnBoldedDatesCollectionChanged;
            }
            RefreshDaysPanel();
        }
        private void OnBoldedDatesCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            RefreshDaysPanel();
        }

        // Enables each button from CanGoBack/CanGoForward. It runs on load, from InitializeUI and
        // after each DisplayDate change.
        internal void UpdateNavigationButtonStates()
        {
            if (_elementPrevButton != null)
            {
                _elementPrevButton.IsEnabled = CanGoBack;
            }
            if (_elementNextButton != null)
            {
                _elementNextButton.IsEnabled = CanGoForward;
            }
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            UpdateNavigationButtonStates();
            // The render hook drives OnRendering's snap animation only while the control is
            // loaded.
            C1RenderThread.Rendering += OnRendering;
        }
        private void OnUnloaded(object sender, RoutedEventArgs e)
        {
            C1RenderThread.Rendering -= OnRendering;
        }

        #endregion

        #region Public Properties

        public CalendarViewModeAnimation ViewModeAnimation { get; private set; }
        public C1Animation NavigateAnimation { get; private set; }

        #endregion

        #region Events

        public event System.EventHandler ViewModeChanged;
        public event System.EventHandler DisplayDateChanged;
        public event System.EventHandler DisplayDateChanging;
        public event EventHandler<CalendarDayOfWeekSlotLoadingEventArgs> DayOfWeekSlotLoading;
        public event EventHandler<CalendarDaySlotLoadingEventArgs> DaySlotLoading;
        public event EventHandler<CalendarMonthSlotLoadingEventArgs> MonthSlotLoading;
        public event EventHandler<CalendarYearSlotLoadingEventArgs> YearSlotLoading;
        public event EventHandler<CalendarSelectionChangingEventArgs> SelectionChanging;
        public event EventHandler<CalendarSelectionChangedEventArgs> SelectionChanged;
        public event EventHandler<CalendarHeaderLoadingEventArgs> HeaderLoading;

        // Protected virtual raisers let a subclass intercept each event before the handlers run.
        protected internal virtual void OnViewModeChanged(EventArgs e)
        {
            ViewModeChanged?.Invoke(this, e);
        }

        protected internal virtual void OnDisplayDateChanging(EventArgs e)
        {
            DisplayDateChanging?.Invoke(this, e);
        }
        protected internal virtual void OnDisplayDateChanged(EventArgs e)
        {
            // Button states are updated before handlers see the new date.
            UpdateNavigationButtonStates();
            DisplayDateChanged?.Invoke(this, e);
        }

        protected internal virtual void OnDayOfWeekSlotLoading(CalendarDayOfWeekSlotLoadingEventArgs e)
        {
            DayOfWeekSlotLoading?.Invoke(this, e);
        }
        protected internal virtual void OnDaySlotLoading(CalendarDaySlotLoadingEventArgs e)
        {
            DaySlotLoading?.Invoke(this, e);
        }
        protected internal virtual void OnMonthSlotLoading(CalendarMonthSlotLoadingEventArgs e)
        {
            MonthSlotLoading?.Invoke(this, e);
        }
        protected internal virtual void OnYearSlotLoading(CalendarYearSlotLoadingEventArgs e)
        {
            YearSlotLoading?.Invoke(this, e);
        }
        protected internal virtual void OnSelectionChanging(CalendarSelectionChangingEventArgs e)
        {
            SelectionChanging?.Invoke(this, e);
        }
        protected internal virtual void OnSelectionChanged(CalendarSelectionChangedEventArgs e)
        {
            SelectionChanged?.Invoke(this, e);
        }
        protected internal void OnHeaderLoading(CalendarHeaderLoadingEventArgs e)
        {
            HeaderLoading?.Invoke(this, e);
        }

        #endregion

        #region Public Method

        public void Refresh()
        {
            Refresh(false);
        }

        // Any swipe translation is reset to 0 first, then each panel the template supplied is
        // refreshed. keepSlots is passed to the panels and is true only when DisplayDate changes.
        private void Refresh(bool keepSlots)
        {
            TranslateTo(0);
            _elementHeadersPanel?.Refresh(keepSlots);
            _elementDaysOfWeekPanel?.Refresh(keepSlots);
            _elementDaysPanel?.Refresh(keepSlots);
            _elementMonthsPanel?.Refresh(keepSlots);
            _elementYearsPanel?.Refresh(keepSlots);
        }

        public async Task ChangeViewModeAsync(CalendarViewMode mode, DateTime? displayDate = null, bool animate = true)
        {
            try
            {
                // The semaphore serializes view changes, so a call made during an animation waits
                // for the earlier call to release it.
                await _viewModeSemaphore.WaitAsync();
                // The control may be disposed while this call waits, so every await here is
                // followed by an IsDisposed check.
                if (IsDisposed)
                {
                    return;
                }
                // There is no animation when the target is the current mode; the else branch still
                // applies displayDate.
                animate = animate && (mode != ViewMode);
                if (animate)
                {
                    CalendarViewMode currentMode = ViewMode;
                    // steps gives only the direction, forward when the target mode has a larger
                    // enum value. In Zoom mode each pass moves one enum value toward the target,
                    // passing through any view in between. ZoomOutIn jumps straight to the target.
                    int steps = (int)mode - (int)currentMode;
                    while (currentMode != mode)
                    {
                        CalendarViewMode nextMode = (CalendarViewMode)(int)currentMode + Math.Sign(steps);
                        if (ViewModeAnimation.AnimationMode == CalendarViewModeAnimationMode.ZoomOutIn)
                        {
                            nextMode = mode;
                        }

                        FrameworkElement exitElem = GetViewFromMode(currentMode);
                        FrameworkElement enterElem = GetViewFromMode(nextMode);

                        await AnimateOut(exitElem, steps > 0);
                        if (IsDisposed)
                        {
                            return;
                        }

                        UpdateViewsVisibility(exitElem, enterElem);
                        // The new date is applied between the two animation halves with its time
                        // dropped. Only a Month target also records PreviousDisplayDate.
                        if (displayDate != null)
                        {
                            DateTime dt = displayDate.Value.Date;
                            if (mode == CalendarViewMode.Month)
                            {
                                PreviousDisplayDate = dt;
                            }
                            DisplayDate = dt;
                        }

                        // Runs a layout pass on the entering view before Refresh rebuilds its
                        // slots.
                        enterElem.UpdateLayout();

                        Refresh();
                        await AnimateIn(enterElem, steps > 0);
                        if (IsDisposed)
                        {
                            return;
                        }

                        currentMode = nextMode;
                    }

                    // ViewMode is assigned only after the animation. OnViewModeChanged then
                    // reapplies the old and new views' visibility and raises ViewModeChanged.
                    ViewMode = mode;
                }
                else
                {
                    ViewMode = mode;
                    if (displayDate != null)
                    {
                        DisplayDate = displayDate.Value.Date;
                    }
                }
            }
            finally
            {
                _viewModeSemaphore.Release();
            }
        }

        public async Task GoBackAsync(bool animate = true)
        {
            try
            {
                await _navigationSemaphore.WaitAsync();
                if (IsDisposed)
                {
                    return;
                }
                if (CanGoBack)
                {
                    // _animating keeps OnRendering from easing the panels while the page animation
                    // moves them; the finally block clears it even when no page turn happens.
                    _animating = true;
                    if (animate)
                    {
                        // The animation slides the panels to StartOverflow. GoBack then changes
                        // DisplayDate, and its changed callback refreshes the panels and resets
                        // the translation to 0.
                        await AnimateBack();
                    }
                    if (!IsDisposed)
                    {
                        GoBack();
                    }
                }
            }
            finally
            {
                _animating = false;
                _navigationSemaphore.Release();
            }
        }

        public async Task GoForwardAsync(bool animate = true)
        {
            try
            {
                await _navigationSemaphore.WaitAsync();
                if (IsDisposed)
                {
                    return;
                }
                if (CanGoForward)
                {
                    _animating = true;
                    if (animate)
                    {
                        // The forward animation slides the panels to -EndOverflow; GoForward's
                        // DisplayDate change then refreshes the panels and resets the translation.
                        await AnimateForward();
                    }
                    if (!IsDisposed)
                    {
                        GoForward();
                    }
                }
            }
            finally
            {
                _animating = false;
                _navigationSemaphore.Release();
            }
        }

        public virtual bool CanGoBack
        {
            get
            {
                // Comparing the first day of each period ignores the day within it: a display date
                // of 15 March with MinDate 10 March compares 1 March > 1 March, which is false.
                if (ViewMode == CalendarViewMode.Month)
                {
                    return ActualDisplayDate.GetFirstDayOfMonth() > ActualMinDate.GetFirstDayOfMonth();
                }
                if (ViewMode == CalendarViewMode.Year)
                {
                    return ActualDisplayDate.GetFirstDayOfYear() > ActualMinDate.GetFirstDayOfYear();
                }

                // Any mode other than Month or Year compares the first days of the decades.
                return ActualDisplayDate.GetFirstDayOfDecade() > ActualMinDate.GetFirstDayOfDecade();
            }
        }

        public virtual bool CanGoForward
        {
            get
            {
                if (ViewMode == CalendarViewMode.Month)
                {
                    // One period past the display date's start must not pass the start of
                    // MaxDate's period: a display date of 10 November with MaxDate 5 December
                    // gives 1 December <= 1 December, which is true. The addition is done on
                    // InternalDate values.
                    return ((InternalDate)ActualDisplayDate.GetFirstDayOfMonth()).AddMonths(1) <= (InternalDate)ActualMaxDate.GetFirstDayOfMonth();
                }
                if (ViewMode == CalendarViewMode.Year)
                {
                    return ((InternalDate)ActualDisplayDate.GetFirstDayOfYear()).AddYears(1) <= (InternalDate)ActualMaxDate.GetFirstDayOfYear();
                }

                return ((InternalDate)ActualDisplayDate.GetFirstDayOfDecade()).AddYears(10) <= (InternalDate)ActualMaxDate.GetFirstDayOfDecade();
            }
        }

        internal void GoBack()
        {
            // Each call moves one page of the current view (a month, a year or ten years),
            // counting from ActualDisplayDate rather than the raw DisplayDate.
            if (ViewMode == CalendarViewMode.Month)
            {
                DisplayDate = ActualDisplayDate.AddMonths(-1);
            }
            else if (ViewMode == CalendarViewMode.Year)
            {
                DisplayDate = ActualDisplayDate.AddYears(-1);
            }
            else
            {
                DisplayDate = ActualDisplayDate.AddYears(-10);

            }
        }

        internal void GoForward()
        {
            if (ViewMode == CalendarViewMode.Month)
            {
                DisplayDate = ActualDisplayDate.AddMonths(1);
            }
            else if (ViewMode == CalendarViewMode.Year)
            {
                DisplayDate = ActualDisplayDate.AddYears(1);
            }
            else
            {
                DisplayDate = ActualDisplayDate.AddYears(10);
            }
        }

        internal void GoPresent()
        {
            // Assigns today as is; readers get it through ActualDisplayDate and GetValidDate.
            DisplayDate = DateTime.Today;
        }

        internal void GoToYear(int year)
        {
            // Shifting by the difference in years keeps the month and day, and AddYears turns 29
            // February into 28 February in a non-leap target year.
            int deltaYears = year - ActualDisplayDate.Year;
            DisplayDate = ActualDisplayDate.AddYears(deltaYears);
        }

        internal void GoToMonth(int month)
        {
            // AddMonths keeps the day where it can and otherwise uses the last day of the month:
            // from 31 March, month 4 gives 30 April.
            int deltaMonths = month - ActualDisplayDate.Month;
            DisplayDate = ActualDisplayDate.AddMonths(deltaMonths);
        }

        #endregion

        #region Private Properties

        internal DateTimeFormatInfo DateTimeFormat
        {
            get
            {
                // Default returns the current culture's own format. Gregorian and Japanese return
                // static formats that are built once, from the culture current at their first use.
                CultureInfo culture = CultureInfo.CurrentCulture;
                switch (CalendarType)
                {
                    case CalendarType.Default:
                    default:
                        return culture.DateTimeFormat;
                    case CalendarType.Gregorian:
                        return GregorianDateTimeFormat.Value;
                    case CalendarType.Japanese:
                        return JapaneseDateTimeFormat.Value;
                }
            }
        }
        private static Lazy<DateTimeFormatInfo> GregorianDateTimeFormat { get; } = new Lazy<DateTimeFormatInfo>(() =>
        {
            GregorianCalendar calendar = new GregorianCalendar();
            // A CultureInfo created from the name has a writable DateTimeFormatInfo, which the
            // Calendar assignment needs; the format object of CultureInfo.CurrentCulture can be
            // read-only.
            DateTimeFormatInfo dtfi = new CultureInfo(CultureInfo.CurrentCulture.Name).DateTimeFormat;
            dtfi.Calendar = calendar;
            return dtfi;
        });

        private static Lazy<DateTimeFormatInfo> JapaneseDateTimeFormat { get; } = new Lazy<DateTimeFormatInfo>(() =>
        {
            JapaneseCalendar calendar = new JapaneseCalendar();
            DateTimeFormatInfo dtfi = new CultureInfo("ja").DateTimeFormat;
            // If the calendar assignment throws, the exception is traced and the "ja" format is
            // returned with the calendar it already had.
            try
            {
                dtfi.Calendar = calendar;
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.ToString());
            }
            return dtfi;
        });
        private static Lazy<DateTimeFormatInfo> BuddhistDateTimeFormat { get; } = new Lazy<DateTimeFormatInfo>(() =>
        {
            ThaiBuddhistCalendar calendar = new ThaiBuddhistCalendar();
            DateTimeFormatInfo dtfi = new CultureInfo("th").DateTimeFormat;
            dtfi.Calendar = calendar;
            return dtfi;
        });


        /// <summary>
        ///  Gets the actual style for slot.
        /// </summary>
        private Style ActualSlotStyle => _actualSlotStyle.Value;
        /// <summary>
        ///  Gets the actual style for header slot.
        /// </summary>
        public Style ActualHeaderStyle => _actualHeaderStyle.Value;
        /// <summary>
        ///  Gets the actual style for day of week  slot.
        /// </summary>
        public Style ActualDayOfWeekStyle => _actualDayOfWeekStyle.Value;
        /// <summary>
        ///  Gets the actual style for day slot.
        /// </summary>
        public Style ActualDayStyle => _actualDayStyle.Value;
        /// <summary>
        ///  Gets the actual style for bold day slot.
        /// </summary>
        public Style ActualBoldDayStyle => _actualBoldDayStyle.Value;
        /// <summary>
        ///  Gets the actual style for adjacent slot.
        /// </summary>
        public Style ActualAdjacentStyle => _actualAdjacentStyle.Value;
        /// <summary>
        ///  Gets the actual style for disabled slot.
        /// </summary>
        public Style ActualDisabledStyle => _actualDisabledStyle.Value;
        /// <summary>
        ///  Gets the actual style for today slot.
        /// </summary>
        public Style ActualTodayStyle => _actualTodayStyle.Value;
        /// <summary>
        ///  Gets the actual style for month slot.
        /// </summary>
        public Style ActualMonthStyle => _actualMonthStyle.Value;
        /// <summary>
        ///  Gets the actual style for disabled month slot.
        /// </summary>
        public Style ActualDisabledMonthStyle => _actualDisabledMonthStyle.Value;
        /// <summary>
        ///  Gets the actual style for year slot.
        /// </summary>
        public Style ActualYearStyle => _actualYearStyle.Value;
        /// <summary>
        ///  Gets the actual style for adjacent year slot.
        /// </summary>
        public Style ActualAdjacentYearStyle => _actualAdjacentYearStyle.Value;
        /// <summary>
        ///  Gets the actual style for disabled year slot.
        /// </summary>
        public Style ActualDisabledYearStyle => _actualDisabledYearStyle.Value;
        /// <summary>
        ///  Gets the actual style for selected slot.
        /// </summary>
        public Style ActualSelectionStyle => _actualSelectionStyle.Value;

        internal bool IsDateSelected(DateTime date)
        {
            // The membership test is delegated to DatesSelectionStrategy and run against the
            // normalized list.
            return DatesSelectionStrategy.IsDateSelected(ActualSelectedDates, date);
        }

        private bool IsValidDate(InternalDate date)
        {
            // A date must pass InternalDate.IsValid and lie inside the active calendar's supported
            // range. Slot builders skip dates that fail this check.
            return date.IsValid() &&
                (DateTime)date >= DateTimeFormat.Calendar.MinSupportedDateTime &&
                (DateTime)date <= DateTimeFormat.Calendar.MaxSupportedDateTime;
        }
        private InternalDate GetValidDateInMonthIfPossible(int year, int month)
        {
            // The first month a calendar supports can begin partway through the month; for that
            // month the slot date is the first supported day, and for any other month it is the
            // 1st.
            if (year == DateTimeFormat.Calendar.MinSupportedDateTime.Year && month == DateTimeFormat.Calendar.MinSupportedDateTime.Month)
            {
                return new InternalDate(year, month, DateTimeFormat.Calendar.MinSupportedDateTime.Day);
            }
            return new InternalDate(year, month, 1);
        }
        private InternalDate GetValidDateInYearIfPossible(int year)
        {
            // In the calendar's first supported year, the year slot starts on the first supported
            // date instead of 1 January.
            if (year == DateTimeFormat.Calendar.MinSupportedDateTime.Year)
            {
                return new InternalDate(year,
                    DateTimeFormat.Calendar.MinSupportedDateTime.Month,
                    DateTimeFormat.Calendar.MinSupportedDateTime.Day);
            }
            return new InternalDate(year, 1, 1);
        }
        private InternalDate GetValidDateInDecadeIfPossible(int decade)
        {
            int minSupportedYear = DateTimeFormat.Calendar.MinSupportedDateTime.Year;
            // decade is a year divided by ten. With a minimum supported year of 1868, decade 186
            // satisfies 1860 < 1868 and 1870 >= 1868, so it returns the minimum supported date
            // instead of 1 January 1860.
            if (decade * 10 < minSupportedYear && (decade + 1) * 10 >= minSupportedYear)
            {
                return (InternalDate)DateTimeFormat.Calendar.MinSupportedDateTime;
            }
            return new InternalDate(decade * 10, 1, 1);
        }

        internal IEnumerable<CalendarDayOfWeekSlotInfo> GetDayOfWeekSlots()
        {
            // Produces the weekday labels. The vertical layout has a single row of seven; the
            // horizontal layout has three copies at columns -7..-1, 0..6 and 7..13 for the
            // previous, current and next month.
            DayOfWeek firstDayOfWeek = ActualFirstDayOfWeek;

            if (Orientation == Orientation.Vertical)
            {
                for (int i = 0; i < 7; i++)
                {
                    yield return new CalendarDayOfWeekSlotInfo(this)
                    {
                        Row = 0,
                        Column = i,
                        DayOfWeek = (DayOfWeek)(((int)firstDayOfWeek + i) % 7),
                        Date = ActualDisplayDate
                    };
                }
            }
            else
            {
                // An adjacent copy is skipped when its month falls outside the calendar's
                // supported range.
                InternalDate prevMonth = ((InternalDate)ActualDisplayDate).AddMonths(-1);
                InternalDate nextMonth = ((InternalDate)ActualDisplayDate).AddMonths(1);
                for (int i = -7; i < 14; i++)
                {
                    InternalDate currentDate = i < 0 ? prevMonth : i >= 7 ?
                        nextMonth : (InternalDate)ActualDisplayDate;

                    if (IsValidDate(currentDate))
                    {
                        // The +7 keeps the operand of % non-negative, because C# % keeps the sign:
                        // with Sunday (0) first and i = -6, (0 - 6 + 7) % 7 = 1, Monday, where (0
                        // - 6) % 7 would be -6.
                        yield return new CalendarDayOfWeekSlotInfo(this)
                        {
                            Row = 0,
                            Column = i,
                            DayOfWeek = (DayOfWeek)(((int)firstDayOfWeek + i + 7) % 7),
                            Date = currentDate
                        };
                    }
                }
            }
        }
        protected internal virtual IEnumerable<CalendarDaySlotInfo> GetDaysSlots()
        {
            // Slots for the month of ActualDisplayDate, with adjacent months included.
            var date = (InternalDate)ActualDisplayDate;
            int currentYear = date.Year;
            int currentMonth = date.Month;

            return GetDaysSlots(currentYear, currentMonth);
        }

        private IEnumerable<CalendarDaySlotInfo> GetDaysSlots(
            int currentYear, int currentMonth, bool includeAdjacentMonths = true)
        {
            DayOfWeek firstDayOfWeek = ActualFirstDayOfWeek;

            InternalDate currentDateFirst = new InternalDate(currentYear, currentMonth, 1);
            // start is the first grid date, the first-day-of-week on or before the 1st. For March
            // 2024 with Sunday first, 1 March is a Friday, so start is 25 February.
            InternalDate start = GetFirstDateOfWeek(currentDateFirst, firstDayOfWeek);

            InternalDate prevMonth = currentDateFirst.AddMonths(-1);
            InternalDate nextMonth = currentDateFirst.AddMonths(1);
            InternalDate prevMonthFirst = new InternalDate(prevMonth.Year, prevMonth.Month, 1);
            InternalDate startPrevMonth = GetFirstDateOfWeek(prevMonthFirst, firstDayOfWeek);
            InternalDate nextMonthFirst = new InternalDate(nextMonth.Year, nextMonth.Month, 1);
            InternalDate startNextMonth = GetFirstDateOfWeek(nextMonthFirst, firstDayOfWeek);

            if (Orientation == Orientation.Vertical)
            {
                // The vertical layout is one continuous list of weeks. For March 2024 with Sunday
                // first, the previous month's grid starts on 28 January, so weeksBefore = 28 / 7 =
                // 4. April's grid starts on 31 March, so totalWeeks = 35 / 7 + 6 = 11, and the
                // rows run from -4 to 10.
                int weeksBefore = includeAdjacentMonths ?
                    (int)(start - startPrevMonth).TotalDays / 7 : 0;
                int totalWeeks = (includeAdjacentMonths ?
                    (int)(startNextMonth - start).TotalDays / 7 : 0) + 6;
                InternalDate current = includeAdjacentMonths ? startPrevMonth : start;

                for (int w = -weeksBefore; w < totalWeeks; w++)
                {
                    for (int i = 0; i < 7; i++)
                    {
                        if (IsValidDate(current))
                        {
                            yield return new CalendarDaySlotInfo(this)
                            {
                                Row = w,
                                Column = i,
                                Date = current,
                                IsAdjacent = current.Month != currentMonth,
                                IsBolded = BoldedDates?.Contains(current) ?? false,
                                IsEnabled = current >= ActualMinDate && current <= ActualMaxDate
                            };
                        }
                        current = current.AddDays(1);
                    }
                }
            }
            else
            {
                // The horizontal layout has three 6×7 pages side by side. The previous month uses
                // columns -7..-1, the current 0..6 and the next 7..13, and each page is
                // adjacent-flagged against its own month.
                const int rows = 6;
                const int columns = 7;

                var current = startPrevMonth;
                if (includeAdjacentMonths)
                {
                    for (int i = 0; i < rows; i++)
                    {
                        for (int j = -columns; j < 0; j++)
                        {
                            if (IsValidDate(current))
                            {
                                yield return new CalendarDaySlotInfo(this)
                                {
                                    Row = i,
                                    Column = j,
                                    Date = current,
                                    IsAdjacent = current.Month != prevMonth.Month,
                                    IsBolded = BoldedDates?.Contains(current) ?? false,
                                    IsEnabled = current >= ActualMinDate && current <= ActualMaxDate
                                };
                            }
                            current = current.AddDays(1);
                        }
                    }
                }

                // The current page always covers 42 days from start. For March 2024 with Sunday
                // first that is 25 February to 6 April, and the February and April days are
                // flagged adjacent.
                current = start;
                for (int i = 0; i < rows; i++)
                {
                    for (int j = 0; j < columns; j++)
                    {
                        if (IsValidDate(current))
                        {
                            yield return new CalendarDaySlotInfo(this)
                            {
                                Row = i,
                                Column = j,
                                Date = current,
                                IsAdjacent = current.Month != currentMonth,
                                IsBolded = BoldedDates?.Contains(current) ?? false,
                                IsEnabled = current >= ActualMinDate && current <= ActualMaxDate
                            };
                        }
                        current = current.AddDays(1);
                    }
                }

                if (includeAdjacentMonths)
                {
                    current = startNextMonth;
                    for (int i = 0; i < rows; i++)
                    {
                        for (int j = columns; j < 2 * columns; j++)
                        {
                            if (IsValidDate(current))
                            {
                                yield return new CalendarDaySlotInfo(this)
                                {
                                    Row = i,
                                    Column = j,
                                    Date = current,
                                    IsAdjacent = current.Month != nextMonth.Month,
                                    IsBolded = BoldedDates?.Contains(current) ?? false,
                                    IsEnabled = current >= ActualMinDate && current <= ActualMaxDate
                                };
                            }
                            current = current.AddDays(1);
                        }
                    }
                }
            }
        }
        private static InternalDate GetFirstDateOfWeek(InternalDate date, DayOfWeek firstDayOfWeek)
        {
            // Steps back at most six days: for a Friday with Sunday as the first day, it returns
            // the Sunday five days earlier.
            while (date.DayOfWeek != firstDayOfWeek)
            {
                date = date.AddDays(-1);
            }
            return date;
        }

        protected internal virtual IEnumerable<CalendarMonthSlotInfo> GetMonthsSlots()
        {
            // Month slots come as 3 rows × 4 columns per year. In the vertical layout, rows -3..-1
            // hold the previous year, rows 0..2 the current year and rows 3..5 the next year.
            if (Orientation == Orientation.Vertical)
            {
                for (int i = -3; i < 6; i++)
                {
                    for (int j = 0; j < 4; j++)
                    {
                        // (i + 3) % 3 gives the row inside its year: for i = -1 it is 2, so the
                        // months are 9 to 12 of the previous year.
                        int currentMonth = ((i + 3) % 3) * 4 + j + 1;
                        int year = ActualDisplayDate.Year + (i < 0 ? -1 : i >= 3 ? 1 : 0);
                        InternalDate currentDate = GetValidDateInMonthIfPossible(year, currentMonth);
                        if (IsValidDate(currentDate))
                        {
                            bool isEnabled = currentDate >= ActualMinDate.GetFirstDayOfMonth() && currentDate <= ActualMaxDate.GetFirstDayOfMonth();
                            yield return new CalendarMonthSlotInfo(this)
                            {
                                Row = i,
                                Column = j,
                                Date = currentDate,
                                IsEnabled = isEnabled
                            };
                        }
                    }
                }
            }
            else
            {
                const int columnCount = 4;
                const int rowCount = 3;
                for (int rowIndex = 0; rowIndex < rowCount; rowIndex++)
                {
                    for (int columnIndex = -columnCount; columnIndex < 2 * columnCount; columnIndex++)
                    {
                        // In the horizontal layout the years sit side by side. For row 1, column
                        // -3 gives 1*4 + 1 + 1 = 6, June of the previous year; column 5 gives June
                        // of the next year.
                        int currentMonth = rowIndex * columnCount + (columnIndex + columnCount) % columnCount + 1;
                        int year = ActualDisplayDate.Year + (columnIndex < 0 ? -1 : columnIndex >= columnCount ? 1 : 0);

                        InternalDate currentDate = GetValidDateInMonthIfPossible(year, currentMonth);
                        if (IsValidDate(currentDate))
                        {
                            bool isEnabled = currentDate >= ActualMinDate.GetFirstDayOfMonth() && currentDate <= ActualMaxDate.GetFirstDayOfMonth();
                            yield return new CalendarMonthSlotInfo(this)
                            {
                                Row = rowIndex,
                                Column = columnIndex,
                                Date = currentDate,
                                IsEnabled = isEnabled
                            };
                        }
                    }
                }
            }
        }

        protected internal virtual IEnumerable<CalendarYearSlotInfo> GetYearSlots()
        {
            // Year pages are 12 years aligned by GetFirstYear. For 2024, the decade is 2020, the
            // page starts at 2020 and covers 2020-2031, the previous page starts at
            // GetFirstYear(2010) = 2008 and the next at GetFirstYear(2030) = 2028.
            int currentYear = ActualDisplayDate.Year;
            int currentDecade = GetDecade(currentYear);

            int start = GetFirstYear(currentDecade);
            int previousDecade = GetFirstYear(currentDecade - 10);
            int nextDecade = GetFirstYear(currentDecade + 10);

            if (Orientation == Orientation.Vertical)
            {
                // With those numbers, rowsBefore = (2020 - 2008) / 4 = 3 and totalRows = (2028 -
                // 2020) / 4 + 3 = 5, so rows -3..4 list the years 2008-2039 in one run.
                int rowsBefore = (start - previousDecade) / YEAR_COLUMNS;
                int totalRows = (nextDecade - start) / YEAR_COLUMNS + YEAR_ROWS;
                int current = previousDecade;

                for (int row = -rowsBefore; row < totalRows; row++)
                {
                    for (int i = 0; i < YEAR_COLUMNS; i++)
                    {
                        var currentDate = GetValidDateInYearIfPossible(current);
                        if (IsValidDate(currentDate))
                        {
                            yield return new CalendarYearSlotInfo(this)
                            {
                                Row = row,
                                Column = i,
                                Date = currentDate,
                                IsInDecade = GetDecade(current) == currentDecade,
                                IsEnabled = (current >= ActualMinDate.Year && current <= ActualMaxDate.Year),
                            };
                        }
                        current++;
                    }
                }
            }
            else
            {
                // In the horizontal layout, three 12-year pages from 2008, 2020 and 2028 take
                // columns -4..-1, 0..3 and 4..7. 2028-2031 appear on both the current and the next
                // page, and each page's IsInDecade checks its own decade.
                int currentYearStart = previousDecade;
                for (int i = 0; i < YEAR_ROWS; i++)
                {
                    for (int j = -4; j < 0; j++)
                    {
                        var currentDate = GetValidDateInYearIfPossible(currentYearStart);
                        if (IsValidDate(currentDate))
                        {
                            yield return new CalendarYearSlotInfo(this)
                            {
                                Row = i,
                                Column = j,
                                Date = currentDate,
                                IsInDecade = GetDecade(currentYearStart) == currentDecade - 10,
                                IsEnabled = (currentYearStart >= ActualMinDate.Year && currentYearStart <= ActualMaxDate.Year),
                            };
                        }
                        currentYearStart++;
                    }
                }

                currentYearStart = start;
                for (int i = 0; i < YEAR_ROWS; i++)
                {
                    for (int j = 0; j < YEAR_COLUMNS; j++)
                    {
                        var currentDate = GetValidDateInYearIfPossible(currentYearStart);
                        if (IsValidDate(currentDate))
                        {
                            yield return new CalendarYearSlotInfo(this)
                            {
                                Row = i,
                                Column = j,
                                Date = currentDate,
                                IsInDecade = GetDecade(currentYearStart) == currentDecade,
                                IsEnabled = (currentYearStart >= ActualMinDate.Year && currentYearStart <= ActualMaxDate.Year),
                            };
                        }
                        currentYearStart++;
                    }
                }

                currentYearStart = nextDecade;
                for (int i = 0; i < YEAR_ROWS; i++)
                {
                    for (int j = YEAR_COLUMNS; j < 2 * YEAR_COLUMNS; j++)
                    {
                        var currentDate = GetValidDateInYearIfPossible(currentYearStart);
                        if (IsValidDate(currentDate))
                        {
                            yield return new CalendarYearSlotInfo(this)
                            {
                                Row = i,
                                Column = j,
                                Date = currentDate,
                                IsInDecade = GetDecade(currentYearStart) == currentDecade + 10,
                                IsEnabled = (currentYearStart >= ActualMinDate.Year && currentYearStart <= ActualMaxDate.Year),
                            };
                        }
                        currentYearStart++;
                    }
                }
            }
        }

        private int GetFirstYear(int currentYear)
        {
            // Aligns down to a multiple of YEAR_COLUMNS so a page starts at the left of a row:
            // 2030 gives 2028 and 2021 gives 2020.
            return currentYear - currentYear % YEAR_COLUMNS;
        }

        private static int GetDecade(int currentYear)
        {
            // Integer division truncates, so 2024 gives 2020.
            return (currentYear / 10) * 10;
        }

        internal IEnumerable<CalendarHeaderSlotInfo> GetHeaders(bool includeAdjacentHeaders = true)
        {
            // One header slot for the current period and, if requested and valid, one each for the
            // previous and next periods. They sit at -1, 0 and 1 along a row in the horizontal
            // layout or along a column in the vertical layout.
            InternalDate currentDate;
            InternalDate nextDate;
            InternalDate prevDate;
            if (ViewMode == CalendarViewMode.Month)
            {
                currentDate = GetValidDateInMonthIfPossible(ActualDisplayDate.Year, ActualDisplayDate.Month);
                prevDate = GetValidDateInMonthIfPossible(ActualDisplayDate.Year, ActualDisplayDate.Month - 1);
                nextDate = GetValidDateInMonthIfPossible(ActualDisplayDate.Year, ActualDisplayDate.Month + 1);
            }
            else if (ViewMode == CalendarViewMode.Year)
            {
                currentDate = GetValidDateInYearIfPossible(ActualDisplayDate.Year);
                prevDate = GetValidDateInYearIfPossible(ActualDisplayDate.Year - 1);
                nextDate = GetValidDateInYearIfPossible(ActualDisplayDate.Year + 1);
            }
            else
            {
                // Here the decade is the year divided by 10, for example 202 for 2024, which is
                // the form GetValidDateInDecadeIfPossible takes; GetDecade by contrast returns
                // 2020.
                int currentDecade = ActualDisplayDate.Year / 10;

                currentDate = GetValidDateInDecadeIfPossible(currentDecade);
                prevDate = GetValidDateInDecadeIfPossible(currentDecade - 1);
                nextDate = GetValidDateInDecadeIfPossible(currentDecade + 1);
            }

            if (Orientation == Orientation.Vertical)
            {
                if (includeAdjacentHeaders && IsValidDate(prevDate))
                {
                    yield return new CalendarHeaderSlotInfo(this, ViewMode)
                    {
                        Row = -1,
                        Column = 0,
                        Date = prevDate
                    };
                }
                yield return new CalendarHeaderSlotInfo(this, ViewMode)
                {
                    Row = 0,
                    Column = 0,
                    Date = currentDate
                };
                if (includeAdjacentHeaders && IsValidDate(nextDate))
                {
                    yield return new CalendarHeaderSlotInfo(this, ViewMode)
                    {
                        Row = 1,
                        Column = 0,
                        Date = nextDate
                    };
                }
            }
            else
            {
                if (includeAdjacentHeaders && IsValidDate(prevDate))
                {
                    yield return new CalendarHeaderSlotInfo(this, ViewMode)
                    {
                        Row = 0,
                        Column = -1,
                        Date = prevDate
                    };
                }
                yield return new CalendarHeaderSlotInfo(this, ViewMode)
                {
                    Row = 0,
                    Column = 0,
                    Date = currentDate
                };
                if (includeAdjacentHeaders && IsValidDate(nextDate))
                {
                    yield return new CalendarHeaderSlotInfo(this, ViewMode)
                    {
                        Row = 0,
                        Column = 1,
                        Date = nextDate
                    };
                }
            }
        }

        private System.Windows.Media.Transform CreateRenderTransform()
        {
            // Scale comes first and translate second in each group, and AnimateOut/AnimateIn and
            // TranslateTo set those parts through the SetRenderScale and SetRenderTranslate
            // helpers.
            var result = new TransformGroup();
            result.Children.Add(new ScaleTransform());
            result.Children.Add(new TranslateTransform());
            return result;
        }

        // A null FirstDayOfWeek falls back to CultureInfo.CurrentUICulture; DateTimeFormat by
        // contrast starts from CurrentCulture.
        internal DayOfWeek ActualFirstDayOfWeek => FirstDayOfWeek ?? CultureInfo.CurrentUICulture.DateTimeFormat.FirstDayOfWeek;

        // The time part is dropped; no MinDate means DateTime.MinValue.
        internal DateTime ActualMinDate => MinDate == null ? DateTime.MinValue : MinDate.Value.Date;

        // A MaxDate earlier than MinDate collapses to MinDate: MinDate 10 May with MaxDate 1 May
        // gives an ActualMaxDate of 10 May.
        internal DateTime ActualMaxDate => MathEx.Max(ActualMinDate, MaxDate == null ? DateTime.MaxValue : MaxDate.Value.Date);

        internal DateTime ActualDisplayDate => GetValidDate(DisplayDate);

        private DateTime GetValidDate(DateTime dateTime)
        {
            // The bounds are the narrower of the active calendar's supported range and
            // MinDate/MaxDate, and both are handed to MathEx.Between with the raw date.
            DateTime min = MathEx.Max(DateTimeFormat.Calendar.MinSupportedDateTime, ActualMinDate);
            DateTime max = MathEx.Min(DateTimeFormat.Calendar.MaxSupportedDateTime, ActualMaxDate);
            return MathEx.Between(min, max, dateTime, true);
        }

        internal DateTime PreviousDisplayDate { get; set; }

        #endregion

        #region Interface: Closing and Disposing

        protected override void Dispose(bool disposing)
        {
            // Teardown order: handlers and gesture helpers, the two buttons, every part reference,
            // the theme if it was created, then the three fonts. base.Dispose runs on every call.
            if (!IsDisposed)
            {
                if (disposing)
                {
                    if (IsUIInitialized)
                    {
                        FinalizeUI();
                        IsUIInitialized = false;
                    }
                    _elementNextButton?.Dispose();
                    _elementPrevButton?.Dispose();

                    _elementHeadersPanel = null;
                    _elementDaysPanel = null;
                    _elementMonthsPanel = null;
                    _elementDaysOfWeekPanel = null;
                    _elementYearsPanel = null;
                    _elementNextButton = null;
                    _elementPrevButton = null;
                    _elementHeaderView = null;
                    _elementDaysView = null;
                    _elementDaysOfWeekView = null;
                    _elementMonthView = null;
                    _elementYearView = null;
                    _elementDecadeView = null;

                    // Only a theme that was created is disposed; reading Value otherwise would
                    // create a theme just to dispose it.
                    if (_getThemeFunc != null && _getThemeFunc.IsValueCreated)
                    {
                        _getThemeFunc.Value.Dispose();
                    }
                    _getThemeFunc = null;

                    FinalizeHeaderFont();
                    FinalizeDayOfWeekFont();
                    FinalizeTodayFont();
                }
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Interface: Change of Properties

        private void OnOrientationChanged(Orientation oldValue, Orientation newValue)
        {
            // This overload also updates the navigation button orientation before the full
            // refresh.
            UpdateNavigationButtonsOrientation();
            Refresh();
        }
        // Single-panel refreshes; each one skips its panel when the template has not supplied it.
        internal void RefreshDaysPanel()
        {
            _elementDaysPanel?.Refresh();
        }
        private void RefreshDaysOfWeek()
        {
            _elementDaysOfWeekPanel?.Refresh();
        }
        private void RefreshHeader()
        {
            _elementHeadersPanel?.Refresh();
        }
        private static bool OnValidateMonthFormat(string monthFormat)
        {
            // Null or blank is accepted. Anything else is trial-formatted against the current time
            // with the invariant culture, so a format that throws, such as one with an unclosed
            // quote like "MMM 'yy", is rejected.
            if (string.IsNullOrWhiteSpace(monthFormat))
            {
                return true;
            }
            try
            {
                DateTime.Now.ToString(monthFormat, CultureInfo.InvariantCulture.DateTimeFormat);
                return true;
            }
            catch
            {
                return false;
            }
        }
        // Clears the day style and every cache built on it, plus the header cache, then refreshes.
        // A new builder that reads ActualDayStyle needs its cache added here, or it keeps using
        // the old day style.
        private void InvalidateAllDayStyles()
        {
            _actualDayStyle.Invalidate();
            _actualBoldDayStyle.Invalidate();
            _actualTodayStyle.Invalidate();
            _actualAdjacentStyle.Invalidate();
            _actualDisabledStyle.Invalidate();
            _actualHeaderStyle.Invalidate();
            _actualMonthStyle.Invalidate();
            _actualDisabledMonthStyle.Invalidate();
            _actualYearStyle.Invalidate();
            _actualDisabledYearStyle.Invalidate();
            Refresh();
        }

        private void OnViewModeChanged(CalendarViewMode oldViewMode, CalendarViewMode newViewMode)
        {
            // Returns on an unchanged mode. Views are swapped only after a template is applied,
            // which the header panel stands for. Entering Month stores DisplayDate as
            // PreviousDisplayDate.
            if (oldViewMode == newViewMode)
            {
                return;
            }
            if (_elementHeadersPanel != null)
            {
                FrameworkElement oldView = GetViewFromMode(oldViewMode);
                FrameworkElement newView = GetViewFromMode(newViewMode);

                UpdateViewsVisibility(oldView, newView);

                _elementHeadersPanel.Refresh();
            }
            if (newViewMode == CalendarViewMode.Month)
            {
                PreviousDisplayDate = DisplayDate;
            }
            OnViewModeChanged(new EventArgs());
        }

        private void OnDisplayDateChanging(DateTime oldValue, DateTime newValue)
        {
            OnDisplayDateChanging(new EventArgs());
        }

        private void OnDisplayDateChanged(DateTime oldValue, DateTime newValue)
        {
            // Refresh(true) also resets the swipe translation to 0, which finishes a page turn
            // that OnRendering or a page animation moved to the edge.
            PreviousDisplayDate = DisplayDate;
            Refresh(true);
            OnDisplayDateChanged(new EventArgs());
        }

        private void OnForegroundChanged(Brush oldValue, Brush newValue)
        {
            Refresh();
            UpdateHeaderColors();
        }
        private void UpdateHeaderVisibility()
        {
            if (_elementHeaderView != null)
            {
                _elementHeaderView.SetVisible(ShowHeader);
            }
        }
        private void UpdateBackground()
        {
        }
        private void OnBorderChanged()
        {
        }
        private void UpdateNavigationButtonsVisibility()
        {
            if (_elementPrevButton != null)
            {
                _elementPrevButton.SetVisible(ShowNavigationButtons && ShowPrevButton);
            }
            if (_elementNextButton != null)
            {
                _elementNextButton.SetVisible(ShowNavigationButtons && ShowNextButton);
            }
        }
        // The buttons take HeaderBackground or transparent. A null HeaderForeground clears the
        // local Foreground so the styled or inherited value applies again.
        private void UpdateNavigationButtonsColors()
        {
            if (_elementPrevButton != null)
            {
                _elementPrevButton.Background = HeaderBackground ?? BrushEx.Transparent;

                if (HeaderForeground != null)
                {
                    _elementPrevButton.Foreground = HeaderForeground;
                }
                else
                {
                    _elementPrevButton.ClearValue(Control.ForegroundProperty);
                }
            }
            if (_elementNextButton != null)
            {
                _elementNextButton.Background = HeaderBackground ?? BrushEx.Transparent;

                if (HeaderForeground != null)
                {
                    _elementNextButton.Foreground = HeaderForeground;
                }
                else
                {
                    _elementNextButton.ClearValue(Control.ForegroundProperty);
                }
            }
        }
        private void UpdateNavigationButtonsOrientation()
        {
        }

        private void UpdateHeaderColors()
        {
            _elementHeadersPanel?.Refresh();
            UpdateNavigationButtonsColors();
        }
        private void OnSelectedDateChanged(DateTime? oldValue, DateTime? newValue)
        {
            // Skipped while Select or a selection handler is writing SelectedDate, so it reacts
            // only to outside assignments.
            if (!_changingSelection)
            {
                try
                {
                    _changingSelection = true;
                    if (newValue == null)
                    {
                        // An empty DateList clears the selection; a non-null value becomes the
                        // only selected date.
                        SelectedDates = new DateList();
                    }
                    else
                    {
                        SelectedDates = new List<DateTime> { newValue.Value };
                    }
                    Refresh();
                }
                finally
                {
                    _changingSelection = false;
                }
            }
        }

        private async void ActualSelectedDates_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Only Reset notifications are acted on; any other action returns early.
            if (e.Action != NotifyCollectionChangedAction.Reset)
            {
                return;
            }
            // When no tapped day slot is pending, NavigateMonth only syncs SelectedDate. A tap
            // leaves the sync and the page turn to OnManipulationCompleted.
            if (_selectedDaySlot == null)
            {
                await NavigateMonth();
            }
            Refresh();
        }

        internal async Task NavigateMonth()
        {
            try
            {
                // _changingSelection stops the SelectedDate assignment from rewriting
                // SelectedDates.
                _changingSelection = true;
                SelectedDate = ActualSelectedDates.Count > 0 ? (DateTime?)ActualSelectedDates[0] : null;

                // A tap on an adjacent-month day, outside a drag, turns the page toward that day:
                // a date before DisplayDate goes back and any other date goes forward.
                // _selectedDaySlot is cleared in every case.
                if (_selectedDaySlot != null && _selectedDaySlot.IsAdjacent && !_isDragging)
                {
                    if (_selectedDaySlot.Date < DisplayDate)
                    {
                        await GoBackAsync(true);
                    }
                    else
                    {
                        await GoForwardAsync(true);
                    }
                }
            }
            finally
            {
                _changingSelection = false;
                _selectedDaySlot = null;
            }
        }

        private void OnSelectedDatesChanging(IEnumerable<DateTime> oldValue, IEnumerable<DateTime> newValue)
        {
            // The old list is unsubscribed first, so only the current ActualSelectedDates drives
            // ActualSelectedDates_CollectionChanged.
            if (ActualSelectedDates != null)
            {
                ActualSelectedDates.CollectionChanged -= ActualSelectedDates_CollectionChanged;
            }
            ActualSelectedDates = new DateList();
            if (newValue != null)
            {
                // A DateList value is used as is, so trimming below edits that instance; any other
                // sequence is copied into a new DateList.
                if (!(newValue is DateList newDateList))
                {
                    newDateList = new DateList();
                    foreach (DateTime dt in newValue)
                    {
                        newDateList.Add(dt);
                    }
                }
                if (newDateList.Count > 0)
                {
                    // Single mode keeps only the first date. Multiple and Extended trim from the
                    // end to MaxSelectionCount: five dates with a cap of 2 keep the first two.
                    if (SelectionMode == SelectionMode.Single)
                    {
                        if (newDateList.Any())
                        {
                            ActualSelectedDates = new DateList { newDateList.First() };
                        }
                    }
                    else if (SelectionMode == SelectionMode.Multiple || SelectionMode == SelectionMode.Extended)
                    {
                        if (MaxSelectionCount > -1)
                        {
                            for (int i = newDateList.Count - 1; i >= MaxSelectionCount; i--)
                            {
                                newDateList.RemoveAt(i);
                            }
                        }
                        ActualSelectedDates = newDateList;
                    }
                }
            }
            // The handler is attached to whichever list ends up stored, including an empty one.
            ActualSelectedDates.CollectionChanged += ActualSelectedDates_CollectionChanged;
        }

        private void OnSelectedDatesChanged(IEnumerable<DateTime> oldValue, IEnumerable<DateTime> newValue)
        {
            // Syncs SelectedDate to the first actual date unless a selection write is already in
            // progress.
            if (!_changingSelection)
            {
                try
                {
                    _changingSelection = true;
                    SelectedDate = ActualSelectedDates.Count > 0 ? (DateTime?)ActualSelectedDates[0] : null;
                }
                finally
                {
                    _changingSelection = false;
                }
            }
            // During a drag SelectionChanged is held back, and OnDragCompleted raises it once.
            // Otherwise the flag tells Select that the event has already been raised.
            if (!_isDragging)
            {
                _selectedDatesChanged = true;
                OnSelectionChanged(new CalendarSelectionChangedEventArgs(SelectedDates));
            }
            Refresh();
        }

        private void UpdateActualSelectedDates(IEnumerable<DateTime> newValue)
        {
            // A null input leaves the list unchanged. Otherwise Clear and the Adds run inside one
            // BeginUpdate/EndUpdate batch unless a batch is already open, and times are stripped,
            // so 5 March 14:30 is stored as 5 March 00:00.
            if (newValue != null)
            {
                if (!ActualSelectedDates.InUpdate)
                {
                    ActualSelectedDates.BeginUpdate();
                }
                ActualSelectedDates.Clear();
                foreach (DateTime dt in newValue.Select(s => s.Date))
                {
                    ActualSelectedDates.Add(dt);
                }
                if (ActualSelectedDates.InUpdate)
                {
                    ActualSelectedDates.EndUpdate();
                }
            }
        }

        internal void Select(DateTime date, bool isCtrlPressed = false, bool isShiftPressed = false, bool isTapped = false)
        {
            // What a modifier means depends on the mode: in Multiple, a tap or Ctrl toggles a
            // date; in Extended, only Ctrl does.
            bool isModifierPressed = (SelectionMode == SelectionMode.Multiple && (isCtrlPressed || isTapped)) ||
                (SelectionMode == SelectionMode.Extended && isCtrlPressed);
            bool isRangeSelection = (SelectionMode != SelectionMode.Single) && isShiftPressed;
            // In Single mode, or with no toggle modifier and no Shift, the click replaces the
            // whole selection.
            bool createNewSelection = SelectionMode == SelectionMode.Single || (!isModifierPressed && !isRangeSelection);

            List<DateTime> selectedDates;
            if (createNewSelection || isRangeSelection)
            {
                selectedDates = new List<DateTime>();
            }
            else
            {
                if (SelectedDates == null)
                {
                    SelectedDates = new List<DateTime>();
                }
                // Toggling starts from a copy of the current selection, so the stored
                // SelectedDates is not modified in place.
                selectedDates = new List<DateTime>(SelectedDates);
            }

            if (isRangeSelection)
            {
                // The range bounds come from the first and last actual selected dates, or from
                // SelectedDate, or from the clicked date when nothing is selected.
                DateTime minBound = SelectedDates == null || !SelectedDates.Any() ? (SelectedDate ?? date) : ActualSelectedDates[0];
                DateTime maxBound = SelectedDates == null || !SelectedDates.Any() ? (SelectedDate ?? date) : ActualSelectedDates[ActualSelectedDates.Count - 1];

                if (!_oldSelectedDate.HasValue)
                {
                    _oldSelectedDate = minBound;
                }

                var switchedBounds = false;

                // With 5 to 9 March selected and _oldSelectedDate on 9 March, Shift-clicking 2
                // March moves maxBound to 5 and sets switchedBounds, so 5, 4, 3 and 2 March are
                // added and 5 March stays first.
                if (date < minBound)
                {
                    if (_oldSelectedDate > minBound)
                    {
                        maxBound = minBound;
                        switchedBounds = true;
                    }
                    minBound = date;
                }
                else if (date > maxBound)
                    maxBound = date;
                else if (date > _oldSelectedDate)
                    minBound = date;
                else if (date < maxBound)
                    maxBound = date;

                _oldSelectedDate = date;

                int daysDelta = (maxBound - minBound).Days + 1;

                // The range is capped: MaxSelectionCount 3 on a 5-day range keeps only the first
                // three dates added.
                int maxSelectedCount = MaxSelectionCount == -1 ? int.MaxValue : MaxSelectionCount;

                for (int i = 0; i < daysDelta; i++)
                {
                    if (i == maxSelectedCount)
                        break;
                    if (switchedBounds)
                    {
                        selectedDates.Add(maxBound.AddDays(-i));
                    }
                    else
                    {
                        selectedDates.Add(minBound.AddDays(i));
                    }
                }
            }
            else
            {
                // Without Shift, the clicked date is toggled: removed if present, otherwise added.
                if (selectedDates.Contains(date))
                {
                    selectedDates.Remove(date);
                }
                else
                {
                    // A date is added only while the count is below the cap, so MaxSelectionCount
                    // 0 adds nothing in any mode, and a Single-mode click then clears the
                    // selection.
                    if (selectedDates.Count < MaxSelectionCount || MaxSelectionCount == -1)
                    {
                        selectedDates.Add(date);
                        _oldSelectedDate = date;
                    }
                }
            }

            // SelectionChanging handlers receive the proposed list and may change e.SelectedDates
            // before it is applied.
            CalendarSelectionChangingEventArgs e = new CalendarSelectionChangingEventArgs(selectedDates);
            OnSelectionChanging(e);

            try
            {
                _changingSelection = true;
                // An empty or null result clears both SelectedDate and the actual list.
                if (e.SelectedDates == null || e.SelectedDates.Count == 0)
                {
                    SelectedDate = null;
                    UpdateActualSelectedDates(new List<DateTime>());
                }
                else if (createNewSelection)
                {
                    if (e.SelectedDates.Count > 1)
                    {
                        SelectedDate = e.SelectedDates[0];
                        UpdateActualSelectedDates(e.SelectedDates);
                    }
                    else
                    {
                        // Re-clicking the current single date leaves SelectedDate as it is and
                        // only rewrites the list.
                        if (e.SelectedDates[0].Equals(SelectedDate))
                        {
                            UpdateActualSelectedDates(e.SelectedDates);
                        }
                        else
                        {
                            SelectedDate = e.SelectedDates[0];
                            UpdateActualSelectedDates(new List<DateTime> { SelectedDate.Value });
                        }
                    }
                }
                else if (isModifierPressed || isRangeSelection)
                {
                    SelectedDate = e.SelectedDates[0];
                    UpdateActualSelectedDates(e.SelectedDates);
                }
                // The flag is reset before SelectedDates is assigned. If that assignment runs
                // OnSelectedDatesChanged outside a drag, that handler raises SelectionChanged and
                // sets the flag; otherwise the event is raised here, so it fires once either way.
                _selectedDatesChanged = false;
                SelectedDates = ActualSelectedDates;
                if (!_isDragging && !_selectedDatesChanged)
                {
                    OnSelectionChanged(new CalendarSelectionChangedEventArgs(SelectedDates));
                }

            }
            finally
            {
                _changingSelection = false;
            }
        }

        #endregion

        #region Interface: Pointer Interaction and Mouse Actions

        protected internal virtual bool IsMouseOverSlot(CalendarSlotInfo slot)
        {
            // Slots are compared by reference, so only the exact slot object the pointer entered
            // counts as hovered.
            return (MouseOverMode == CalendarMouseOverMode.Slot) && (object)slot == (object)_mouseHoverSlot;
        }
        internal void OnSlotPointerEntered(CalendarInputEventArgs inputEventArgs)
        {
            // Enter and exit both tell every slot panel to update hover, because hover can move
            // between panels.
            _mouseHoverSlot = inputEventArgs.SlotInfo;
            UpdateMouseOver();
        }
        internal void OnSlotPointerExited(CalendarInputEventArgs inputEventArgs)
        {
            _mouseHoverSlot = null;
            UpdateMouseOver();
        }

        private void UpdateMouseOver()
        {
            _elementDaysPanel?.UpdateMouseOver();
            _elementMonthsPanel?.UpdateMouseOver();
            _elementYearsPanel?.UpdateMouseOver();
        }

        #endregion

        #region Navigation Animations

        private double StartOverflow
        {
            get
            {
                // How far the panels can slide toward the previous page: 0 when CanGoBack is false
                // or the current view's panel is missing, otherwise that panel's StartOverflow.
                if (!CanGoBack)
                {
                    return 0.0;
                }
                else if (ViewMode == CalendarViewMode.Month)
                {
                    if (_elementDaysPanel == null)
                        return 0.0;
                    return _elementDaysPanel.StartOverflow;
                }
                else if (ViewMode == CalendarViewMode.Year)
                {
                    if (_elementMonthsPanel == null)
                        return 0.0;
                    return _elementMonthsPanel.StartOverflow;
                }
                else
                {
                    if (_elementYearsPanel == null)
                        return 0.0;
                    return _elementYearsPanel.StartOverflow;

                }
            }
        }

        private double EndOverflow
        {
            get
            {
                // The forward counterpart: 0 when CanGoForward is false or the panel is missing.
                if (!CanGoForward)
                {
                    return 0.0;
                }
                if (ViewMode == CalendarViewMode.Month)
                {
                    if (_elementDaysPanel == null)
                        return 0.0;
                    return _elementDaysPanel.EndOverflow;
                }
                if (ViewMode == CalendarViewMode.Year)
                {
                    if (_elementMonthsPanel == null)
                        return 0.0;
                    return _elementMonthsPanel.EndOverflow;
                }

                if (_elementYearsPanel == null)
                    return 0.0;
                return _elementYearsPanel.EndOverflow;
            }
        }

        private double GetTranslate()
        {
            // Reads the current view's translation, along Y in the vertical layout and X in the
            // horizontal one.
            if (ViewMode == CalendarViewMode.Month)
            {
                return GetTranslate(_elementDaysPanel);
            }
            if (ViewMode == CalendarViewMode.Year)
            {
                return GetTranslate(_elementMonthsPanel);
            }
            return GetTranslate(_elementYearsPanel);
        }

        private void TranslateTo(double translate)
        {
            // A NaN translation is rejected with ArgumentException.
            if (double.IsNaN(translate))
            {
                throw new ArgumentException();
            }
            if (_elementHeadersPanel != null)
            {
                // The header moves in proportion to the page: with translate -120 and EndOverflow
                // 300, percent is -0.4, and a 280-wide header moves by -112.
                double overflow = translate > 0 ? StartOverflow : EndOverflow;

                double percent = overflow != 0 ? translate / overflow : 0.0;

                TranslateTo(_elementHeadersPanel, Orientation == Orientation.Horizontal ? _elementHeadersPanel.GetActualWidth() * percent : _elementHeadersPanel.GetActualHeight() * percent);
            }

            if (ViewMode == CalendarViewMode.Month && _elementDaysOfWeekPanel != null && _elementDaysPanel != null)
            {
                // The weekday row moves with the days only in the horizontal layout, because only
                // then does it have a copy per month.
                if (Orientation == Orientation.Horizontal)
                {
                    TranslateTo(_elementDaysOfWeekPanel, translate);
                }
                TranslateTo(_elementDaysPanel, translate);
            }
            else if (ViewMode == CalendarViewMode.Year && _elementMonthsPanel != null)
            {
                TranslateTo(_elementMonthsPanel, translate);
            }
            else if (ViewMode == CalendarViewMode.Decade && _elementYearsPanel != null)
            {
                TranslateTo(_elementYearsPanel, translate);
            }
        }
        private double GetTranslate(FrameworkElement view)
        {
            return Orientation == Orientation.Vertical ? view.GetRenderTranslateY() : view.GetRenderTranslateX();
        }
        private void TranslateTo(FrameworkElement view, double translate)
        {
            if (Orientation == Orientation.Vertical)
            {
                view.SetRenderTranslateY(translate);
            }
            else
            {
                view.SetRenderTranslateX(translate);
            }
        }

        private void OnRendering(object sender, System.EventArgs e)
        {
            // Runs every frame while loaded, but only when no page animation is running. It eases
            // any leftover swipe offset toward the nearest resting position.
            if (IsUIInitialized && !_animating && !IsDisposed)
            {
                double translate = GetTranslate();
                if (translate != 0.0)
                {
                    // Past half of StartOverflow, the offset moves toward the previous page by one
                    // eighth of the remaining distance: with StartOverflow 300, 200 becomes 212.5.
                    // Once a step drops below 0.1 it snaps to 300 and calls GoBack.
                    if (translate > StartOverflow / 2.0)
                    {
                        double percentDelta = (StartOverflow - translate) / SnapAcceleration;
                        if (Math.Abs(percentDelta) < Epsilon)
                        {
                            TranslateTo(StartOverflow);
                            GoBack();
                        }
                        else
                        {
                            TranslateTo(translate + percentDelta);
                        }
                    }
                    else if (-translate > EndOverflow / 2.0)
                    {
                        // The forward case mirrors it with a negative offset: -200 with
                        // EndOverflow 300 becomes -212.5 and finally snaps to -300, then calls
                        // GoForward.
                        double percentDelta = (EndOverflow + translate) / SnapAcceleration;
                        if (Math.Abs(percentDelta) < Epsilon)
                        {
                            TranslateTo(-EndOverflow);
                            GoForward();
                        }
                        else
                        {
                            TranslateTo(translate - percentDelta);
                        }
                    }
                    else
                    {
                        // Otherwise the offset decays toward 0 by one eighth per frame (100, then
                        // 87.5, and so on) and is set to 0 once the step is below 0.1.
                        double percentDelta = translate / SnapAcceleration;
                        if (Math.Abs(percentDelta) < Epsilon)
                        {
                            TranslateTo(0.0);
                        }
                        else
                        {
                            TranslateTo(translate - percentDelta);
                        }
                    }
                }
            }
        }

        private async Task AnimateBack()
        {
            // d runs from 0 to 1 along the easing curve. StartOverflow is read again each frame,
            // and nothing moves once the control is disposed.
            await C1Animation.AnimateAsync(NavigateAnimation.Duration, NavigateAnimation.StartDelay,
                NavigateAnimation.Easing, delegate (double d)
                {
                    if (!IsDisposed)
                    {
                        TranslateTo(d * StartOverflow);
                    }
                });
        }

        private async Task AnimateForward()
        {
            await C1Animation.AnimateAsync(NavigateAnimation.Duration, NavigateAnimation.StartDelay,
                NavigateAnimation.Easing, delegate (double d)
                {
                    if (!IsDisposed)
                    {
                        TranslateTo(d * -EndOverflow);
                    }
                });
        }

        private FrameworkElement GetViewFromMode(CalendarViewMode mode)
        {
            // Any mode other than Year or Month maps to the decade view.
            switch (mode)
            {
                case CalendarViewMode.Year:
                    return _elementYearView;
                case CalendarViewMode.Month:
                    return _elementMonthView;
                default:
                    return _elementDecadeView;
            }
        }

        private async Task AnimateOut(FrameworkElement exitElem, bool forward)
        {
            // Each half of a view change takes half of ViewModeAnimation.Duration.
            TimeSpan duration = TimeSpan.FromTicks(ViewModeAnimation.Duration.Ticks / 2);
            double from, to;

            if (ViewModeAnimation.AnimationMode == CalendarViewModeAnimationMode.ZoomOutIn ||
                forward)
            {
                // Going forward, or in ZoomOutIn mode, the exiting view shrinks from 1 to
                // 1/ScaleFactor; going backward in Zoom mode it grows to ScaleFactor.
                from = 1.0;
                to = 1.0 / ViewModeAnimation.ScaleFactor;
            }
            else
            {
                from = 1.0;
                to = ViewModeAnimation.ScaleFactor;
            }

            await C1Animation.AnimateAsync(duration, ViewModeAnimation.StartDelay,
                ViewModeAnimation.EasingIn, delegate (double d)
                {
                    // Scale is interpolated on a log scale, so at d = 0.5 a zoom from 1 to 1/8 is
                    // at about 0.354, the square root of 1/8, and not at the midpoint 0.5625.
                    // Alpha fades from 1 to 0.
                    double scale = Math.Exp(Math.Log(from) + (Math.Log(to) - Math.Log(from)) * d);
                    exitElem.SetRenderScale(scale, scale);
                    exitElem.SetAlpha(1 - d);
                });
        }
        private async Task AnimateIn(FrameworkElement enterElem, bool forward)
        {
            TimeSpan duration = TimeSpan.FromTicks(ViewModeAnimation.Duration.Ticks / 2);
            double from, to;

            // Zoom going forward brings the entering view in from ScaleFactor down to 1 (8 to 1 by
            // default). ZoomOutIn, or going backward, brings it in from 1/ScaleFactor up to 1,
            // with alpha rising from 0 to 1.
            if (ViewModeAnimation.AnimationMode == CalendarViewModeAnimationMode.Zoom &&
                forward)
            {
                from = ViewModeAnimation.ScaleFactor;
                to = 1.0;
            }
            else
            {
                from = 1.0 / ViewModeAnimation.ScaleFactor;
                to = 1.0;
            }

            await C1Animation.AnimateAsync(duration, ViewModeAnimation.StartDelay,
                ViewModeAnimation.EasingOut, delegate (double d)
                {
                    double scale = Math.Exp(Math.Log(from) + (Math.Log(to) - Math.Log(from)) * d);
                    enterElem.SetRenderScale(scale, scale);
                    enterElem.SetAlpha(d);
                });
        }

        private void UpdateViewsVisibility(FrameworkElement exitElem, FrameworkElement enterElem)
        {
            // The exiting view is only faded and made non-interactive, not hidden, and its scale
            // is reset to 1.
            enterElem.SetVisible(true);
            enterElem.SetAlpha(1.0);
            enterElem.SetUserInteractionEnabled(true);

            exitElem.SetAlpha(0.0);
            exitElem.SetUserInteractionEnabled(false);
            exitElem.SetRenderScale(1.0);
        }

        #endregion

        #region Interface: Touch Interaction & Display Gestures & Manipulations

        private CalendarSlotInfo GetSlotFromPoint(C1InputEventArgs e)
        {
            // Returns null when the input point is not over a slot presenter.
            CalendarSlotPresenter presenter = e.HitTest<CalendarSlotPresenter>(1.0);
            return presenter?.Slot;
        }

        private async void OnManipulationStarted(object sender, C1InputEventArgs e)
        {
            // Clears any tap left pending from an earlier gesture before this one is examined.
            _selectedDaySlot = null;
            base.Focus();
            CalendarSlotInfo slot = GetSlotFromPoint(e);
            // Disabled slots ignore taps, and so do hidden adjacent days.
            if (slot == null || !slot.IsEnabled)
            {
                return;
            }
            if (slot is CalendarDaySlotInfo daySlot)
            {
                if (daySlot.IsAdjacent && !ShowAdjacentDay)
                {
                    return;
                }
                // Re-tapping the single selected date in Single mode, or the only selected date
                // without Ctrl in Extended mode, changes nothing.
                if (SelectionMode == SelectionMode.Single)
                {
                    if (daySlot.Date.Equals(SelectedDate))
                    {
                        return;
                    }
                }
                if (SelectionMode == SelectionMode.Extended)
                {
                    if (daySlot.Date.Equals(SelectedDate) && !e.IsCtrlPressed &&
                        SelectedDates != null && SelectedDates.Count() == 1)
                    {
                        return;
                    }
                }
                // The tapped slot is kept so OnManipulationCompleted can turn the page for an
                // adjacent-month day. isTapped true makes a tap toggle in Multiple mode, and the
                // date becomes the anchor for arrow keys and drags.
                _selectedDaySlot = daySlot;
                Select(daySlot.Date, e.IsCtrlPressed, e.IsShiftPressed, true);
                _anchorDate = daySlot.Date;
                e.Handled = true;
            }
            else
            {
                // Month, year and header slots switch the view; weekday slots are ignored in
                // UpdateViewMode.
                await UpdateViewMode(slot);
            }
        }

        private async void OnManipulationCompleted(object sender, C1InputEventArgs e)
        {
            // Only a tap that selected a day, and that a drag has not cleared, goes on to
            // NavigateMonth.
            if (_selectedDaySlot == null)
            {
                return;
            }

            await NavigateMonth();
        }

        internal async Task UpdateViewMode(CalendarSlotInfo slot)
        {
            if (slot is CalendarDayOfWeekSlotInfo dayOfWeekSlot)
            {
                return;
            }
            if (slot is CalendarMonthSlotInfo monthSlot)
            {
                // The day is kept where the target month allows: with 31 January displayed, the
                // April slot opens 30 April.
                var startDate = new DateTime(
                    monthSlot.Year, monthSlot.Month, Math.Max(0,
                    Math.Min(DateTime.DaysInMonth(monthSlot.Year, monthSlot.Month), ActualDisplayDate.Day)));
                await ChangeViewModeAsync(CalendarViewMode.Month, startDate, IsAnimated);
            }
            else if (slot is CalendarYearSlotInfo yearSlot)
            {
                // The display month and day are kept in the tapped year: 29 February 2024 with the
                // 2023 slot gives 28 February 2023.
                int day = Math.Min(DateTime.DaysInMonth(yearSlot.Year, ActualDisplayDate.Month), ActualDisplayDate.Day);
                await ChangeViewModeAsync(CalendarViewMode.Year, new DateTime(yearSlot.Year, ActualDisplayDate.Month, day), IsAnimated);
            }
            else if (slot is CalendarHeaderSlotInfo headerSlot)
            {
                // The header cycles through the three modes by enum value, and the last value
                // wraps to 0.
                CalendarViewMode nextMode = (CalendarViewMode)(((int)ViewMode + 1) % 3);
                await ChangeViewModeAsync(nextMode, null, IsAnimated);
            }
        }

        #endregion

        #region Support for Sounds

        private void PlayClickSound()
        {
        }

        private void PlayNavigationDownSound()
        {
        }

        private void PlayNavigationUpSound()
        {
        }

        #region Interface: Navigation MouseEvents

        internal void ClickOnAdjacent(DateTime date)
        {
            // A date before DisplayDate goes back a page and any other date goes forward, without
            // animation.
            if (date < DisplayDate)
            {
                GoBack();
            }
            else
            {
                GoForward();
            }
        }

        // Re-checks CanGoBack before awaiting; GoBackAsync checks it again after taking the
        // semaphore.
        protected virtual async void OnPrevClick(object sender, RoutedEventArgs e)
        {
            if (CanGoBack)
            {
                await GoBackAsync(IsAnimated);
            }
        }

        protected virtual async void OnNextClick(object sender, RoutedEventArgs e)
        {
            if (CanGoForward)
            {
                await GoForwardAsync(IsAnimated);
            }
        }

        #endregion

        #endregion

        #region Selection gestures

        private void OnDragStarted(object sender, C1DragStartedEventArgs e)
        {
            // Records the translation at the start of the drag.
            _startingTranslation = GetTranslate();
        }

        private bool _isDragging;
        private bool _selectedDatesChanged;
        private void OnDragDelta(object sender, C1DragDeltaEventArgs e)
        {
            CalendarSlotInfo slot = GetSlotFromPoint(e);
            // Disabled slots and hidden adjacent days are ignored, as in OnManipulationStarted.
            if (slot == null || !slot.IsEnabled)
            {
                return;
            }
            if (slot is CalendarDaySlotInfo daySlot)
            {
                if (daySlot.IsAdjacent && !ShowAdjacentDay)
                {
                    return;
                }
                DateTime date = daySlot.Date;
                if (SelectionMode == SelectionMode.Single && date.Equals(SelectedDate))
                {
                    return;
                }
                if (SelectionMode == SelectionMode.Extended && date.Equals(SelectedDate) && !e.IsCtrlPressed &&
                    SelectedDates != null && SelectedDates.Count() == 1)
                {
                    return;
                }
                if (SelectedDates != null)
                {
                    if (SelectedDates.Any())
                    {
                        // Staying on the anchor date does nothing, so successive deltas over the
                        // same day do not toggle it back and forth.
                        if (SelectedDates.Contains(date) && date.Equals(_anchorDate))
                        {
                            return;
                        }
                        if (!SelectedDates.Contains(date) && date.Equals(_anchorDate))
                        {
                            return;
                        }
                    }
                }
                try
                {
                    // _isDragging holds back SelectionChanged inside Select for each step;
                    // OnDragCompleted raises it once at the end.
                    _isDragging = true;
                    if (SelectionMode == SelectionMode.Single)
                    {
                        Select(date, e.IsCtrlPressed, e.IsShiftPressed, false);
                    }
                    else if (SelectionMode == SelectionMode.Extended)
                    {
                        Select(date, e.IsCtrlPressed, true, false); // isShiftPressed - always true when the SelectionMode is Extended.
                    }
                    else if (SelectionMode == SelectionMode.Multiple)
                    {
                        Select(date, true, e.IsShiftPressed, false); // isCtrlPressed - always true when the SelectionMode is Multiple.
                    }
                }
                finally
                {
                    _isDragging = false;
                    // Clearing the pending tap slot stops a tap that turned into a drag from
                    // turning the page in OnManipulationCompleted.
                    _selectedDaySlot = null;
                }
                _anchorDate = date;
                e.Handled = true;
            }
        }

        private void OnDragCompleted(object sender, C1DragCompletedEventArgs e)
        {
            // Raised at the end of every drag, whether or not the drag changed the selection.
            OnSelectionChanged(new CalendarSelectionChangedEventArgs(SelectedDates));
        }

        #endregion

        #region View-related methods

        internal FrameworkElement GetDaySlot(CalendarDaySlotInfo slotInfo, CalendarSlotPresenter slot)
        {
            Func<FrameworkElement> defaultFunction = () =>
            {
                FrameworkElement res = null;
                // Returns null content for an adjacent-month day while ShowAdjacentDay is false.
                if ((slotInfo.IsAdjacent && ShowAdjacentDay) || !slotInfo.IsAdjacent)
                {
                    // A template's DataContext is the DateTime. Without a template, or if the
                    // template yields no FrameworkElement, a centered TextBlock shows the day
                    // number.
                    var template = slotInfo.IsAdjacent ? AdjacentDaySlotTemplate : DaySlotTemplate;
                    if (template != null)
                    {
                        res = template.CreateContent() as FrameworkElement;
                        if (res != null)
                        {
                            res.SetDataContext(slotInfo.Date);
                        }
                    }
                    if (res == null)
                    {
                        TextBlock textBlock = new TextBlock();
                        textBlock.SetText($"{slotInfo.Date.Day}");
                        textBlock.SetAlignments(HorizontalAlignmentEx.Center, VerticalAlignmentEx.Center);
                        res = textBlock;
                    }
                }
                return res;
            };
            // The default builder is handed to the event args rather than run here, and the
            // returned element comes from e.DaySlot, so a DaySlotLoading handler can replace it.
            var e = new CalendarDaySlotLoadingEventArgs(slotInfo, slot, defaultFunction);
            OnDaySlotLoading(e);
            return e.DaySlot;
        }
        internal FrameworkElement GetDayOfWeekSlot(CalendarDayOfWeekSlotInfo slotInfo, CalendarSlotPresenter slot)
        {
            Func<FrameworkElement> defaultFunction = () =>
            {
                FrameworkElement res = null;
                var template = DayOfWeekSlotTemplate;
                if (template != null)
                {
                    res = template.CreateContent() as FrameworkElement;
                    if (res != null)
                    {
                        // A weekday template receives the DayOfWeek value as its DataContext.
                        res.SetDataContext(slotInfo.DayOfWeek);
                    }
                }
                if (res == null)
                {
                    // The default text uses DayOfWeekFormat and the active DateTimeFormat, in a
                    // centered non-wrapping TextBlock.
                    var text = DayOfWeekEx.ToString(slotInfo.DayOfWeek, DayOfWeekFormat, DateTimeFormat);
                    TextBlock textBlock = new TextBlock();
                    textBlock.SetText(text);
                    textBlock.SetLineBreakMode(LineBreakModeEx.NoWrap);
                    textBlock.SetAlignments(HorizontalAlignmentEx.Center, VerticalAlignmentEx.Center);
                    res = textBlock;
                }
                return res;
            };
            var e = new CalendarDayOfWeekSlotLoadingEventArgs(slotInfo, slot, defaultFunction);
            OnDayOfWeekSlotLoading(e);
            return e.DayOfWeekSlot;
        }

        internal FrameworkElement GetMonthSlot(CalendarMonthSlotInfo slotInfo, CalendarSlotPresenter slot)
        {
            Func<FrameworkElement> defaultFunction = () =>
            {
                // Month names are formatted with "MMM" through the active DateTimeFormat, so a
                // Japanese calendar type gives its own month names.
                var text = new DateTime(slotInfo.Year, slotInfo.Month, 1).ToString(MONTH_FORMAT, DateTimeFormat);
                TextBlock textBlock = new TextBlock();
                textBlock.SetText(text);
                textBlock.SetAlignments(HorizontalAlignmentEx.Center, VerticalAlignmentEx.Center);
                return textBlock;
            };
            var e = new CalendarMonthSlotLoadingEventArgs(slotInfo, slot, defaultFunction);
            OnMonthSlotLoading(e);
            return e.MonthSlot;
        }

        internal FrameworkElement GetYearSlot(CalendarYearSlotInfo slotInfo, CalendarSlotPresenter slot)
        {
            Func<FrameworkElement> defaultFunction = () =>
            {
                TextBlock textBlock = new TextBlock();
                var date = new DateTime(slotInfo.Year, 1, 1);
                // The era prefix is used when the active calendar has more than one era, the same
                // rule GetHeaderText applies.
                var yearFormat = DateTimeFormat.Calendar.Eras.Length > 1 ? YEAR_FORMAT_WITH_ERA : YEAR_FORMAT;
                textBlock.SetText(date.ToString(yearFormat, DateTimeFormat));
                textBlock.SetAlignments(HorizontalAlignmentEx.Center, VerticalAlignmentEx.Center);
                return textBlock;
            };
            var e = new CalendarYearSlotLoadingEventArgs(slotInfo, slot, defaultFunction);
            OnYearSlotLoading(e);
            return e.YearSlot;
        }
        internal FrameworkElement GetHeaderSlot(CalendarHeaderSlotInfo slotInfo, CalendarSlotPresenter slot)
        {
            Func<FrameworkElement> defaultFunction = () =>
            {
                var text = GetHeaderText(slotInfo.Date, slotInfo.ViewMode);
                TextBlock textBlock = new TextBlock();
                textBlock.SetText(text);
                textBlock.SetLineBreakMode(LineBreakModeEx.NoWrap);
                textBlock.SetAlignments(HorizontalAlignmentEx.Center, VerticalAlignmentEx.Center);
                return textBlock;
            };
            var e = new CalendarHeaderLoadingEventArgs(slotInfo, slot, defaultFunction);
            OnHeaderLoading(e);
            return e.HeaderSlot;
        }
        internal string GetHeaderText(DateTime date, CalendarViewMode viewMode)
        {
            string result = "";

            if (viewMode == CalendarViewMode.Month)
            {
                // HeaderMonthFormat wins when it is set. Otherwise the calendar's YearMonthPattern
                // is used, with "g" prefixed when there are several eras; a "MMMM yyyy" pattern,
                // for example, gives "March 2024".
                var format = !string.IsNullOrWhiteSpace(HeaderMonthFormat) ? HeaderMonthFormat :
                    DateTimeFormat.Calendar.Eras.Length > 1 ? "g" + DateTimeFormat.YearMonthPattern : DateTimeFormat.YearMonthPattern;
                result = date.ToString(format, DateTimeFormat);
            }
            else if (viewMode == CalendarViewMode.Year)
            {
                var yearFormat = DateTimeFormat.Calendar.Eras.Length > 1 ? YEAR_FORMAT_WITH_ERA : YEAR_FORMAT;
                result = date.ToString(yearFormat, DateTimeFormat);
            }
            else if (viewMode == CalendarViewMode.Decade)
            {
                var yearFormat = DateTimeFormat.Calendar.Eras.Length > 1 ? YEAR_FORMAT_WITH_ERA : YEAR_FORMAT;
                var format = "{0}-{1}";
                // GetHeaders passes the decade's first date, so date gives the first year and the
                // last comes from year + 9: a header dated 1 January 2020 reads "2020-2029".
                var minDate = date.Year / 10 * 10;
                var maxDate = GetValidDateInYearIfPossible(minDate + 9);
                result = string.Format(format, date.ToString(yearFormat, DateTimeFormat),
                    ((DateTime)maxDate).ToString(yearFormat, DateTimeFormat));
            }

            return result;
        }

        #endregion

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            // e.Handled is set to the result of HandleKeyDown.
            e.Handled = HandleKeyDown(e);
        }

        internal bool HandleKeyDown(KeyEventArgs e)
        {
            var key = e.GetKey();
            var result = false;
            int deltaDays = 0;
            // Left and Right move one day, and Up and Down move one week.
            switch (key)
            {
                case Key.Left:
                    deltaDays = -1;
                    break;
                case Key.Right:
                    deltaDays = 1;
                    break;
                case Key.Up:
                    deltaDays = -7;
                    break;
                case Key.Down:
                    deltaDays = 7;
                    break;
            }
            if (deltaDays != 0)
            {
                // Arrows act only when a date is selected and Ctrl is up. The anchor starts at
                // SelectedDate, and taps and drags also set it.
                if (SelectedDate != null && !e.IsCtrlPressed())
                {
                    if (_anchorDate == null)
                    {
                        _anchorDate = SelectedDate;
                    }

                    // The move is applied only if the new date is valid for the calendar. From 31
                    // March, Down gives 7 April, which replaces the selection, or extends it with
                    // Shift in Extended mode.
                    var anchorDateWithDelta = ((InternalDate)_anchorDate.Value).AddDays(deltaDays);
                    if (IsValidDate(anchorDateWithDelta))
                    {
                        _anchorDate = (DateTime)anchorDateWithDelta;
                        Select(_anchorDate.Value, e.IsCtrlPressed(), e.IsShiftPressed(), false);

                        // A new anchor outside the displayed month turns the page without
                        // animation: 7 April is past 31 March, so GoForward runs.
                        if ((DateTime)_anchorDate < ActualDisplayDate.GetFirstDayOfMonth())
                        {
                            GoBack();
                        }
                        else if ((DateTime)_anchorDate > ActualDisplayDate.GetLastDayOfMonth())
                        {
                            GoForward();
                        }
                        base.Focus();
                    }

                    // The key counts as handled even when the move was refused as invalid.
                    result = true;
                }
            }
            return result;
        }

        internal bool IsHeaderLoadingAttached()
        {
            // These report whether each loading event has any handler attached.
            return HeaderLoading != null;
        }
        internal bool IsDayOfWeekSlotLoadingAttached()
        {
            return DayOfWeekSlotLoading != null;
        }
        internal bool IsDaySlotLoadingAttached()
        {
            return DaySlotLoading != null;
        }
        internal bool IsMonthSlotLoadingAttached()
        {
            return MonthSlotLoading != null;
        }
        internal bool IsYearSlotLoadingAttached()
        {
            return YearSlotLoading != null;
        }
    }
}
