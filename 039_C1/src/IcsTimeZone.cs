using System;
using System.IO;
using System.Globalization;
using System.Collections.Generic;
using C1.Schedule;
using TimeZoneInfo = C1.Schedule.TimeZoneInfo;

/// <summary>
/// Time zone read from a VTIMEZONE block. Its transitions are kept in _rules, keyed by the time
/// each period starts, so the key order is the time order.
/// </summary>
internal class IcsTimeZone : TimeZoneInfo
{
	private SortedList<DateTime, TimeZonePeriod> _rules;

	private string _id = null;
	private DateTime _lastModified = DateTime.MinValue;
	private C1ScheduleStorage _storage;

	internal IcsTimeZone(C1ScheduleStorage rootStorage)
	{
		_storage = rootStorage;
		_rules = new SortedList<DateTime, TimeZonePeriod>();
	}

	/// <summary>
	/// Reads a VTIMEZONE block and registers the resulting time zone in <see cref="ImportedZones"/>.
	/// The BEGIN:VTIMEZONE line must already have been read. Example of the expected content:
	///   TZID:New Zealand Standard Time
	///   BEGIN:STANDARD
	///   TZNAME:Standard Time
	///   DTSTART:16010401T030000
	///   RRULE:FREQ=YEARLY;INTERVAL=1;UNTIL=20070401;BYMONTHDAY=1;BYMONTH=4
	///   TZOFFSETFROM:+1300
	///   TZOFFSETTO:+1200
	///   END:STANDARD
	///   BEGIN:DAYLIGHT
	///   TZNAME:Daylight Savings Time
	///   DTSTART:16010929T020000
	///   RRULE:FREQ=YEARLY;INTERVAL=1;BYDAY=-1SU;BYMONTH=9
	///   TZOFFSETFROM:+1200
	///   TZOFFSETTO:+1300
	///   END:DAYLIGHT
	///   END:VTIMEZONE
	/// </summary>
	/// <param name="rd">StreamReader</param>
	/// <param name="storage">The storage whose calendar settings are used.</param>
	/// <returns>True if the block was read completely.</returns>
	internal static bool Import (StreamReader rd, C1ScheduleStorage storage)
	{
		IcsTimeZone aTZ = new IcsTimeZone(storage);

		// Blank lines are skipped. A line with no colon aborts the import, and the zone is not
		// registered.
		for (string tmp = rd.ReadLine(); tmp != null; tmp = rd.ReadLine())
		{
			if (tmp.Length == 0)
				continue;
			// Splitting on every colon keeps only words[1], so a value that itself contains a
			// colon is cut short at that colon.
			string[] words = tmp.Split(new char[1] { ':' });
			if (words.Length < 2)
			{
				return false;
			}

			switch (words[0].ToUpper())
			{
                default:
					break;
				case "TZID":
					// A TZID that matches a known system zone seeds this zone from it. Any
					// STANDARD or DAYLIGHT blocks read after it still add their own periods.
					aTZ._id = words[1];

					//Check if we have already processed a TZ for this TZID
					if (ImportedZones.ContainsKey(aTZ._id))
						break;

					//See if there's a standard time zone with this id
					TimeZoneInfo knownZone = GetTimeZone(aTZ._id);
					if (knownZone != null)
						aTZ.CopyFrom(knownZone);

					break;
				case "LAST-MODIFIED":
					DateTime lastModified;
					if (IcsFormat.TryParseDateTime(words[1], "", out lastModified) == false)
						break;
					aTZ.LastModified = lastModified;
					break;
				case "BEGIN":
					TimeZonePeriod tzr = null;
					if (words[1].ToUpper() == "STANDARD")
						tzr = TimeZonePeriod.ReadFrom(rd, false);
					else if (words[1].ToUpper() == "DAYLIGHT")
						tzr = TimeZonePeriod.ReadFrom(rd, true);
					// A period with the same start time as an earlier one replaces it.
					if (tzr != null)
						aTZ._rules[tzr.Start] = tzr;
					else
						return false;
					break;
				case "END":
					if (words[1].ToUpper().Contains("VTIMEZONE"))
					{
						//If the tz already exists, we keep the more up-to-date version
						if (ImportedZones.ContainsKey(aTZ._id))
						{
							// On a duplicate TZID the newer LAST-MODIFIED wins. On a tie the zone
							// registered first is kept and this one is dropped.
							if (ImportedZones[aTZ._id].LastModified < aTZ.LastModified)
								ImportedZones.Remove(aTZ._id);
							else
								return true;
						}

						ImportedZones.Add(aTZ._id, aTZ);
						return true;
					}
					break;
			}
		}
		// The stream ended before END:VTIMEZONE, so nothing is registered.
		return false;
	}

	internal string TzId
	{
		get
		{
			return _id;
		}
	}

	internal DateTime LastModified
	{
		get	{ return _lastModified;	}
		set	{ _lastModified = value;	}
	}

	/// <summary>
	/// Helper function that returns the time zone rule that applies on a given point of time.
	/// </summary>
	/// <param name="date">Time with respect to which to determine the time zone rule.</param>
	/// <returns>The appliable time zone rule.</returns>
	internal TimeZonePeriod GetRuleFor(DateTime date)
	{
		//Search for the last rule date that is not after our DateTime
		DateTime firstDate = DateTime.MinValue;
		// This first pass uses only the periods already expanded. It returns early only when the
		// date lies strictly between two known starts.
		for (int i = 0; i < _rules.Count; i++)
		{
			if (date >= _rules.Keys[i])
			{
				firstDate = _rules.Keys[i];
			}
               else
			{
				// The date is before every known start, so the loop stops and expansion below is
				// tried.
				if (firstDate == DateTime.MinValue)
					break;
				else
					return _rules[firstDate];
			}
		}

		//Our date is outside the known rules (or none were given):
		//Calculate the actual time zone rules up to our DateTime
	    ProcessRules(date, _storage.Info);

		//Search for the last rule date that is not after our DateTime again
		foreach (KeyValuePair<DateTime, TimeZonePeriod> pair in _rules)
		{
			if (date >= pair.Key)
			{
				firstDate = pair.Key;
			}
               else
			{
				break;
			}
		}

		// Null means the date precedes every period. ToUtc then falls back to StandardOffset.
		if (firstDate == DateTime.MinValue)
			return null;
		return _rules[firstDate];
	}

	private void ProcessRules(DateTime date, CalendarInfo calendar)
	{
		//Create unique entries for recurrence dates
		int initialCount = _rules.Count;
		// Only the periods that existed before this pass are walked. Periods added here have no
		// RecurrenceDates, and the periods are taken from a snapshot so that adding keys does not
		// change which period the index i refers to.
		List<TimeZonePeriod> initialPeriods = new List<TimeZonePeriod>(_rules.Values);
		for (int i = 0; i < initialCount; i++)
		{
			while (initialPeriods[i].RecurrenceDates?.Count > 0)
			{
				//Takes the first remaining date and adds it to the rules list
				DateTime newDateTime = initialPeriods[i].RecurrenceDates[0];
				if (!_rules.ContainsKey(newDateTime))
					_rules.Add(newDateTime, new TimeZonePeriod(initialPeriods[i], newDateTime));

				//Removes it from the old rule
				initialPeriods[i].RecurrenceDates.RemoveAt(0);
			}
		}

		//Create unique entries for recurrent rules
		foreach (TimeZonePeriod tzr in new List<TimeZonePeriod>(_rules.Values))
		{
			// Periods created by the copy constructor have a null Recurrences list. Such a
			// period is skipped and expansion goes on with the next one.
			if (tzr.Recurrences == null)
			{
				System.Diagnostics.Trace.WriteLine("iCal import: Historical time zone rules are null");
				continue;
			}

			foreach (RecurrenceState rule in tzr.Recurrences)
			{
				// Each step is one year, from the pattern start to two years past the target. For
				// example, a target in 2030 with a start in 1601 gives years 1601 to 2031.
				for (DateTime dateTime = rule.PatternStartDate; dateTime < date.AddYears(2); dateTime = dateTime.AddYears(1))
				{
					//If an end is given and it was reached, end the rule
					if (rule.NoEndDate == false && dateTime > rule.PatternEndDate)
						break;

					if (rule.RecurrenceType == RecurrenceTypeEnum.Yearly)
					{
						// The day is used as given. A DayOfMonth that does not exist in that month
						// throws.
						DateTime ruleDate = new DateTime(dateTime.Year, rule.MonthOfYear, rule.DayOfMonth);
						if ((rule.NoEndDate || ruleDate <= rule.PatternEndDate) &&
						        ruleDate >= rule.PatternStartDate && !_rules.ContainsKey(ruleDate))
						{
						    _rules.Add(ruleDate, new TimeZonePeriod(tzr, ruleDate));
						}
					}
					else if (rule.RecurrenceType == RecurrenceTypeEnum.YearlyNth)
					{
						DateTime ruleDate = new DateTime(dateTime.Year, rule.MonthOfYear, 1);
						DateTime end = ruleDate.AddMonths(1);
						while (ruleDate < end)
						{
							// The first day of the month that matches the Nth-weekday rule becomes
							// a period start. If that key already exists, it is kept as it is.
							if (ruleDate >= dateTime && rule.IsOccurrenceDate(ruleDate, _storage.Info))
							{
								if (!_rules.ContainsKey(ruleDate))
									_rules.Add(ruleDate, new TimeZonePeriod(tzr, ruleDate));
								break;
							}
							ruleDate = ruleDate.AddDays(1);
						}
					}
				}
			}
		}
	}

       #region ** Getting UTC time

       /// <summary>
       /// Converts a time of this time zone to UTC time.
       /// </summary>
       /// <param name="date">Date as time of this time zone.</param>
       /// <returns>Date as UTC time.</returns>
       internal DateTime ToUtc(DateTime date)
       {
           TimeZonePeriod rule = GetRuleFor(date);
           TimeSpan offset = rule != null ? rule.OffsetTo : StandardOffset;

           // The offset is subtracted because it is local minus UTC. For example, 10:00 at +13:00
           // gives 21:00 UTC on the previous day.
           return DateTime.SpecifyKind(date.Subtract(offset), DateTimeKind.Utc);
       }

       /// <summary>
       /// Converts a time of this time zone to LOCAL time.
       /// </summary>
       /// <param name="date">Date as time of this time zone.</param>
       /// <returns>Date as LOCAL time.</returns>
       internal DateTime ToLocal(DateTime date)
	{
           return ToUtc(date).ToLocalTime();
       }

       #endregion

	#region ** Exporting the current time zone

	/// <summary>
	/// Writes the machine's current zone as one STANDARD and one DAYLIGHT block. Their start dates
	/// come from the current year's daylight changes.
	/// </summary>
	internal static void Export(StreamWriter wr)
	{
		wr.WriteLine("BEGIN:VTIMEZONE");
		System.TimeZone current = System.TimeZone.CurrentTimeZone;
		DaylightTime changes = current.GetDaylightChanges(DateTime.UtcNow.ToLocalTime().Year);
		TimeSpan currentOffset = current.GetUtcOffset(DateTime.UtcNow.ToLocalTime());
		DateTime daylightStart = changes.Start;
		DateTime standardStart;
		TimeSpan standardOffset, daylightOffset;
		// In daylight time the current offset is the daylight offset, and standard is that offset
		// minus Delta. For example, +13:00 with a one-hour Delta gives +12:00 standard.
		if (current.IsDaylightSavingTime(DateTime.UtcNow.ToLocalTime()))
		{
			standardStart = changes.End;
			daylightOffset = currentOffset;
			standardOffset = daylightOffset.Subtract(changes.Delta);
		}
		else
		{
			standardOffset = currentOffset;
			daylightOffset = standardOffset.Add(changes.Delta);
			// Outside daylight time, the latest past end of daylight saving is used as the
			// standard start. This is this year's end if it has already passed, otherwise last
			// year's.
			if (changes.End < DateTime.UtcNow.ToLocalTime())
				standardStart = changes.End;
			else
				standardStart = current.GetDaylightChanges(DateTime.UtcNow.ToLocalTime().Year - 1).End;
		}

		wr.WriteLine("TZID:" + IcsFormat.ZoneId);
		wr.WriteLine("BEGIN:STANDARD");
		wr.WriteLine("TZNAME:Standard Time");
		wr.WriteLine("DTSTART:" + IcsFormat.FormatDateTime(standardStart));
		System.TimeZoneInfo.AdjustmentRule[] adjustmentRules = System.TimeZoneInfo.Local.GetAdjustmentRules();
		// Every adjustment rule of the local zone adds one RRULE line to the block.
		foreach (System.TimeZoneInfo.AdjustmentRule rule in adjustmentRules)
			wr.WriteLine(FormatAdjustmentRule(rule, rule.DaylightTransitionEnd));
		wr.WriteLine("TZOFFSETFROM:" + FormatUtcOffset(daylightOffset));
		wr.WriteLine("TZOFFSETTO:" + FormatUtcOffset(standardOffset));
		wr.WriteLine("END:STANDARD");

		wr.WriteLine("BEGIN:DAYLIGHT");
		wr.WriteLine("TZNAME:Daylight Savings Time");
		wr.WriteLine("DTSTART:" + IcsFormat.FormatDateTime(daylightStart));
		foreach (System.TimeZoneInfo.AdjustmentRule rule in adjustmentRules)
			wr.WriteLine(FormatAdjustmentRule(rule, rule.DaylightTransitionStart));
		wr.WriteLine("TZOFFSETFROM:" + FormatUtcOffset(standardOffset));
		wr.WriteLine("TZOFFSETTO:" + FormatUtcOffset(daylightOffset));
		wr.WriteLine("END:DAYLIGHT");
		wr.WriteLine("END:VTIMEZONE");
	}

	private static string FormatAdjustmentRule(System.TimeZoneInfo.AdjustmentRule rule, System.TimeZoneInfo.TransitionTime transition)
	{
		string line = "RRULE:FREQ=YEARLY;INTERVAL=1;";
		// A rule that never ends has DateEnd equal to DateTime.MaxValue.Date, and no UNTIL is
		// written for it.
		if (rule.DateEnd != DateTime.MaxValue.Date)
			line += "UNTIL=" + IcsFormat.FormatDateTime(rule.DateEnd) + ";";
		if (transition.IsFixedDateRule)
		{
			line += "BYMONTHDAY=" + transition.Day.ToString(CultureInfo.InvariantCulture) + ";";
		}
		else
		{
			int week = transition.Week;
			// A TransitionTime week of 5 means the last week of the month, which is written as
			// BYDAY=-1. For example, last Sunday becomes -1SU.
			if (week > 4)
				week = -1;
			line += "BYDAY=" + week.ToString(CultureInfo.InvariantCulture) + RecurrenceRule.DayToCode(transition.DayOfWeek) + ";";
		}
		line += "BYMONTH=" + transition.Month.ToString(CultureInfo.InvariantCulture) + ";";
		return line;
	}

	private static string FormatUtcOffset(TimeSpan offset)
	{
		string s = "";
		// Duration differs from the value only when it is negative, so the sign is written
		// explicitly. For example, -3:30 is written as -0330.
		if (offset.Duration() != offset)
		{
			s += "-";
			offset = offset.Duration();
		}
		else
		{
			s += "+";
		}
		return s + offset.Hours.ToString("d2") + offset.Minutes.ToString("d2");
	}

	#endregion
       #region ** creating ImportedZones

       /// <summary>
       /// This registry is shared across all imports and is keyed by TZID. TryParseDateTime looks
       /// zones up here to convert TZID times.
       /// </summary>
       internal static Dictionary<string, IcsTimeZone> ImportedZones = new Dictionary<string, IcsTimeZone>();

       #endregion
}
