/*
 * Describes each cell the calendar lays out: header, day-of-week, day, month and year slots, each
 * holding the owning calendar, a grid row and column, and an enabled flag. Equality is value-based
 * per type, so infos built separately for the same cell compare equal. IsEnabled, Row and Column
 * take no part in that equality. Day selection and month or year highlighting are read live from
 * the calendar instead of being stored.
 */
using System;

namespace C1.WPF.Calendar
{
    /// <summary>
    /// Represents calendar cell in the Days/Months/Years view mode.
    /// </summary>
    public abstract class CalendarSlotInfo
    {
        /// <summary>
        /// Defaults to enabled; slot generators may turn it off, as MMCalendarItem does for dates
        /// outside its range.
        /// </summary>
        public bool IsEnabled { get; internal set; } = true;

        internal CalendarSlotInfo(C1Calendar calendar)
        {
            Calendar = calendar;
        }

        internal C1Calendar Calendar { get; private set;}

        internal int Row { get; set; }

        internal int Column { get; set; }
    }

    /// <summary>
    /// Derives from the month slot info, so its Equals and GetHashCode also take in the inherited
    /// Year and Month of Date.
    /// </summary>
    public class CalendarDayOfWeekSlotInfo : CalendarMonthSlotInfo
    {
        internal CalendarDayOfWeekSlotInfo(C1Calendar calendar) : base(calendar)
        {
        }

        public DayOfWeek DayOfWeek { get; set; }

        /// <summary>
        /// Fixed to Saturday and Sunday, whatever the culture.
        /// </summary>
        public bool IsWeekend
        {
            get
            {
                return
                    DayOfWeek == DayOfWeek.Saturday ||
                    DayOfWeek == DayOfWeek.Sunday;
            }
        }

        public override bool Equals(object obj)
        {
            var info = obj as CalendarDayOfWeekSlotInfo;
            // base.Equals requires a month slot info with the same Year and Month; the cast then
            // also requires a day-of-week info with the same DayOfWeek.
            return base.Equals(obj) &&
                   info != null &&
                   info.DayOfWeek == DayOfWeek;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode() ^ DayOfWeek.GetHashCode();
        }
    }

    public class CalendarDaySlotInfo : CalendarSlotInfo
    {
        internal CalendarDaySlotInfo(C1Calendar calendar) : base(calendar)
        {
        }

        public bool IsBolded { get; set; }

        public DateTime Date { get; internal set; }

        public bool IsAdjacent { get; internal set; }

        /// <summary>
        /// Computed on each read from the calendar's selection, so it follows selection changes
        /// without rebuilding the info.
        /// </summary>
        public bool IsSelected
        {
            get
            {
                return Calendar.IsDateSelected(Date);
            }
        }

        public bool IsToday
        {
            get
            {
                // This is an exact DateTime comparison, so a Date that carries a time of day never
                // counts as today.
                return Date == DateTime.Today;
            }
        }

        /// <summary>
        /// Date and adjacency both take part, so a date shown as an adjacent day is a different
        /// slot from the same date shown normally.
        /// </summary>
        public override bool Equals(object obj)
        {
            var info = obj as CalendarDaySlotInfo;
            return info != null &&
                info.Date == Date &&
                info.IsAdjacent == IsAdjacent;
        }

        public override int GetHashCode()
        {
            return Date.GetHashCode() ^ IsAdjacent.GetHashCode();
        }
    }

    public class CalendarMonthSlotInfo : CalendarSlotInfo
    {
        internal CalendarMonthSlotInfo(C1Calendar calendar) : base(calendar)
        {
        }
        
        public DateTime Date { get; internal set; }

        public int Year
        {
            get
            {
                return Date.Year;
            }
        }

        public int Month
        {
            get
            {
                return Date.Month;
            }
        }

        /// <summary>
        /// True when the calendar's PreviousDisplayDate falls in this slot's year and month;
        /// PrepareSlot uses it as the selected state.
        /// </summary>
        internal bool IsHighlighted
        {
            get
            {
                var year = Year;
                var month = Month;

                var prev = Calendar.PreviousDisplayDate;
                return prev.Year == year && prev.Month == month;
            }
        }

        public override bool Equals(object obj)
        {
            var info = obj as CalendarMonthSlotInfo;
            // Only the year and month matter; the day and time of Date are ignored.
            return info != null && info.Year == Year && info.Month == Month;
        }

        public override int GetHashCode()
        {
            return Year.GetHashCode() ^ Month.GetHashCode();
        }
    }

    public class CalendarYearSlotInfo : CalendarSlotInfo
    {
        internal CalendarYearSlotInfo(C1Calendar calendar) : base(calendar)
        {
        }

        public DateTime Date { get; internal set; }

        public int Year
        {
            get
            {
                return Date.Year;
            }
        }

        public bool IsInDecade { get; internal set; }

        internal bool IsHighlighted
        {
            get
            {
                return Calendar.PreviousDisplayDate.Year == Year;
            }
        }

        public override bool Equals(object obj)
        {
            var info = obj as CalendarYearSlotInfo;
            // IsInDecade takes part, so the same year inside and outside the decade gives unequal
            // infos.
            return info != null &&
                info.Year == Year &&
                info.IsInDecade == IsInDecade;
        }

        public override int GetHashCode()
        {
            return Year.GetHashCode() ^ IsInDecade.GetHashCode();
        }
    }

    public class CalendarHeaderSlotInfo : CalendarSlotInfo
    {
        internal CalendarHeaderSlotInfo(C1Calendar calendar, CalendarViewMode viewMode) : base(calendar)
        {
            ViewMode = viewMode;
        }

        public DateTime Date { get; internal set; }

        public CalendarViewMode ViewMode { get; internal set; }

        public override bool Equals(object obj)
        {
            var slot = obj as CalendarHeaderSlotInfo;
            // ViewMode is not compared, so two headers with the same date are equal across view
            // modes.
            return slot != null &&
                   slot.Date == Date;
        }

        public override int GetHashCode()
        {
            return Date.GetHashCode();
        }
    }
}
