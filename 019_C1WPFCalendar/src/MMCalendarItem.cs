/*
 * A calendar pane driven by an owning C1MultiMonthCalendar, held in MultiMonthCalendar. Its
 * navigation buttons, CanGoBack, CanGoForward and key handling defer to the owner. Its day, month
 * and year slot generators enable slots only within the owner's ActualMinDate to ActualMaxDate.
 * The owner pushes selection through UpdateSelectedDates, which suppresses this pane's
 * SelectionChanged during the assignment, and the two ShowAdjacent flags let the owner hide
 * leading or trailing adjacent days.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using C1.CodeGeneration;
using C1.WPF.Core;

namespace C1.WPF.Calendar
{
    [System.ComponentModel.LicenseProvider(typeof(SA3.SA3LicenseProvider))]
    [C1ControlAttribute]
    internal class MMCalendarItem : C1Calendar
    {
        static MMCalendarItem()
        {
            // Makes the control look up a default style keyed by MMCalendarItem instead of the
            // base calendar's.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MMCalendarItem), new FrameworkPropertyMetadata(typeof(MMCalendarItem)));
        }

        public MMCalendarItem()
        {
            SA3.LicenseHelper.Validate(typeof(MMCalendarItem), this);

            InitializeModel();
        }

        #region Visual state management

        private bool IsUIInitialized { get; set; }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            IsUIInitialized = true;
            InitializeUI();
        }

        protected override void Dispose(bool disposing)
        {
            if (!IsDisposed)
            {
                if (disposing)
                {
                    if (IsUIInitialized)
                    {
                        IsUIInitialized = false;
                    }
                }
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Initializing Methods

        private void InitializeModel()
        {
            _isInitializing = true;
        }

        private void InitializeUI()
        {
            _isInitializing = false;
        }

        #endregion

        #region Private Fields

        private bool _isInitializing = true;

        #endregion

        internal C1MultiMonthCalendar MultiMonthCalendar;

        internal bool ShowAdjacentNextMonth = true;

        internal bool ShowAdjacentPreviousMonth = true;

        private bool _skipEvent;

        internal void SuspendLayout()
        {
            _isInitializing = true;
        }

        internal void ResumeLayout()
        {
            _isInitializing = false;
        }

        /// <summary>
        /// While UpdateSelectedDates is assigning dates, the notification is dropped, but only when
        /// an owner is set.
        /// </summary>
        protected internal override void OnSelectionChanged(CalendarSelectionChangedEventArgs e)
        {
            if (MultiMonthCalendar != null)
            {
                if (_skipEvent)
                    return;
            }
            base.OnSelectionChanged(e);
        }

        /// <summary>
        /// Reports the owner's ability, so this pane's buttons follow the whole multi-month range.
        /// </summary>
        public override bool CanGoBack
        {
            get
            {
                if (MultiMonthCalendar != null)
                {
                    return MultiMonthCalendar.CanGoBack;
                }
                return base.CanGoBack;
            }
        }

        public override bool CanGoForward
        {
            get
            {
                if (MultiMonthCalendar != null)
                {
                    return MultiMonthCalendar.CanGoForward;
                }
                return base.CanGoForward;
            }
        }

        /// <summary>
        /// Both click handlers replace the base behaviour entirely and require MultiMonthCalendar
        /// to be set.
        /// </summary>
        protected override void OnPrevClick(object sender, RoutedEventArgs e)
        {
            if (MultiMonthCalendar.CanGoBack)
            {
                MultiMonthCalendar.GoBack();
            }
        }

        protected override void OnNextClick(object sender, RoutedEventArgs e)
        {
            if (MultiMonthCalendar.CanGoForward)
            {
                MultiMonthCalendar.GoForward();
            }
        }

        /// <summary>
        /// The owner gets the key first; the base calendar handles it only when the owner reports
        /// it unhandled.
        /// </summary>
        protected override async void OnKeyDown(System.Windows.Input.KeyEventArgs e)
        {
            e.Handled = await MultiMonthCalendar.HandleKeyDown(e, this);
            if (!e.Handled)
            {
                base.OnKeyDown(e);
            }
        }

        /// <summary>
        /// The finally block resets _skipEvent even if the assignment or Refresh throws, so later
        /// selection changes still notify.
        /// </summary>
        internal void UpdateSelectedDates(IEnumerable<DateTime> dates)
        {
            try
            {
                _skipEvent = true;
                SelectedDates = dates;
                Refresh();
            }
            finally
            {
                _skipEvent = false;
            }
        }

        /// <summary>
        /// Filters and flags the base day slots lazily, as they are enumerated. Adjacent days are
        /// dropped by month number only: with a display date in March, prevMonth is February and
        /// nextMonth is April, so any slot in April is skipped when ShowAdjacentNextMonth is false.
        /// The remaining slots are enabled only when their date lies within the owner's minimum and
        /// maximum, both inclusive.
        /// </summary>
        protected internal override IEnumerable<CalendarDaySlotInfo> GetDaysSlots()
        {
            var displayDate = ActualDisplayDate;
            var prevMonth = displayDate.AddMonths(-1);
            var nextMonth = displayDate.AddMonths(1);
            foreach (var slotInfo in base.GetDaysSlots())
            {
                if (!ShowAdjacentNextMonth)
                {
                    if (slotInfo.Date.Month == nextMonth.Month)
                    {
                        continue;
                    }
                }
                if (!ShowAdjacentPreviousMonth)
                {
                    if (slotInfo.Date.Month == prevMonth.Month)
                    {
                        continue;
                    }
                }

                slotInfo.IsEnabled = slotInfo.Date >= MultiMonthCalendar.ActualMinDate &&
                                    slotInfo.Date <= MultiMonthCalendar.ActualMaxDate;
                yield return slotInfo;
            }
        }

        protected internal override IEnumerable<CalendarMonthSlotInfo> GetMonthsSlots()
        {
            foreach (var slotInfo in base.GetMonthsSlots())
            {
                // First days of months are compared, so a month is enabled if any part of it is in
                // range; a minimum on the 15th still enables that whole month.
                var date = new DateTime(slotInfo.Year, slotInfo.Month, 1);
                slotInfo.IsEnabled = date >= DateTimeEx.GetFirstDayOfMonth(MultiMonthCalendar.ActualMinDate) &&
                                     date <= DateTimeEx.GetFirstDayOfMonth(MultiMonthCalendar.ActualMaxDate);

                yield return slotInfo;
            }
        }

        protected internal override IEnumerable<CalendarYearSlotInfo> GetYearSlots()
        {
            foreach (var slotInfo in base.GetYearSlots())
            {
                // Only years are compared, so a year with any day in range stays enabled.
                slotInfo.IsEnabled = slotInfo.Year >= MultiMonthCalendar.ActualMinDate.Year &&
                                     slotInfo.Year <= MultiMonthCalendar.ActualMaxDate.Year;

                yield return slotInfo;
            }
        }
    }
}
