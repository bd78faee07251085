/*
 * Converts between RRULE text and C1.Schedule recurrence data. TryParseRule reads each KEY=VALUE
 * part into the fields of a fresh rule. IsSupported then rejects combinations the state model
 * cannot hold, and BuildStates turns the rule into RecurrenceState objects appended to the
 * caller's list. The number and day-code helpers are shared by parsing and by the nested
 * ByDayEntry. WriteRecurrenceRule goes the other way: it writes an RRULE line for a
 * RecurrencePattern, followed by EXDATE and RDATE lines when there are removed or changed
 * occurrences.
 */
using System;
using System.Collections.Generic;
using C1.Schedule;
using System.IO;

internal class RecurrenceRule
{
    private RecurrenceTypeEnum frequency;
    /// <summary>
    /// Stays 1 unless an INTERVAL part is given.
    /// </summary>
    private int interval = 1;
    /// <summary>
    /// Zero means no COUNT was given, and BuildStates tests it that way.
    /// </summary>
    private int count;
    /// <summary>
    /// MaxValue marks that no UNTIL was given, so BuildStates only sets an end date when this
    /// differs.
    /// </summary>
    private DateTime until = DateTime.MaxValue;
    /// <summary>
    /// Monday unless a WKST part names another day.
    /// </summary>
    private DayOfWeek weekStart = DayOfWeek.Monday;
    /// <summary>
    /// Filled only by the BYSECOND, BYMINUTE and BYHOUR expansion, which offsets entries already in
    /// the list.
    /// </summary>
    private List<DateTime> startTimes;
    private List<ByDayEntry> byDays;
    private List<int> monthDays;
    private List<int> months;
    /// <summary>
    /// BYSETPOS parsing keeps this to at most one value.
    /// </summary>
    private List<int> setPositions;

    /// <summary>
    /// One BYDAY item: a weekday and an ordinal that stays 1 when the text has no numeric prefix.
    /// </summary>
    private class ByDayEntry
    {
        private DayOfWeek day;
        private int ordinal = 1;

        private ByDayEntry()
        {

        }

        /// <summary>
        /// Text longer than two characters is an ordinal followed by a two-letter day. "2TU" gives
        /// ordinal 2 and Tuesday, while "-1FR" gives ordinal 5, because TryParseNumber maps -1 to
        /// 5. "5MO" fails, since only 1 to 4 or -1 are accepted. Returns null for a bad ordinal or
        /// day code.
        /// </summary>
        public static ByDayEntry Parse(string text)
        {
            ByDayEntry entry = new ByDayEntry();
            if (text.Length > 2)
            {
                if (!RecurrenceRule.TryParseNumber(text.Substring(0, text.Length - 2), 1, 4, true, out int number))
                {
                    return null;
                }
                entry.ordinal = number;
                text = text.Substring(text.Length - 2, 2);
            }
            if (!RecurrenceRule.TryParseDay(text, out DayOfWeek dayOfWeek))
            {
                return null;
            }
            entry.day = dayOfWeek;
            return entry;
        }

        public int Ordinal
        {
            get
            {
                return ordinal;
            }
        }

        public DayOfWeek Day
        {
            get
            {
                return this.day;
            }
        }

        /// <summary>
        /// ORs together the flag of each entry's day and ignores ordinals, so MO and 2FR give
        /// Monday | Friday, and an empty list gives None.
        /// </summary>
        public static WeekDaysEnum CombineDays(List<ByDayEntry> entries)
        {
            WeekDaysEnum weekDaysEnum = WeekDaysEnum.None;
            foreach (ByDayEntry entry in entries)
            {
                weekDaysEnum |= RecurrenceRule.ToWeekDays(entry.Day);
            }
            return weekDaysEnum;
        }
    }

    /// <summary>
    /// Starts as a weekly rule with empty lists, so a rule with no FREQ part is built as weekly.
    /// </summary>
    private RecurrenceRule()
    {
        this.frequency = RecurrenceTypeEnum.Weekly;
        this.startTimes = new List<DateTime>();
        this.byDays = new List<ByDayEntry>();
        this.monthDays = new List<int>();
        this.months = new List<int>();
        this.setPositions = new List<int>();
    }

    /// <summary>
    /// Keys are matched case-insensitively. Each handled case ends with continue, which moves on to
    /// the next part. A case that breaks out of the switch reaches the return false after it, so
    /// BYWEEKNO and BYYEARDAY fail the whole rule, while unknown keys fall to default and are
    /// ignored. Any failure returns before BuildStates, so states is only touched for a rule that
    /// parsed.
    /// </summary>
    internal static bool TryParseRule(string value, List<RecurrenceState> states)
    {
        RecurrenceRule rule = new RecurrenceRule();
        string[] parts = value.Split(new char[] { ';' });
        for (int partIndex = 0; partIndex < parts.Length; partIndex++)
        {
            // A part with no '=' leaves keyValue with one element, so the keyValue[1] reads in the
            // cases below would throw rather than return false.
            string[] keyValue = parts[partIndex].Split(new char[] { '=' });
            switch (keyValue[0].ToUpper())
            {
                case "FREQ":
                    // Only these four frequencies are accepted, and any other value fails the
                    // rule.
                    switch (keyValue[1].ToUpper())
                    {
                        case "WEEKLY":
                            rule.frequency = RecurrenceTypeEnum.Weekly;
                            continue;
                        case "MONTHLY":
                            rule.frequency = RecurrenceTypeEnum.Monthly;
                            continue;
                        case "YEARLY":
                            rule.frequency = RecurrenceTypeEnum.Yearly;
                            continue;
                        case "DAILY":
                            rule.frequency = RecurrenceTypeEnum.Daily;
                            continue;
                    }
                    return false;
                case "UNTIL":
                    if (!IcsFormat.TryParseDateTime(keyValue[1].ToUpper().Trim(), "", out rule.until))
                    {
                        return false;
                    }
                    continue;
                case "COUNT":
                    // Any integer int.TryParse reads is taken here, and a COUNT of 0 ends up the
                    // same as no COUNT, because BuildStates tests count != 0.
                    if (!int.TryParse(keyValue[1], out rule.count))
                    {
                        return false;
                    }
                    continue;
                case "INTERVAL":
                    if (!int.TryParse(keyValue[1], out rule.interval))
                    {
                        return false;
                    }
                    continue;
                case "BYSECOND":
                    {
                        // Every value must lie in 0 to 59, or the rule fails. Each start time
                        // present before this part then gets one appended copy per value, and is
                        // itself shifted by the first value.
                        string[] array3 = keyValue[1].Split(new char[] { ',' });
                        List<int> list = new List<int>();
                        string[] array4 = array3;
                        int num = 0;
                        while (num < array4.Length)
                        {
                            if (RecurrenceRule.TryParseNumber(array4[num], 0, 59, false, out int seconds))
                            {
                                list.Add(seconds);
                                num++;
                                continue;
                            }
                            return false;
                        }
                        if (list.Count > 0)
                        {
                            // The count is read before the loop, so copies appended inside it are
                            // not expanded again by this same part.
                            int timeCount = rule.startTimes.Count;
                            for (int timeIndex = 0; timeIndex < timeCount; timeIndex++)
                            {
                                for (int valueIndex = 0; valueIndex < list.Count; valueIndex++)
                                {
                                    rule.startTimes.Add(rule.startTimes[timeIndex].AddSeconds(list[valueIndex]));
                                }
                                rule.startTimes[timeIndex] = rule.startTimes[timeIndex].AddSeconds(list[0]);
                            }
                        }
                        continue;
                    }
                case "BYMINUTE":
                    {
                        // Same expansion as BYSECOND, with minutes in 0 to 59.
                        string[] array5 = keyValue[1].Split(new char[] { ',' });
                        List<int> list2 = new List<int>();
                        string[] array4 = array5;
                        int num = 0;
                        while (num < array4.Length)
                        {
                            if (RecurrenceRule.TryParseNumber(array4[num], 0, 59, false, out int minutes))
                            {
                                list2.Add(minutes);
                                num++;
                                continue;
                            }
                            return false;
                        }
                        if (list2.Count > 0)
                        {
                            int timeCount = rule.startTimes.Count;
                            for (int timeIndex = 0; timeIndex < timeCount; timeIndex++)
                            {
                                for (int valueIndex = 0; valueIndex < list2.Count; valueIndex++)
                                {
                                    rule.startTimes.Add(rule.startTimes[timeIndex].AddMinutes(list2[valueIndex]));
                                }
                                rule.startTimes[timeIndex] = rule.startTimes[timeIndex].AddMinutes(list2[0]);
                            }
                        }
                        continue;
                    }
                case "BYHOUR":
                    {
                        // Same expansion as BYSECOND, with hours in 0 to 23.
                        string[] array6 = keyValue[1].Split(new char[] { ',' });
                        List<int> list3 = new List<int>();
                        string[] array4 = array6;
                        int num = 0;
                        while (num < array4.Length)
                        {
                            if (RecurrenceRule.TryParseNumber(array4[num], 0, 23, false, out int hours))
                            {
                                list3.Add(hours);
                                num++;
                                continue;
                            }
                            return false;
                        }
                        if (list3.Count > 0)
                        {
                            int timeCount = rule.startTimes.Count;
                            for (int timeIndex = 0; timeIndex < timeCount; timeIndex++)
                            {
                                for (int valueIndex = 0; valueIndex < list3.Count; valueIndex++)
                                {
                                    rule.startTimes.Add(rule.startTimes[timeIndex].AddHours(list3[valueIndex]));
                                }
                                rule.startTimes[timeIndex] = rule.startTimes[timeIndex].AddHours(list3[0]);
                            }
                        }
                        continue;
                    }
                case "BYDAY":
                    {
                        // Unlike the other list keys, an item that ByDayEntry.Parse rejects is
                        // skipped instead of failing the rule, so "MO,XX" keeps only Monday.
                        string[] days = keyValue[1].Split(new char[] { ',' });
                        int dayIndex = 0;
                        while (dayIndex < days.Length)
                        {
                            ByDayEntry entry = ByDayEntry.Parse(days[dayIndex]);
                            if (entry != null)
                            {
                                rule.byDays.Add(entry);
                            }
                            dayIndex++;
                        }
                        continue;
                    }
                case "BYMONTHDAY":
                    // Days 1 to 31 are accepted. If a value is bad, the ones parsed before it stay
                    // in monthDays, but the rule fails anyway.
                    if (RecurrenceRule.TryParseNumberList(keyValue[1], 1, 31, rule.monthDays, true))
                    {
                        continue;
                    }
                    return false;
                case "BYWEEKNO":
                case "BYYEARDAY":
                    break;
                case "BYMONTH":
                    if (RecurrenceRule.TryParseNumberList(keyValue[1], 1, 12, rule.months, false))
                    {
                        continue;
                    }
                    return false;
                case "BYSETPOS":
                    // Positions 1 to 5 or -1 are accepted. The count check runs after adding and
                    // includes values from any earlier BYSETPOS part, so only one position in
                    // total passes.
                    if (RecurrenceRule.TryParseNumberList(keyValue[1], 1, 5, rule.setPositions, true) && rule.setPositions.Count <= 1)
                    {
                        continue;
                    }
                    return false;
                case "WKST":
                    // The day code is read by TryParseDay, and a bad code fails the rule.
                    if (!RecurrenceRule.TryParseDay(keyValue[1], out DayOfWeek dayOfWeek))
                    {
                        return false;
                    }
                    rule.weekStart = dayOfWeek;
                    continue;
                default:
                    continue;
            }
            return false;
        }
        return RecurrenceRule.BuildStates(rule, states);
    }

    /// <summary>
    /// Rejects BY-lists that the chosen frequency cannot carry into a state. Weekly rules refuse
    /// any BYDAY ordinal other than 1, and so does any rule with BYSETPOS, because BuildStates then
    /// takes the single Instance from the set position. For example,
    /// FREQ=MONTHLY;BYSETPOS=2;BYDAY=2MO fails, while FREQ=MONTHLY;BYDAY=2MO passes. Frequencies
    /// not listed pass unchecked.
    /// </summary>
    private static bool IsSupported(RecurrenceRule rule)
    {
        switch (rule.frequency)
        {
            case RecurrenceTypeEnum.Daily:
                if (rule.byDays.Count > 0 || rule.monthDays.Count > 0 || rule.months.Count > 0 || rule.setPositions.Count > 0)
                {
                    return false;
                }
                break;
            case RecurrenceTypeEnum.Weekly:
                if (rule.monthDays.Count > 0 || rule.months.Count > 0 || rule.setPositions.Count > 0)
                {
                    return false;
                }
                foreach (ByDayEntry entry in rule.byDays)
                {
                    if (entry.Ordinal != 1)
                    {
                        return false;
                    }
                }
                break;
            case RecurrenceTypeEnum.Monthly:
                // A monthly rule may not name months.
                if (rule.months.Count > 0)
                {
                    return false;
                }
                if (rule.setPositions.Count > 0)
                {
                    foreach (ByDayEntry entry in rule.byDays)
                    {
                        if (entry.Ordinal != 1)
                        {
                            return false;
                        }
                    }
                }
                break;
            case RecurrenceTypeEnum.Yearly:
                // Yearly rules may carry BYDAY, BYMONTHDAY and BYMONTH together; only the ordinal
                // check under BYSETPOS applies.
                if (rule.setPositions.Count > 0)
                {
                    foreach (ByDayEntry entry in rule.byDays)
                    {
                        if (entry.Ordinal != 1)
                        {
                            return false;
                        }
                    }
                }
                break;
        }
        return true;
    }

    /// <summary>
    /// Builds the new states in a local list and appends them to states only at the end, after the
    /// COUNT check. The rule's byDays, monthDays and months lists are emptied as their entries are
    /// turned into states, so this runs once per parsed rule.
    /// </summary>
    private static bool BuildStates(RecurrenceRule rule, List<RecurrenceState> states)
    {
        if (!RecurrenceRule.IsSupported(rule))
        {
            return false;
        }
        List<RecurrenceState> list = new List<RecurrenceState>();
        RecurrenceState item = new RecurrenceState();
        list.Add(item);
        // COUNT wins over UNTIL when both are given, and with neither, no end is set here.
        if (rule.count != 0)
        {
            item.Occurrences = rule.count;
        }
        else if (rule.until != DateTime.MaxValue)
        {
            item.PatternEndDate = rule.until;
        }
        item.Interval = rule.interval;
        item.FirstDayOfWeek = rule.weekStart;
        item.RecurrenceType = rule.frequency;
        switch (rule.frequency)
        {

            case RecurrenceTypeEnum.Weekly:
                // All BYDAY days go into one mask, so MO,WE gives Monday | Wednesday.
                item.DayOfWeekMask = ByDayEntry.CombineDays(rule.byDays);
                break;

            case RecurrenceTypeEnum.Monthly:
                // With BYSETPOS, the single position becomes the Instance and all days share one
                // mask. For example, BYSETPOS=-1;BYDAY=FR is parsed to 5 and cast to the enum
                // value 5, with a Friday mask.
                if (rule.setPositions.Count > 0)
                {
                    item.RecurrenceType = RecurrenceTypeEnum.MonthlyNth;
                    item.Instance = (WeekOfMonthEnum)rule.setPositions[0];
                    item.DayOfWeekMask = ByDayEntry.CombineDays(rule.byDays);
                }
                else if (rule.byDays.Count > 0)
                {
                    // A monthly rule with several BYDAY entries and no set position becomes one
                    // state per day, each with its own ordinal. For example, "1MO,3FR" gives two
                    // MonthlyNth states, the first Monday and the third Friday.
                    item.DayOfWeekMask = RecurrenceRule.ToWeekDays(rule.byDays[0].Day);
                    item.Instance = (WeekOfMonthEnum)rule.byDays[0].Ordinal;
                    item.RecurrenceType = RecurrenceTypeEnum.MonthlyNth;
                    rule.byDays.RemoveAt(0);
                    while (rule.byDays.Count > 0)
                    {
                        RecurrenceState dayState = new RecurrenceState(item);
                        dayState.DayOfWeekMask = RecurrenceRule.ToWeekDays(rule.byDays[0].Day);
                        dayState.Instance = (WeekOfMonthEnum)rule.byDays[0].Ordinal;
                        if (dayState.Instance != WeekOfMonthEnum.First)
                        {
                            dayState.RecurrenceType = RecurrenceTypeEnum.MonthlyNth;
                        }
                        list.Add(dayState);
                        rule.byDays.RemoveAt(0);
                    }
                }
                else if (rule.monthDays.Count > 0)
                {
                    // Reached only without BYDAY. Each further day of month adds a state built
                    // from item, so BYMONTHDAY=1,15 gives item day 1 and a second state with day
                    // 15.
                    item.DayOfMonth = rule.monthDays[0];
                    rule.monthDays.RemoveAt(0);
                    while (rule.monthDays.Count > 0)
                    {
                        RecurrenceState monthDayState = new RecurrenceState(item);
                        monthDayState.DayOfMonth = rule.monthDays[0];
                        list.Add(monthDayState);
                        rule.monthDays.RemoveAt(0);
                    }
                }
                break;

            case RecurrenceTypeEnum.Yearly:
                // Same handling as the monthly case, but using YearlyNth.
                if (rule.setPositions.Count > 0)
                {
                    item.RecurrenceType = RecurrenceTypeEnum.YearlyNth;
                    item.Instance = (WeekOfMonthEnum)rule.setPositions[0];
                    item.DayOfWeekMask = ByDayEntry.CombineDays(rule.byDays);
                }
                else if (rule.byDays.Count > 0)
                {
                    item.DayOfWeekMask = RecurrenceRule.ToWeekDays(rule.byDays[0].Day);
                    item.Instance = (WeekOfMonthEnum)rule.byDays[0].Ordinal;
                    item.RecurrenceType = RecurrenceTypeEnum.YearlyNth;
                    rule.byDays.RemoveAt(0);
                    while (rule.byDays.Count > 0)
                    {
                        RecurrenceState dayState = new RecurrenceState(item);
                        dayState.DayOfWeekMask = RecurrenceRule.ToWeekDays(rule.byDays[0].Day);
                        dayState.Instance = (WeekOfMonthEnum)rule.byDays[0].Ordinal;
                        if (dayState.Instance != WeekOfMonthEnum.First)
                        {
                            dayState.RecurrenceType = RecurrenceTypeEnum.YearlyNth;
                        }
                        list.Add(dayState);
                        rule.byDays.RemoveAt(0);
                    }
                }
                // Unlike the monthly case, BYMONTHDAY here is applied after BYSETPOS or BYDAY as
                // well, and each extra value adds another state built from item.
                if (rule.monthDays.Count > 0)
                {
                    item.DayOfMonth = rule.monthDays[0];
                    rule.monthDays.RemoveAt(0);
                    while (rule.monthDays.Count > 0)
                    {
                        RecurrenceState monthDayState = new RecurrenceState(item);
                        monthDayState.DayOfMonth = rule.monthDays[0];
                        list.Add(monthDayState);
                        rule.monthDays.RemoveAt(0);
                    }
                }
                // BYMONTH=3,9, for example, gives item month 3 and one more state built from it
                // with month 9.
                if (rule.months.Count > 0)
                {
                    item.MonthOfYear = rule.months[0];
                    rule.months.RemoveAt(0);
                    while (rule.months.Count > 0)
                    {
                        RecurrenceState monthState = new RecurrenceState(item);
                        monthState.MonthOfYear = rule.months[0];
                        list.Add(monthState);
                        rule.months.RemoveAt(0);
                    }
                }
                break;
        }
        if (rule.startTimes.Count > 0)
        {
            foreach (RecurrenceState state in states)
            {
                state.StartTime = rule.startTimes[0];
            }
        }
        if (rule.startTimes.Count > 1)
        {
            // The count is read first, so copies added below are not copied again for later start
            // times.
            int count = states.Count;
            for (int timeIndex = 1; timeIndex < rule.startTimes.Count; timeIndex++)
            {
                for (int stateIndex = 0; stateIndex < count; stateIndex++)
                {
                    RecurrenceState timeState = new RecurrenceState(states[stateIndex]);
                    timeState.StartTime = rule.startTimes[timeIndex];
                    states.Add(timeState);
                }
            }
        }
        // A COUNT is refused when the rule expanded into more than one state. The local list is
        // then dropped and false is returned.
        if (list.Count > 1 && rule.count > 0)
        {
            return false;
        }
        states.AddRange(list);
        return true;
    }

    /// <summary>
    /// Maps a DayOfWeek to its WeekDaysEnum flag, and any value outside Sunday to Saturday gives
    /// None.
    /// </summary>
    public static WeekDaysEnum ToWeekDays(DayOfWeek day)
    {
        switch (day)
        {
            case DayOfWeek.Sunday:
                return WeekDaysEnum.Sunday;
            case DayOfWeek.Monday:
                return WeekDaysEnum.Monday;
            case DayOfWeek.Tuesday:
                return WeekDaysEnum.Tuesday;
            case DayOfWeek.Wednesday:
                return WeekDaysEnum.Wednesday;
            case DayOfWeek.Thursday:
                return WeekDaysEnum.Thursday;
            case DayOfWeek.Friday:
                return WeekDaysEnum.Friday;
            case DayOfWeek.Saturday:
                return WeekDaysEnum.Saturday;
            default:
                return WeekDaysEnum.None;
        }
    }

    /// <summary>
    /// Accepts a trimmed integer between min and max, or -1 when allowLast is set, and turns -1
    /// into 5. For example, ("-1", 1, 4, true) gives 5, ("0", 1, 12, false) fails, and ("-1", 0,
    /// 59, false) fails because -1 is below min.
    /// </summary>
    private static bool TryParseNumber(string text, int min, int max, bool allowLast, out int value)
    {
        text = text.ToLower().Trim();
        if (int.TryParse(text, out value) && ((allowLast && value == -1) || (value >= min && value <= max)))
        {
            if (value == -1)
            {
                value = 5;
            }
            return true;
        }
        return false;
    }

    /// <summary>
    /// Stops at the first bad item and returns false. Values added before that point stay in the
    /// caller's list.
    /// </summary>
    private static bool TryParseNumberList(string text, int min, int max, List<int> values, bool allowLast)
    {
        string[] array = text.Split(new char[] { ',' });
        int num = 0;
        foreach (string item in array)
        {
            if (RecurrenceRule.TryParseNumber(item, min, max, allowLast, out num))
            {
                values.Add(num);
            }
            else
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Matches a two-letter day code regardless of case and surrounding spaces. On failure, day is
    /// left as Monday and false is returned.
    /// </summary>
    private static bool TryParseDay(string text, out DayOfWeek day)
    {
        day = DayOfWeek.Monday;
        text = text.ToUpper().Trim();
        switch (text)
        {
            case "SU":
                day = DayOfWeek.Sunday;
                break;
            case "MO":
                day = DayOfWeek.Monday;
                break;
            case "TU":
                day = DayOfWeek.Tuesday;
                break;
            case "WE":
                day = DayOfWeek.Wednesday;
                break;
            case "TH":
                day = DayOfWeek.Thursday;
                break;
            case "FR":
                day = DayOfWeek.Friday;
                break;
            case "SA":
                day = DayOfWeek.Saturday;
                break;
            default:
                return false;
        }
        return true;
    }

    /// <summary>
    /// Writes one RRULE line, then an EXDATE line when there are removed occurrences or exceptions,
    /// then an RDATE line when there are exceptions. Each exception is excluded at its own date
    /// with the parent's time of day and added back at its own start. For example, a parent at
    /// 09:00 with an exception at 14:00 on the 5th writes EXDATE for the 5th at 09:00 and RDATE for
    /// the 5th at 14:00.
    /// </summary>
    internal static void WriteRecurrenceRule(StreamWriter writer, RecurrencePattern pattern)
    {
        string text = "RRULE:FREQ=";
        switch (pattern.RecurrenceType)
        {
            case RecurrenceTypeEnum.Daily:
                text += "DAILY";
                break;
            // A plain monthly pattern is written with a single BYMONTHDAY, which the parser reads
            // back as a Monthly state.
            case RecurrenceTypeEnum.Monthly:
                text += "MONTHLY";
                text = text + ";BYMONTHDAY=" + pattern.DayOfMonth.ToString();
                break;
            // Set position and days are written together, matching the BYSETPOS branch in
            // BuildStates that rebuilds a MonthlyNth state.
            case RecurrenceTypeEnum.MonthlyNth:
                text += "MONTHLY";
                text += RecurrenceRule.FormatSetPosition(pattern);
                text += RecurrenceRule.FormatByDay(pattern.GetDaysOfWeek());
                break;
            // Workdays is written as a weekly rule over the work days from pattern.Info, so
            // TryParseRule reads it back as Weekly.
            case RecurrenceTypeEnum.Workdays:
                text += "WEEKLY";
                text += RecurrenceRule.FormatByDay(pattern.Info.WorkDays);
                break;
            case RecurrenceTypeEnum.Weekly:
                text += "WEEKLY";
                text += RecurrenceRule.FormatByDay(pattern.GetDaysOfWeek());
                break;
            case RecurrenceTypeEnum.Yearly:
                text += "YEARLY";
                // A yearly pattern writes both its day of month and its month, each as a single
                // value.
                text = text + ";BYMONTHDAY=" + pattern.DayOfMonth.ToString();
                text = text + ";BYMONTH=" + pattern.MonthOfYear.ToString();
                break;
            case RecurrenceTypeEnum.YearlyNth:
                text += "YEARLY";
                text = text + ";BYMONTH=" + pattern.MonthOfYear.ToString();
                text += RecurrenceRule.FormatSetPosition(pattern);
                text += RecurrenceRule.FormatByDay(pattern.GetDaysOfWeek());
                break;
        }
        // INTERVAL is left out at 1, which matches the parser's default of 1.
        if (pattern.Interval > 1)
        {
            text = text + ";INTERVAL=" + pattern.Interval.ToString();
        }
        if (!pattern.NoEndDate)
        {
            // A positive Occurrences is written as COUNT; otherwise the pattern end date is
            // written as UNTIL.
            if (pattern.Occurrences > 0)
            {
                text = text + ";COUNT=" + pattern.Occurrences.ToString();
            }
            else
            {
                text = text + ";UNTIL=" + IcsFormat.FormatDateTime(pattern.PatternEndDate);
            }
        }
        writer.WriteLine(text);
        if (pattern.RemovedOccurrences.Count > 0 || pattern.Exceptions.Count > 0)
        {
            // Every excluded time is written against the zone id that IcsFormat provides.
            string excludedDates = "EXDATE;TZID=" + IcsFormat.ZoneId + ":";
            foreach (Appointment appointment in pattern.RemovedOccurrences)
            {
                excludedDates = excludedDates + IcsFormat.FormatDateTime(appointment.Start.Date.Add(pattern.ParentAppointment.Start.TimeOfDay)) + ",";
            }
            foreach (Appointment exceptionAppointment in pattern.Exceptions)
            {
                excludedDates = excludedDates + IcsFormat.FormatDateTime(exceptionAppointment.Start.Date.Add(pattern.ParentAppointment.Start.TimeOfDay)) + ",";
            }
            // Cuts off the trailing comma left by the loops.
            writer.WriteLine(excludedDates.Substring(0, excludedDates.Length - 1));
        }
        if (pattern.Exceptions.Count > 0)
        {
            string addedDates = "RDATE;TZID=" + IcsFormat.ZoneId + ":";
            foreach (Appointment exceptionAppointment in pattern.Exceptions)
            {
                addedDates = addedDates + IcsFormat.FormatDateTime(exceptionAppointment.Start) + ",";
            }
            writer.WriteLine(addedDates.Substring(0, addedDates.Length - 1));
        }
    }

    /// <summary>
    /// Writes days in a fixed Sunday-to-Saturday order, whatever their order in the list, then
    /// drops the trailing comma. For example, [Friday, Monday] gives ";BYDAY=MO,FR".
    /// </summary>
    private static string FormatByDay(List<DayOfWeek> days)
    {
        string text = ";BYDAY=";
        if (days.Contains(DayOfWeek.Sunday))
        {
            text += "SU,";
        }
        if (days.Contains(DayOfWeek.Monday))
        {
            text += "MO,";
        }
        if (days.Contains(DayOfWeek.Tuesday))
        {
            text += "TU,";
        }
        if (days.Contains(DayOfWeek.Wednesday))
        {
            text += "WE,";
        }
        if (days.Contains(DayOfWeek.Thursday))
        {
            text += "TH,";
        }
        if (days.Contains(DayOfWeek.Friday))
        {
            text += "FR,";
        }
        if (days.Contains(DayOfWeek.Saturday))
        {
            text += "SA,";
        }
        text = text.Substring(0, text.Length - 1);
        return text;
    }

    /// <summary>
    /// The inverse of TryParseDay, and values outside Sunday to Saturday give an empty string.
    /// </summary>
    internal static string DayToCode(DayOfWeek day)
    {
        switch (day)
        {
            case DayOfWeek.Sunday:
                return "SU";
            case DayOfWeek.Monday:
                return "MO";
            case DayOfWeek.Tuesday:
                return "TU";
            case DayOfWeek.Wednesday:
                return "WE";
            case DayOfWeek.Thursday:
                return "TH";
            case DayOfWeek.Friday:
                return "FR";
            case DayOfWeek.Saturday:
                return "SA";
            default:
                return string.Empty;
        }
    }

    /// <summary>
    /// Last is written as -1, the value the parser accepts for the last position. Any other
    /// instance is written as its numeric enum value, the same number BuildStates casts into the
    /// enum when reading BYSETPOS.
    /// </summary>
    private static string FormatSetPosition(RecurrencePattern pattern)
    {
        string result;
        if (pattern.Instance == WeekOfMonthEnum.Last)
        {
            result = ";BYSETPOS=-1";
        }
        else
        {
            result = ";BYSETPOS=" + ((int)pattern.Instance).ToString();
        }
        return result;
    }
}
