/*
 * Reaches the scheduler assembly's non-public recurrence types by reflection and checks which
 * dates their rules recur on. An event RRULE is parsed into one recurrence state. A time zone
 * block is read from a stream into a period whose one state is taken out. Both kinds of state are
 * then asked, date by date, whether they occur.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using C1.Schedule;
using Xunit;

namespace Prisarix.Tests.Schedule;

/// <summary>
/// RRULE values as the scheduler's iCalendar import reads them (RecurrenceRule.TryParseRule for an
/// event, TimeZonePeriod.ReadFrom for a time zone period), and the dates their states recur on.
/// </summary>
public class RecurrenceRuleTests
{
    private static readonly Assembly Schedule = typeof(CalendarInfo).Assembly;
    private static readonly Type State = Schedule.GetType("RecurrenceState")!;

    private static object ParseEventRule(string rule, DateTime start)
    {
        // TryParseRule fills a list of the internal state type, so a List of that type is built at
        // run time with MakeGenericType.
        var states = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(State))!;
        Assert.True((bool)Schedule.GetType("RecurrenceRule")!
            .GetMethod("TryParseRule", BindingFlags.NonPublic | BindingFlags.Static)!.Invoke(null, [rule, states])!);
        // Assert.Single fails unless the rule yields exactly one state, and returns that state.
        var state = Assert.Single(states)!;
        // The rule string has no DTSTART, so the pattern's start is set on the state after
        // parsing.
        State.GetProperty("PatternStartDate")!.SetValue(state, start);
        return state;
    }

    private static object ReadTimeZonePeriod(string lines)
    {
        using var reader = new StreamReader(new MemoryStream(Encoding.UTF8.GetBytes(lines)));
        var period = Schedule.GetType("TimeZonePeriod")!
            .GetMethod("ReadFrom", BindingFlags.NonPublic | BindingFlags.Static)!.Invoke(null, [reader, false])!;
        // The period holds its states in the non-public Recurrences field; each block here yields
        // exactly one.
        return Assert.Single((IList)period.GetType().GetField("Recurrences", BindingFlags.NonPublic | BindingFlags.Instance)!.GetValue(period)!)!;
    }

    private static bool Occurs(object state, DateTime date) =>
        (bool)State.GetMethod("IsOccurrenceDate", BindingFlags.NonPublic | BindingFlags.Instance)!.Invoke(state, [date, new CalendarInfo()])!;

    [Fact]
    public void MonthlyRuleOnTheFirstMondayRecursOnTheFirstMondayOfEachMonth()
    {
        // 毎月第1月曜の定例会, first held on Monday 7 December 2026.
        var state = ParseEventRule("FREQ=MONTHLY;BYDAY=1MO", new DateTime(2026, 12, 7));

        // 4 January 2027 is the first Monday of January; 7 January is a Thursday.
        Assert.True(Occurs(state, new DateTime(2027, 1, 4)));
        Assert.False(Occurs(state, new DateTime(2027, 1, 7)));
    }

    [Fact]
    public void TimeZoneRuleOnTheFirstSundayOfNovemberChangesOnThatSunday()
    {
        var state = ReadTimeZonePeriod("DTSTART:19701101T020000\r\nRRULE:FREQ=YEARLY;BYMONTH=11;BYDAY=1SU\r\n"
            + "TZOFFSETFROM:-0400\r\nTZOFFSETTO:-0500\r\nEND:STANDARD\r\n");

        // 1 November 2027 is a Monday, so the month's first Sunday is the 7th.
        Assert.True(Occurs(state, new DateTime(2027, 11, 7)));
        Assert.False(Occurs(state, new DateTime(2027, 11, 1)));
    }

    [Fact]
    public void TimeZoneRuleWithACountStopsAfterItsLastOccurrence()
    {
        var state = ReadTimeZonePeriod("DTSTART:20070311T020000\r\nRRULE:FREQ=YEARLY;BYMONTH=3;BYDAY=2SU;COUNT=2\r\n"
            + "TZOFFSETFROM:-0500\r\nTZOFFSETTO:-0400\r\nEND:DAYLIGHT\r\n");

        // The 2007 and 2008 second Sundays of March use up COUNT=2, so 8 March 2009, the next
        // second Sunday, is excluded.
        Assert.True(Occurs(state, new DateTime(2007, 3, 11)));
        Assert.True(Occurs(state, new DateTime(2008, 3, 9)));
        Assert.False(Occurs(state, new DateTime(2009, 3, 8)));
    }
}
