using C1.WPF.Document.Serialization;
using System;
using System.ComponentModel;
using System.Linq;

namespace C1.WPF.Document
{
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class RenderParagraphText : RenderParagraphObject
	{
		#region Private / protected

		string _text;

		#endregion Private / protected

		#region Internal

		protected internal override int TextContentLength
		{
			get
			{
				// A null text counts as zero characters, consistent with an empty run.
				return _text != null ? _text.Length : 0;
			}
		}

		protected internal override string TextContent
		{
			get { return _text; }
		}

		#endregion

		#region Public

		 public override object CreateSame()
		{
			return new RenderParagraphText();
		}

		/// <summary>
		/// Assigns values from <paramref name="source"/> to this DocumentObject.
		/// </summary>
		/// <param name="source">Object whose values must be assigned to this DocumentObject.</param>
		public override void AssignFrom(object source)
		{
			base.AssignFrom(source);
			RenderParagraphText c = source as RenderParagraphText;
			if (c != null)
			{
				// Runs after the base copies the tool tip and hyperlink, so a full copy needs both
				// steps.
				this._text = c._text;
			}
		}
		/// <summary>
		/// Gets or sets the text content.
		/// </summary>
		/// <remarks>
		/// Any text occurances in parenthesis like {...} are interpreted as variables and are replaced with their value. See doc for ToolTip property for details.
		/// </remarks>
		public string Text
		{
			get { return _text; }
			set { _text = value; }
		}

		#endregion
	}
}
