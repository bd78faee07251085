/*
 * Parses period text written as start/end or start/duration into a start and end time, and a
 * comma-separated list of such periods into a caller's list. IcsFormat does the date-time and
 * duration parsing, and Parse returns null on any failure.
 */
using System;
using System.Collections.Generic;

internal class DateRange
{
    private DateTime start;

    private DateTime end;

    private DateRange()
    {
        this.start = (this.end = DateTime.MinValue);
    }

    internal static DateRange Parse(string text, string timeZone)
    {
        DateRange result = new DateRange();
        string[] array = text.Split(new char[] { '/' });
        if (!IcsFormat.TryParseDateTime(array[0], timeZone, out result.start))
        {
            return null;
        }
        TimeSpan timeSpan;
        // The second half is read as a duration when it contains P or p or fails as a date-time,
        // and end is start plus that span. For example, 10:00 with PT2H gives 12:00.
        if (array[1].IndexOfAny(new char[] { 'P', 'p' }) >= 0 || !IcsFormat.TryParseDateTime(array[1], timeZone, out result.end))
        {
            if (!IcsFormat.TryParseDuration(array[1], out timeSpan))
            {
                return null;
            }
            result.end = result.start.Add(timeSpan);
        }
        return result;
    }

    internal static bool TryParseList(string text, List<DateRange> ranges, string timeZone)
    {
        // A bad entry sets the result to false but does not stop the loop, so the ranges that did
        // parse still reach the list.
        bool result = true;
        string[] array = text.Split(new char[] { ',' });
        for (int index = 0; index < array.Length; index++)
        {
            string item = array[index];
            DateRange range = DateRange.Parse(item, timeZone);
            if (range != null)
            {
                ranges.Add(range);
            }
            else
            {
                result = false;
            }
        }
        return result;
    }

    public DateTime Start
    {
        get
        {
            return this.start;
        }
    }

    public DateTime End
    {
        get
        {
            return this.end;
        }
    }
}
