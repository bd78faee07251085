/*
 * Holds the schedule's resources. The constructor puts a ResourceCollection into the base
 * storage's Objects, and Resources returns Objects cast back to that collection type.
 */
using System.ComponentModel;
using C1.Schedule.Localization;

namespace C1.Schedule
{
	/// <summary>
	/// Stores Resources.
	/// </summary>
	public class ResourceStorage : BaseStorage<Resource, BaseObjectMappingCollection<Resource>>
	{
		internal ResourceStorage(C1ScheduleStorage scheduleStorage)
			:base(scheduleStorage)
		{
			// Setting Objects hooks this collection's add, change and remove events into the
			// storage.
			Objects = new ResourceCollection(this);
		}

		#region Properties
		/// <summary>
		/// Gets a collection of resources.
		/// </summary>
		[ParenthesizePropertyName(true)]
		[C1Description("Storage.Resources", "The collection of resources.")]
		[Browsable(false)]
		public ResourceCollection Resources
		{
			get { return (ResourceCollection) Objects; }
		}
		#endregion
	}
}
