/*
 * Holds one dated entry for calendar display, and the Date, Title and ForegroundBrush setters
 * notify through SetField. Setting Foreground also rebuilds ForegroundBrush.
 */
using Prisarix.Core;
using Prisarix.Core.Setting;
using System;
using System.Windows.Media;

namespace Prisarix.Calendar;
public class CalendarDataItem : NotifyBase
{
    DateTime _date;
    string _title = null!;
    string _foreground = null!;

    public int BaseId { get; set; }
    public int TableId { get; set; }
    public DateTime Date
    {
        get => _date;
        set => SetField(ref _date, value);
    }
    public string Title
    {
        get => _title;
        set => SetField(ref _title, value);
    }
    public string Foreground
    {
        get => _foreground;
        set
        {
            _foreground = value;
            // A null or empty colour string falls back to black. Foreground itself is stored
            // without notification, so bindings only see the brush change.
            ForegroundBrush = string.IsNullOrEmpty(value) ? Brushes.Black : Globals.GetSolidColorBrush(value);
        }
    }

    SolidColorBrush _foregroundBrush = Brushes.Black;

    public SolidColorBrush ForegroundBrush
    {
        get => _foregroundBrush;
        set => SetField(ref _foregroundBrush, value);
    }

}
