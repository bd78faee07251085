// Stand-in for C1.Schedule.DayCollection of the C1.Schedule assembly (part 039); no file of the
// part holds the class. Written from its callers (C1ScheduleStorage, the appointment collection,
// recurrence patterns): the days in view, each with the appointments and occurrences on it.
using System;
using System.Collections.Generic;

namespace C1.Schedule
{
	/// <summary>
	/// The days of a schedule and the appointments that fall on each.
	/// </summary>
	public class DayCollection
	{
		private readonly CalendarInfo _info;
		private readonly Dictionary<DateTime, Day> _days = new Dictionary<DateTime, Day>();
		private int _updateCount;
		internal AppointmentCollection _parentCollection;

		internal DayCollection(CalendarInfo info)
		{
			_info = info;
		}

		/// <summary>
		/// Gets the day of the date, creating it when it is not there yet.
		/// </summary>
		public Day this[DateTime date]
		{
			get
			{
				date = date.Date;
				Day day;
				if (!_days.TryGetValue(date, out day))
				{
					day = new Day(date);
					_days.Add(date, day);
				}
				return day;
			}
		}

		internal void BeginUpdate()
		{
			_updateCount++;
		}

		internal void EndUpdate()
		{
			if (_updateCount > 0)
				_updateCount--;
		}

		/// <summary>
		/// Creates the days of the calendar range, dropping any others.
		/// </summary>
		internal void FillDayCollection()
		{
			Clear();
			FillDayCollection(_info.FirstDate, _info.LastTime);
		}

		/// <summary>
		/// Creates the days from start up to end (not included) that are not there yet.
		/// </summary>
		internal void FillDayCollection(DateTime start, DateTime end)
		{
			for (DateTime date = start.Date; date < end; date = date.AddDays(1))
			{
				_ = this[date];
			}
		}

		internal void Clear()
		{
			_days.Clear();
		}

		internal void ClearAppointments()
		{
			foreach (Day day in _days.Values)
				day.ClearAppointments();
		}

		/// <summary>
		/// Adds the appointment to each day it covers, within a week around the calendar range.
		/// An appointment ending at midnight does not cover the day it ends on.
		/// </summary>
		internal void AddAppointment(Appointment appointment)
		{
			DateTime first = appointment.Start.Date;
			DateTime last = appointment.End.Date;
			if (appointment.End > appointment.Start && appointment.End == last)
				last = last.AddDays(-1);
			DateTime low = _info.FirstDate.Date.AddDays(-7);
			DateTime high = _info.LastTime.Date.AddDays(7);
			if (first < low)
				first = low;
			if (last > high)
				last = high;
			for (DateTime date = first; date <= last; date = date.AddDays(1))
				this[date].AddAppointment(appointment);
		}

		internal void RemoveAppointment(Appointment appointment)
		{
			RemoveAppointment(appointment, false);
		}

		/// <summary>
		/// Removes the appointment from every day; with withOccurrences also the occurrences,
		/// exceptions and removed occurrences of its recurrence.
		/// </summary>
		internal void RemoveAppointment(Appointment appointment, bool withOccurrences)
		{
			foreach (Day day in _days.Values)
			{
				day.RemoveAppointment(appointment);
				if (withOccurrences)
					day.Appointments.RemoveAll(a => a.ParentRecurrence == appointment);
			}
		}

		internal void ChangeAppointment(Appointment appointment)
		{
			RemoveAppointment(appointment);
			AddAppointment(appointment);
		}
	}
}
