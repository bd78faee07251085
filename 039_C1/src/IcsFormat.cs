/*
 * Converts appointments to and from iCalendar text. It folds and unfolds content lines on whole
 * streams, formats and parses dates, durations and escaped text, and writes one VEVENT per
 * WriteEvent call, adding a VALARM when a reminder is set. TryParseDateTime resolves a TZID
 * parameter against IcsTimeZone.ImportedZones first, so a VTIMEZONE block only affects times
 * parsed after it has been imported. ReadAlarm consumes reader lines up to END:VALARM.
 */
using System;
using System.IO;
using System.Collections.Generic;
using C1.Schedule;

internal static class IcsFormat
{
    #region Stream Conversions
    /// <summary>
    /// Splits every line of src that is longer than 75 characters into 74-character pieces, and
    /// each continuation starts with a space. A 160-character line gives 74 characters, then a
    /// space plus 73, then a space plus the last 13. Both streams are rewound first, and dest is
    /// flushed but left positioned after the output.
    /// </summary>
    internal static void FoldLines(Stream src, Stream dest)
    {
        StreamWriter wr = new StreamWriter(dest);
        StreamReader rd = new StreamReader(src);
        src.Position = 0;
        dest.Position = 0;
        string tmp;
        while ((tmp = rd.ReadLine()) != null)
        {
            while (tmp.Length > 75)
            {
                wr.WriteLine(tmp.Substring(0, 74));
                tmp = " " + tmp.Substring(74);
            }
            wr.WriteLine(tmp);
        }
        wr.Flush();
    }

    /// <summary>
    /// Reads all of src and deletes every CRLF that is followed by a space or a tab, which joins
    /// each continuation to its line. A bare LF is left alone. dest is rewound at the end so it can
    /// be read straight away.
    /// </summary>
    internal static void UnfoldLines(Stream src, Stream dest)
    {
        StreamWriter wr = new StreamWriter(dest);
        StreamReader rd = new StreamReader(src);
        src.Position = 0;
        dest.Position = 0;

        string tmp = rd.ReadToEnd();
        tmp = tmp.Replace("\r\n ", "");
        tmp = tmp.Replace("\r\n\t", "");
        wr.Write(tmp);
        wr.Flush();
        dest.Position = 0;
    }
    #endregion

    #region Complex type Conversion
    //property TZID
    internal static string ZoneId
    {
        get
        {
            // For a local id such as "Pacific Standard Time", the text from "Standard Time" onward
            // is cut and the rest trimmed, giving "Pacific". Ids without that text are returned
            // unchanged.
            string tzid = System.TimeZoneInfo.Local.Id;
            if (tzid.Contains("Standard Time"))
                tzid = tzid.Substring(0, tzid.IndexOf("Standard Time")).Trim();
            return tzid;
        }
    }

    //properties for VCALENDAR
    internal static void WriteCalendarEnd(StreamWriter wr)
    {
        wr.WriteLine("END:VCALENDAR");
        wr.Flush();
    }

    #endregion

    #region Conversion between CLI and iCAL

    //property DESCRIPTION
    //property SUMMARY
    internal static string EscapeText(string cliString)
    {
        // Commas, semicolons, LF and CR become backslash sequences, so "a,b;c" becomes "a\,b\;c".
        // A null argument throws, which is why callers test for null or empty first.
        return cliString.Replace(",", "\\,").Replace(";", "\\;").Replace("\n", "\\n").Replace("\r", "\\r");
    }

    //durations for properties REMINDER ALARM
    internal static string FormatDuration(TimeSpan span)
    {
        string s = "";
        // A negative span gets a leading minus and is then written as its absolute value.
        if (span.Duration() != span)
        {
            span = span.Duration();
            s += "-";
        }
        s += "P";
        // The day part appears only for one day or more, while hours, minutes and seconds are
        // always written. So 15 minutes gives "PT0H15M0S" and minus one day two hours gives
        // "-P1DT2H0M0S". Fractions of a second are dropped.
        if (span.TotalDays >= 1)
            s += ((int)span.TotalDays).ToString() + "D";
        s += "T"
            + span.Hours.ToString()
            + "H"
            + span.Minutes.ToString()
            + "M"
            + span.Seconds.ToString()
            + "S";
        return s;
    }

    //date functions
    internal static string FormatDate(DateTime date)
    {
        // The parameter and the value come back together, so callers append the result after a
        // semicolon, as in "DTSTART;VALUE=DATE:yyyyMMdd".
        return "VALUE=DATE:" + date.ToString("yyyyMMdd");
    }

    internal static string FormatUtcDateTime(DateTime date)
    {
        return FormatDateTime(date.ToUniversalTime()) + "Z";
    }

    internal static string FormatDateTime(DateTime date)
    {
        return date.ToString("yyyyMMdd") + "T" + date.ToString("HHmmss");
    }

    internal static bool TryParseDateTime(string field, string parameters, out DateTime date)
    {
        // The layout is fixed: yyyyMMdd, then an optional THHmmss starting at index 8. Input that
        // is too short makes Substring throw instead of returning false, and out-of-range values
        // throw from the DateTime constructor.
        field = field.ToUpper().Trim();
        int year = 0, month = 0, day = 0, hour = 0, minute = 0, second = 0;
        date = DateTime.MinValue;

        if (Int32.TryParse(field.Substring(0, 4), out year) == false)
            return false;
        if (Int32.TryParse(field.Substring(4, 2), out month) == false)
            return false;
        if (Int32.TryParse(field.Substring(6, 2), out day) == false)
            return false;
        if (field.Contains("T"))
        {
            if (Int32.TryParse(field.Substring(9, 2), out hour) == false)
                return false;
            if (Int32.TryParse(field.Substring(11, 2), out minute) == false)
                return false;
            if (field.Length <= 13 || Int32.TryParse(field.Substring(13, 2), out second) == false)
                return false;
        }
        // A trailing Z marks the value as UTC, and it is converted to the machine's local time.
        if (field.EndsWith("Z"))
        {
            date = new DateTime(year, month, day, hour, minute, second, DateTimeKind.Utc).ToLocalTime();
        }
        else
        {
            // Without Z the time is first taken as local; a TZID parameter then reinterprets it as
            // wall time of that zone.
            date = new DateTime(year, month, day, hour, minute, second, DateTimeKind.Local);
            //Use default System Timezone
            if (parameters.Contains("TZID="))
            {
                // Keeps only the text after the first '=', so "TZID=Europe/Paris" yields
                // "Europe/Paris".
                parameters = parameters.Substring(parameters.IndexOf('=') + 1);
                // Zones read from VTIMEZONE blocks take precedence over GetTimeZone. If neither
                // matches, the time stays as local.
                if (IcsTimeZone.ImportedZones.ContainsKey(parameters))
                {
                    date = IcsTimeZone.ImportedZones[parameters].ToLocal(date);
                }
                else
                {
                    C1.Schedule.TimeZoneInfo tz = C1.Schedule.TimeZoneInfo.GetTimeZone(parameters);
                    if (tz != null)
                        date = tz.ToUniversalTime(date).ToLocalTime();
                }
            }
        }
        return true;
    }

    internal static bool TryParseDuration(string duration, out TimeSpan span)
    {
        // Always returns true, because a number that fails to parse leaves its component at zero.
        // Everything up to the P is dropped, including a leading minus, so "-PT15M" gives 15
        // minutes. A week counts as seven days and adds to D, so "P1W2DT3H" gives nine days and
        // three hours.
        duration = duration.Trim();
        duration = duration.ToUpper();
        duration = duration.Substring(duration.IndexOf('P') + 1);

        int days = 0, hours = 0, minutes = 0, seconds = 0;
        int interval = 0, pos = 0;
        if (duration.Contains("W"))
        {
            pos = duration.IndexOf('W');
            if (Int32.TryParse(duration.Substring(0, pos), out interval))
                days = interval * 7;
            duration = duration.Substring(pos + 1);
        }
        if (duration.Contains("D"))
        {
            pos = duration.IndexOf('D');
            if (Int32.TryParse(duration.Substring(0, pos), out interval))
                days += interval;
            duration = duration.Substring(pos + 1);
        }
        // If there is no T, IndexOf returns -1 and the whole remainder is kept.
        duration = duration.Substring(duration.IndexOf('T') + 1);
        if (duration.Contains("H"))
        {
            pos = duration.IndexOf('H');
            if (Int32.TryParse(duration.Substring(0, pos), out interval))
                hours = interval;
            duration = duration.Substring(pos + 1);
        }
        if (duration.Contains("M"))
        {
            pos = duration.IndexOf('M');
            if (Int32.TryParse(duration.Substring(0, pos), out interval))
                minutes = interval;
            duration = duration.Substring(pos + 1);
        }
        if (duration.Contains("S"))
        {
            pos = duration.IndexOf('S');
            if (Int32.TryParse(duration.Substring(0, pos), out interval))
                seconds = interval;
        }

        span = new TimeSpan(days, hours, minutes, seconds);
        return true;
    }

    /// <summary>
    /// Valid values are appended even when another value fails, and the result is false if any of
    /// them failed. timeZone is passed on as the parameter string, so it only has an effect if it
    /// contains "TZID=".
    /// </summary>
    internal static bool TryParseDates(string fieldValue, List<DateTime> times, string timeZone)
    {
        bool ret = true;
        string[] dates = fieldValue.Split(new char[] { ',' });
        foreach (string date in dates)
        {
            DateTime dateTime;
            if (TryParseDateTime(date, timeZone, out dateTime))
                times.Add(dateTime);
            else
                ret = false;
        }
        return ret;
    }

    internal static void WriteEvent(StreamWriter wr, Appointment cliAppt)
    {
        wr.WriteLine("BEGIN:VEVENT");
        // The UID is the appointment id plus a fixed domain suffix, so exporting the same
        // appointment again gives the same UID.
        wr.WriteLine("UID:" + cliAppt.Id.ToString() + "@grapecity.com");

        DateTime start = cliAppt.Start;
        DateTime end = cliAppt.End;
        // For a recurrence master, DTSTART becomes the pattern's start date at the appointment's
        // time of day, and DTEND adds the appointment's duration to that.
        if (cliAppt.RecurrenceState == RecurrenceStateEnum.Master)
        {
            start = cliAppt.GetRecurrencePattern().PatternStartDate.Date.Add(cliAppt.Start.TimeOfDay);
            end = start.Add(cliAppt.Duration);
        }

        // All-day events are written as local dates, and all other events as UTC date-times.
        if (cliAppt.AllDayEvent)
        {
            wr.WriteLine("DTSTART;" + FormatDate(start));
            wr.WriteLine("DTEND;" + FormatDate(end));
        }
        else
        {
            wr.WriteLine("DTSTART:" + FormatUtcDateTime(start));
            wr.WriteLine("DTEND:" + FormatUtcDateTime(end));
        }

        wr.WriteLine("SEQUENCE:0");

        if (!string.IsNullOrEmpty(cliAppt.Body))
            wr.WriteLine("DESCRIPTION:" + EscapeText(cliAppt.Body));
        if (!string.IsNullOrEmpty(cliAppt.Subject))
            wr.WriteLine("SUMMARY:" + EscapeText(cliAppt.Subject));
        if (cliAppt.Private)
            wr.WriteLine("CLASS:PRIVATE");
        else
            wr.WriteLine("CLASS:PUBLIC");

        // save categories
        if (cliAppt.Categories.Count > 0)
        {
            // The texts are joined with commas, the trailing comma is cut off, and no escaping is
            // applied.
            string c = "CATEGORIES:";
            foreach (Category cat in cliAppt.Categories)
                c += cat.Text + ",";
            wr.WriteLine(c.Substring(0, c.Length - 1));
        }
        // save resources
        if (cliAppt.Resources.Count > 0)
        {
            string r = "RESOURCES:";
            foreach (Resource res in cliAppt.Resources)
                r += res.Text + ",";
            wr.WriteLine(r.Substring(0, r.Length - 1));
        }

        if (!string.IsNullOrEmpty(cliAppt.Location))
            wr.WriteLine("LOCATION:" + EscapeText(cliAppt.Location));
        if (!string.IsNullOrEmpty(cliAppt.CustomData))
            wr.WriteLine("X-C1-CUSTOMDATA:" + EscapeText(cliAppt.CustomData));
        if (!string.IsNullOrEmpty(cliAppt.AppointmentType))
            wr.WriteLine("X-C1-APPTYPE:" + EscapeText(cliAppt.AppointmentType));

        // High, Normal and Low map to 1, 5 and 9; any other value writes no PRIORITY line.
        switch (cliAppt.Importance)
        {
            case ImportanceEnum.High:
                wr.WriteLine("PRIORITY:" + 1.ToString());
                break;
            case ImportanceEnum.Low:
                wr.WriteLine("PRIORITY:" + 9.ToString());
                break;
            case ImportanceEnum.Normal:
                wr.WriteLine("PRIORITY:" + 5.ToString());
                break;
        }
        if (cliAppt.BusyStatus != null)
        {
            // Only a status whose type is Busy writes TRANSP:OPAQUE; every other type writes
            // TRANSPARENT.
            wr.WriteLine("X-C1-STATUS:" + cliAppt.BusyStatus.Id.ToString() + ":" + BasePersistableObject.GetValidString(cliAppt.BusyStatus.Text));

            if (cliAppt.BusyStatus.StatusType == StatusTypeEnum.Busy)
                wr.WriteLine("TRANSP:OPAQUE");
            else
                wr.WriteLine("TRANSP:TRANSPARENT");
        }
        if (cliAppt.Label != null)
        {
            if (cliAppt.Label.Id != LabelCollection.NoneLabelId)
                wr.WriteLine("X-C1-LABEL:" + cliAppt.Label.Id.ToString() + ":" + BasePersistableObject.GetValidString(cliAppt.Label.Text));
        }
        foreach (Contact co in cliAppt.Links)
            wr.WriteLine("CONTACT:" + co.Text);
        if (cliAppt.ReminderSet)
            WriteAlarm(wr, cliAppt);
        if (cliAppt.IsRecurring)
            RecurrenceRule.WriteRecurrenceRule(wr, cliAppt.GetRecurrencePattern());

        // Generated date
        wr.WriteLine("DTSTAMP:" + FormatUtcDateTime(DateTime.UtcNow));

        wr.WriteLine("END:VEVENT");
    }

    //subsidiaries
    internal static void WriteAlarm(StreamWriter wr, Appointment cliAppt)
    {
        // A DISPLAY alarm repeats the subject unescaped. The trigger is the negated reminder time,
        // so a 15-minute reminder writes "-PT0H15M0S", and ReadAlarm reads that back as 15 minutes
        // because TryParseDuration drops the sign.
        wr.WriteLine("BEGIN:VALARM");
        if (cliAppt.ReminderPlaySound)
            wr.WriteLine("ACTION:AUDIO");
        else
        {
            wr.WriteLine("ACTION:DISPLAY");
            wr.WriteLine("DESCRIPTION:" + cliAppt.Subject);
        }
        wr.WriteLine("TRIGGER:" + FormatDuration(cliAppt.ReminderTimeBeforeStart.Negate()));
        wr.WriteLine("END:VALARM");
    }

    internal static bool ReadAlarm(StreamReader rd, Appointment appt)
    {
        // The reminder is switched on before anything is read, so it stays set even if this method
        // returns false. A non-empty line without a colon returns false, and so does reaching the
        // end of the stream.
        appt.SetReminder();
        string tmp;
        while ((tmp = rd.ReadLine()) != null)
        {
            if (tmp.Length == 0)
                continue;

            string[] words = tmp.Split(new char[1] { ':' });
            if (words.Length < 2)
            {
                return false;
            }

            switch (words[0].ToUpper())
            {
                case "ACTION":
                    // Any action other than AUDIO leaves ReminderPlaySound as SetReminder set it.
                    if (words[1].ToUpper().Contains("AUDIO"))
                        appt.ReminderPlaySound = true;
                    break;
                case "TRIGGER":
                    TimeSpan ts;
                    TryParseDuration(words[1], out ts);
                    appt.ReminderTimeBeforeStart = ts;
                    break;
                case "END":
                    if (words[1].ToUpper().Contains("VALARM"))
                        return true;
                    break;
            }
        }
        return false;
    }
    #endregion
}
