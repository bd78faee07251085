/*
 * Holds the settings for how a CheckBoxField draws its check mark in each of its three states. A
 * state is drawn with a style, a symbol character, an image and a font. Every public setter first
 * skips values that are unchanged. It then clears whichever of the owning field's cached images
 * the change affects, and notifies the field through OnPropertyChanged. Reset restores the
 * defaults and ShouldSerialize reports any departure from them. Serialize and Deserialize hand the
 * work to the static property table declared in the companion partial file.
 */
using System.ComponentModel;
using C1.Document.Serialization;
using C1.Report.Serialization;
using C1.Util;

namespace C1.Report
{
	/// <summary>
	/// Represents an object that defines how the check mark of a CheckBox is drawn.
	/// </summary>
	public partial class CheckMark : IC1Serializable
	{
		/// <summary>
		/// Owning field: every setter notifies it and clears its caches, and the image setters read
		/// its ParentReport to resolve image paths.
		/// </summary>
		private CheckBoxField _field;
		private const CheckMarkStyle DEFVAL_STYLE = CheckMarkStyle.CheckBox;
		private CheckMarkStyle _style = DEFVAL_STYLE;
		private const char DEFVAL_CHECKEDSYMBOL = '\0';
		private char _checkedSymbol = DEFVAL_CHECKEDSYMBOL;
		private const char DEFVAL_UNCHECKEDSYMBOL = '\0';
		private char _uncheckedSymbol = DEFVAL_UNCHECKEDSYMBOL;
		private const char DEFVAL_INDIETERMINATESYMBOL = '\0';
		private char _indeterminateSymbol = DEFVAL_INDIETERMINATESYMBOL;
		/// <summary>
		/// Each image holder stays null until it is assigned or deserialized; null is treated as
		/// the default and is neither serialized nor cached.
		/// </summary>
		private PictureHolder _checkedImage;
		private PictureHolder _uncheckedImage;
		private PictureHolder _indeterminateImage;

		/// <summary>
		/// The default font.
		/// </summary>
		private class SymbolFontHolder : FontHolder
		{
			private const string DEFVAL_FONT_NAME = "WingDings";
			private const float DEFVAL_FONT_SIZE = 9;

			/// <summary>
			/// A single static font is shared by every holder, so GetFontDef returns the same
			/// instance on each call instead of building a new font.
			/// </summary>
			static Font _defaultFont = new Font(DEFVAL_FONT_NAME, DEFVAL_FONT_SIZE);

			internal override Font GetFontDef()
			{
				return _defaultFont;
			}

			public SymbolFontHolder() : base(null) { }
		}
		/// <summary>
		/// Declared nullable, but the constructor always assigns it, and every later use relies on
		/// that through the null-forgiving operator.
		/// </summary>
		SymbolFontHolder? _font;

		internal CheckMark(CheckBoxField field) 
		{
			_field = field;
			_font = new SymbolFontHolder();
		}

		/// <summary>
		/// True as soon as any one setting differs from its default. Unassigned images count as
		/// default, and assigned images defer to their own holder's ShouldSerialize.
		/// </summary>
		internal bool ShouldSerialize()
		{
			return Style != DEFVAL_STYLE
				|| CheckedSymbol != DEFVAL_CHECKEDSYMBOL
				|| UncheckedSymbol != DEFVAL_UNCHECKEDSYMBOL
				|| IndeterminateSymbol != DEFVAL_INDIETERMINATESYMBOL
				|| ShouldSerializeCheckedImage()
				|| ShouldSerializeUncheckedImage()
				|| ShouldSerializeIndeterminateImage()
				|| _font!.ShouldSerialize()
				;
		}
		/// <summary>
		/// Writes the defaults straight into the fields rather than through the setters, so no
		/// change notification is raised and no field cache is cleared here.
		/// </summary>
		internal void Reset()
		{
			_style = DEFVAL_STYLE;
			_checkedSymbol = DEFVAL_CHECKEDSYMBOL;
			_uncheckedSymbol = DEFVAL_UNCHECKEDSYMBOL;
			_indeterminateSymbol = DEFVAL_INDIETERMINATESYMBOL;
			ResetCheckedImage();
			ResetUncheckedImage();
			ResetIndeterminateImage();
			_font!.Reset();
		}
		/// <summary>
		/// A null image means there is nothing to write; otherwise the holder itself decides.
		/// </summary>
		private bool ShouldSerializeCheckedImage()
		{
			return _checkedImage != null && _checkedImage.ShouldSerialize();
		}
		private void ResetCheckedImage()
		{
			_checkedImage = null;
		}
		private bool ShouldSerializeUncheckedImage()
		{
			return _uncheckedImage != null && _uncheckedImage.ShouldSerialize();
		}
		private void ResetUncheckedImage()
		{
			_uncheckedImage = null;
		}
		private bool ShouldSerializeIndeterminateImage()
		{
			return _indeterminateImage != null && _indeterminateImage.ShouldSerialize();
		}
		private void ResetIndeterminateImage()
		{
			_indeterminateImage = null;
		}
		private bool ShouldSerializeFont()
		{
			return _font!.ShouldSerialize();
		}
		private void ResetFont()
		{
			_font!.Reset();
		}

		#region Serialization

		/// <summary>
		/// Every instance returns the same static table, so serialization behaviour is defined
		/// once, in the companion partial file.
		/// </summary>
		internal IC1PropsTable GetPropsTable()
		{
			return s_props;
		}
		void IC1Serializable.Serialize(C1WriterBase writer)
		{
			GetPropsTable().Serialize(writer, this);
		}
		void IC1Serializable.Deserialize(C1ReaderBase reader)
		{
			GetPropsTable().Deserialize(reader, this);
		}
		void IC1Serializable.ReadProp(C1ReaderBase reader)
		{ }

		[DefaultValue(DEFVAL_STYLE)]
		[C1Category("Appearance")]
		[C1Description("CheckMark.Style", "Determines the style of the check mark.")]
		public CheckMarkStyle    Style
		{
			get { return _style; }
			set
			{
				// Returning early on an equal value keeps the caches intact and suppresses a
				// redundant change notification.
				if (_style == value) return;
				_style = value;
				// Style affects the drawing of all three states, so all three cached images are
				// dropped. Each image setter clears only its own cache.
				_field.ClearCheckedImageCache();
				_field.ClearUncheckedImageCache();
				_field.ClearIndeterminateImageCache();
				OnPropertyChanged("Style");
			}
		}
		[DefaultValue(DEFVAL_CHECKEDSYMBOL)]
		[C1Category("Symbols")]
		[C1Description("CheckMark.CheckedSymbol", "The checked symbol (used if Style is CustomSymbol).")]
		public char              CheckedSymbol
		{
			get { return _checkedSymbol; }
			set
			{
				// Symbol changes notify the field but clear no cached image.
				if (_checkedSymbol == value) return;
				_checkedSymbol = value;
				OnPropertyChanged("CheckedSymbol");
			}
		}
		[DefaultValue(DEFVAL_UNCHECKEDSYMBOL)]
		[C1Category("Symbols")]
		[C1Description("CheckMark.UncheckedSymbol", "The unchecked symbol (used if Style is CustomSymbol).")]
		public char              UncheckedSymbol
		{
			get { return _uncheckedSymbol; }
			set
			{
				if (_uncheckedSymbol == value) return;
				_uncheckedSymbol = value;
				OnPropertyChanged("UncheckedSymbol");
			}
		}
		[DefaultValue(DEFVAL_INDIETERMINATESYMBOL)]
		[C1Category("Symbols")]
		[C1Description("CheckMark.IndeterminateSymbol", "The indeterminate symbol (used if Style is CustomSymbol).")]
		public char              IndeterminateSymbol
		{
			get { return _indeterminateSymbol; }
			set
			{
				if (_indeterminateSymbol == value) return;
				_indeterminateSymbol = value;
				OnPropertyChanged("IndeterminateSymbol");
			}
		}

		[C1Category("Image")]
		[C1Description("CheckMark.CheckedImage", "The checked image (used if Style is CustomImage).")]
		public object CheckedImage
		{
			get { return _checkedImage; }
			set
			{
				// An equivalent value, as judged by IsSameAs, leaves the existing holder and its
				// cache untouched.
				if (PictureHolder.IsSameAs(_checkedImage, value)) return;
				// Wraps the assigned object in a new holder, resolved against the parent report's
				// actual base path and report.
				_checkedImage = PictureHolder.FromObject(value,
					FlexReport.GetActualBasePath(_field.ParentReport), _field.ParentReport);
				// Only the checked-state cache is stale after this change.
				_field.ClearCheckedImageCache();
				OnPropertyChanged("CheckedImage");
			}
		}
		[C1Category("Image")]
		[C1Description("CheckMark.UncheckedImage", "The unchecked image (used if Style is CustomImage).")]
		public object UncheckedImage
		{
			get { return _uncheckedImage; }
			set
			{
				if (PictureHolder.IsSameAs(_uncheckedImage, value)) return;
				_uncheckedImage = PictureHolder.FromObject(value,
					FlexReport.GetActualBasePath(_field.ParentReport), _field.ParentReport);
				_field.ClearUncheckedImageCache();
				OnPropertyChanged("UncheckedImage");
			}
		}
		[C1Category("Image")]
		[C1Description("CheckMark.IndeterminateImage", "The indeterminate image (used if Style is CustomImage).")]
		public object IndeterminateImage
		{
			get { return _indeterminateImage; }
			set
			{
				if (PictureHolder.IsSameAs(_indeterminateImage, value)) return;
				_indeterminateImage = PictureHolder.FromObject(value,
					FlexReport.GetActualBasePath(_field.ParentReport), _field.ParentReport);
				_field.ClearIndeterminateImageCache();
				OnPropertyChanged("IndeterminateImage");
			}
		}

		[C1Category("Symbols")]
		[C1Description("CheckMark.Font", "The font used to draw the check mark symbol.")]
		public FontHolder Font
		{
			get { return _font!; }
			set
			{
				// The value is copied into the existing holder, which is never replaced. A false
				// result ends the setter before the check-style cache is reset or a notification
				// is raised.
				if (!_font!.AssignFrom(value)) return;
				_field.ResetCheckStyleCache();
				OnPropertyChanged("Font");
			}
		}

		#endregion

		#region Misc
		/// <summary>
		/// Provides a string representation of the object.
		/// </summary>
		/// <returns>A string containing a brief description of the object.</returns>
		public override string ToString()
		{
			return "(" + GetType().Name + ")";
		}

		/// <summary>
		/// Assigns this object from another CheckMark object.
		/// </summary>
		/// <param name="source">The CheckMark object used as the source.</param>
		public void AssignFrom(CheckMark source)
		{
			// Copies straight into the fields, bypassing the setters, so no change notification or
			// cache clearing happens here. Images go through PictureHolder.Assign by reference,
			// and the font is copied into the existing holder.
			_style = source._style;
			_checkedSymbol = source._checkedSymbol;
			_uncheckedSymbol = source._uncheckedSymbol;
			_indeterminateSymbol = source._indeterminateSymbol;
			PictureHolder.Assign(ref _checkedImage, source._checkedImage);
			PictureHolder.Assign(ref _uncheckedImage, source._uncheckedImage);
			PictureHolder.Assign(ref _indeterminateImage, source._indeterminateImage);
			_font!.AssignFrom(source._font);
		}

		/// <summary>
		/// Resets the cached image of each holder that is present; null images are skipped.
		/// </summary>
		internal void PrepareImages()
		{
			if (_checkedImage != null)
				_checkedImage.ResetCachedImage();
			if (_uncheckedImage != null)
				_uncheckedImage.ResetCachedImage();
			if (_indeterminateImage != null)
				_indeterminateImage.ResetCachedImage();
		}
		/// <summary>
		/// Clears the cache key of each holder that is present; null images are skipped.
		/// </summary>
		internal void UnloadImages()
		{
			if (_checkedImage != null)
				_checkedImage.ClearCacheKey();
			if (_uncheckedImage != null)
				_uncheckedImage.ClearCacheKey();
			if (_indeterminateImage != null)
				_indeterminateImage.ClearCacheKey();
		}

		/// <summary>
		/// Raises the property changed event.
		/// </summary>
		/// <param name="propertyName">The name of changed property.</param>
		protected virtual void OnPropertyChanged(string? propertyName)
		{
			// The property name is not passed on; the owning field receives a bare notification.
			_field.OnPropertyChanged();
		}
		#endregion
	}
}
