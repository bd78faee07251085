/*
 * Holds the week's first day and the adjacent-day flag for the calendar, notifying through
 * SetField, and is serialised to JSON.
 */
using Prisarix.Core;
using System;

namespace Prisarix.Calendar;
public class CalendarGeneralSetting : NotifyBase
{
    DayOfWeek _firstDayOfWeek;
    bool _showAdjacentDay;

    public DayOfWeek FirstDayOfWeek
    {
        get => _firstDayOfWeek;
        set => SetField(ref _firstDayOfWeek, value);
    }

    public bool ShowAdjacentDay
    {
        get => _showAdjacentDay;
        set => SetField(ref _showAdjacentDay, value);
    }


}
