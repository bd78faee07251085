using System.ComponentModel;
using C1.Schedule.Localization;

namespace C1.Schedule
{
	/// <summary>
	/// Stores a status list.
	/// </summary>
	public class StatusStorage : BaseStorage<Status, BaseObjectMappingCollection<Status>>
	{
		internal StatusStorage(C1ScheduleStorage scheduleStorage)
			: base(scheduleStorage)
		{
			// Assigning Objects subscribes this storage to the collection's add, change and remove
			// events.
			Objects = new StatusCollection(this);
		}

		#region Properties
		/// <summary>
		/// Gets a collection of statuses.
		/// </summary>
		[ParenthesizePropertyName(true)]
		[C1Description("Storage.Statuses", "The collection of statuses.")]
		[Browsable(false)]
		public StatusCollection Statuses
		{
			get 
			{ 
				// The cast always succeeds because the constructor sets a StatusCollection.
				return (StatusCollection)Objects; 
			}
		}
		#endregion
	}
}
