// Stand-in for C1.WPF.Calendar's InternalDate, written from C1Calendar: a year, month and day on
// the proleptic Gregorian calendar that, unlike DateTime, may lie outside the range DateTime
// supports (or name a month 0 or 13), so that the calendar can step across the edges of that range
// without throwing and then drop what IsValid refuses. Adding days, months and years, comparing and
// the day of the week work for any such date; only a valid one converts to DateTime.
using System;

namespace C1.WPF.Calendar
{
    internal readonly struct InternalDate : IComparable<InternalDate>, IEquatable<InternalDate>
    {
        public InternalDate(int year, int month, int day)
        {
            Year = year;
            Month = month;
            Day = day;
        }

        public int Year { get; }

        public int Month { get; }

        public int Day { get; }

        /// <summary>
        /// Whether the date is one that DateTime can hold.
        /// </summary>
        public bool IsValid()
        {
            return Year >= 1 && Year <= 9999 && Month >= 1 && Month <= 12 && Day >= 1 && Day <= DaysInMonth(Year, Month);
        }

        public DayOfWeek DayOfWeek
        {
            get
            {
                // Day 0 (1970-01-01) was a Thursday.
                long days = DayNumber;
                return (DayOfWeek)(int)(((days % 7) + 7 + 4) % 7);
            }
        }

        public InternalDate AddDays(int days)
        {
            return FromDayNumber(DayNumber + days);
        }

        /// <summary>
        /// Moves by whole months; a day past the end of the new month becomes its last day.
        /// </summary>
        public InternalDate AddMonths(int months)
        {
            long index = (long)Year * 12 + (Month - 1) + months;
            int year = (int)FloorDiv(index, 12);
            int month = (int)(index - (long)year * 12) + 1;
            return new InternalDate(year, month, Math.Min(Day, DaysInMonth(year, month)));
        }

        public InternalDate AddYears(int years)
        {
            return AddMonths(years * 12);
        }

        /// <summary>
        /// Days since 1970-01-01 (negative before); a month outside 1..12 is carried into the year.
        /// </summary>
        private long DayNumber
        {
            get
            {
                long index = (long)Year * 12 + (Month - 1);
                long y = FloorDiv(index, 12);
                int m = (int)(index - y * 12) + 1;
                return DaysFromCivil(y, m, 1) + (Day - 1);
            }
        }

        private static long DaysFromCivil(long y, int m, int d)
        {
            y -= m <= 2 ? 1 : 0;
            long era = FloorDiv(y, 400);
            long yoe = y - era * 400;
            long doy = (153 * (m + (m > 2 ? -3 : 9)) + 2) / 5 + d - 1;
            long doe = yoe * 365 + yoe / 4 - yoe / 100 + doy;
            return era * 146097 + doe - 719468;
        }

        private static InternalDate FromDayNumber(long z)
        {
            z += 719468;
            long era = FloorDiv(z, 146097);
            long doe = z - era * 146097;
            long yoe = (doe - doe / 1460 + doe / 36524 - doe / 146096) / 365;
            long y = yoe + era * 400;
            long doy = doe - (365 * yoe + yoe / 4 - yoe / 100);
            long mp = (5 * doy + 2) / 153;
            int d = (int)(doy - (153 * mp + 2) / 5 + 1);
            int m = (int)(mp < 10 ? mp + 3 : mp - 9);
            return new InternalDate((int)(y + (m <= 2 ? 1 : 0)), m, d);
        }

        private static long FloorDiv(long a, long b)
        {
            long q = a / b;
            return (a % b != 0 && (a < 0) != (b < 0)) ? q - 1 : q;
        }

        private static bool IsLeapYear(int year)
        {
            return year % 4 == 0 && (year % 100 != 0 || year % 400 == 0);
        }

        private static int DaysInMonth(int year, int month)
        {
            switch (month)
            {
                case 2:
                    return IsLeapYear(year) ? 29 : 28;
                case 4:
                case 6:
                case 9:
                case 11:
                    return 30;
                default:
                    return 31;
            }
        }

        public int CompareTo(InternalDate other)
        {
            return DayNumber.CompareTo(other.DayNumber);
        }

        public bool Equals(InternalDate other)
        {
            return DayNumber == other.DayNumber;
        }

        public override bool Equals(object obj)
        {
            return obj is InternalDate other && Equals(other);
        }

        public override int GetHashCode()
        {
            return DayNumber.GetHashCode();
        }

        public static bool operator ==(InternalDate a, InternalDate b) => a.CompareTo(b) == 0;

        public static bool operator !=(InternalDate a, InternalDate b) => a.CompareTo(b) != 0;

        public static bool operator <(InternalDate a, InternalDate b) => a.CompareTo(b) < 0;

        public static bool operator >(InternalDate a, InternalDate b) => a.CompareTo(b) > 0;

        public static bool operator <=(InternalDate a, InternalDate b) => a.CompareTo(b) <= 0;

        public static bool operator >=(InternalDate a, InternalDate b) => a.CompareTo(b) >= 0;

        /// <summary>
        /// The whole days from <paramref name="b"/> to <paramref name="a"/>.
        /// </summary>
        public static TimeSpan operator -(InternalDate a, InternalDate b) => TimeSpan.FromDays(a.DayNumber - b.DayNumber);

        public static explicit operator InternalDate(DateTime date)
        {
            return new InternalDate(date.Year, date.Month, date.Day);
        }

        /// <summary>
        /// Only a valid date converts; any other throws ArgumentOutOfRangeException.
        /// </summary>
        public static implicit operator DateTime(InternalDate date)
        {
            return new DateTime(date.Year, date.Month, date.Day);
        }

        public override string ToString()
        {
            return $"{Year:D4}-{Month:D2}-{Day:D2}";
        }
    }
}
