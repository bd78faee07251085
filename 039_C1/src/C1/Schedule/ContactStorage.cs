using System.ComponentModel;
using C1.Schedule.Localization;

namespace C1.Schedule
{
	/// <summary>
	/// Stores a contact list.
	/// </summary>
	public class ContactStorage : BaseStorage<Contact, BaseObjectMappingCollection<Contact>>
	{
		internal ContactStorage(C1ScheduleStorage scheduleStorage)
			: base(scheduleStorage)
		{
			// Assigning Objects subscribes this storage to the collection's add, change and remove
			// events.
			Objects = new ContactCollection(this);
		}

		#region Properties
		/// <summary>
		/// Gets a collection of contacts.
		/// </summary>
		[ParenthesizePropertyName(true)]
		[C1Description("Storage.Contacts", "The collection of contacts.")]
		[Browsable(false)]
		public ContactCollection Contacts
		{
			// The cast always succeeds because the constructor sets a ContactCollection.
			get { return (ContactCollection)Objects; }
		}
		#endregion
	}
}
