/*
 * Holds a paragraph's content objects and accepts only a RenderParagraph, or null, as owner.
 */
using C1.WPF.Document.Serialization;
using System;
using System.ComponentModel;

namespace C1.WPF.Document
{
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class RenderParagraphObjectCollection : DocumentObjectCollection<RenderParagraphObject>
	{
		protected override void SetOwner(object value)
		{
			// Null passes so the owner can be cleared; any other non-paragraph owner throws.
			if (value != null && !(value is RenderParagraph))
			{
				throw new ArgumentException();
			}
			base.SetOwner(value);
		}

		/// <summary>
		/// Gets the owner of this collection.
		/// </summary>
		public new RenderParagraph Owner
		{
			get { return (RenderParagraph)base.Owner; }
			internal set { base.Owner = value; }
		}
	}
}
