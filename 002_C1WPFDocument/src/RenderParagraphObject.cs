using C1.WPF.Document.Serialization;
using System;
using System.ComponentModel;
using System.Linq;

namespace C1.WPF.Document
{
	[EditorBrowsable(EditorBrowsableState.Never)]
	public abstract class RenderParagraphObject : DocumentObject
	{
		private string _toolTip;
		private C1Hyperlink _hyperlink;
		private SpecialInfo _specialInfo;


		#region Internal

		/// <summary>
		/// Gets the number of text glyphes content that is represented by the object
		/// </summary>
		protected internal abstract int TextContentLength { get; }

		/// <summary>
		/// Gets a string represeting the text part of the overall paragraph content
		/// </summary>
		protected internal abstract string TextContent { get; }

		#endregion

		#region Overrides

		/// <summary>
		/// Assigns values from <paramref name="source"/> to this DocumentObject.
		/// </summary>
		/// <param name="source">Object whose values must be assigned to this DocumentObject.</param>
		public override void AssignFrom(object source)
		{
			// Does not call base.AssignFrom, so anything the base class would copy is skipped.
			// SpecialInfo is not copied either.
			var rpo = source as RenderParagraphObject;
			if (rpo != null)
			{
				_toolTip = rpo.ToolTip;
				if (rpo._hyperlink != null)
				{
					// The hyperlink is cloned so that the two paragraph objects never share a
					// mutable link.
					_hyperlink = rpo._hyperlink.Clone();
				}
				else
				{
					_hyperlink = null;
				}
			}
		}

		#endregion

        #region Public
      
        /// <summary>
        /// Gets or sets a <see cref="C1Hyperlink"/> for this object. When user clicks on this object in a viewer,
        /// the link will be followed, e.g. web browser will be launched for a page specified by <see cref="C1Hyperlink.Address"/>.
        /// </summary>
        /// <seealso cref="C1Hyperlink"/>
        /// <seealso cref="C1Hyperlink.Address"/>
        public C1Hyperlink Hyperlink
        {
            get { return _hyperlink; }
            set { _hyperlink = value; }
        }
        /// <summary>
        /// Gets or sets a tool tip to display when user hovers mouse pointer over this object in a viewer. 
        /// </summary>
        /// <remarks>
        /// The value can be a string, either plain or rich marked up (see <see cref="RenderParagraph"/>).
        /// The values of the following properties can be referenced as `{ProperyName}`: `PageIndex`, 
        /// `PageNumber`, `PageCount`, `Value` (value of this property must be <see cref="object"/> and support ToString()).
        /// The values of child objects' properties can be referenced as `{childname.ProperyName}'.
        /// If property value includes '{' or '}' or spaces then those characters must be escaped with '%' - e.g. "{ToolTip%20Text%20%257B%257D%20%251}".
        /// <seealso cref="RenderObject.Bookmark"/>
        /// </remarks>
        public string ToolTip
        {
            get { return _toolTip; }
            set { _toolTip = value; }
        }
        /// <summary>
        /// Gets or sets a value that identifies what type of element that contains the object.
        /// </summary>
        public SpecialInfo SpecialInfo
        {
            get { return _specialInfo; }
            set { _specialInfo = value; }
        }
        #endregion
	}
}
