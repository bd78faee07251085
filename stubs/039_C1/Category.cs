// Stand-in for C1.Schedule.Category of the C1.Schedule assembly (part 039); no file of the part
// holds the class. Written from its callers (CategoryCollection, CategoryStorage, the persisters)
// after its siblings Label, Resource and Contact.
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace C1.Schedule
{
	/// <summary>
	/// Represents an appointment category.
	/// </summary>
	[Serializable]
	public class Category : BaseObject
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="Category"/> class.
		/// </summary>
		public Category()
		{
		}

		/// <summary>
		/// The key sets Id, after the parameterless constructor has run.
		/// </summary>
		public Category(Guid key)
			: this()
		{
			SetId(key);
		}

		/// <summary>
		/// A default category with a fixed Id and Index.
		/// </summary>
		internal Category(Guid id, int index, string text)
			: base(text)
		{
			SetId(id);
			SetIndex(index);
		}

		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		protected Category(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}
}
