using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace C1.Schedule
{
	/// <summary>
	/// Represents a collection of <see cref="Reminder"/> objects.
	/// </summary>
	public class ReminderCollection : C1ObservableCollection<Reminder>, IDisposable
	{
		#region fields

		private EventHandler<ReminderEventArgs> _reminderAdd;
		private EventHandler<ReminderEventArgs> _reminderChange;
		private EventHandler<ReminderEventArgs> _reminderFire;
		private EventHandler<ReminderEventArgs> _reminderSnooze;
		private EventHandler<ReminderEventArgs> _reminderRemove;

		private WaitOrTimerCallback _handlerWaitForSingleObject;
		private AutoResetEvent _stateChanged;

		private bool _disposedValue = false;
		#endregion fields

		#region ctor

		internal ReminderCollection()
		{
			_handlerWaitForSingleObject = new WaitOrTimerCallback(OnTimerElapsed);
			_stateChanged = new AutoResetEvent(false);
		}
		#endregion ctor

		#region public events

		/// <summary>
		/// Occurs when the new item in the collection added.
		/// </summary>
		public event EventHandler<ReminderEventArgs> ReminderAdd
		{
			add { _reminderAdd += value; }
			remove { _reminderAdd -= value; }
		}

		internal void RaiseReminderAdd(object sender, ReminderEventArgs e)
		{
			if (_reminderAdd != null)
			{
				_reminderAdd(sender, e);
			}
		}

		/// <summary>
		/// Occurs when the item within the collection has changes some property.
		/// </summary>
		public event EventHandler<ReminderEventArgs> ReminderChange
		{
			add { _reminderChange += value; }
			remove { _reminderChange -= value; }
		}

		internal void RaiseReminderChange(object sender, ReminderEventArgs e)
		{
			UpdateReminder(e.Reminder);
			if (_reminderChange != null)
			{
				_reminderChange(sender, e);
			}
		}

		/// <summary>
		/// Occurs when the reminder should be show in current date time.
		/// In correspond method of the <see cref="AppointmentScheduler"/> should be dispatch this message.
		/// </summary>
		public event EventHandler<ReminderEventArgs> ReminderFire
		{
			add { _reminderFire += value; }
			remove { _reminderFire -= value; }
		}

		internal void RaiseReminderFire(object sender, ReminderEventArgs e)
		{
			if (_reminderFire != null)
			{
				_reminderFire(sender, e);
			}
		}

		/// <summary>
		/// Occurs when the reminder changes the state.
		/// </summary>
		public event EventHandler<ReminderEventArgs> ReminderSnooze
		{
			add { _reminderSnooze += value; }
			remove { _reminderSnooze -= value; }
		}

		internal void RaiseReminderSnooze(object sender, ReminderEventArgs e)
		{
			UpdateReminder(e.Reminder);
			if (_reminderSnooze != null)
			{
				_reminderSnooze(sender, e);
			}
		}

		/// <summary>
		/// Occurs when the reminder remove from the collection.
		/// </summary>
		public event EventHandler<ReminderEventArgs> ReminderRemove
		{
			add { _reminderRemove += value; }
			remove { _reminderRemove -= value; }
		}

		internal void RaiseReminderRemove(object sender, ReminderEventArgs e)
		{
			if (_reminderRemove != null)
			{
				_reminderRemove(sender, e);
			}
		}
		#endregion public events

		#region public

		/// <summary>
		/// Updates the reminder of the current <see cref="Appointment"/> and resets timeouts.
		/// </summary>
		public void UpdateAll()
		{
			foreach (Reminder reminder in this.Items)
			{
				reminder.UpdateReminderTime();
			}
		}
		#endregion public

		#region ICollection implementation

		/// <summary>
		/// Inserts an item to the <see cref="ReminderCollection"/> 
		/// at the specified index.
		/// </summary>
		/// <param name="index">The index at which item should be inserted.</param>
		/// <param name="item">An item to insert to the collection.</param>
		protected override void InsertItem(int index, Reminder item)
		{
			Appointment appointment = item.ParentAppointment;
			// Recurring masters never get a reminder of their own, and the same reminder is never
			// added twice.
			if (appointment.IsRecurring || Items.Contains(item)) return;

			var now = DateTime.UtcNow;
			now = now.ToLocalTime();

			var itemsToActive = new List<Reminder>();
			// For a past occurrence of a series, only the latest past occurrence keeps its
			// reminder. A sibling that starts later stops this insert, and earlier siblings get
			// their timers cleared after the insert.
			if (appointment.Start < now && appointment.RecurrenceState != RecurrenceStateEnum.NotRecurring)
			{
				lock (this.Items)
				{
					foreach (Reminder parentReminder in this.Items)
					{
						Appointment parentAppointment = parentReminder.ParentAppointment;
						if (parentAppointment.RecurrenceState == RecurrenceStateEnum.Occurrence &&
							parentAppointment.Start < now &&
							parentAppointment.ParentRecurrence == appointment.ParentRecurrence)
						{
							if (parentAppointment.Start < appointment.Start)
							{
								itemsToActive.Add(parentReminder);
							}
							else
							{
								//break the method here because some parent is more closer in time then the subsequent
								return;
							}
						}
					}
				}
			}
			item.parentCollection = this;
			// The timer is armed before the add event and the base insert, so handlers already see
			// a scheduled reminder.
			UpdateReminder(item);
			lock (this.Items)
			{
				this.RaiseReminderAdd(this, new ReminderEventArgs(item));
				base.InsertItem(index, item);
			}
			if (itemsToActive.Count > 0)
			{
				foreach (var activateReminder in itemsToActive)
				{
					KillReminder(activateReminder);
				}
			}
		}

		/// <summary>
		/// Removes an item to the <see cref="ReminderCollection"/> 
		/// at the specified index.
		/// </summary>
		/// <param name="index">The index of item whick should be remove.</param>
		protected override void RemoveItem(int index)
		{
			Reminder reminder;
			lock (this.Items)
			{
				reminder = this.Items[index];
			}
			// The timer is unregistered first so it cannot fire for a reminder that is being
			// removed.
			KillReminder(reminder);
			RaiseReminderRemove(this, new ReminderEventArgs(reminder));
			base.RemoveItem(index);
		}

		/// <summary>
		/// Removes all items from the <see cref="ReminderCollection"/>.
		/// </summary>
		protected override void ClearItems()
		{
			lock (this.Items)
			{
				for (int i = 0; i < this.Items.Count; i++)
				{
					Reminder reminder = this.Items[i];
					// Each reminder is unregistered and reported inside the lock, before the base
					// clear empties the list.
					KillReminder(reminder);
					RaiseReminderRemove(this, new ReminderEventArgs(reminder));
				}
				base.ClearItems();
			}
		}

		/// <summary>
		/// sets the item at the location specified in the collection
		/// </summary>
		/// <param name="index">the index of item to replace</param>
		/// <param name="item">the item for replace</param>
		protected override void SetItem(int index, Reminder item)
		{
			// The change is raised for the new item before the base replace, and recurring masters
			// are never stored.
			RaiseReminderChange(this, new ReminderEventArgs(item));
			if (!item.ParentAppointment.IsRecurring)
			{
				Reminder oldReminder = this.Items[index];
				if (oldReminder != item) KillReminder(oldReminder);
				base.SetItem(index, item);
			}
		}

		#endregion C1ObservableCollection implementation

		#region auxiliary

		private void UpdateReminder(Reminder reminder)
		{
			// Any earlier registration is dropped first, so each reminder holds at most one
			// pending timer.
			KillReminder(reminder);
			if (!reminder.ParentAppointment.IsRecurring)
			{
				// Refresh NextReminderDate.
				reminder.ScheduleFrom(reminder.NextReminderDate);
				var timeout = reminder.NextReminderDate - DateTime.UtcNow.ToLocalTime();
				// Timeouts of int.MaxValue milliseconds (about 24.8 days) or more are not
				// registered; the reminder will not fire unless it is rescheduled later.
				if (timeout.TotalMilliseconds < int.MaxValue)
				{
					// _stateChanged is never signalled, so the callback only runs on timeout.
					// executeOnlyOnce is true, so it fires once per registration.
					var registeredWaitHandle = ThreadPool.RegisterWaitForSingleObject(_stateChanged, _handlerWaitForSingleObject, reminder, timeout, true);
					reminder.RegisteredWait = registeredWaitHandle;
				}
			}
		}

		private void KillReminder(Reminder reminder)
		{
			reminder.IsActive = false;
			if (reminder.RegisteredWait != null)
			{
				reminder.RegisteredWait.Unregister(null);
			}
		}

		/// <summary>
		/// This runs on a thread-pool thread, so ReminderFire handlers must marshal to the UI
		/// thread themselves.
		/// </summary>
		internal void OnTimerElapsed(object state, bool timeout)
		{
			var reminder = (Reminder)state;
			RaiseReminderFire(this, new ReminderEventArgs(reminder));
		}
		#endregion auxiliary

		#region implementation IDisposable

		/// <summary>
		/// Clear all reminders from this collection and close all <see cref="AutoResetEvent"/>
		/// objects with which reminders interact
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		private void Dispose(bool disposed)
		{
			if (!this._disposedValue)
			{
				if (disposed)
				{
					// Clearing unregisters every pending wait before the event they wait on is
					// closed.
					this.Clear();
				}
				// The event is closed even when disposing is false, so Dispose must not run twice;
				// _disposedValue guards that.
				this._stateChanged.Close();
				this._stateChanged = null;
				this._disposedValue = true;
			}
		}
		#endregion IDisposable
	}

	/// <summary>
	/// Provides information for events of the <see cref="ReminderCollection"/>.
	/// </summary>
	public class ReminderEventArgs : EventArgs
	{
		private Reminder _reminder;

		/// <summary>
		/// Creates a new instance of the <see cref="ReminderEventArgs"/>
		/// </summary>
		/// <param name="reminder">A <see cref="Reminder"/> object of <see cref="Appointment"/></param>
		public ReminderEventArgs(Reminder reminder)
		{
			_reminder = reminder;
		}

		/// <summary>
		/// Gets the <see cref="Reminder"/> object of <see cref="Appointment"/>.
		/// </summary>
		public Reminder Reminder
		{
			get { return _reminder; }
		}
	}

	/// <summary>
	/// Provides information for cancelable events for <see cref="ReminderCollection"/> class.
	/// </summary>
	public class CancelReminderEventArgs : EventArgs
	{
		private Reminder _reminder;
		private bool _cancel;

		/// <summary>
		/// Creates a new instance of the <see cref="CancelReminderEventArgs"/>
		/// </summary>
		/// <param name="reminder">A <see cref="Reminder"/> object of <see cref="Appointment"/></param>
		public CancelReminderEventArgs(Reminder reminder)
		{
			_reminder = reminder;
		}

		/// <summary>
		/// Gets the <see cref="Reminder"/> object of <see cref="Appointment"/>.
		/// </summary>
		public Reminder Reminder
		{
			get { return _reminder; }
		}

		/// <summary>
		/// Gets or sets bool value, by setting true you can cancel event.
		/// </summary>
		public bool Cancel
		{
			get { return _cancel; }
			set { _cancel = value; }
		}
	}
}
