/*
 * Parses loosely written durations into a TimeSpan, returning false rather than throwing on input
 * it cannot read.
 */
using System;
using System.Text.RegularExpressions;

namespace Prisarix.Core.Utils;

public static class TimeSpanUtils
{
    public static bool GetTimeSpan(string timeSpanString, ref TimeSpan ts)
    {
        // Only a leading minus counts, and it negates every part.
        bool isMinus = timeSpanString.StartsWith("-");

        // Every non-digit becomes a separator, so "1:30", "1h30m" and "1 30" all give two parts,
        // meaning 1 hour 30 minutes. "1.5" also gives two parts and means 1 hour 5 minutes.
        var div = Regex.Replace(timeSpanString, @"[^0-9]", " ").Split(' ', StringSplitOptions.RemoveEmptyEntries);

        var days = 0;
        var hours = 0;
        var minutes = 0;
        var seconds = 0;

        try
        {
            switch (div.Length)
            {
                case 1:
                    // int.Parse throws on numbers beyond the int range; that returns false below.
                    hours = int.Parse(div[0]);
                    break;
                case 2:
                    hours = int.Parse(div[0]);
                    minutes = int.Parse(div[1]);
                    break;
                case 3:
                    hours = int.Parse(div[0]);
                    minutes = int.Parse(div[1]);
                    seconds = int.Parse(div[2]);
                    break;
                case 4:
                    days = int.Parse(div[0]);
                    hours = int.Parse(div[1]);
                    minutes = int.Parse(div[2]);
                    seconds = int.Parse(div[3]);
                    break;
                default:
                    // Input with no digits, or with more than four groups, is rejected. Because ts
                    // is assigned only at the end, it is unchanged whenever false is returned.
                    return false;
            }
        }
        catch (OverflowException)
        {
            return false;
        }

        if (isMinus)
        {
            ts = new TimeSpan(-days, -hours, -minutes, -seconds);
        }
        else
        {
            ts = new TimeSpan(days, hours, minutes, seconds);
        }

        return true;
    }
}
