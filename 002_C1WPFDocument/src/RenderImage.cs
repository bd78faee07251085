using C1.WPF.Document.Serialization;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace C1.WPF.Document
{
	/// <summary>
	/// Represents Image object on the page.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class RenderImage : RenderObject, IDictionaryItemLinkOwner
	{
		#region Fields
		DictionaryImageLink _dictionaryImageLink;

		#endregion

		#region Overrides

		///<summary>
        ///Override this method to initialize object. It's going to be called 
        ///at the end of contructor.
        ///</summary>
		protected override void Init()
		{
			base.Init();
			// Init runs at the end of the constructor, so the link exists before any Image or
			// ImageName access.
			_dictionaryImageLink = new DictionaryImageLink(this);
		}


		#endregion

		#region Public

		/// <summary>
		/// Image source that specifies image used in the <see cref="RenderImage"/>.
		/// </summary>
		/// <returns>true if image is defined; false otherwise.</returns>
		public bool HasImage()
		{
			// True only when the link holds image data; an image referenced only by name does not
			// count here.
			return _dictionaryImageLink.HasData;
		}

		///<summary>
        ///Assigns values from <paramref name="source" /> to this DocumentObject.
        ///</summary>
        ///<param name="source">Object whose values must be assigned to this DocumentObject.</param>
		public override void AssignFrom(object source)
        {
            base.AssignFrom(source);
            var s = source as RenderImage;
            if (s != null)
            {
				// The link is assigned in place rather than replaced, so it stays bound to this
				// image as its owner.
				_dictionaryImageLink.AssignFrom(s._dictionaryImageLink);
            }
        }

		/// <summary>
		/// Creates new instance of the <see cref="RenderImage"/> class.
		/// </summary>
		/// <returns>New instance of the <see cref="RenderImage"/> class.</returns>
		public override object CreateSame()
		{
			return new RenderImage();
		}
		/// <summary>
		/// Gets or sets the image to display.
		/// </summary>
		public C1Image Image
		{
			get { return _dictionaryImageLink.Data; }
			set { _dictionaryImageLink.Data = value; }
		}

		/// <summary>
		/// Name of the image item in the document dictionary; reads and writes go through the same
		/// link as Image.
		/// </summary>
		public string ImageName
		{
			get { return _dictionaryImageLink.ItemName; }
			set { _dictionaryImageLink.ItemName = value; }
		}

		#endregion

		#region IDictionaryItemLinkOwner

		Dictionary IDictionaryItemLinkOwner.Dictionary
		{
			get
			{
				// Without a document the dictionary is unavailable, so named images cannot be
				// resolved until the object is attached.
				return Document == null ? null : Document.Dictionary;
			}
		}

		#endregion
    }
}
