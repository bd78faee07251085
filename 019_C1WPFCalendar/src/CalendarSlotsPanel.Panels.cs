/*
 * Defines five concrete slot panels for the calendar. Each one fixes a grid size in its
 * constructor and supplies its slot list by overriding GetSlots with the matching query on
 * Calendar. Years and months use 4 columns by 3 rows, headers use 1 by 1, days use 7 by 6 and days
 * of the week use 7 by 1.
 */
using System.Collections.Generic;

namespace C1.WPF.Calendar
{
    public class CalendarYearsPanel : CalendarSlotsPanel<CalendarYearSlotInfo>
    {
        public CalendarYearsPanel()
        {
            Initialize();
        }

        private void Initialize()
        {
            // Four columns by three rows gives twelve cells for the year slots; the months panel
            // below uses the same shape.
            Columns = 4;
            Rows = 3;
        }

        protected override IEnumerable<CalendarYearSlotInfo> GetSlots() => Calendar.GetYearSlots();
    }

    public class CalendarMonthsPanel : CalendarSlotsPanel<CalendarMonthSlotInfo>
    {
        public CalendarMonthsPanel()
        {
            Initialize();
        }

        private void Initialize()
        {
            Rows = 3;
            Columns = 4;
        }

        protected override IEnumerable<CalendarMonthSlotInfo> GetSlots() => Calendar.GetMonthsSlots();
    }

    public class CalendarHeadersPanel : CalendarSlotsPanel<CalendarHeaderSlotInfo>
    {
        public CalendarHeadersPanel()
        {
            Initialize();
        }

        private void Initialize()
        {
            Rows = 1;
            Columns = 1;
        }

        protected override IEnumerable<CalendarHeaderSlotInfo> GetSlots() => Calendar.GetHeaders(true);
    }

    public class CalendarDaysPanel : CalendarSlotsPanel<CalendarDaySlotInfo>
    {
        public CalendarDaysPanel()
        {
            Initialize();
        }

        private void Initialize()
        {
            // Seven columns by six rows gives 42 cells for the day slots.
            Columns = 7;
            Rows = 6;
        }

        protected override IEnumerable<CalendarDaySlotInfo> GetSlots() => Calendar.GetDaysSlots();
    }

    public class CalendarDaysOfWeekPanel : CalendarSlotsPanel<CalendarDayOfWeekSlotInfo>
    {
        public CalendarDaysOfWeekPanel()
        {
            Initialize();
        }

        private void Initialize()
        {
            // Seven columns in one row, the same column count as CalendarDaysPanel.
            Columns = 7;
            Rows = 1;
        }

        protected override IEnumerable<CalendarDayOfWeekSlotInfo> GetSlots() => Calendar.GetDayOfWeekSlots();
    }
}
