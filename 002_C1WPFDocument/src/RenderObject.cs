using C1.WPF.Document.Serialization;
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;

namespace C1.WPF.Document
{
	[EditorBrowsable(EditorBrowsableState.Never)]
	public abstract class RenderObject : DocumentObject
	{
		internal const BordersSplitMode DefaultBordersSplitVertMode = BordersSplitMode.None;
        internal const BordersSplitMode DefaultBordersSplitHorzMode = BordersSplitMode.None;
        internal const int DefaultZOrder = 0;
		private C1PositionBase _position;
		private object _tag;
		private string _toolTip;
		private BordersSplitMode _bordersSplitVertMode;
		private BordersSplitMode _bordersSplitHorzMode;
		private int _zOrder;
		private C1Hyperlink _hyperlink;
		private string _bookmark;
		private SpecialInfo _specialInfo;
		private LayoutBreak _layoutBreak;

		#region Overrides

		///<summary>
		///Sets object's owner.
		///</summary>
		///<param name="value">New owner.</param>
		protected override void SetOwner(object value)
		{
			// Every owner must implement IRenderObjectOwner, because Owner casts the stored value
			// to it. Null also fails this test and throws.
			if (!(value is IRenderObjectOwner))
			{
				throw new ArgumentException();
			}
			base.SetOwner(value);
		}

		///<summary>
		///Assigns values from <paramref name="source" /> to this DocumentObject.
		///</summary>
		///<param name="source">Object whose values must be assigned to this DocumentObject.</param>
		public override void AssignFrom(object source)
		{
			base.AssignFrom(source);
			var s = source as RenderObject;
			if (s != null)
			{
				// Position and hyperlink are cloned, so later edits on either object do not affect
				// the other. Tag is copied by reference.
				_position = s._position == null ? null : s._position.Clone();
				_zOrder = s._zOrder;
				_tag = s._tag;
				_toolTip = s._toolTip;
				_bordersSplitHorzMode = s._bordersSplitHorzMode;
				_bordersSplitVertMode = s._bordersSplitVertMode;
				// Bookmark and SpecialInfo are not copied, so a clone starts without them.
				_layoutBreak = s._layoutBreak;
				_hyperlink = s._hyperlink == null ? null : s._hyperlink.Clone();
			}
		}

		/// <summary>
		/// Finds the child <see cref="RenderObject"/> by its <paramref name="name"/>.
		/// </summary>
		public virtual RenderObject FindChildObject(string name)
		{
			// Depth-first search: direct children by name first, then each child's subtree in
			// order. The first match wins.
			if (HasChildObjects)
			{
				var c = ChildObjects.FindByName(name);
				if (c != null) return c;
				foreach (var o in ChildObjects)
				{
					c = o.FindChildObject(name);
					if (c != null) return c;
				}
				return null;
			}
			return null;
		}

		#endregion

		#region Public
		/// <summary>
		/// Gets the <see cref="C1Document"/> the object belongs to.
		/// </summary>
		public override C1Document Document
		{
			get
			{
				// The document is found through the owner chain; a detached object has no
				// document.
				return Owner == null ? null : Owner.Document;
			}
		}
		/// <summary>
		/// Gets the <see cref="IRenderObjectOwner"/> that owns this object.
		/// </summary>
		/// <remarks>
		/// If the object is owned by <see cref="RenderObjectCollection"/>,
		/// then  owner of <see cref="IRenderObjectOwner"/> returned might be <see cref="RenderObjectCollection.Owner"/>,
		/// that might be <see cref="IRenderObjectOwner"/>.
		/// </remarks>
		public new IRenderObjectOwner Owner
		{
			get
			{
				// The cast is safe only because SetOwner lets no other kind of owner through.
				return (IRenderObjectOwner)base.Owner;
			}
			internal set
			{
				base.Owner = value;
			}
		}
		/// <summary>
		/// Gets a value indicating whether this <see cref="RenderObject"/> has child objects.
		/// </summary>
		public virtual bool HasChildObjects
		{
			get { return false; }
		}
		/// <summary>
		/// Gets the collection of child objects.
		/// </summary>
		public virtual RenderObjectCollection ChildObjects
		{
			// Leaf objects have no collection; callers must check HasChildObjects before using the
			// result.
			get { return null; }
		}
		/// <summary>
		/// Gets or sets the <see cref="C1PositionBase"/> object that specifies location and size of the object.
		/// </summary>
		public C1PositionBase Position
		{
			get { return _position; }
			set { _position = value; }
		}
		/// <summary>
		/// Specifies <see cref="BordersSplitMode"/> to apply to this object's borders when it is split vertically among several pages.
		/// For fixed object in layouts is ignored. 
		/// </summary>
		public BordersSplitMode BordersSplitVertMode
		{
			get { return _bordersSplitVertMode; }
			set { _bordersSplitVertMode = value; }
		}
		/// <summary>
		/// Specifies <see cref="BordersSplitMode"/> to apply to this object's borders when it is split among pages horizontally (multicolumn mode only).
		/// For fixed object in layouts is ignored. 
		/// </summary>
		public BordersSplitMode BordersSplitHorzMode
		{
			get { return _bordersSplitHorzMode; }
			set { _bordersSplitHorzMode = value; }
		}
		/// <summary>
		/// Gets or sets a value that contains arbitrary data to associate with this object.
		/// </summary>
		public object Tag
		{
			get { return _tag; }
			set { _tag = value; }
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
		/// Gets or sets an arbitrary bookmark for this object.
		/// </summary>
		/// <remarks><see cref="Bookmark"/> could be used in <see cref="RenderParagraph"/> as "{bookmarkname.PageNumber}", for example.</remarks>
		public string Bookmark
		{
			get { return _bookmark; }
			set { _bookmark = value; }
		}
		/// <summary>
		/// Gets or sets a value that defines order in which objects are rendered.
		/// </summary>
		/// <remarks>
		/// By default unnamed objects (this <see cref="RenderObject.ZOrder"/>==0) are rendered first. 
		/// Positive <see cref="RenderObject.ZOrder"/> values specify the order after the unnamed objects are rendered.
		/// Negative <see cref="RenderObject.ZOrder"/> values specify the order before the unnamed objects are rendered.
		/// </remarks>
		public int ZOrder
		{
			get { return _zOrder; }
			set { _zOrder = value; }
		}

		/// <summary>
		/// Gets the owning <see cref="RenderObject"/> if it exists, or null.
		/// </summary>
		public RenderObject Parent
		{
			get
			{
				// Walks up through owners that are not render objects, such as collections, until
				// a RenderObject is found. Stops at any owner that is not an IOwnedObject.
				object owner = Owner;
				while (owner != null)
				{
					var r = owner as RenderObject;
					if (r != null)
					{
						return r;
					}
					var o = owner as IOwnedObject;
					if (o == null) break;
					owner = o.Owner;
				}
				return null;
			}
		}
		/// <summary>
		/// Gets or sets a value that identifies what type of element that contains the object.
		/// </summary>
		public SpecialInfo SpecialInfo
		{
			get { return _specialInfo; }
			set { _specialInfo = value; }
		}

		/// <summary>
		/// Gets or sets a value indicating whether this object must avoid to be breaked in two polst or not.
		/// </summary>
		public LayoutBreak LayoutBreak
		{
			get { return _layoutBreak; }
			set { _layoutBreak = value; }
		}

		#endregion
	}
}
