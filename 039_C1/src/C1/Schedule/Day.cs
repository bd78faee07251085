/*
 * Represents one calendar day, holding its date with the time stripped, the appointments that fall
 * on it, and three internal display flags (selected, pinned, highlighted). AddAppointment and
 * RemoveAppointment keep the list free of duplicates and report how many appointments remain.
 * FindRecurrenceInstance finds the occurrence of a recurring appointment on this day.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace C1.Schedule
{
    public class Day
    {
        internal Day(DateTime date)
        {
            _date = date.Date;
            _activities = new List<Appointment>();
        }

        public DateTime Date
        {
            get
            {
                return _date;
            }
        }
        public bool HasActivity
        {
            get
            {
                return _activities.Count > 0;
            }
        }

        internal bool Selected
        {
            get
            {
                return _selected;
            }
            set
            {
                _selected = value;
            }
        }

        /// <summary>
        /// Returns the live list, so callers can change it without going through AddAppointment's
        /// duplicate check.
        /// </summary>
        public List<Appointment> Appointments
        {
            get
            {
                return _activities;
            }
        }

        internal bool Pinned
        {
            get
            {
                return _pinned;
            }
            set
            {
                _pinned = value;
            }
        }

        internal bool Highlighted
        {
            get
            {
                return _highlighted;
            }
            set
            {
                _highlighted = value;
            }
        }

        internal void AddAppointment(Appointment appointment)
        {
            // Contains compares with Equals, so an appointment already present is not added a
            // second time.
            if (!_activities.Contains(appointment))
            {
                _activities.Add(appointment);
            }
        }

        internal void ClearAppointments()
        {
            _activities.Clear();
        }

        internal int RemoveAppointment(Appointment appointment)
        {
            _activities.Remove(appointment);
            // The remaining count lets a caller see when the day has become empty.
            return _activities.Count;
        }

        /// <summary>
        /// Returns the first appointment whose ParentRecurrence has the same Id as the given
        /// appointment and whose Start falls on this day, or null if there is none; an occurrence
        /// listed here that started on an earlier date is skipped.
        /// </summary>
        internal Appointment FindRecurrenceInstance(Appointment appointment)
        {
            int num = _activities.Count;
            for (int i = 0; i < num; i++)
            {
                Appointment instance = _activities[i];
                if (instance.ParentRecurrence != null)
                {
                    if (instance.ParentRecurrence.Id.Equals(appointment.Id))
                    {
                        if (instance.Start.Date == _date)
                        {
                            return instance;
                        }
                    }
                }
            }
            return null;
        }

        public override string ToString()
        {
            return Date.ToString();
        }

        private DateTime _date;
        private bool _selected;
        private bool _pinned;
        private bool _highlighted;
        private List<Appointment> _activities;
    }
}
