using System.ComponentModel;
using C1.Schedule.Localization;

namespace C1.Schedule
{
	/// <summary>
	/// Stores a label list.
	/// </summary>
	public class LabelStorage : BaseStorage<Label, BaseObjectMappingCollection<Label>>
	{
		internal LabelStorage(C1ScheduleStorage scheduleStorage)
			: base(scheduleStorage)
		{
            // Assigning Objects subscribes this storage to the collection's add, change and remove
            // events.
            Objects = new LabelCollection(this);
		}

		#region Properties
		/// <summary>
		/// Gets a collection of labels.
		/// </summary>
		[ParenthesizePropertyName(true)]
		[C1Description("Storage.Labels", "The collection of labels.")]
		[Browsable(false)]
		public LabelCollection Labels
		{
			// The cast always succeeds because the constructor sets a LabelCollection.
			get { return (LabelCollection)Objects; }
		}
		#endregion
	}
}
