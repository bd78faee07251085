using System;
using System.Globalization;
using System.Windows.Controls;

namespace Prisarix.Core.Utils;

/// <summary>
/// Checks the text of a time field as TimeSpanToStringConverter reads it back (TimeSpanUtils): it
/// must read as a time within Max and Min when they are set, and within 24 hours either way when
/// IsShortTime is set. Empty text is valid (it clears the time).
/// </summary>
public class TimeSpanTextBoxRule : ValidationRule
{
    private static readonly TimeSpan OneDay = TimeSpan.FromHours(24);

    // A bound is written as the field writes a time: the hours in total, then the minutes (24:00).
    private static readonly TimeSpanToStringConverter BoundText = new();
    private const string BoundFormat = @"'{SumHours}'\:mm";

    public TimeSpan? Max { get; set; }

    public TimeSpan? Min { get; set; }

    public bool IsShortTime { get; set; }

    public override ValidationResult Validate(object value, CultureInfo cultureInfo)
    {
        var text = value as string;
        if (string.IsNullOrEmpty(text))
        {
            return ValidationResult.ValidResult;
        }

        var timeSpan = new TimeSpan();
        try
        {
            if (!TimeSpanUtils.GetTimeSpan(text, ref timeSpan))
            {
                return new ValidationResult(false, "時間を入力してください。");
            }
        }
        catch (Exception)
        {
            // A number too large for a time.
            return new ValidationResult(false, "時間を入力してください。");
        }

        var max = IsShortTime && (Max == null || Max > OneDay) ? OneDay : Max;
        var min = IsShortTime && (Min == null || Min < -OneDay) ? -OneDay : Min;
        if (max != null && timeSpan > max)
        {
            return new ValidationResult(false, $"{BoundText.Convert(max.Value, typeof(string), BoundFormat, cultureInfo)}以下の時間を入力してください。");
        }
        if (min != null && timeSpan < min)
        {
            return new ValidationResult(false, $"{BoundText.Convert(min.Value, typeof(string), BoundFormat, cultureInfo)}以上の時間を入力してください。");
        }
        return ValidationResult.ValidResult;
    }
}
