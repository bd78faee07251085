/*
 * Keeps the built-in statuses (Free, Working Elsewhere, Tentative, Busy, Out of Office) in a
 * status collection and looks them up by system type. Loading builds these five for the owner
 * storage's culture, reusing any existing status with the same Id, and replaces the whole contents
 * with them. Refreshing rewrites only the text and menu caption of built-in statuses already
 * present. StatusList wraps a collection and exposes it as its typed owner.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace C1.Schedule
{
	/// <summary>
	/// Represents a collection of <see cref="Status"/> objects.
	/// </summary>
	public class StatusCollection : BaseCollection<Status>
	{
		#region fields

		/// <summary>
		/// Initializes a new instance of the <see cref="StatusCollection"/> class.
		/// </summary>
		public StatusCollection()
			: this(null)
		{
		}

		internal StatusCollection(object owner)
			: base(owner)
		{
			// Runs for every constructor, so a new collection already holds the five built-in
			// statuses.
			LoadDefaults();
		}
		#endregion fields

		#region public

		/// <summary>
		/// Loads default status collection.
		/// </summary>
		public void LoadDefaults()
		{
			// The culture comes from the owning storage's calendar info when the owner is a
			// StatusStorage, and from CalendarInfo.Culture otherwise.
			StatusStorage storage = OwnerInternal as StatusStorage;
			System.Globalization.CultureInfo culture = storage == null ? CalendarInfo.Culture : ((C1ScheduleStorage)storage.ScheduleStorage).Info.CultureInfo;
			List<Status> res = new List<Status>();
			res.Add(GetDefault(new Status(StatusTypeEnum.Free, culture)));
			res.Add(GetDefault(new Status(StatusTypeEnum.WorkingElsewhere, culture)));
			res.Add(GetDefault(new Status(StatusTypeEnum.Tentative, culture)));
			res.Add(GetDefault(new Status(StatusTypeEnum.Busy, culture)));
			res.Add(GetDefault(new Status(StatusTypeEnum.OutOfOffice, culture)));
			// The list is built before Clear because GetDefault looks up current items by Id; any
			// custom statuses are dropped here.
			Clear();
			AddRange(res.ToArray());
		}

		/// <summary>
		/// Refreshes captions and texts for default status collection.
		/// </summary>
		public void RefreshDefaults()
		{
			StatusStorage storage = OwnerInternal as StatusStorage;
			var culture = storage == null ? CalendarInfo.Culture : ((C1ScheduleStorage)storage.ScheduleStorage).Info.CultureInfo;
			// A new Status is built only to get its localized text; a type that is absent is
			// skipped.
			Status busy = this[StatusTypeEnum.Busy];
			if (busy != null)
				busy.Text = busy.MenuCaption = new Status(StatusTypeEnum.Busy, culture).Text;
			Status free = this[StatusTypeEnum.Free];
			if (free != null)
				free.Text = free.MenuCaption = new Status(StatusTypeEnum.Free, culture).Text;
			Status outOfOffice = this[StatusTypeEnum.OutOfOffice];
			if (outOfOffice != null)
				outOfOffice.Text = outOfOffice.MenuCaption = new Status(StatusTypeEnum.OutOfOffice, culture).Text;
			Status tentative = this[StatusTypeEnum.Tentative];
			if (tentative != null)
				tentative.Text = tentative.MenuCaption = new Status(StatusTypeEnum.Tentative, culture).Text;
			Status workingElsewhere = this[StatusTypeEnum.WorkingElsewhere];
			if (workingElsewhere != null)
				workingElsewhere.Text = workingElsewhere.MenuCaption = new Status(StatusTypeEnum.WorkingElsewhere, culture).Text;
		}

		/// <summary>
		/// Gets a <see cref="Status"/> by using its system type.
		/// </summary>
		public Status this[StatusTypeEnum type]
		{
			get
			{
				// Linear scan that returns the first status of that type, or null when none
				// matches.
				foreach (Status status in Items)
				{
					if (status.StatusType == type)
						return status;
				}
				return null;
			}
		}

		private Status GetDefault(Status st)
		{
			// An existing status keeps its instance, color and brush; only its index, text and
			// caption take the built-in values.
			if (Contains(st.Id))
			{
				Status status = this[st.Id];
				status.Index = st.Index;
				status.Text = st.Text;
				status.MenuCaption = st.MenuCaption;
				return status;
			}
			return st;
		}
		#endregion public
	}

	/// <summary>
	/// Represents a collection containing all <see cref="Status"/> objects.
	/// </summary>
	public class StatusList : BaseList<Status>
	{
		#region ctor

		internal StatusList(StatusCollection collection)
			: base(collection)
		{
		}

		internal StatusList(StatusList list)
			: base(list)
		{
		}
		#endregion ctor

		#region internal

		internal StatusCollection OwnerCollection
		{
			get { return (StatusCollection)Owner; }
		}
		#endregion internal
	}
}
