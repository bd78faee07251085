using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Diagnostics;

namespace C1.Schedule
{
	/// <summary>
	/// Represents a daylight saving time zone.
	/// </summary>
	public class TimeZoneInfo
	{
		#region fields

		internal TimeZoneInfo()
		{
		}

		System.TimeZoneInfo _timeZoneInfo;
		
		static readonly List<TimeZoneInfo> _tzs = new List<TimeZoneInfo>();

		/// <summary>
		/// The zone list is captured once per process, so later changes to the system zones are not
		/// seen.
		/// </summary>
		static TimeZoneInfo()
		{
			var tzs = System.TimeZoneInfo.GetSystemTimeZones();
			foreach (var tz in tzs)
			{
				TimeZoneInfo c1Tz = new TimeZoneInfo();
				c1Tz._timeZoneInfo = tz;
				_tzs.Add(c1Tz);
			}
		}
		#endregion TimeZoneInfo

		#region public

		/// <summary>
		/// Gets all <see cref="TimeZoneInfo"/> collection.
		/// </summary>
		public static List<TimeZoneInfo> TimeZones
		{
			// A copy is returned, so callers cannot alter the shared list.
			get { return new List<TimeZoneInfo>(_tzs); }
		}

		/// <summary>
		/// Gets the standard system time names of the time zones.
		/// </summary>
		public static string[] TimeZoneNames
		{
			get
			{
				var names = new List<string>();
				foreach (TimeZoneInfo tz in _tzs)
					names.Add(tz.DisplayName);
				return names.ToArray();
			}
		}

		/// <summary>
		/// Gets the computer's time zone.
		/// </summary>
		public static TimeZoneInfo CurrentTimeZone
		{
			get
			{
					// The zone with the local Id is returned; without one, the match falls back
					// to the standard name.
					var local = System.TimeZoneInfo.Local;
					foreach (TimeZoneInfo tz in _tzs)
						if (tz._timeZoneInfo.Id == local.Id) return tz;
					return GetTimeZone(local.StandardName);
			}
		}

		/// <summary>
		/// Gets the standard (non-daylight saving) time name of the time zone.
		/// </summary>
		public string StandardName
		{
			get { return _timeZoneInfo.StandardName; }
		}

		/// <summary>
		/// Gets the daylight saving (non-standard) time name of the time zone.
		/// </summary>
		public string DaylightName
		{
			get { return _timeZoneInfo.DaylightName; }
		}

		/// <summary>
		/// Gets the display name of the time zone.
		/// </summary>
		public string DisplayName
		{
			get { return _timeZoneInfo.DisplayName; }
		}

		/// <summary>
		///  Gets the standard time zone offset.
		/// </summary>
		public TimeSpan StandardOffset
		{
			get { return _timeZoneInfo.BaseUtcOffset; }
		}

		/// <summary>
		/// Returns a string that represents the current <see cref="TimeZoneInfo"/> object.
		/// </summary>
		/// <returns>A string that represents the current <see cref="TimeZoneInfo"/> object.</returns>
		public override string ToString()
		{
			return DisplayName;
		}

		/// <summary>
		/// Returns a TimeZone object.
		/// </summary>
		/// <param name="name">Time zone name.</param>
		/// <returns>A TimeZone object corresponding the name parameter.</returns>
		public static TimeZoneInfo GetTimeZone(string name)
		{
			// A null or empty name means the local zone.
			if (String.IsNullOrEmpty(name)) name = CurrentTimeZone.StandardName;
			foreach (TimeZoneInfo tz in _tzs)
			{
				if (tz._timeZoneInfo.Id == name || tz.DisplayName == name ||
					tz.StandardName == name || tz.DaylightName == name)
				{
					return tz;
				}
			}
			foreach (TimeZoneInfo tz in TimeZones)
			{
				// Without an exact match, a case-sensitive substring test is made on Id, display,
				// standard and daylight names; the first match in list order is returned.
				if (tz._timeZoneInfo.Id.Contains(name) ||
					tz.DisplayName.Contains(name) ||
					tz.StandardName.Contains(name) ||
					tz.DaylightName.Contains(name))
				{
					return tz;
				}
			}
			//fallback on the region if the time zone does not exist
			var index = name.IndexOf("/");
			if (index > 0)
			{
				string regionName = name.Substring(0, index);
				foreach (TimeZoneInfo tz in TimeZones)
				{
					if (tz._timeZoneInfo.Id.Contains(regionName) ||
						tz.DisplayName.Contains(regionName) ||
						tz.StandardName.Contains(regionName) ||
						tz.DaylightName.Contains(regionName))
					{
						Trace.WriteLine(String.Format("There is no {1} time zone. Use {0} as fallback.", tz.DisplayName, name));
						return tz;
					}
				}
			}
			// Null is returned when neither the full name nor its region matches.
			return null;
		}

		/// <summary>
		/// Using time zone information converts the specified time object value to the local time.
		/// </summary>
		/// <param name="dateTime">Time object value.</param>
		public DateTime ToLocalTime(DateTime dateTime)
		{
			// ConvertTimeFromUtc throws for a DateTime whose Kind is Local that is not the UTC
			// zone.
			return System.TimeZoneInfo.ConvertTimeFromUtc(dateTime, _timeZoneInfo);
		}

		/// <summary>
		/// Using time zone information converts the specified time object value to the universal time.
		/// </summary>
		/// <param name="dateTime">Time object value.</param>
		public DateTime ToUniversalTime(DateTime dateTime)
		{
			return System.TimeZoneInfo.ConvertTimeToUtc(dateTime, _timeZoneInfo);
		}
		#endregion public

		#region implementation

		protected void CopyFrom(TimeZoneInfo info)
		{
			_timeZoneInfo = info._timeZoneInfo;
		}
		#endregion implementation
	}
}
