using System;
using System.Collections;
using System.Globalization;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Drawing;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Collections.ObjectModel;
using System.Text;
using C1.Schedule;

namespace C1.Schedule
{
	/// <summary>
	/// AppointmentCollection class.
	/// This class is inherited from <see cref="BaseCollection{T}"/> 
	/// and contains <see cref="Appointment"/> objects.
	/// </summary>
	public class AppointmentCollection : BaseCollection<Appointment>
	{
		private ActionCollection _actions;
		private ContactCollection _contacts;
		private ContactCollection _owners;
		private ReminderCollection _reminders;
		private StatusCollection _statuses;
		private LabelCollection _labels;
		private CategoryCollection _categories;
		private ResourceCollection _resources;
		private CalendarInfo _info;
		private bool _enableEvents;
		private DayCollection _days;

		#region event AppointmentRecurrenceStateChanged
		/// <summary>
		/// Event fires when the recurrence state of the appointment changed.
		/// </summary>
		public event EventHandler<AppointmentEventArgs> AppointmentRecurrenceStateChanged;

		/// <summary>
		/// Raises the <see cref="AppointmentRecurrenceStateChanged"/> event.
		/// </summary>
		/// <param name="sender">Sender of the event.</param>
		/// <param name="e"><see cref="AppointmentEventArgs"/> that contains the event data.</param>
		internal void OnAppointmentRecurrenceStateChanged(object sender, AppointmentEventArgs e)
		{
			Appointment apt = e.Appointment;
			// Take the appointment out of the days, regenerate over the whole calendar range, and
			// put only a non-recurring appointment back directly. The returned list is not used:
			// for a non-recurring appointment in range, the call registers its reminder and
			// action.
			Days.RemoveAppointment(apt, true);
			GetOccurrences(apt,
				CalendarInfo.FirstDate,CalendarInfo.LastTime);
			if (!apt.IsRecurring)
				Days.AddAppointment(apt);
			OnItemChanged(sender, new BaseCollectionEventArgs<Appointment>(apt));
			if (AppointmentRecurrenceStateChanged != null)
				AppointmentRecurrenceStateChanged(sender, e);
		}
		#endregion

		#region event AppointmentCustomAction
		/// <summary>
		/// Event fires when the custom action goes.
		/// </summary>
		public event CancelAppointmentEventHandler AppointmentCustomAction;

		/// <summary>
		/// Raises the <see cref="AppointmentCustomAction"/> event.
		/// </summary>
		/// <param name="sender">Sender of the event.</param>
		/// <param name="e"><see cref="CancelAppointmentEventArgs"/> that contains the event data.</param>
		internal void OnAppointmentCustomAction(object sender, CancelAppointmentEventArgs e)
		{
			if (AppointmentCustomAction != null)
				AppointmentCustomAction(sender, e);
		}
		#endregion

		#region event AppointmentAdded
		/// <summary>
		/// Event of the <see cref="AppointmentAdded"/> fires when an <see cref="Appointment"/> object is added to the <see cref="AppointmentCollection"/>.
		/// </summary>
		public event EventHandler<AppointmentEventArgs> AppointmentAdded;

		/// <summary>
		/// Raises the <see cref="AppointmentAdded"/> event.
		/// </summary>
		/// <param name="sender">Sender of the event.</param>
		/// <param name="e"><see cref="AppointmentEventArgs"/> that contains the event data.</param>
		internal void OnAppointmentAdded(object sender, AppointmentEventArgs e)
		{
			if (AppointmentAdded != null)
				AppointmentAdded(sender, e);
		}
		#endregion

		#region event AppointmentRemoved
		/// <summary>
		/// Event of the <see cref="AppointmentRemoved"/> fires when an <see cref="Appointment"/> object is removed from the <see cref="AppointmentCollection"/>.
		/// </summary>
		public event EventHandler<AppointmentEventArgs> AppointmentRemoved;

		/// <summary>
		/// Raises the <see cref="AppointmentRemoved"/> event.
		/// </summary>
		/// <param name="sender">Sender of the event.</param>
		/// <param name="e"><see cref="AppointmentEventArgs"/> that contains the event data.</param>
		internal void OnAppointmentRemoved(object sender, AppointmentEventArgs e)
		{
			Appointment app = e.Appointment;
			Days.RemoveAppointment(app);
			// Removing an exception or occurrence changes its parent's set of occurrences, so the
			// item-changed notice is raised for ParentRecurrence.
			if (app.RecurrenceState == RecurrenceStateEnum.Exception
				|| app.RecurrenceState == RecurrenceStateEnum.Occurrence)
				OnItemChanged(sender, new BaseCollectionEventArgs<Appointment>(app.ParentRecurrence));
			if (AppointmentRemoved != null)
				AppointmentRemoved(sender, e);
		}
		#endregion

		#region event AppointmentChanged
		/// <summary>
		/// Event of the <see cref="AppointmentChanged"/> fires when an <see cref="Appointment"/> object is changed.
		/// </summary>
		public event EventHandler<AppointmentEventArgs> AppointmentChanged;

		/// <summary>
		/// Raises the <see cref="AppointmentChanged"/> event.
		/// </summary>
		/// <param name="sender">Sender of the event.</param>
		/// <param name="e"><see cref="AppointmentEventArgs"/> that contains the event data.</param>
		internal void OnAppointmentChanged(object sender, AppointmentEventArgs e)
		{
			Appointment apt = e.Appointment;
			if (apt.IsRecurring)
			{
				// The pattern is marked dirty before occurrences are generated again, the same
				// order RefreshData uses.
				Days.RemoveAppointment(apt);
				apt.GetRecurrencePattern().SetDirty();
				GetOccurrences(apt, CalendarInfo.FirstDate,
					CalendarInfo.LastTime);
			}
			else
			{
				Days.ChangeAppointment(apt);
			}
			// Changes to an exception or occurrence are reported as a change of the parent
			// recurrence.
			if (apt.RecurrenceState == RecurrenceStateEnum.Exception
				|| apt.RecurrenceState == RecurrenceStateEnum.Occurrence)
				OnItemChanged(sender, new BaseCollectionEventArgs<Appointment>(apt.ParentRecurrence));
			else
				OnItemChanged(sender, new BaseCollectionEventArgs<Appointment>(apt));
			if (AppointmentChanged != null)
				AppointmentChanged(sender, e);
		}
		#endregion

		internal AppointmentCollection(Object owner, ReminderCollection reminders,
			StatusCollection statuses, LabelCollection labels, CategoryCollection categories,
			ResourceCollection resources, ContactCollection contacts, ContactCollection owners,
			CalendarInfo info, ActionCollection actions)
			: base(owner)
		{
			// The owner must be an AppointmentStorage whose ScheduleStorage is a
			// C1ScheduleStorage. Any other type throws InvalidCastException, and a null owner
			// throws NullReferenceException.
			_days = ((C1ScheduleStorage)((AppointmentStorage)owner).ScheduleStorage).Days;
			_actions = actions;
			_reminders = reminders;
			_statuses = statuses;
			_labels = labels;
			_categories = categories;
			_resources = resources;
			_contacts = contacts;
			_owners = owners;
			_info = info;
			_enableEvents = true;
		}

		/// <summary>
		/// Gets the parent <see cref="AppointmentStorage"/> object.
		/// </summary>
		/// <value>The parent <see cref="AppointmentStorage"/> object.</value>
		public AppointmentStorage ParentStorage
		{
			get
			{
				return OwnerInternal as AppointmentStorage;
			}
		}

		/// <summary>
		/// Gets the action collection.
		/// </summary>
		/// <value>The action collection.</value>
		public ActionCollection Actions
		{
			get
			{
				return _actions;
			}
		}

		/// <summary>
		/// Gets the status collection.
		/// </summary>
		/// <value>The status collection.</value>
		public StatusCollection Statuses
		{
			get
			{
				return _statuses;
			}
		}

		/// <summary>
		/// Gets the contact collection.
		/// </summary>
		/// <value>The contact collection.</value>
		public ContactCollection Contacts
		{
			get
			{
				return _contacts;
			}
		}

		/// <summary>
		/// Gets the owner collection.
		/// </summary>
		/// <value>The owner collection.</value>
		public ContactCollection Owners
		{
			get
			{
				return _owners;
			}
		}

		/// <summary>
		/// Gets the reminders collection.
		/// </summary>
		/// <value>The reminders collection.</value>
		public ReminderCollection Reminders
		{
			get
			{
				return _reminders;
			}
		}

		/// <summary>
		/// Gets the labels collection.
		/// </summary>
		/// <value>The labels collection.</value>
		public LabelCollection Labels
		{
			get
			{
				return _labels;
			}
		}

		/// <summary>
		/// Gets the categories collection.
		/// </summary>
		/// <value>The categories collection.</value>
		public CategoryCollection Categories
		{
			get
			{
				return _categories;
			}
		}

		/// <summary>
		/// Gets the resource collection.
		/// </summary>
		/// <value>The resource collection.</value>
		public ResourceCollection Resources
		{
			get
			{
				return _resources;
			}
		}

		/// <summary>
		/// Gets the calendar info object.
		/// </summary>
		/// <value>The calendar info object.</value>
		/// <seealso cref="CalendarInfo"/>
		public CalendarInfo CalendarInfo
		{
			get
			{
				return _info;
			}
		}

		/// <summary>
		/// Gets the day collection.
		/// </summary>
		/// <value>The day collection.</value>
		public DayCollection Days
		{
			get
			{
				return _days;
			}
		}

		#region Add
		/// <summary>
		/// Creates a new <see cref="Appointment"/> and adds it to the <see cref="AppointmentCollection"/>.
		/// </summary>
		/// <returns>The added <see cref="Appointment"/>.</returns>
		public Appointment Add()
		{
			Appointment apt = new Appointment();
			Add(apt);
			return apt;
		}

		/// <summary>
		/// Creates a new <see cref="Appointment"/> with the specified start/end and adds it to the <see cref="AppointmentCollection"/>.
		/// </summary>
		/// <param name="start">The start time.</param>
		/// <param name="end">The end time.</param>
		/// <returns>The added <see cref="Appointment"/>.</returns>
		public Appointment Add(DateTime start, DateTime end)
		{
			Appointment apt = new Appointment(start, end);
			Add(apt);
			return apt;
		}

		/// <summary>
		/// Creates a new <see cref="Appointment"/> with the specified start/duration and adds it to the <see cref="AppointmentCollection"/>.
		/// </summary>
		/// <param name="start">The start time.</param>
		/// <param name="duration">The duration</param>
		/// <returns>The added <see cref="Appointment"/>.</returns>
		public Appointment Add(DateTime start, TimeSpan duration)
		{
			Appointment apt = new Appointment(start, duration);
			Add(apt);
			return apt;
		}

		/// <summary>
		/// Creates a new <see cref="Appointment"/> with the specified start/end/subject and adds it to the <see cref="AppointmentCollection"/>.
		/// </summary>
		/// <param name="start">The start time.</param>
		/// <param name="end">The end time.</param>
		/// <param name="subject">The subject.</param>
		/// <returns>The added <see cref="Appointment"/></returns>
		public Appointment Add(DateTime start, DateTime end, string subject)
		{
			Appointment apt = new Appointment(start, end, subject);
			Add(apt);
			return apt;
		}

		/// <summary>
		/// Creates a new <see cref="Appointment"/> with the specified start/duration/subject and adds it to the <see cref="AppointmentCollection"/>.
		/// </summary>
		/// <param name="start">The start time.</param>
		/// <param name="duration">The duration.</param>
		/// <param name="subject">The subject.</param>
		/// <returns>The added <see cref="Appointment"/>.</returns>
		public Appointment Add(DateTime start, TimeSpan duration, string subject)
		{
			Appointment apt = new Appointment(start, duration, subject);
			Add(apt);
			return apt;
		}
		#endregion

		internal static Appointment GetOccurrence(Appointment pattern, DateTime startDate, CalendarInfo info)
		{
			if (!pattern.IsRecurring)
				return null;
			return pattern.GetRecurrencePattern().GetOccurrenceForDate(startDate, info);
		}

		/// <remarks>
		/// GetOccurrences at (start) date end at (end) date (NOT include end)
		/// </remarks>
		public AppointmentList GetOccurrences(DateTime start, DateTime end)
		{
			AppointmentList list = new AppointmentList(this);

			int count = Count;
			for (int i = 0; i < count; i++)
				GetOccurences(ref list, Items[i], start, end);

			return list;
		}

		/// <summary>
		/// Gets a <see cref="AppointmentList"/> that contains the occurrences of <see cref="Appointment"/>s that
		/// are maintained by this <see cref="AppointmentCollection"/>.
		/// </summary>
		/// <param name="groupOwner">Owner of group.</param>
		/// <param name="groupBy">Name of group (empty string to exclude non-grouped appointments).</param>
		/// <param name="start">The beginning of a period for which retrieving <see cref="Appointment"/> occurrences are wanted.</param>
		/// <param name="end">The end of a period for which retrieving <see cref="Appointment"/> occurrences are wanted.</param>
		/// <param name="includePrivateAppointments"><see cref="bool"/> value that indicates whether to include private appointments in the returned collection.</param>
		public AppointmentList GetOccurrences(BaseObject groupOwner, string groupBy, DateTime start, DateTime end, bool includePrivateAppointments)
		{
			AppointmentList list = new AppointmentList(this);

			int count = Count;
			for (int i = 0; i < count; i++)
				GetOccurences(ref list, Items[i], start, end);

			// Walk backwards so that RemoveAt does not shift items not yet visited.
			if (!includePrivateAppointments)
				for (int i = list.Count - 1; i >= 0; i--)
				{
					if (list[i].Private)
						list.RemoveAt(i);
				}

			// groupBy must not be null. An empty or whitespace-only value skips group filtering,
			// so every appointment is kept.
			groupBy = groupBy.Trim();
			if (groupBy != string.Empty)
				for (int i = list.Count - 1; i >= 0; i--)
				{
					Appointment appointment = list[i];
					if (!appointment.IsGroupMember(groupOwner, groupBy))
						list.RemoveAt(i);
				}

			return list;
		}

		/// <remarks>
		/// GetOccurrences at (start) date end at (end) date (NOT include end)
		/// </remarks>
		public AppointmentList GetOccurrences(Appointment appointment, DateTime start, DateTime end)
		{
			AppointmentList list = new AppointmentList(this);
			GetOccurences(ref list, appointment, start, end);
			return list;
		}

		/// <summary>
		/// Gets a <see cref="AppointmentList"/> that contains occurrences in a specified <see cref="Appointment"/>
		/// (usually recurring) for a specified period.
		/// </summary>
		/// <param name="list">A <see cref="AppointmentList"/> to be filled with the occurrences getted.</param>
		/// <param name="appointment"><see cref="Appointment"/> of which occurrences is being retrieved.</param>
		/// <param name="start">A <see cref="DateTime"/> value that indicates the start time of the period.</param>
		/// <param name="end">A <see cref="DateTime"/> value that indicates the end time of the period.</param>
		private void GetOccurences(ref AppointmentList list,
			Appointment appointment, DateTime start, DateTime end)
		{
			if (appointment.IsRecurring)
			{
				// appointment is periodical
				RecurrencePattern pattern = appointment.GetRecurrencePattern();
				DateTime filter = pattern.PatternStartDate;
				if (filter < start)
				{
					// Move the scan start back by the appointment's duration and six more days,
					// then to midnight, so that an occurrence starting before the window but still
					// running into it is generated. Example: start Mar 10 09:00 with a 2-day
					// duration gives Mar 8 09:00, then Mar 2 09:00, then Mar 2 00:00.
					filter = start.Subtract(appointment.Duration);
					filter = filter.AddDays(-6);
					filter = filter.Date;
				}
				// An exception moved to a date before the scan start pulls the scan back to that
				// exception's day, so it is still visited.
				foreach (Appointment app in pattern.Exceptions)
					if (app.Start < filter)
					{
						filter = app.Start;
						filter = filter.Date;
					}
				if (!pattern.NoEndDate)
				{
					// For a pattern with an end date, a window that runs past the day after
					// PatternEndDate is cut to the next midnight after the pattern end or after
					// the latest exception start, whichever is later. Example: pattern end Jun 5
					// 14:00, no later exception, window end Jun 30 gives end Jun 6 00:00.
					if (end > pattern.PatternEndDate.Date.AddDays(1))
					{
						end = pattern.PatternEndDate;
						foreach (Appointment app in pattern.Exceptions)
							if (app.Start > end)
								end = app.Start;
						end = end.Date;
						end = end.AddDays(1);
					}
				}
				// When the scan start equals the end, the loop below would not run; moving the end
				// one minute later gives that day exactly one pass.
				if (filter == end)
					end = filter.AddMinutes(1);
				while (filter < end)
				{
					Appointment occurrence =
						GetOccurrence(appointment, filter, _info);
					if (occurrence != null)
					{
						// Keep only occurrences that overlap the half-open window [start, end). A
						// zero-length occurrence at exactly start fails that test because its End
						// equals start, so it is kept by the second check.
						if (!(occurrence.Start < end && occurrence.End > start)
							&& !(occurrence.Duration.Ticks == 0 && occurrence.Start == start))
						{
							filter = filter.AddDays(1);
							continue;
						}
						// InsertSorted adds nothing when an item with the same hash code is
						// already in the list. An occurrence reached from more than one scan day
						// is therefore listed once.
						list.InsertSorted(occurrence);
					}
					filter = filter.AddDays(1);
				}
			}
			else
			{
				// For a single appointment, the window start is raised to CalendarInfo.FirstDate.
				// The zero-length check below then compares against that raised start.
				if (start < _info.FirstDate)
					start = _info.FirstDate;
				if (appointment.Start < end && appointment.End > start
					|| (appointment.Duration.Ticks == 0 && appointment.Start == start))
				{
					list.InsertSorted(appointment);
					// Reminder and action are registered each time the appointment falls in a
					// requested window.
					if (appointment.Reminder != null)
						Reminders.Add(appointment.Reminder);
					if (appointment.Action != null)
						Actions.Add(appointment.Action);
				}
			}
		}

		/// <summary>
		/// ReloadSource
		/// </summary>
		public void RefreshData(bool full)
		{
			try
			{
				// EndUpdate is in finally, so the day collection leaves update mode even if
				// expansion throws.
				_days.BeginUpdate();
				if (full)
				{
					_actions.Clear();
					_reminders.Clear();
					_days.Clear();
					_days.FillDayCollection();
				}
				else
				{
					_days.ClearAppointments();
				}

				DateTime sourceStart = _info.FirstDate;
				DateTime sourceEnd = _info.LastTime;
				for (int i = 0; i < Count; i++)
				{
					Appointment app = Items[i];
					// Recurring appointments only have their pattern marked dirty; single ones go
					// straight into the days. Both then pass through GetOccurrences, which
					// registers the reminders and actions again after a full clear.
					if (app.IsRecurring)
						app.GetRecurrencePattern().SetDirty();
					else
						_days.AddAppointment(app);
					GetOccurrences(app, sourceStart, sourceEnd);
				}
			}
			finally
			{
				_days.EndUpdate();
			}
		}

		/// <summary>
		/// ReloadSource
		/// </summary>
		public void RefreshData(DateTime start, DateTime end)
		{
			try
			{
				_days.BeginUpdate();
				_days.FillDayCollection(start, end);
				for (int i = 0; i < Count; i++)
				{
					Appointment app = Items[i];
					if (app.IsRecurring)
					{
						bool inRange;
						RecurrencePattern pattern = app.GetRecurrencePattern();
						// A recurring pattern counts as in range when it starts before end: in the
						// window, or before it and possibly still running.
						inRange = pattern.PatternStartDate < end;
						// A pattern with an end date, no occurrence count and an end before the
						// window is out of range, even if it started inside the window.
						if (!pattern.NoEndDate && pattern.Occurrences == 0 &&
							pattern.PatternEndDate < start)
							inRange = false;
						if (!inRange)
							foreach (Appointment ex in pattern.Exceptions)
								if (ex.Start < end && ex.End >= start)
								{
									inRange = true;
									break;
								}
						if (inRange)
						{
							// An affected pattern is regenerated over the whole calendar range,
							// not only start..end.
							Days.RemoveAppointment(app, true);
							app.GetRecurrencePattern().SetDirty();
							GetOccurrences(app,
								CalendarInfo.FirstDate,CalendarInfo.LastTime);
						}
					}
					else
						if (app.Start < end &&
							app.End >= start)
						{
							Days.AddAppointment(app);
							GetOccurrences(app, start, end);
						}
				} // for (int i = 0; i < Count; i++)
			} // try
			finally
			{
				_days.EndUpdate();
			}
		}

		/// <summary>
		/// GetConflicts
		/// </summary>
		public AppointmentList GetConflicts(Appointment appointment)
		{
			// Search whole days, from midnight of the start date to the midnight after the end
			// date. Example: Tue 10:00–11:00 searches Tue 00:00 to Wed 00:00.
			AppointmentList source = GetOccurrences(appointment.Start.Date, appointment.End.Date.AddDays(1));
			AppointmentList result = new AppointmentList(this);
			for (int i = 0; i < source.Count; i++)
			{
				Appointment item = source[i];
				// Equals keeps the appointment from conflicting with itself.
				if ((!item.Equals(appointment)) && IsConflict(item, appointment))
					result.Add(item);
			}
			return result;
		}

		private static bool IsConflict(Appointment app1, Appointment app2)
		{
			// Intervals that only touch, with one ending when the other starts, are not conflicts.
			if (app1.Start >= app2.End || app2.Start >= app1.End)
				return false;
			return true;
		}


		#region Clear/Remove/Insert/Set

		/// <summary>
		/// Clears the <see cref="AppointmentCollection"/>.
		/// </summary>
		protected override void ClearItems()
		{
			// Appointments are cleared from the days first. Items are then removed from the front
			// one at a time, so that each raises AppointmentRemoved through RemoveItem.
			_days.ClearAppointments();
			while (Items.Count > 0)
				RemoveItem(0);
		}

		/// <summary>
		/// Removes <see cref="Appointment"/> within the <see cref="AppointmentCollection"/> at the specified index.
		/// </summary>
		/// <param name="index">Index of <see cref="Appointment"/> in the <see cref="AppointmentCollection"/>.</param>
		protected override void RemoveItem(int index)
		{
			Appointment item = Items[index];
			base.RemoveItem(index);
			// InCollection is cleared before AppointmentRemoved is raised, so handlers see the
			// item as already removed.
			item.InCollection = false;
			OnAppointmentRemoved(this, new AppointmentEventArgs(item));
		}

		/// <summary>
		/// Inserts an <see cref="Appointment"/> into the <see cref="AppointmentCollection"/> at the specified index.
		/// </summary>
		/// <param name="index">Index in the <see cref="AppointmentCollection"/>.</param>
		/// <param name="item"><see cref="Appointment"/> object to be inserted into the <see cref="AppointmentCollection"/>.</param>
		protected override void InsertItem(int index, Appointment item)
		{
			// ParentCollection and InCollection are set before occurrences are generated. The days
			// are updated before the base insert, so the item is in Days before it is in Items.
			item.ParentCollection = this;
			item.InCollection = true;
			GetOccurrences(item, CalendarInfo.FirstDate, CalendarInfo.LastTime);
			if (!item.IsRecurring)
				Days.AddAppointment(item);
			base.InsertItem(index, item);
			// AppointmentAdded is suppressed while AddRange runs.
			if (_enableEvents)
				OnAppointmentAdded(this, new AppointmentEventArgs(item));
		}

		/// <summary>
		/// Sets an <see cref="Appointment"/> to the <see cref="AppointmentCollection"/> at the specified index.
		/// </summary>
		/// <param name="index">Index in the <see cref="AppointmentCollection"/>.</param>
		/// <param name="item"><see cref="Appointment"/> object to be assigned to the <see cref="AppointmentCollection"/>.</param>
		protected override void SetItem(int index, Appointment item)
		{
			base.SetItem(index, item);
		}

		/// <summary>
		/// Adds an array of <see cref="Appointment"/> objects to the <see cref="AppointmentCollection"/>.
		/// </summary>
		/// <param name="items"><see cref="Array"/> of <see cref="Appointment"/> objects to be added to the <see cref="AppointmentCollection"/>.</param>
		public override void AddRange(Appointment[] items)
		{
			// Reminders are cleared and AppointmentAdded is not raised for the items of the batch.
			_enableEvents = false;
			_reminders.Clear();
			base.AddRange(items);
			_enableEvents = true;
		}
		#endregion
	}

    /// <summary>
    /// A list of appointments.
    /// </summary>
    [Serializable]
    public class AppointmentList : Collection<Appointment>
	{
		[NonSerialized]
		private Collection<Appointment> _owner;
		[NonSerialized]
		private static AppointmentComparer _comparer = AppointmentComparer.Default;
		[NonSerialized]
		private List<Appointment> _baseItems;
		[NonSerialized]
		private HashCodeComparer _hashComparer = HashCodeComparer.Instance;

		/// <summary>
		/// Creates an instance of the <see cref="AppointmentList"/> class.
		/// </summary>
		/// <param name="owner">"Owner" object of <see cref="AppointmentList"/>,
		/// the source of elements.</param>
		public AppointmentList(AppointmentCollection owner)
		{
			_owner = owner;
			// Collection<T> created with its default constructor wraps a List<T>, so this cast
			// holds. Sorting through it bypasses the Collection hooks.
			_baseItems = (List<Appointment>)Items;
		}

		/// <summary>
		/// Gets a value indicating the "owner" object of the <see cref="AppointmentList"/>.
		/// </summary>
		internal Collection<Appointment> OwnerCollection
		{
			get { return _owner; }
			set { _owner = value; }
		}

		#region Public

        /// <summary>
        /// Sorts the elements in the entire <see cref="AppointmentList"/> using the <see cref="IComparer{T}"/>
		/// generic interface implementation of the specified object type.
        /// </summary>
        /// <exception cref="ArgumentException">The default comparer
		/// Default cannot find an implementation of the <see cref="IComparable"/>
		/// generic interface or the <see cref="IComparable"/> interface for type <see cref="Appointment"/>
		/// or is null.</exception>
        public void Sort()
        {
			// Orders by Start only. List.Sort is not stable, so appointments with equal starts may
			// change places.
			_baseItems.Sort(_comparer);
        }

        /// <summary>
        /// Sorts the elements in the entire <see cref="AppointmentList"/> using the
        /// specified <see cref="Comparison{T}"/> object of the specified type.
        /// </summary>
        /// <param name="comparison">The <see cref="Comparison{T}"/> to use when comparing elements.</param>
        /// <exception cref="ArgumentException">The implementation of comparison
		/// causes errors during the sort. For example,
		/// it might not return 0 when comparing an item with itself.</exception>
        public void Sort(Comparison<Appointment> comparison)
        {
            _baseItems.Sort(comparison);
        }

        /// <summary>
        /// Sorts the elements in the entire <see cref="AppointmentList"/>
		/// using the specified <see cref="Comparer{T}"/>
		/// generic interface implementation of the specified object type.
        /// </summary>
        /// <param name="comparer">The <see cref="Comparer{T}"/> implementation
		/// to use when comparing elements,
		/// or null to use the default <see cref="Comparer{T}"/>.</param>
        /// <exception cref="ArgumentException">The default comparer
		/// Default cannot find an implementation of the <see cref="IComparable"/>
		/// generic interface or the <see cref="IComparable"/> interface for type <see cref="Appointment"/>
		/// or comparer is null and there is no implementation of
		/// the <see cref="IComparable"/> interface for type <see cref="Appointment"/>.</exception>
        public void Sort(IComparer<Appointment> comparer)
        {
            _baseItems.Sort(comparer == null ? _comparer : comparer);
        }

        /// <summary>
        /// Sorts the elements in a range of elements in <see cref="AppointmentList"/>
		/// using the specified <see cref="Comparer{T}"/>
		/// generic interface implementation of the specified object type.
        /// </summary>
        /// <param name="index">The zero-based starting index of the range to sort.</param>
        /// <param name="count">The length of the range to sort.</param>
        /// <param name="comparer">The <see cref="Comparer{T}"/>
		/// implementation to use when comparing elements,
		/// or null to use the default <see cref="Comparer{T}"/>.</param>
        /// <exception cref="ArgumentException">The default comparer
		/// Default cannot find an implementation of the <see cref="IComparable"/>
		/// generic interface or the <see cref="IComparable"/> interface for type <see cref="Appointment"/>
		/// or comparer is null and there is no implementation of
		/// the <see cref="IComparable"/> interface for type <see cref="Appointment"/>.</exception>
        public void Sort(int index, int count, IComparer<Appointment> comparer)
        {
            _baseItems.Sort(index, count, comparer == null ? _comparer : comparer);
        }

		#endregion
		#region Internal

		internal AppointmentList CreateCopy()
		{
			// The copy is shallow and shares the same appointment objects. OwnerCollection must be
			// an AppointmentCollection or the cast throws.
			AppointmentList result = new AppointmentList((AppointmentCollection)_owner);
			int count = Count;
			for (int i = 0; i < count; i++)
				result.Add(Items[i]);
			return result;
		}

		internal void SortWithComparer()
		{
			_baseItems.Sort(_hashComparer);
		}

		internal void InsertSorted(Appointment item)
		{
			// The list must be ordered by hash code for this binary search to find the right
			// place. After Sort() orders it by Start, the result here is undefined. A negative
			// index is the complement of the insertion point, and an equal hash code means the
			// item is not inserted, even for a different appointment.
			int index = _baseItems.BinarySearch(item, _hashComparer);
			if (index < 0)
			{
				index = ~index;
				_baseItems.Insert(index, item);
			}
		}
		#endregion
	}
}

/// <summary>
/// Compares appointments by their hash codes.
/// </summary>
internal class HashCodeComparer : Comparer<Appointment>
{
	private static HashCodeComparer _instance;

	/// <summary>
	/// The shared comparer instance.
	/// </summary>
	public static HashCodeComparer Instance
	{
		// Concurrent first calls may each create an instance. The comparer holds no state, so
		// every instance compares the same way.
		get { return _instance ?? (_instance = new HashCodeComparer()); }
	}

	/// <summary>
	/// Compares the hash codes of two appointments.
	/// </summary>
	/// <param name="x">The first appointment.</param>
	/// <param name="y">The second appointment.</param>
	/// <returns>The result of comparing the hash codes.</returns>
	public override int Compare(Appointment x, Appointment y)
	{
		// The order follows GetHashCode, not time. It is used only for duplicate detection in
		// InsertSorted.
		return x.GetHashCode().CompareTo(y.GetHashCode());
	}
}

namespace C1.Schedule
{
	/// <summary>
	/// Provides a base class for implementations of the <see cref="IComparer"/>
	/// generic interfaces.
	/// </summary>
	public class AppointmentComparer : Comparer<Appointment>
	{
		private static AppointmentComparer _default;

		/// <summary>
		/// The default sorting comparer for the type.
		/// </summary>
		public static AppointmentComparer Default
		{
			get { return _default ?? (_default = new AppointmentComparer()); }
		}

		/// <summary>
		/// Implements in descendants of the class to sort by some parameter.
		/// </summary>
		/// <param name="x">The first comparing <see cref="Appointment"/>.</param>
		/// <param name="y">The second comparing <see cref="Appointment"/>.</param>
		/// <returns>Returns zero if appointments are equal,
		/// &lt; 0 if x less of y and &gt; 0 if x greater of y.</returns>
		public override int Compare(Appointment x, Appointment y)
		{
			// Appointments with equal Start compare as equal.
			return DateTime.Compare(x.Start, y.Start);
		}
	}
}

namespace C1.Schedule
{
	/// <summary>
	/// The class containing event data for appointment notifications.
	/// </summary>
	public class AppointmentEventArgs : EventArgs
	{
		private Appointment _appointment;

		/// <summary>
		/// Creates an instance of the AppointmentEventArgs for the specified appointment.
		/// </summary>
		public AppointmentEventArgs(Appointment appointment)
		{
			_appointment = appointment;
		}

		/// <summary>
		/// The appointment that raised the event.
		/// </summary>
		public Appointment Appointment
		{
			get { return _appointment; }
		}
	}
}

namespace C1.Schedule
{
	/// <summary>
	/// Provides data for a cancelable appointment event.
	/// </summary>
	public class CancelAppointmentEventArgs : CancelEventArgs
	{
		private Appointment _appointment;

		/// <summary>
		/// Initializes a new instance of the <see cref="CancelAppointmentEventArgs"/> class.
		/// </summary>
		/// <param name="appointment">An <see cref="Appointment"/> that raised the event.</param>
		public CancelAppointmentEventArgs(Appointment appointment)
		{
			_appointment = appointment;
		}

		/// <summary>
		/// Gets an <see cref="Appointment"/> that raised the event.
		/// </summary>
		public Appointment Appointment
		{
			get { return _appointment; }
		}
	}
}

namespace C1.Schedule
{
	/// <summary>
	/// Summary description for PersistableObject.
	/// </summary>
	[Serializable]
	public class BasePersistableObject : INotifyPropertyChanged
	{
		private Guid _id;
		private int _index;
		[NonSerialized]
		private ItemRow _baseSourceItemMap;

		[NonSerialized]
		private bool _isEdit = false;
		[NonSerialized]
		private bool _changedDuringEdit;
		private Stream _beforeEditState;
		#region internal
		#region IPropertyChanged Members
		internal void OnChanged()
		{
			if (PropertyChanged != null)
				PropertyChanged(this, new PropertyChangedEventArgs(string.Empty));
		}
		#endregion
		#endregion

		#region INotifyPropertyChanged Members

		private event PropertyChangedEventHandler PropertyChanged;

		event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
		{
			add
			{
				PropertyChanged += value;
			}
			remove
			{
				PropertyChanged -= value;
			}
		}
		#endregion

		/// <summary>
		/// Raises the property change notification.
		/// </summary>
		/// <param name="propertyName">Name of the changed property.</param>
		protected virtual void OnPropertyChanged(string propertyName)
		{
			// The per-property event still fires at once. The flag only lets EndEdit raise one
			// extra summary notification.
			if (IsEdit)
				_changedDuringEdit = true;
			if (PropertyChanged != null)
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}

		/// <summary>
		/// BasePersistableObject
		/// </summary>
		protected internal BasePersistableObject()
		{
			this._id = System.Guid.NewGuid();
			this._index = -1;
		}

		/// <summary>
		/// Gets the key of the object: its Id, or its Index when the index is set.
		/// </summary>
		public object[] Key
		{
			get
			{
				// The key is the Index once it is set (not -1); otherwise it is the Id.
				if (_index == -1)
					return new object[] { this.Id };
				else
					return new object[] { this.Index };
			}
		}

		/// <summary>
		/// Gets or sets the Id.
		/// </summary>
		/// <value>The unique identifier of the object.</value>
		public Guid Id
		{
			get
			{
				return this._id;
			}
			internal set
			{
				if (_id != value)
				{
					_id = value;
					this.OnPropertyChanged("Id");
				}
			}
		}
		
		/// <summary>
		/// Unlike the Id setter, this raises no notification. SetIndex below behaves the same way.
		/// </summary>
		internal void SetId(Guid id)
		{
			if (_id != id)
				_id = id;
		}

		internal int Index
		{
			get
			{
				return this._index;
			}
			set
			{
				if (_index != value)
				{
					this._index = value;
					this.OnPropertyChanged("Index");
				}
			}
		}

		internal void SetIndex(int index)
		{
			if (_index != index)
				_index = index;
		}

		#region Serialize/Deserialize

		/// <summary>
		/// Initializes a new instance of the <see cref="BasePersistableObject"/> class.
		/// </summary>
		/// <param name="info">A <see cref="SerializationInfo"/> object containing the information required to serialize the new <see cref="BasePersistableObject"/> instance.</param>
		/// <param name="context">A <see cref="StreamingContext"/> structure containing the source and destination of the serialized stream associated with the new <see cref="BasePersistableObject"/> instance.</param>
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		protected BasePersistableObject(SerializationInfo info, StreamingContext context)
		{
			// Fields are assigned directly, so deserializing raises no PropertyChanged, and
			// EndEdit finds no change to report.
			bool isNew = !this.IsEdit; 
			if (isNew)
				this.BeginEditInternal();
			this._id = (Guid)info.GetValue("id", typeof(System.Guid));
			this._index = info.GetInt32("index");
			if (isNew)
				this.EndEdit();
		}

		/// <summary>
		/// Gets the object data.
		/// </summary>
		/// <param name="info">The info.</param>
		/// <param name="context">The context.</param>
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		protected virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("id", this._id, typeof(System.Guid));
			info.AddValue("index", this._index);
		}

		/// <summary>
		/// Initiates an operation that allows to change the fields of an object while suppressing
		/// a change in elements of an object and persistence of a current condition Appointment collections.
		/// </summary>
		public virtual void BeginEdit()
		{
			// A nested BeginEdit is ignored, so the first snapshot is the one CancelEdit restores.
			if (!_isEdit)
			{
				_isEdit = true;
				_changedDuringEdit = false;
				if (_beforeEditState != null)
					_beforeEditState.Dispose();
				_beforeEditState = new MemoryStream();
				ToXml(_beforeEditState);
				// Rewind so that CancelEdit reads the snapshot from its start.
				_beforeEditState.Position = 0;
			}
		}

		/// <summary>
		/// Completes the operation start of modifying an object, causing an object to accept all
		/// the changes made in the operation between a BeginEdit and EndEdit method calls.
		/// </summary>
		public void EndEdit()
		{
			EndEdit(true);
		}

		/// <summary>
		/// Completes the edit operation.
		/// </summary>
		/// <param name="canRaiseChangeNotification">Whether a change notification may be raised.</param>
		protected virtual void EndEdit(bool canRaiseChangeNotification)
		{
			if (_isEdit)
			{
				_isEdit = false;
				if (_beforeEditState != null)
				{
					_beforeEditState.Dispose();
					_beforeEditState = null;
				}
				// One empty-name notification stands for all changes made during the edit, and
				// only when a property actually changed.
				if (_changedDuringEdit && canRaiseChangeNotification)
					this.OnPropertyChanged(string.Empty);
			}
		}

		/// <summary>
		/// Starts an edit operation without saving the current state.
		/// </summary>
		protected internal void BeginEditInternal()
		{
			if (!_isEdit)
			{
				_isEdit = true;
				_changedDuringEdit = false;
			}
		}
        
        /// <summary>
        /// Cancels the operation start of modifying an object and resets an object to the value which when
		/// BeginEdit method was called.
        /// </summary>
        public virtual void CancelEdit()
        {
            // CancelEdit needs the snapshot taken by BeginEdit. After BeginEditInternal there is
            // none, and FromXml(Stream) throws ArgumentNullException. The finally block still ends
            // the edit.
            if (_isEdit)
                try
                {
                    // Restoring runs while the edit is still open. BaseObject.FromXml therefore
                    // opens no edit of its own, and the setters it calls still raise their own
                    // notifications before the single empty-name one below.
                    bool hasChanges = FromXml(_beforeEditState);
                    _beforeEditState.Dispose();
                    _beforeEditState = null;
                    if (hasChanges)
                        this.OnPropertyChanged(string.Empty);
                }
                finally
                {
                    _isEdit = false;
                }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is edit.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance is edit; otherwise, <c>false</c>.
        /// </value>
        public bool IsEdit
        {
            get { return _isEdit; }
        }

       #endregion

		internal ItemRow BaseSourceItemMap
		{
			get { return _baseSourceItemMap; }
		}
		internal void SetBaseSourceItemMap(ItemRow sourceItemMap)
		{
			_baseSourceItemMap = sourceItemMap;
		}

		#region Xml

		/// <summary>
		/// Serializes current object from XML.
		/// </summary>
		/// <param name="node">XML node.</param>
		/// <returns>Returns true if object was changed.</returns>
		public virtual bool FromXml(XmlNode node)
		{
			return false;
		}

		/// <summary>
		/// Serializes current object from XML.
		/// </summary>
		/// <param name="reader">XML reader.</param>
		/// <returns>Returns true if object was changed.</returns>
		public virtual bool FromXml(XmlReader reader)
		{
			return false;
		}

		/// <summary>
		/// Serialize current object to XML.
		/// </summary>
		/// <param name="writer">XML writer.</param>
		public virtual void ToXml(XmlWriter writer)
		{
		}

		/// <summary>
		/// Serializes current object from XML file.
		/// </summary>
		/// <param name="stream">Stream, that contains XML.</param>
		/// <returns>Returns true if object was changed.</returns>
		public bool FromXml(Stream stream)
		{
			if (stream == null)
			{
				throw new System.ArgumentNullException("stream");
			}
			// An unreadable stream leaves the object unchanged and reports no change.
			if (!stream.CanRead)
			{
				return false;
			}
			using (XmlReader reader = XmlReader.Create(stream, XmlScheduleStorage.ReaderSettings))
			{
				return FromXml(reader);
			}
		}

		/// <summary>
		/// Serialize current object to XML file.
		/// </summary>
		/// <param name="stream">Stream, that will contain resulting XML.</param>
		public void ToXml(Stream stream)
		{
			if (stream == null)
			{
				throw new System.ArgumentNullException("stream");
			}
			using (XmlWriter writer = XmlWriter.Create(stream, XmlScheduleStorage.WriterSettings))
			{
				ToXml(writer);
			}
		}

		internal static string GetValidString(string sourceString)
		{
			if (string.IsNullOrEmpty(sourceString))
			{
				return string.Empty;
			}
			StringBuilder sb = new StringBuilder(sourceString.Length);
			foreach(char character in sourceString)
			{
				var code = (int)character;
				//see http://www.w3.org/TR/REC-xml/#charsets
				//keep surrogates and XML wellformed characters
				if (char.IsSurrogate(character)
					|| code == 0x9 || code == 0xA || 
					code == 0xD || (code >= 0x20 && code <= 0xD7FF) ||
					(code >= 0xE000 && code <= 0xFFFD) || (code >= 0x10000 && code <= 0x10FFFF))
				{
					sb.Append(character);
				}
			}
			return sb.ToString();
		}
		#endregion
	}
}

namespace C1.Schedule
{
	/// <summary>
	/// Summary description for BaseObject.
	/// </summary>
	[Serializable]
	[DefaultProperty("Text")]
	public class BaseObject : BasePersistableObject, ISerializable
	{
		private Color _color;
		private string _label;
		private string _menuCaption;
		private C1Brush _brush;

		/// <summary>
		/// Initializes a new instance of the <see cref="BaseObject"/> class.
		/// </summary>
		public BaseObject()
		{
			// Unlike the other constructors, this one leaves the factory brush's BackColor and
			// Style as the factory sets them.
			_color = C1Brush.ColorFromArgb(0u);
			_label = string.Empty;
			_menuCaption = string.Empty;
			_brush = C1BrushFactory.Get();
		}
		/// <summary>
		/// Initializes a new instance of the <see cref="BaseObject"/> class.
		/// </summary>
		/// <param name="text">The text.</param>
		public BaseObject(string text)
		{
			_color = C1Brush.ColorFromArgb(0u);
			_label = GetValidString(text);
			_menuCaption = string.Empty;
			_brush = C1BrushFactory.Get();
			_brush.BackColor = C1Brush.ColorFromArgb(0u);
			_brush.Style = C1BrushStyleEnum.Solid;
		}
		/// <summary>
		/// Initializes a new instance of the <see cref="BaseObject"/> class.
		/// </summary>
		/// <param name="text">The text.</param>
		/// <param name="menuCaption">Caption of menu item.</param>
		public BaseObject(string text, string menuCaption)
		{
			_color = C1Brush.ColorFromArgb(0u);
			_label = GetValidString(text);
			_menuCaption = GetValidString(menuCaption);
			_brush = C1BrushFactory.Get();
			_brush.BackColor = C1Brush.ColorFromArgb(0u);
			_brush.Style = C1BrushStyleEnum.Solid;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="BaseObject"/> class.
		/// </summary>
		/// <param name="color">The color.</param>
		/// <param name="text">The text.</param>
		/// <param name="menuCaption">Caption of menu item.</param>
		public BaseObject(Color color, string text, string menuCaption)
		{
			_color = color;
			_label = GetValidString(text);
			_menuCaption = GetValidString(menuCaption);
			_brush = C1BrushFactory.Get();
			_brush.BackColor = color;
			_brush.Style = C1BrushStyleEnum.Solid;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="BaseObject"/> class.
		/// </summary>
		/// <param name="color">The BackColor.</param>
		/// <param name="text">The text.</param>
		/// <param name="menuCaption">Caption of menu item.</param>
		/// <param name="brush"><see cref="C1Brush"/> object that specifies a draw mode of object, depend on duty.</param>
		public BaseObject(Color color, string text, string menuCaption, C1Brush brush)
		{
			_color = color;
			_label = GetValidString(text);
			_menuCaption = GetValidString(menuCaption);
			// The brush is stored by reference, so later changes to the caller's brush show here.
			_brush = brush;
		}

		/// <summary>
		/// Gets the color.
		/// </summary>
		/// <value>The color.</value>
		public Color Color
		{
			get
			{
				return _color;
			}
			set
			{
				// Setting Color throws away any custom brush and installs a new solid brush of
				// that colour, which raises "Brush" and then "Color".
				if (_color != value)
				{
					_color = value;
					C1Brush brush = C1BrushFactory.Get();
					brush.BackColor = value;
					brush.Style = C1BrushStyleEnum.Solid;
					Brush = brush;
					OnPropertyChanged("Color");
				}
			}
		}

		/// <summary>
		/// Colour is still applied through the Brush property, so a "Brush" notification can fire.
		/// Only the "Color" notification is skipped.
		/// </summary>
		internal virtual bool SetColorInternal(Color color)
		{
			if (_color != color)
			{
				_color = color;
				C1Brush brush = C1BrushFactory.Get();
				brush.BackColor = color;
				brush.Style = C1BrushStyleEnum.Solid;
				Brush = brush;
				return true;
			}
			return false;
		}

		/// <summary>
		/// Gets or sets the text displayed in a <see cref="BaseObject"/> object.
		/// </summary>
		/// <value>The text displayed in a <see cref="BaseObject"/> object.</value>
		public string Text
		{
			get
			{
				return _label;
			}
			set
			{
				// The value is cleaned before comparing, so null becomes an empty string and an
				// equal cleaned value raises nothing.
				value = GetValidString(value);
				if (_label != value)
				{
					_label = value;
					this.OnPropertyChanged("Text");
				}
			}
		}

		internal bool SetTextInternal(string text)
		{
			text = GetValidString(text);
			if (_label != text)
			{
				_label = text;
				return true;
			}
			return false;
		}

		/// <summary>
		/// Gets or sets text of menu item for context menu.
		/// </summary>
		/// <value>The string for context menu.</value>
		public string MenuCaption
		{
			get
			{
				if (string.IsNullOrEmpty(_menuCaption))
					return _label;
				else
					return _menuCaption;
			}
			set
			{
				value = GetValidString(value);
				if (_menuCaption != value)
				{
					_menuCaption = value;
					this.OnPropertyChanged("MenuCaption");
				}
			}
		}

		internal bool SetMenuCaptionInternal(string menuCaption)
		{
			menuCaption = GetValidString(menuCaption);
			if (_menuCaption != menuCaption)
			{
				_menuCaption = menuCaption;
				return true;
			}
			return false;
		}

		/// <summary>
		/// Gets or sets the brush.
		/// </summary>
		/// <value>The brush.</value>
		public C1Brush Brush
		{
			get
			{
				return _brush;
			}
			set
			{
				if (!_brush.Equals(value))
				{
					_brush = value;
					this.OnPropertyChanged("Brush");
				}
			}
		}

		#region ISerializable Members

		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);

			// Color is stored as an ARGB string and parsed back in the deserializing constructor.
			info.AddValue("color", C1Brush.GetARGBstring(_color));
			info.AddValue("text", this._label);
			info.AddValue("caption", this._menuCaption);
			info.AddValue("brush", this._brush, typeof(C1Brush));
		}
		#endregion

		#region Serialize/Deserialize

		/// <summary>
		/// Initializes a new instance of the <see cref="BaseObject"/> class.
		/// </summary>
		/// <param name="info">A <see cref="SerializationInfo"/> object containing the information required to serialize the new <see cref="BaseObject"/> instance.</param>
		/// <param name="context">A <see cref="StreamingContext"/> structure containing the source and destination of the serialized stream associated with the new <see cref="BaseObject"/> instance.</param>
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		protected BaseObject(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			bool isNew = !this.IsEdit;
			if (isNew)
				BeginEditInternal();

			string colorstring = info.GetString("color");
			_color = C1Brush.ParseARGBString(colorstring);
			// Deserialized text is assigned without GetValidString.
			_label = info.GetString("text");
			_menuCaption = info.GetString("caption");
			_brush = (C1Brush)info.GetValue("brush", typeof(C1Brush));

			if (isNew)
				EndEdit();
		}

		/// <summary>
		/// Serializes current object from XML.
		/// </summary>
		/// <param name="node">XML node.</param>
		/// <returns>Returns true if object was changed.</returns>
		public override bool FromXml(XmlNode node)
		{
			// The node is re-parsed from its OuterXml, so the reader starts before the node's own
			// element.
			using (TextReader textReader = new StringReader(node.OuterXml))
			using (XmlReader reader = XmlReader.Create(textReader, XmlScheduleStorage.ReaderSettings))
			{
				return FromXml(reader);
			}
		}

		/// <summary>
		/// Serializes current object from XML.
		/// </summary>
		/// <param name="reader">XML reader.</param>
		/// <returns>Returns true if object was changed.</returns>
		public override bool FromXml(XmlReader reader)
		{
			bool hasChanges = false;
			// When no edit is open, a temporary one is used. If any setter changed a value,
			// EndEdit then raises one extra empty-name notification after the individual ones.
			bool isNew = !this.IsEdit;
			if (isNew)
				BeginEditInternal();
			try
			{
				// The first node must be a start element with attributes. Once it has any, both Id
				// and Index must be present: a missing Id or Index makes the Guid constructor or
				// Int32.Parse throw. Returning false still runs the finally block.
				if (reader.Read()
					&& reader.IsStartElement()
					&& reader.HasAttributes)
				{
					// SetId and SetIndex raise no notification and do not count toward hasChanges.
					this.SetId(new Guid(reader.GetAttribute("Id")));
					this.SetIndex(Int32.Parse(reader.GetAttribute("Index"), CultureInfo.InvariantCulture));
				}
				else
				{
					return false;
				}
				// Elements missing from the XML fall back to these defaults rather than keeping
				// current values. An item without a Text element ends up with empty Text.
				Color color = C1Brush.ColorFromArgb(0u);
				string text = "";
				string menuCaption = "";
				// This is the current brush object, so Brush child elements change it in place,
				// before the comparisons below.
				C1Brush brush = this._brush;
				bool customBrush = false;
				// The loop ends at the first node that is not an element.
				while (reader.Read() && reader.NodeType == XmlNodeType.Element)
				{
					switch (reader.Name)
					{
					case ("Color"):
						color = C1Brush.ParseARGBString(XmlScheduleStorage.ReadElementText(reader));
						break;
					case ("Text"):
						text = XmlScheduleStorage.ReadElementText(reader);
						break;
					case ("MenuCaption"):
						menuCaption = XmlScheduleStorage.ReadElementText(reader);
						break;
					case ("Brush"):
						// With no brush at all, a new one is created, and that alone counts as a
						// change.
						if (brush == null)
						{
							brush = C1BrushFactory.Get();
							hasChanges = true;
						}
						using (XmlReader subReader = reader.ReadSubtree())
						{
							// The first Read lands on the Brush element itself; the loop then
							// reads its children.
							subReader.Read();
							while (subReader.Read() && reader.NodeType == XmlNodeType.Element)
							{
								switch (subReader.Name)
								{
								case ("ForeColor"):
									Color foreColor = C1Brush.ParseARGBString(XmlScheduleStorage.ReadElementText(subReader));
									if (brush.ForeColor != foreColor)
									{
										brush.ForeColor = foreColor;
										customBrush = true;
									}
									break;
								case ("BackColor"):
									Color backColor = C1Brush.ParseARGBString(XmlScheduleStorage.ReadElementText(subReader));
									if (brush.BackColor != backColor)
									{
										brush.BackColor = backColor;
										customBrush = true;
									}
									break;
								case ("Style"):
									// Style is parsed with the invariant culture. A non-numeric
									// value throws FormatException.
									int styleValue = Int32.Parse(XmlScheduleStorage.ReadElementText(subReader), CultureInfo.InvariantCulture);
									if ((int)brush.Style != styleValue)
									{
										brush.Style = (C1BrushStyleEnum)styleValue;
										customBrush = true;
									}
									break;
								}
							}
						}
						break;
					}
				}
				// Color is applied before the brush. The Color setter replaces _brush with a new
				// solid brush, and the custom brush assigned below then overrides it, so a Brush
				// element wins over a Color element.
				if (color != this.Color)
				{
					this.Color = color;
					hasChanges = true;
				}
				if (customBrush)
				{
					this._brush = brush;
					hasChanges = true;
					this.OnPropertyChanged("Brush");
				}
				// The Text setter cleans the value with GetValidString, so raw text containing
				// invalid characters still reports a change here.
				if (!text.Equals(this.Text))
				{
					this.Text = text;
					hasChanges = true;
				}
				// MenuCaption falls back to Text. A file written from an object with no caption
				// stores Text under MenuCaption, and reading it back sees no difference.
				if (!menuCaption.Equals(this.MenuCaption))
				{
					this.MenuCaption = menuCaption;
					hasChanges = true;
				}
			}
			finally
			{
				if (isNew)
					EndEdit();
			}
			return hasChanges;
		}

		/// <summary>
		/// Serialize current object to XML.
		/// </summary>
		/// <param name="writer">XML writer.</param>
		public override void ToXml(XmlWriter writer)
		{
			// The element is named after the runtime type, so each subclass writes its own tag.
			// FromXml does not check the name.
			writer.WriteStartElement(GetType().Name);
			writer.WriteAttributeString("Id", this.Id.ToString());
			writer.WriteAttributeString("Index", this.Index.ToString(CultureInfo.InvariantCulture));
			if (!Color.IsEmpty)
			{
				writer.WriteElementString("Color", C1Brush.GetARGBstring(Color));
			}
			// The brush is written only when its style is not Transparent and at least one of its colours
			// is non-empty. BackColor is then always written; ForeColor only when non-empty.
			if (_brush != null && _brush.Style != C1BrushStyleEnum.Transparent)
			{
				if (!(_brush.BackColor.IsEmpty && _brush.ForeColor.IsEmpty))
				{
					writer.WriteStartElement("Brush");
					writer.WriteElementString("Style", ((int)_brush.Style).ToString(CultureInfo.InvariantCulture));
					writer.WriteElementString("BackColor", C1Brush.GetARGBstring(_brush.BackColor));
					if (!_brush.ForeColor.IsEmpty)
					{
						writer.WriteElementString("ForeColor", C1Brush.GetARGBstring(_brush.ForeColor));
					}
					writer.WriteEndElement();
				}
			}
			if (!string.IsNullOrEmpty(Text))
			{
				writer.WriteElementString("Text", Text);
			}
			// Because of the fallback to Text, this element is written whenever Text is non-empty,
			// even without a caption of its own.
			if (!string.IsNullOrEmpty(MenuCaption))
			{
				writer.WriteElementString("MenuCaption", MenuCaption);
			}
			writer.WriteEndElement();
		}

		#endregion

		#region Overrides

		/// <summary>
		/// Overridden. Converts the value of this instance to its equivalent string representation.
		/// </summary>
		/// <returns>The string representation of the value of this instance.</returns>
		/// <remarks>The text of this instance.</remarks>
		public override string ToString()
		{
			// With no caption of its own, this returns Text.
			return MenuCaption;
		}
		#endregion
	}
}
