using System;

namespace C1.Schedule
{
	/// <summary>
	/// Represents a resource object.
	/// </summary>
	[Serializable]
	public class Resource : BaseObject
	{
		#region ctor

		/// <summary>
		/// Initializes a new instance of the <see cref="Resource"/> class.
		/// </summary>
		/// <param name="key">The index of the new object.</param>
		public Resource(int key) : this()
		{
			// The integer key becomes the index of the object; the Guid overload sets its Id
			// instead.
			SetIndex(key);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Resource"/> class.
		/// </summary>
		/// <param name="key">The unique identifier of the new object.</param>
		public Resource(Guid key)
			: this()
		{
			SetId(key);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Resource"/> class.
		/// </summary>
		public Resource()
		{
		}
		#endregion ctor

		#region Serialization

		/// <summary>
		/// Deserialization constructor; all state is restored by BaseObject.
		/// </summary>
		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
		protected Resource(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
			: base(info, context)
		{
		}
		#endregion
	}
}
