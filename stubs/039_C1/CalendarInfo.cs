// Stand-in for C1.Schedule.CalendarInfo of the C1.Schedule assembly (part 039); no file of the part
// holds the class. Written from its callers (the appointment collection, recurrence patterns and
// rules, the iCalendar time zones, 036's storage): the range of dates in view, the working days,
// the culture and the date names of the calendar.
using System;
using System.Collections.Generic;
using System.Globalization;
using C1.Schedule.Localization;

namespace C1.Schedule
{
	/// <summary>
	/// Holds the calendar settings of a schedule.
	/// </summary>
	public class CalendarInfo
	{
		private readonly DateTime _firstDate;
		private readonly DateTime _lastTime;
		private readonly List<DayOfWeek> _workDays;

		/// <summary>
		/// Creates calendar settings for the year before and the year after today, with Monday to
		/// Friday as working days.
		/// </summary>
		public CalendarInfo()
		{
			DateTime today = DateTime.Today;
			_firstDate = today.AddYears(-1);
			_lastTime = today.AddYears(1).AddDays(1);
			_workDays = new List<DayOfWeek> { DayOfWeek.Monday, DayOfWeek.Tuesday, DayOfWeek.Wednesday, DayOfWeek.Thursday, DayOfWeek.Friday };
		}

		/// <summary>
		/// Gets the culture used by default for calendar texts.
		/// </summary>
		public static CultureInfo Culture
		{
			get { return CultureInfo.CurrentCulture; }
		}

		/// <summary>
		/// Gets the culture of this calendar.
		/// </summary>
		public CultureInfo CultureInfo
		{
			get { return Culture; }
		}

		/// <summary>
		/// Gets the first date in view.
		/// </summary>
		public DateTime FirstDate
		{
			get { return _firstDate; }
		}

		/// <summary>
		/// Gets the end of the dates in view (the start of the day after the last date).
		/// </summary>
		public DateTime LastTime
		{
			get { return _lastTime; }
		}

		/// <summary>
		/// Gets the working days of the week.
		/// </summary>
		public List<DayOfWeek> WorkDays
		{
			get { return _workDays; }
		}

		/// <summary>
		/// Gets the first day of the week of the calendar culture.
		/// </summary>
		public DayOfWeek WeekStart
		{
			get { return CultureInfo.DateTimeFormat.FirstDayOfWeek; }
		}

		/// <summary>
		/// Gets the kind of the times kept by the schedule.
		/// </summary>
		public DateTimeKind DateTimeKind
		{
			get { return DateTimeKind.Local; }
		}

		/// <summary>
		/// Returns whether the date falls on a working day.
		/// </summary>
		public bool IsWorkingDay(DateTime date)
		{
			return _workDays.Contains(date.DayOfWeek);
		}

		internal DateTime GetUtcTime(DateTime time)
		{
			return time.ToUniversalTime();
		}

		/// <summary>
		/// Reads a time written either in the RFC1123 form (a UTC time, returned as local time) or
		/// in the invariant culture.
		/// </summary>
		internal static DateTime ParseTime(string text)
		{
			DateTime time;
			if (DateTime.TryParseExact(text, "r", CultureInfo.InvariantCulture,
				DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal, out time))
				return time.ToLocalTime();
			return DateTime.Parse(text, CultureInfo.InvariantCulture);
		}

		internal static string GetDayOfWeekName(DayOfWeek day, CultureInfo culture)
		{
			return culture.DateTimeFormat.GetDayName(day);
		}

		internal static string GetMonthName(int month, CultureInfo culture)
		{
			return culture.DateTimeFormat.GetMonthName(month);
		}

		internal static string GetInstanceName(WeekOfMonthEnum instance, CultureInfo culture)
		{
			return C1Localizer.GetString("MiscStrings", instance.ToString(), instance.ToString().ToLowerInvariant());
		}
	}
}
