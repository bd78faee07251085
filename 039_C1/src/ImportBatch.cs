/*
 * A plain holder for one batch: a label, two integers, an anchor time, and lists of recurrence
 * states, dates and ranges, each created empty so callers can add at once.
 */
using System;
using System.Collections.Generic;

internal class ImportBatch
{
    internal string label = string.Empty;

    internal int flags;

    internal int level;

    internal DateTime anchor;

    internal List<RecurrenceState> patterns = new List<RecurrenceState>();

    internal List<RecurrenceState> appointments = new List<RecurrenceState>();

    internal List<DateTime> addedDates = new List<DateTime>();

    internal List<DateTime> removedDates = new List<DateTime>();

    internal List<DateRange> includedRanges = new List<DateRange>();

    internal List<DateRange> excludedRanges = new List<DateRange>();
}
