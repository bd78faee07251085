// Stand-in for C1.Schedule.AppointmentStorage of the C1.Schedule assembly (part 039); no file of the
// part holds the class. Written from its callers (C1ScheduleStorage, AppointmentCollection, the
// persisters, 036's storage): the storage that keeps the appointment collection.
using System.ComponentModel;

namespace C1.Schedule
{
	/// <summary>
	/// Stores the appointments of a <see cref="C1ScheduleStorage"/>.
	/// </summary>
	public class AppointmentStorage : BaseStorage<Appointment, MappingCollectionBase<Appointment>>
	{
		internal AppointmentStorage(C1ScheduleStorage scheduleStorage, ReminderCollection reminders,
			StatusCollection statuses, LabelCollection labels, CategoryCollection categories,
			ResourceCollection resources, ContactCollection contacts, ContactCollection owners,
			CalendarInfo info, ActionCollection actions)
			: base(scheduleStorage)
		{
			Objects = new AppointmentCollection(this, reminders, statuses, labels, categories,
				resources, contacts, owners, info, actions);
		}

		/// <summary>
		/// Gets the collection of appointments.
		/// </summary>
		[Browsable(false)]
		public AppointmentCollection Appointments
		{
			get { return (AppointmentCollection)Objects; }
		}
	}
}
