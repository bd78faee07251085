/*
 * Holds the schedule's category list. The constructor installs a CategoryCollection as the base
 * storage's Objects, and Categories casts Objects back to that type.
 */
using System.ComponentModel;
using C1.Schedule.Localization;

namespace C1.Schedule
{
	/// <summary>
	/// Stores a category list.
	/// </summary>
	public class CategoryStorage : BaseStorage<Category, BaseObjectMappingCollection<Category>>
	{
		internal CategoryStorage(C1ScheduleStorage scheduleStorage)
			: base(scheduleStorage)
		{
            // Assigning Objects subscribes the storage to this collection's add, change and remove
            // events.
            Objects = new CategoryCollection(this);
		}

		#region Properties
		/// <summary>
		/// Gets a collection of categories.
		/// </summary>
		[ParenthesizePropertyName(true)]
		[C1Description("Storage.Categories", "The collection of categories.")]
		[Browsable(false)]
		public CategoryCollection Categories
		{
            get { return (CategoryCollection)Objects; }
		}
		#endregion
	}
}
