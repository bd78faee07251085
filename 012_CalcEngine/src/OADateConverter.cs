/*
 * Converts between DateTime and OLE Automation dates, which are doubles counting days from a fixed
 * epoch with the fraction as time of day.
 */
using System;
internal static class OADateConverter
{
    public static DateTime FromOADate(double value)
	{
		var ticks = DoubleDateToTicks(value);
		return new DateTime(ticks, DateTimeKind.Unspecified);
	}

	static long DoubleDateToTicks(double value)
	{
		if (value >= 2958466.0 || value <= -657435.0)
			throw new ArgumentException(ResourceStrings.m_f("A value must be in the range of 2958466.0 to -657435.0"));
		// Days become rounded milliseconds, e.g. 1.5 gives 129600000.
		var millis = (long)(value * 8.64e+7 + (value >= 0 ? 0.5 : -0.5));
		// For negative values the fraction still runs forward in time: -1.25 gives -108000000, and
		// subtracting twice its -21600000 remainder yields -64800000, one day back plus six hours.
		if (millis < 0)
			millis -= (millis % 86400000L) * 2;
		millis += 59926435200000L; // milliseconds of new DateTime(1899, 12, 30)
		if (millis < 0 || millis >= 315537897600000L)
			throw new ArgumentException(ResourceStrings.m_f("A value must be in the range of 0 to 315537897600000L after scaling."));
		return millis * TimeSpan.TicksPerMillisecond;
	}

    public static double ToOADate(this DateTime value)
	{
		return TicksToOADate(value.Ticks);
	}

	static double TicksToOADate(long ticks)
	{
		if (ticks == 0)
			return 0.0;
		// Ticks under one day are treated as a bare time of day and placed on the epoch date.
		if (ticks < 864000000000L)
			ticks += 599264352000000000L; // equal to new DateTime(1899, 12, 30).Ticks;
		if (ticks < 31241376000000000L)
			throw new OverflowException(ResourceStrings.m_f("A value must be less than 31241376000000000L"));
		var millis = (ticks - 599264352000000000L) / 10000L;
		// Mirrors the negative-day handling in DoubleDateToTicks, so the fraction again counts
		// forward.
		if (millis < 0)
		{
			var second = millis % 86400000L;
			if (second != 0)
				millis -= (86400000L + second) * 2;
		}
		return millis/8.64e+7;
    }
}
