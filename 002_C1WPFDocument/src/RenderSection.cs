using System;
using System.ComponentModel;
using System.Linq;

namespace C1.WPF.Document
{
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class RenderSection : RenderContainer
	{

		#region Private / protected

		PageLayouts _layout;

		#endregion Private / protected

		#region Overrides

		///<summary>
        ///Override this method to initialize object. It's going to be called 
        ///at the end of contructor.
        ///</summary>
		protected override void Init()
		{
			// The layouts are created before base.Init, so they are in place before the base
			// initialisation runs.
			_layout = new PageLayouts()
			{
				Owner = this
			};
			base.Init();
		}


		#endregion

		#region Public

		 public override object CreateSame()
		{
			return new RenderSection();
		}

		/// <summary>
		/// Assigns values from <paramref name="source"/> to this DocumentObject.
		/// </summary>
		/// <param name="source">Object whose values must be assigned to this DocumentObject.</param>
		public override void AssignFrom(object source)
		{
			base.AssignFrom(source);
			RenderSection s = source as RenderSection;
			if (s != null)
			{
				if (s._layout != null)
				{
					this.PageLayouts.AssignFrom(s.PageLayouts);
				}
				else if (_layout != null)
				{
					// Same detach-then-drop rule as for child objects: the old layouts stop
					// pointing back at this section.
					_layout.Owner = null;
					_layout = null;
				}
			}
		}

		/// <summary>
		/// Finds the child <see cref="RenderObject"/> by its <paramref name="name"/>.
		/// </summary>
		public override RenderObject FindChildObject(string name)
		{
			RenderObject ro = base.FindChildObject(name);
			if (ro != null) return ro;
			// PageLayouts can be null after copying from a section that had none, so this guard is
			// needed.
			if (_layout == null) return null;
			return _layout.FindRenderObject(name);
		}

		/// <summary>
		/// Gets a page layout object for this section.
		/// </summary>
		public PageLayouts PageLayouts
		{
			get { return _layout; }
		}

		#endregion

	}
}
