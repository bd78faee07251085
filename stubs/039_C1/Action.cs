// Stand-in for the appointment action and C1.Schedule.ActionCollection of the C1.Schedule assembly
// (part 039); no file of the part holds them. Written from their callers: the appointment
// collection and recurrence pattern register the action of each appointment and occurrence in
// view, the storage clears and disposes the collection, and 036 (C1.WPF.Schedule) calls UpdateAll
// after the system time changed.
using System;
using System.Collections.ObjectModel;

namespace C1.Schedule
{
	/// <summary>
	/// The action of an <see cref="Appointment"/>.
	/// </summary>
	public class Action
	{
		private readonly Appointment _appointment;

		internal Action(Appointment appointment)
		{
			_appointment = appointment;
		}

		/// <summary>
		/// Gets the appointment the action belongs to.
		/// </summary>
		public Appointment ParentAppointment
		{
			get { return _appointment; }
		}
	}

	/// <summary>
	/// The actions of the appointments in view; each action is held once.
	/// </summary>
	public class ActionCollection : Collection<Action>, IDisposable
	{
		internal ActionCollection()
		{
		}

		/// <summary>
		/// Brings the actions up to date after appointment times changed. The actions hold no time
		/// of their own, so there is nothing to recompute.
		/// </summary>
		public void UpdateAll()
		{
		}

		protected override void InsertItem(int index, Action item)
		{
			if (!Items.Contains(item))
				base.InsertItem(index, item);
		}

		/// <summary>
		/// Removes all actions.
		/// </summary>
		public void Dispose()
		{
			Clear();
		}
	}
}
