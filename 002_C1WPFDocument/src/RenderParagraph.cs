using C1.WPF.Document.Serialization;
using System;
using System.ComponentModel;
using System.Linq;

namespace C1.WPF.Document
{
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class RenderParagraph : RenderTextBase, IDocumentObjectOwner
	{

		#region Private / protected

		RenderParagraphObjectCollection _content;

		#endregion Private / protected

		#region

		public override object CreateSame()
		{
			return new RenderParagraph();
		}

		/// <summary>
		/// Assigns values from <paramref name="source"/> to this DocumentObject.
		/// </summary>
		/// <param name="source">Object whose values must be assigned to this DocumentObject.</param>
		public override void AssignFrom(object source)
		{
			base.AssignFrom(source);
			RenderParagraph re = source as RenderParagraph;
			if (re != null)
			{
				if (re._content != null)
				{
					Content.AssignFrom(re.Content);
				}
				else
				{
					_content = null;
				}
			}
		}

		/// <summary>
		/// Returns true if the <see cref="RenderParagraph"/> contains any content objects, false otherwise.
		/// </summary>
		public bool HasContent
		{
			get { return _content != null && _content.Count > 0; }
		}

		/// <summary>
		/// Gets the collection of RenderParagraphObject that belongs to the paragraph.
		/// </summary>
		public RenderParagraphObjectCollection Content
		{
			get
			{
				if (_content == null)
				{
					_content = new RenderParagraphObjectCollection()
					{
						Owner = this
					};
				}
				return _content;
			}
		}

		#endregion

		#region IDocumentObjectOwner

		C1Document IDocumentObjectOwner.Document
		{
			get { return this.Document; }
		}

		#endregion
	}
}
