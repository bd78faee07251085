namespace C1.Schedule
{
	/// <summary>
	/// Represents a collection of <see cref="Resource"/> objects.
	/// </summary>
	public class ResourceCollection : BaseCollection<Resource>
	{
		#region ctor

		/// <summary>
		/// Initializes a new instance of the <see cref="ResourceCollection"/> class.
		/// </summary>
		public ResourceCollection()
			: this(null)
		{
		}

		/// <summary>
		/// The owner passed here is reachable through ResourceList.Owner. The public constructor
		/// passes null.
		/// </summary>
		internal ResourceCollection(object owner)
			: base(owner)
		{
		}
		#endregion ctor
	}

	/// <summary>
	/// Represents a list containing all <see cref="Resource"/> objects.
	/// </summary>
	public class ResourceList : BaseList<Resource>
	{
		#region ctor

		/// <summary>
		/// Initializes a new instance of the <see cref="ResourceList"/> class.
		/// </summary>
		/// <param name="owner">The owner containing all resources.</param>
		public ResourceList(ResourceCollection owner)
			: base(owner)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ResourceList"/> class.
		/// </summary>
		/// <param name="list">The list of resources to copy.</param>
		public ResourceList(ResourceList list)
			: base(list)
		{
		}
		#endregion ctor

		#region internal

		/// <summary>
		/// Gets the owner containing all resources.
		/// </summary>
		public new ResourceCollection Owner
		{
			// The cast assumes the list was built from a ResourceCollection, which its constructor
			// enforces.
			get { return (ResourceCollection)base.Owner; }
		}
		#endregion internal
	}
}
