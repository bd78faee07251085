/*
 * Holds one STANDARD or DAYLIGHT period of a VTIMEZONE block: its start, the UTC offsets before
 * and after it, and the yearly rules and explicit dates on which it recurs. ReadFrom parses the
 * lines after BEGIN up to the next END line. It returns null on a malformed line or a failed
 * parse. The copy constructor creates one dated occurrence with the same offsets, which
 * IcsTimeZone stores under that date when it expands the rules.
 */
using System;
using System.IO;
using System.Collections.Generic;
using C1.Schedule;

internal class TimeZonePeriod
{
	internal DateTime Start;
	internal TimeSpan OffsetTo;
	internal TimeSpan OffsetFrom;
	/// <summary>
	/// Both lists are null on periods made by the copy constructor. ReadFrom leaves them empty when
	/// the block has no RRULE or RDATE.
	/// </summary>
	internal List<RecurrenceState> Recurrences;
	internal List<DateTime> RecurrenceDates;

	private TimeZonePeriod() 
	{
           Recurrences = new List<RecurrenceState>();
		RecurrenceDates = new List<DateTime>();
	}

	internal TimeZonePeriod(TimeZonePeriod tzr, DateTime date)
	{
		Start = date;
		OffsetFrom = tzr.OffsetFrom;
		OffsetTo = tzr.OffsetTo;
	}

	internal static TimeZonePeriod ReadFrom(StreamReader rd, bool daylight)
	{
		TimeZonePeriod tzr = new TimeZonePeriod();

		//BEGIN sentence was already read, so top it here
		string tmp = rd.ReadLine();
           List<RecurrenceState> rules = new List<RecurrenceState>();
           List<DateTime> rdates = new List<DateTime>();

		while (tmp != null)
		{
			if (tmp.Length == 0)
			{
				tmp = rd.ReadLine();
				continue;
			}
			string[] words = tmp.Split(new char[1] { ':' });
			if (words.Length < 2)
			{
				return null;
			}
			switch (words[0].ToUpper())
			{
				default:
					break;
				case "DTSTART":
					DateTime start;
					if (IcsFormat.TryParseDateTime(words[1], "", out start))
						tzr.Start = start;
					else
						return null;
					break;
				case "TZOFFSETFROM":
					TimeSpan from;
					if (TryParseUtcOffset(words[1], out from))
						tzr.OffsetFrom = from;
					else
						return null;
					break;
				case "TZOFFSETTO":
					TimeSpan to;
					if (TryParseUtcOffset(words[1], out to))
						tzr.OffsetTo = to;
					else
						return null;
					break;
				case "RRULE":
					if (RecurrenceRule.TryParseRule(words[1], rules) == false)
						return null;
					break;
				case "RDATE":
					if (IcsFormat.TryParseDates(words[1], rdates, "") == false)
						return null;
					break;
				case "END":
					// Any END line closes the block. A rule that is neither Yearly nor YearlyNth
					// is removed when it is visited. A Yearly rule with DayOfMonth 0 takes the
					// DTSTART day, and a YearlyNth rule without weekdays takes the DTSTART
					// weekday. A month or pattern start that is unset is also taken from DTSTART.
					if (rules.Count > 0)
					{
                           for (int i = 0; i < rules.Count; i++)
						{
							RecurrenceState rule = rules[i];
							if (rule.RecurrenceType != RecurrenceTypeEnum.Yearly &&
							    rule.RecurrenceType != RecurrenceTypeEnum.YearlyNth)
							{ rules.RemoveAt(i); }
							else
							{
								if (rule.RecurrenceType == RecurrenceTypeEnum.Yearly && rule.DayOfMonth == 0)
									rule.DayOfMonth = tzr.Start.Day;
								if (rule.RecurrenceType == RecurrenceTypeEnum.YearlyNth && rule.DayOfWeekMask == 0)
									rule.DayOfWeekMask = RecurrenceRule.ToWeekDays(tzr.Start.DayOfWeek);
								if (rule.MonthOfYear == 0)
									rule.MonthOfYear = tzr.Start.Month;
								if (rule.PatternStartDate == DateTime.MinValue)
									rule.PatternStartDate = tzr.Start.Date;
							}
						}
                           tzr.Recurrences = rules;
					}
					if (rdates.Count > 0)
					{
						// The dates are sorted ascending, so IcsTimeZone's expansion, which always
						// takes index 0, adds them earliest first.
						rdates.Sort();
						tzr.RecurrenceDates = rdates;
					}
					return tzr;
			}
			tmp = rd.ReadLine();
		}
		return null;
	}

	/// <summary>
	/// "+1300" gives 13 hours and "-0530" gives minus five and a half hours. The sign is optional,
	/// fewer than four characters after it return false, and characters past the fourth are
	/// ignored.
	/// </summary>
	private static bool TryParseUtcOffset(string utcOffset, out TimeSpan timeSpan)
	{
		timeSpan = TimeSpan.FromMinutes(0);

		int hourOffset = 0;
		int minuteOffset = 0;

		utcOffset = utcOffset.Trim();
		bool negative = utcOffset.StartsWith("-");
		if (utcOffset.StartsWith("-") || utcOffset.StartsWith("+"))
			utcOffset = utcOffset.Substring(1);

		// Parse the hour offset
		// If this fails, return an error
		if (utcOffset.Length < 4)
			return false;
		if (Int32.TryParse(utcOffset.Substring(0, 2), out hourOffset) == false)
			return false;
		// Parse the minute offset
		// If this fails, return an error
		if (Int32.TryParse(utcOffset.Substring(2, 2), out minuteOffset) == false)
			return false;

		// Calculate the utcOffset
		timeSpan = TimeSpan.FromMinutes(hourOffset * 60 + minuteOffset);
		if (negative)
			timeSpan = timeSpan.Negate();
		return true;
	}
}
