// Stand-in for C1.WPF.Calendar's event data, written from C1Calendar, C1MultiMonthCalendar and
// MMCalendarItem: the slot-loading events of each slot kind (the content a handler may replace)
// and the selection events.
using System;
using System.Collections.Generic;
using System.Windows;

namespace C1.WPF.Calendar
{
    public class CalendarDaySlotLoadingEventArgs : CalendarSlotLoadingEventArgs<CalendarDaySlotInfo>
    {
        internal CalendarDaySlotLoadingEventArgs(CalendarDaySlotInfo slotInfo, CalendarSlotPresenter slot, Func<FrameworkElement> getSlotContent)
            : base(slotInfo, slot, getSlotContent)
        {
        }

        /// <summary>
        /// The content of the day slot.
        /// </summary>
        public FrameworkElement DaySlot
        {
            get { return SlotContent; }
            set { SlotContent = value; }
        }
    }

    public class CalendarDayOfWeekSlotLoadingEventArgs : CalendarSlotLoadingEventArgs<CalendarDayOfWeekSlotInfo>
    {
        internal CalendarDayOfWeekSlotLoadingEventArgs(CalendarDayOfWeekSlotInfo slotInfo, CalendarSlotPresenter slot, Func<FrameworkElement> getSlotContent)
            : base(slotInfo, slot, getSlotContent)
        {
        }

        /// <summary>
        /// The content of the day-of-week slot.
        /// </summary>
        public FrameworkElement DayOfWeekSlot
        {
            get { return SlotContent; }
            set { SlotContent = value; }
        }
    }

    public class CalendarMonthSlotLoadingEventArgs : CalendarSlotLoadingEventArgs<CalendarMonthSlotInfo>
    {
        internal CalendarMonthSlotLoadingEventArgs(CalendarMonthSlotInfo slotInfo, CalendarSlotPresenter slot, Func<FrameworkElement> getSlotContent)
            : base(slotInfo, slot, getSlotContent)
        {
        }

        /// <summary>
        /// The content of the month slot.
        /// </summary>
        public FrameworkElement MonthSlot
        {
            get { return SlotContent; }
            set { SlotContent = value; }
        }
    }

    public class CalendarYearSlotLoadingEventArgs : CalendarSlotLoadingEventArgs<CalendarYearSlotInfo>
    {
        internal CalendarYearSlotLoadingEventArgs(CalendarYearSlotInfo slotInfo, CalendarSlotPresenter slot, Func<FrameworkElement> getSlotContent)
            : base(slotInfo, slot, getSlotContent)
        {
        }

        /// <summary>
        /// The content of the year slot.
        /// </summary>
        public FrameworkElement YearSlot
        {
            get { return SlotContent; }
            set { SlotContent = value; }
        }
    }

    public class CalendarHeaderLoadingEventArgs : CalendarSlotLoadingEventArgs<CalendarHeaderSlotInfo>
    {
        internal CalendarHeaderLoadingEventArgs(CalendarHeaderSlotInfo slotInfo, CalendarSlotPresenter slot, Func<FrameworkElement> getSlotContent)
            : base(slotInfo, slot, getSlotContent)
        {
        }

        /// <summary>
        /// The content of the header slot.
        /// </summary>
        public FrameworkElement HeaderSlot
        {
            get { return SlotContent; }
            set { SlotContent = value; }
        }
    }

    /// <summary>
    /// Raised before a selection is applied; handlers may change or replace the dates.
    /// </summary>
    public class CalendarSelectionChangingEventArgs : EventArgs
    {
        public CalendarSelectionChangingEventArgs(IList<DateTime> selectedDates)
        {
            SelectedDates = selectedDates;
        }

        /// <summary>
        /// The dates that will be selected.
        /// </summary>
        public IList<DateTime> SelectedDates { get; set; }
    }

    /// <summary>
    /// Raised after the selection has changed.
    /// </summary>
    public class CalendarSelectionChangedEventArgs : EventArgs
    {
        public CalendarSelectionChangedEventArgs(IEnumerable<DateTime> selectedDates)
        {
            SelectedDates = selectedDates;
        }

        /// <summary>
        /// The dates now selected.
        /// </summary>
        public IEnumerable<DateTime> SelectedDates { get; }
    }
}
