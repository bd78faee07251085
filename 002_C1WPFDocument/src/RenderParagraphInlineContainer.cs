using C1.WPF.Document.Serialization;
using System;
using System.ComponentModel;
using System.Linq;

namespace C1.WPF.Document
{
	/// <summary>
	///  Represents a <see cref="RenderParagraph"/> content inline container. 
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class RenderParagraphInlineContainer : RenderParagraphObject, IRenderObjectOwner
	{
		#region Private / protected

		RenderObject _content;

		#endregion Private / protected

		#region Internal

		protected internal override int TextContentLength
		{
			// Counts as a single character in the paragraph text, so an inline object takes one
			// position in the text offsets.
			get { return 1; }
		}

		protected internal override string TextContent
		{
			// A one-character placeholder standing for the inline object in the text; its length
			// must stay equal to TextContentLength.
			get { return "A"; }
		}


		#endregion

		#region Public

		public override object CreateSame()
		{
			return new RenderParagraphInlineContainer();
		}

		/// <summary>
		/// Assigns values from <paramref name="source"/> to this DocumentObject.
		/// </summary>
		/// <param name="source">Object whose values must be assigned to this DocumentObject.</param>
		public override void AssignFrom(object source)
		{
			// Calls base.AssignFrom first, so the tool tip and hyperlink are copied as well.
			base.AssignFrom(source);
			var pic = source as RenderParagraphInlineContainer;
			if (pic != null)
			{
				if (pic._content != null)
				{
					// Deep-copies the content and sets it through the property, so ownership moves
					// to this container.
					this.Content = (RenderObject)pic._content.Clone();
				}
				else
				{
					Content = null;
				}
			}
		}
		/// <summary>
		/// Gets or sets the content.
		/// </summary>
		public RenderObject Content
		{
			get { return _content; }
			set
			{
				// Assigning the current content again is a no-op; without this check the owner
				// would be cleared and then set back.
				if (_content == value) return;

				if (_content != null)
				{
					// The old content is detached before being replaced, so it no longer reports
					// this container as its owner.
					_content.Owner = null;
				}
				_content = value;
				if (_content != null)
				{
					_content.Owner = this;
				}
			}
		}

		#endregion
	}
}
