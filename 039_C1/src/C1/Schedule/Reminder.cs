using System;
using System.ComponentModel;
using System.Threading;

namespace C1.Schedule
{
	/// <summary>
	/// Represents an individual <see cref="Appointment"/> reminder.
	/// </summary>
	public class Reminder : INotifyPropertyChanged
	{
		#region fields

		private Appointment _appointment;
		internal ReminderCollection parentCollection;
		private DateTime _originalDate;
		private DateTime _nextReminderDate;
		private bool _isActive;
		private RegisteredWaitHandle _waitHandle;
		/// <summary>
		/// Indicates snooze interval in seconds.
		/// </summary>
		internal const int snoozeSeconds = 7;
		#endregion fields

		#region ctor

		/// <summary>
		/// Creates a new instance of the <see cref="Reminder"/> class.
		/// </summary>
		/// <param name="appointment">An <see cref="Appointment"/> to use for the new object.</param>
		internal Reminder(Appointment appointment)
		{
			_appointment = appointment;
			UpdateReminderTime();
			if (_appointment.ParentCollection != null)
			{
				parentCollection = _appointment.ParentCollection.Reminders;
			}
		}

		internal void UpdateReminderTime()
		{
			// Local time is read through UTC so every reminder compares against the same clock as
			// ScheduleFrom and UpdateReminder.
			DateTime now = DateTime.UtcNow.ToLocalTime();
			DateTime originalDate = now;
			try
			{
				// Subtracting the reminder lead time can fall below DateTime.MinValue; the catch
				// then treats the reminder as due now.
				originalDate = _appointment.Start - _appointment.ReminderTimeBeforeStart;
			}
			catch (ArgumentOutOfRangeException)	//overflow of allowed dates
			{
				originalDate = now;
			}
			DateTime nextReminderDate = DateTime.MinValue;
			// Once an original date has been recorded and the appointment moved, the schedule
			// restarts from the new original date and drops any earlier snooze.
			if (!nextReminderDate.Equals(this._originalDate) && this._originalDate != originalDate)
			{
				this._originalDate = originalDate;
				ScheduleFrom(this._originalDate);
			}
			else
			{
				this._originalDate = originalDate;
				// If the original date is unchanged, a snooze that is still later than it is kept;
				// otherwise the original date wins.
				if (this._originalDate > this._nextReminderDate)
				{
					ScheduleFrom(this._originalDate);
				}
				else
				{
					ScheduleFrom(this.NextReminderDate);
				}
			}
			if (parentCollection != null)
			{
				// Only reminders whose appointment, or whose recurrence master, is stored in a
				// collection re-arm their timers and raise ReminderChange.
				if (_appointment.InCollection ||
					(_appointment.ParentRecurrence != null && _appointment.ParentRecurrence.InCollection))
				{
					parentCollection.RaiseReminderChange(this, new ReminderEventArgs(this));
				}
			}
		}

		/// <summary>
		/// Gets an <see cref="Appointment"/> associated with the <see cref="Reminder"/>.
		/// </summary>
		public Appointment ParentAppointment
		{
			get { return _appointment; }
		}
		#endregion ctor

		#region public

		/// <summary>
		/// Gets the name of the associated <see cref="Appointment"/>.
		/// </summary>
		public string Caption
		{
			get { return _appointment.Subject; }
		}

		/// <summary>
		/// Gets or sets whether the <see cref="Reminder"/> associated with 
		/// the current <see cref="Appointment"/> is active or not.
		/// </summary>
		public bool IsActive
		{
			get { return _isActive; }
			set
			{
				if (_isActive != value)
				{
					_isActive = value;
					this.OnPropertyChanged("IsActive");
				}
			}
		}

		/// <summary>
		/// Gets or sets the default time to use when the current <see cref="Reminder"/> is made visible.
		/// </summary>
		public System.DateTime NextReminderDate
		{
			get { return _nextReminderDate; }
			private set
			{
				if (_nextReminderDate != value)
				{
					_nextReminderDate = value;
					this.OnPropertyChanged("NextReminderDate");
					// The appointment is marked dirty so the new next date gets persisted with it.
					_appointment.DirtyReminderNextDate();
				}
			}
		}

		/// <summary>
		/// Dates already in the past are pushed snoozeSeconds ahead of now, so the timer never gets
		/// a negative timeout. For example, at 10:00:00 a value of 09:55 becomes 10:00:07.
		/// </summary>
		internal void ScheduleFrom(DateTime value)
		{
			var now = DateTime.UtcNow.ToLocalTime();
			NextReminderDate = value < now ? now.AddSeconds(snoozeSeconds) : value;
		}

		/// <summary>
		/// Gets the original date of the associated <see cref="Appointment"/>.
		/// </summary>
		public DateTime OriginalReminderDate
		{
			get { return _originalDate; }
		}

		/// <summary>
		/// Postpones the <see cref="Reminder"/> of the associated <see cref="Appointment"/> 
		/// by the specified delay.
		/// </summary>
		/// <param name="delay">A TimeSpan specifying the delay time after which 
		/// the <see cref="Reminder"/> should be shown again.</param>
		public void Snooze(TimeSpan delay)
		{
			try
			{
				var now = DateTime.UtcNow;
				now = now.ToLocalTime();
				// Adding the delay can pass DateTime.MaxValue; the catch below then dismisses the
				// reminder instead of snoozing it.
				NextReminderDate = now.Add(delay);
				IsActive = false;
				// parentCollection must be set here, otherwise this throws NullReferenceException,
				// which the catch does not handle.
				parentCollection.RaiseReminderSnooze(this, new ReminderEventArgs(this));
			}
			catch (ArgumentOutOfRangeException) //if delay make possible setting date more than Max.
			{
				Dismiss();
			}
		}

		/// <summary>
		/// Hides the <see cref="Reminder"/> of the current <see cref="Appointment"/>.
		/// </summary>
		public void Dismiss()
		{
			IsActive = false;
			// Clearing ReminderSet on the appointment is what dismisses the reminder; IsActive
			// alone only hides it.
			_appointment.ReminderSet = false;
		}

		internal RegisteredWaitHandle RegisteredWait
		{
			get { return _waitHandle; }
			set { _waitHandle = value; }
		}

		#region implementation of INotifyPropertyChanged
		private event PropertyChangedEventHandler PropertyChanged;
		event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
		{
			add { this.PropertyChanged += value; }
			remove { this.PropertyChanged -= value; }
		}

		/// <summary>
		/// Raises the <see cref="PropertyChanged"/> event
		/// </summary>
		/// <param name="propertyName">Reminder's property name</param>
		protected virtual void OnPropertyChanged(string propertyName)
		{
			if (PropertyChanged != null)
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}
		#endregion implementation of INotifyPropertyChanged

		#endregion public
	}
}
