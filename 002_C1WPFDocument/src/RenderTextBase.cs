/*
 * Abstract base shared by the RenderParagraph and RenderValue text objects.
 */
using System.ComponentModel;

namespace C1.WPF.Document
{
	[EditorBrowsable(EditorBrowsableState.Never)]
	public abstract class RenderTextBase : RenderObject
	{
	}
}
