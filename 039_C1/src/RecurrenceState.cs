/*
 * Holds the settings of a recurrence (type, interval, weekday mask, day and month, instance, end
 * rules, times) and decides whether a given date is an occurrence. Property setters raise a
 * changed flag, which IsOccurrenceDate uses to drop its cache of matched dates. ResolveDaysOfWeek
 * lazily turns the weekday mask into a sorted day list that the weekly and Nth-instance tests
 * read. While an occurrence count is active, each newly matched date consumes one, and the last
 * one fixes the pattern end date. SaveToPattern fills unset fields from the parent appointment's
 * start, normalizes the day mask and copies everything into a RecurrencePattern.
 */
using System;
using System.Collections.Generic;
using System.Text;
using C1.Schedule;

// helper class for RecurrencePattern
internal class RecurrenceState
{
	/// <summary>
	/// Defaults to weekly every week with no end date. The pattern end date keeps its field default
	/// of DateTime.MaxValue, which SaveToPattern treats as "not set".
	/// </summary>
	internal RecurrenceState()
	{
		m_type = RecurrenceTypeEnum.Weekly;
		m_interval = 1;
		m_dowMask = WeekDaysEnum.None;
		m_noEndDate = true;
		m_changed = true;
		m_startDate = DateTime.MinValue;
		m_duration = TimeSpan.FromMinutes(0);
		m_patternDayList = new List<DayOfWeek>();
		m_patternDateList = new List<DateTime>();
	}

	/// <summary>
	/// Copies the settings but starts with empty day and matched-date lists and the changed flag
	/// raised, so the copy rebuilds both independently of the source.
	/// </summary>
	internal RecurrenceState(RecurrenceState helper)
	{
		m_type = helper.m_type;
		m_interval = helper.m_interval;
		m_dom = helper.m_dom;
		m_moy = helper.m_moy;
		m_noEndDate = helper.m_noEndDate;
		m_occurrences = helper.m_occurrences;
		m_startDate = helper.m_startDate;
		m_duration = helper.m_duration;
		m_dowMask = helper.m_dowMask;
		m_instance = helper.m_instance;
		m_firstDoW = helper.m_firstDoW;
		m_patternEndDate = helper.m_patternEndDate;
		m_patternStartDate = helper.m_patternStartDate;
		m_patternDayList = new List<DayOfWeek>();
		m_patternDateList = new List<DateTime>();
		m_changed = true;
	}

	public DayOfWeek FirstDayOfWeek
	{
		get { return m_firstDoW; }
		set { m_firstDoW = value; m_changed = true; }
	}

	public RecurrenceTypeEnum RecurrenceType
	{
		get { return m_type; }
		set { m_type = value; m_changed = true; }
	}

	public int Interval
	{
		get { return m_interval; }
		set { m_interval = value; m_changed = true; }
	}

	/// <summary>
	/// The getter returns StartTime plus Duration. The setter stores the difference from StartTime
	/// as Duration and throws when the value lies before StartTime.
	/// </summary>
	public DateTime StartDateTime
	{
		get { return m_startDate + m_duration; }
		set
		{
			if (value < m_startDate)
				throwStartEndException();

			m_duration = value - m_startDate;
			m_changed = true;
		}
	}

	public DateTime StartTime
	{
		get { return m_startDate; }
		set
		{
			m_startDate = value;
			m_changed = true;
		}
	}

	public TimeSpan Duration
	{
		get { return m_duration; }
		set { m_duration = value; m_changed = true; }
	}
	
	public DateTime PatternStartDate
	{
		get { return m_patternStartDate; }
		set { m_patternStartDate = value; m_changed = true; }
	}

	public DateTime PatternEndDate
	{
		get { return m_patternEndDate; }
		set
		{
			if (value < m_patternStartDate)
				throwStartEndException();
			m_patternEndDate = value;
			// patternEndDate overrides noEndDate, i.e. NoEndDate = true (as well as
			// Occurrences = 0) is not valid.
			m_occurrences = 0;
			m_noEndDate = false;
			m_changed = true;
		}
	}

	public int Occurrences
	{
		get { return m_occurrences; }
		// A count of zero or less means the pattern has no end date, and a positive count clears
		// NoEndDate.
		set
		{
			m_occurrences = value; 
			
			// check noEndDate
			if (m_occurrences <= 0)
				m_noEndDate = true;
			else
				m_noEndDate = false;
			m_changed = true;
		}
	}

	public WeekOfMonthEnum Instance
	{
		get { return m_instance; }
		set { m_instance = value; m_changed = true; }
	}

	public WeekDaysEnum DayOfWeekMask
	{
		get { return m_dowMask; }
		set 
		{
			// The cached day list is cleared only on a real change, so ResolveDaysOfWeek rebuilds
			// it on its next call. Setting the same mask keeps both the cache and the changed flag
			// untouched.
			if (m_dowMask != value)
			{
				m_patternDayList.Clear();
				m_dowMask = value;
				m_changed = true;
			}
		}
	}

	public int DayOfMonth
	{
		get { return m_dom; }
		set
		{
			m_dom = value;
			m_changed = true;
		}
	}

	public int MonthOfYear
	{
		get { return m_moy; }
		set
		{
			m_moy = value; m_changed = true;
		}
	}

	public bool NoEndDate
	{
		get { return m_noEndDate; }
		set 
		{ 
			// Turning NoEndDate on also zeroes the remaining occurrences. Turning it off leaves
			// the count as it is.
			m_noEndDate = value; 
			if (value == true)
				m_occurrences = 0; 
			m_changed = true;
		}
	}

	// Calculates pattern day list
	internal List<DayOfWeek> ResolveDaysOfWeek(CalendarInfo ci)
	{
		// The list is rebuilt only when empty. A mask of None therefore yields an empty list and
		// is re-examined on every call.
		if (m_patternDayList.Count == 0)
		{
			// fill dayOfWeekList according to dayOfWeekMask
			if (m_dowMask == WeekDaysEnum.EveryDay)
			{
				for (int i = 0; i < 7; i++)
					m_patternDayList.Add((DayOfWeek)i);
			}
			else if (m_dowMask == WeekDaysEnum.WorkDays)
			{
				foreach (DayOfWeek d in ci.WorkDays)
					m_patternDayList.Add(d);
			}
			else if (m_dowMask == WeekDaysEnum.WeekendDays)
			{
				// Weekend days are the days of the week missing from the calendar's work days.
				for (int i = 0; i < 7; i++)
					if (!ci.WorkDays.Contains((DayOfWeek)i))
						m_patternDayList.Add((DayOfWeek)i);
			}
			else
			{
				if ((m_dowMask & WeekDaysEnum.Friday) != 0)
					m_patternDayList.Add(DayOfWeek.Friday);
				if ((m_dowMask & WeekDaysEnum.Monday) != 0)
					m_patternDayList.Add(DayOfWeek.Monday);
				if ((m_dowMask & WeekDaysEnum.Saturday) != 0)
					m_patternDayList.Add(DayOfWeek.Saturday);
				if ((m_dowMask & WeekDaysEnum.Sunday) != 0)
					m_patternDayList.Add(DayOfWeek.Sunday);
				if ((m_dowMask & WeekDaysEnum.Thursday) != 0)
					m_patternDayList.Add(DayOfWeek.Thursday);
				if ((m_dowMask & WeekDaysEnum.Tuesday) != 0)
					m_patternDayList.Add(DayOfWeek.Tuesday);
				if ((m_dowMask & WeekDaysEnum.Wednesday) != 0)
					m_patternDayList.Add(DayOfWeek.Wednesday);
			}
			// Sorting orders the days by DayOfWeek value, Sunday first. For example, a mask of
			// Friday and Monday gives the list [Monday, Friday].
			m_patternDayList.Sort();
}
		return m_patternDayList;
	}

	// checks date. Don't use m_startDate here
	internal bool IsOccurrenceDate(DateTime date, CalendarInfo ci)
	{
		// Fills the day list before any of the cases below read m_patternDayList directly.
		ResolveDaysOfWeek(ci);
		DateTime dt = date.Date;

		// check occurrences
		if (!NoEndDate)
		{
			if (dt > PatternEndDate.Date)
				return false;
		}
		// Any setting change since the last call invalidates the dates already matched.
		if (m_changed)
		{
			m_patternDateList.Clear();
			m_changed = false;
		}
		// A date already counted returns true without using up another occurrence.
		if (m_patternDateList.Contains(dt.Date))
			return true;

		bool b = false;
		switch (RecurrenceType)
		{
			case RecurrenceTypeEnum.Daily:
				// Counts whole days from the pattern start. With Interval 3, dates 0, 3, 6 … days
				// after the start match.
				if ((dt - PatternStartDate.Date).TotalDays % Interval == 0)
					b = true;
				break;

			case RecurrenceTypeEnum.Monthly:
				// The month test counts whole months from the pattern start, across years. For example,
				// with Interval 2 and a start in March, May qualifies because (5 - 3) % 2 == 0.
				if (((dt.Year - m_patternStartDate.Year) * 12 + dt.Month - m_patternStartDate.Month) % Interval == 0)
				{
					int da = CalendarInfo.Culture.Calendar.GetDaysInMonth(dt.Year, dt.Month);
					// Clamps the requested day to the month length. For example, DayOfMonth 31
					// matches the 30th in a 30-day month.
					int day = DayOfMonth > da ? da : DayOfMonth;		// last day of month
					if (dt.Day == day)
						b = true;
				}
				break;

			case RecurrenceTypeEnum.MonthlyNth:
				// Without any pattern days, no weekday can match.
				if (m_patternDayList.Count == 0)
					return false;
				if (((dt.Year - m_patternStartDate.Year) * 12 + dt.Month - m_patternStartDate.Month) % Interval == 0 
					&& m_patternDayList.Contains(dt.DayOfWeek))
					b = isInstanceRecurring(dt);
				break;

			case RecurrenceTypeEnum.Weekly:
				// Uses the offset within each block of 7 × Interval days. With Interval 2, a date
				// 15 days after the start gives 15 % 14 = 1 and falls in an active week, while 9
				// days gives 9 and does not.
				if ((dt - m_patternStartDate).TotalDays % (7 * Interval) < 7
					&& m_patternDayList.Contains(dt.DayOfWeek))
					b = true;
				break;

			case RecurrenceTypeEnum.Yearly:
				// Only month and clamped day are compared in this case, so Interval and the
				// pattern start year are not consulted.
				if (dt.Month == MonthOfYear)
				{
					int dim = CalendarInfo.Culture.Calendar.GetDaysInMonth(dt.Year, dt.Month);
					int day = DayOfMonth > dim ? dim : DayOfMonth;		// last day of month
					if (dt.Day == day)
						b = true;
				}
				break;

			case RecurrenceTypeEnum.YearlyNth:
				if (m_patternDayList.Count == 0)
					return false;
				// Counts whole years from the pattern start, then requires the configured month
				// and a pattern weekday before the instance test.
				if (((dt.Year - m_patternStartDate.Year) % Interval == 0) 
					&& (dt.Month == MonthOfYear)
					&& m_patternDayList.Contains(dt.DayOfWeek) )
					b = isInstanceRecurring(dt);
				break;
		}
		// Each newly matched date uses up one remaining occurrence; the date that uses up the last
		// one becomes the pattern end, so later dates fail the end date check above.
		if (b && Occurrences > 0 && !NoEndDate)
		{
			// Only counted dates are cached, so the cache matters only while an occurrence limit
			// is active.
			m_patternDateList.Add(dt.Date);
			m_occurrences -= 1; 
			if (m_occurrences == 0)
				m_patternEndDate = dt.Date;
		}
		return b;
	}

	private bool isInstanceRecurring(DateTime date)
	{
		bool b = false;

		// For Last, the date must fall in the final seven days of its month and no later day of
		// that month may be a pattern day. With Monday and Friday selected, a Monday in the last
		// week fails if a Friday still follows it.
		if (m_instance == WeekOfMonthEnum.Last)
		{
			// calculate first day of the next month starting from the date
			DateTime firstDayOfNextMonth = new DateTime(date.AddMonths(1).Year,
							date.AddMonths(1).Month, 1);
			// calculate last day of this month starting from the date
			DateTime lastDayOfThisMonth =
				firstDayOfNextMonth.Subtract(TimeSpan.FromDays(7));
			// The window starts seven days before the first day of the next month.
			if (date >= lastDayOfThisMonth)
			{
				b = true;
				lastDayOfThisMonth = date.AddDays(1);
				while (lastDayOfThisMonth < firstDayOfNextMonth)
				{
					if (m_patternDayList.Contains(lastDayOfThisMonth.DayOfWeek))
					{
						b = false;
						break;
					}
					lastDayOfThisMonth = lastDayOfThisMonth.AddDays(1);
				}
			}
		}
		else
		{
			// calculate first and last days of week of month starting from the date
			DateTime firstDayOfWeek;
			DateTime lastDayOfWeek;
			// Every day: the window is the single day whose number equals the instance's integer
			// value.
			if (DayOfWeekMask == WeekDaysEnum.EveryDay)
			{
				firstDayOfWeek = new DateTime(date.Year, date.Month,(int)m_instance);
				lastDayOfWeek = firstDayOfWeek.AddDays(1);
			}
			else if (DayOfWeekMask == WeekDaysEnum.WorkDays || DayOfWeekMask == WeekDaysEnum.WeekendDays)
			{
				// Walks forward from the month's first day, counting pattern days until the
				// instance's integer value is reached. With work days Monday to Friday, a value of
				// 2 and a month starting on Saturday, the count lands on the 4th, and the window
				// is that single day.
				int ind = 0;
				firstDayOfWeek = new DateTime(date.Year, date.Month, 1).AddDays(-1);
				while (ind < (int)m_instance)
				{
					firstDayOfWeek = firstDayOfWeek.AddDays(1);
					if (m_patternDayList.Contains(firstDayOfWeek.DayOfWeek))
						ind += 1;
				}
				lastDayOfWeek = firstDayOfWeek.AddDays(1);
			}
			else
			{
				// Other masks use the seven-day block that starts at day 1 + (instance value − 1)
				// × 7. For a value of 2, that block covers days 8–14.
				firstDayOfWeek = new DateTime(date.Year, date.Month, 1).AddDays(((int)m_instance - 1) * 7);
				lastDayOfWeek = firstDayOfWeek.AddDays(7);
			}

			// look for date in interval [firstDayOfWeek, lastDayOfWeek]
			if (date >= firstDayOfWeek && date < lastDayOfWeek)
			{
				b = true;
				// The date qualifies only if it is the first pattern day in the window. With
				// Tuesday and Thursday selected, a Thursday is rejected when a Tuesday lies
				// between the window start and it. A one-day window skips the loop.
				lastDayOfWeek = date.AddDays(-1);
				while (firstDayOfWeek <= lastDayOfWeek)
				{
					if (m_patternDayList.Contains(lastDayOfWeek.DayOfWeek))
					{
						b = false;
						break;
					}
					lastDayOfWeek = lastDayOfWeek.AddDays(-1);
				}
			}
		}
		return b;
	}

	internal void SaveToPattern(RecurrencePattern pattern, CalendarInfo ci)
	{
		// Unset day, month or mask values are taken from the parent appointment's start before
		// anything is copied.
		switch (RecurrenceType)
		{
			case RecurrenceTypeEnum.Monthly:
				if (DayOfMonth == 0)
					// day of month is not set - set here
					m_dom = pattern.ParentAppointment.Start.Day;
				break;
			case RecurrenceTypeEnum.Workdays:
			case RecurrenceTypeEnum.MonthlyNth:
			case RecurrenceTypeEnum.Weekly:
				// Week-based types default to the start's weekday, then normalize the mask.
				if (DayOfWeekMask == WeekDaysEnum.None)
					m_dowMask = RecurrenceRule.ToWeekDays(pattern.ParentAppointment.Start.DayOfWeek);
				updateDateRange(ci);
				break;
			case RecurrenceTypeEnum.Yearly:
				if (DayOfMonth == 0)
					m_dom = pattern.ParentAppointment.Start.Day;
				if (this.MonthOfYear == 0)
					// month of the year is not set - set here
					m_moy = pattern.ParentAppointment.Start.Month;
				break;
			case RecurrenceTypeEnum.YearlyNth:
				if (DayOfWeekMask == WeekDaysEnum.None)
					m_dowMask = RecurrenceRule.ToWeekDays(pattern.ParentAppointment.Start.DayOfWeek);
				updateDateRange(ci);
				if (MonthOfYear == 0)
					// month of the year is not set - set here
					m_moy = pattern.ParentAppointment.Start.Month;
				break;
		}

		// set properties
		pattern.RecurrenceType = RecurrenceType;
		pattern.Interval = Interval;
		pattern.Instance = Instance;
		pattern.Occurrences = Occurrences;
		pattern.DayOfWeekMask = DayOfWeekMask;
		pattern.DayOfMonth = DayOfMonth;
		pattern.MonthOfYear = MonthOfYear;
		pattern.NoEndDate = NoEndDate;

		// The appointment's duration is read before the start is reassigned and written back to
		// the pattern afterwards.
		TimeSpan d = pattern.ParentAppointment.Duration;
		pattern.StartTime = pattern.ParentAppointment.Start;
		// if Pattern has start time, correct appointment start according to the Pattern.StartTime
		if (m_startDate != DateTime.MinValue)
		{
			// Moves the appointment to this state's time of day while keeping its date. For
			// example, a 09:00 start with a StartTime of 14:30 becomes 14:30 on the same day.
			DateTime dt = pattern.StartTime;
			if (dt.TimeOfDay != m_startDate.TimeOfDay)
			{
				pattern.StartTime = pattern.ParentAppointment.Start = 
					pattern.ParentAppointment.Start.Date.Add(m_startDate.TimeOfDay);
			}
		}
		
		pattern.Duration = d;
		pattern.PatternStartDate = pattern.ParentAppointment.Start.Date;

		// The end date is copied only when one was set, and it is raised to the pattern start if
		// it lies earlier.
		if (PatternEndDate != DateTime.MaxValue)
			pattern.PatternEndDate = PatternEndDate > pattern.PatternStartDate ? 
						PatternEndDate : pattern.PatternStartDate;
	}

	private void updateDateRange(CalendarInfo ci)
	{
		List<DayOfWeek> l = ResolveDaysOfWeek(ci);
		// Replaces an explicit mask with EveryDay, WorkDays or WeekendDays when the resolved days
		// match exactly. All seven days is checked first, so it wins even when every day is a work
		// day.
		if (l.Count == 7)
			m_dowMask = WeekDaysEnum.EveryDay;
		else if (l.Count == ci.WorkDays.Count)
		{
			bool wdays = true;
			foreach(DayOfWeek d in l)
				if (!ci.WorkDays.Contains(d))
				{
					wdays = false;
					break;
				}
			if (wdays)
				m_dowMask = WeekDaysEnum.WorkDays;
		}
		else if (l.Count == 7 - ci.WorkDays.Count)
		{
			bool wedays = true;
			foreach(DayOfWeek d in l)
				if (ci.WorkDays.Contains(d))
				{
					wedays = false;
					break;
				}
			if (wedays)
				m_dowMask = WeekDaysEnum.WeekendDays;
		}

		// A weekly pattern over exactly the work days becomes the Workdays type. For example,
		// Monday through Friday selected individually with Monday–Friday work days.
		if (m_dowMask == WeekDaysEnum.WorkDays && m_type == RecurrenceTypeEnum.Weekly)
			m_type = RecurrenceTypeEnum.Workdays;
	}

	private void throwStartEndException()
	{
		// Shared by the StartDateTime and PatternEndDate setters when a value precedes its start.
		throw new ApplicationException(
			C1.Schedule.Localization.C1Localizer.GetString("Exceptions", "StartEndValidationFailed", 
			"The End value should be greater than Start value."));
	}

	private RecurrenceTypeEnum m_type;
	private DayOfWeek m_firstDoW = DayOfWeek.Monday;
	private int m_interval;
	private DateTime m_patternEndDate = DateTime.MaxValue;
	/// <summary>
	/// Remaining occurrences. IsOccurrenceDate decrements this field directly, so counting does not
	/// raise the changed flag or clear the cache.
	/// </summary>
	private int m_occurrences;
	private WeekOfMonthEnum m_instance;
	private WeekDaysEnum m_dowMask;
	private int m_dom;
	private int m_moy;
	private bool m_noEndDate;
	private DateTime m_startDate;
	private TimeSpan m_duration;
	private DateTime m_patternStartDate;
	/// <summary>
	/// Raised by property setters and lowered by IsOccurrenceDate after it clears the matched-date
	/// cache.
	/// </summary>
	private bool m_changed;

	// a collection of days of the week for which this recurring pattern applies
	private List<DayOfWeek> m_patternDayList;
	// dates for which appointments are created (cache for occurences property)
	private List<DateTime> m_patternDateList;
}
