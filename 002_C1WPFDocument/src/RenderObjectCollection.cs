/*
 * Holds RenderObject children; being an IRenderObjectOwner lets it pass RenderObject.SetOwner's
 * owner check.
 */
using C1.WPF.Document.Serialization;
using System.ComponentModel;

namespace C1.WPF.Document
{
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class RenderObjectCollection : DocumentObjectCollection<RenderObject>, IRenderObjectOwner
	{
	}

}
