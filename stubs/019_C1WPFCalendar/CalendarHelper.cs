// Stand-in for C1.WPF.Calendar's CalendarHelper and ICalendarHelperOwner, written from
// C1MultiMonthCalendar: the helper object a calendar holds (property CalendarHelper) and asks to
// refresh its culture data after each layout pass, and the owner's change notification. The
// stand-in helper holds no day definitions or culture data, so it has nothing to refresh.
using System;

namespace C1.WPF.Calendar
{
    public interface ICalendarHelperOwner
    {
        /// <summary>
        /// Occurs when the owner's CalendarHelper property changes.
        /// </summary>
        event EventHandler CalendarHelperChanged;
    }

    public class CalendarHelper
    {
        /// <summary>
        /// Refreshes the culture-dependent data kept for the owner; there is none to refresh.
        /// </summary>
        public void InvalidateCulture(ICalendarHelperOwner owner)
        {
        }
    }
}
