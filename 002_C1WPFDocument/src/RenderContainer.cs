using C1.WPF.Document.Serialization;
using System;
using System.ComponentModel;
using System.Linq;

namespace C1.WPF.Document
{
	[EditorBrowsable(EditorBrowsableState.Never)]
	public abstract class RenderContainer : RenderObject, IRenderObjectOwner
	{

		#region Private / protected

		private RenderObjectCollection _childObjects;

		#endregion Private / protected

		#region Public

		/// <summary>
		/// Assigns values from <paramref name="source"/> to this DocumentObject.
		/// </summary>
		/// <param name="source">Object whose values must be assigned to this DocumentObject.</param>
		public override void AssignFrom(object source)
		{
			base.AssignFrom(source);
			RenderContainer c = source as RenderContainer;
			if (c != null)
			{
				if (c._childObjects != null)
				{
					// Copying into the lazily created collection keeps this container as its owner
					// instead of adopting the source's collection.
					this.ChildObjects.AssignFrom(c.ChildObjects);
				}
				else if (_childObjects != null)
				{
					// When the source has no children, the local collection is detached from this
					// owner before being dropped, so it no longer points back here.
					_childObjects.Owner = null;
					_childObjects = null;
				}
			}
		}

		/// <summary>
		/// Returns true if the <see cref="RenderContainer"/> contains any child objects, false otherwise.
		/// </summary>
		public override bool HasChildObjects
		{
			// Checks the field directly so that asking does not create an empty collection.
			get { return _childObjects != null && _childObjects.Count > 0; }
		}

		/// <summary>
		/// Gets the collection of child objects.
		/// </summary>
		public override RenderObjectCollection ChildObjects
		{
			get
			{
				// Created on first access with this container as owner; children added to it find
				// their document through that owner.
				if (_childObjects == null)
				{
					_childObjects = new RenderObjectCollection()
					{
						Owner = this
					};
				}
				return _childObjects;
			}
		}
		#endregion
	}
}
