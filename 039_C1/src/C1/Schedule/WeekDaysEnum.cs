using System;

namespace C1.Schedule
{
    /// <summary>
    /// Specifies the days of the week on which an appointment occurs.
    /// </summary>
    [Flags]
    public enum WeekDaysEnum
    {
        /// <summary>
        /// None of the days.
        /// </summary>
        None = 0,
        /// <summary>
        /// Sunday.
        /// </summary>
        Sunday = 0x01,
        /// <summary>
        /// Monday.
        /// </summary>
        Monday = 0x02,
        /// <summary>
        /// Tuesday.
        /// </summary>
        Tuesday = 0x04,
        /// <summary>
        /// Wednesday.
        /// </summary>
        Wednesday = 0x08,
        /// <summary>
        /// Thursday.
        /// </summary>
        Thursday = 0x10,
        /// <summary>
        /// Friday.
        /// </summary>
        Friday = 0x20,
        /// <summary>
        /// Saturday.
        /// </summary>
        Saturday = 0x40,
        /// <summary>
        /// Both Saturday and Sunday.
        /// </summary>
        WeekendDays = 0x81,
        /// <summary>
        /// Working days (not includes Saturday and Sunday).
        /// </summary>
        WorkDays = 0x80,
        /// <summary>
        /// All days of a week.
        /// </summary>
        EveryDay = 0x7F
    }
}
