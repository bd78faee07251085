using C1.WPF.Document.Serialization;
using System.ComponentModel;

namespace C1.WPF.Document
{
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class RenderSectionCollection : RenderObjectCollection
	{
		/// <summary>
		/// Gets or sets the section by its index.
		/// </summary>
		public new RenderSection this[int index]
		{
			get { return (RenderSection)base[index]; }
			set { base[index] = value; }
		}

		/// <summary>
		/// Returns null when the name is not found only if the base indexer does; a non-section
		/// item under that name throws an InvalidCastException.
		/// </summary>
		public new RenderSection this[string name]
		{
			get { return (RenderSection)base[name]; }
		}
	}
}
