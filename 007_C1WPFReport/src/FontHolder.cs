/*
 * Holds a font setting that may be unset and then inherits from a chain of parent holders. The
 * Font getter walks up the parents until one has its own font and falls back to Arial 9 when none
 * does. Each property setter builds a new Font from that effective font with one attribute
 * changed, stores it locally, and raises PropertyChanged with the property's name. Serialize
 * writes nothing while the holder inherits. Deserialize and Import rebuild the local font from
 * stored values, and Deserialize may also attach a matching FontData from the report's font list.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using C1.WPF.Document;
using C1.WPF.Document.Serialization;
using C1.WPF.Document.Util;
using SmartAssembly.Attributes;

namespace C1.WPF.Report
{
	public class FontHolder : INotifyPropertyChanged, IC1Serializable
	{
		#region fields
		private const string c_DefName = "Arial";
		private const float c_DefSize = 9f;
		/// <summary>
		/// Returned by GetDefaultFont when no holder in the parent chain has its own font.
		/// </summary>
		internal static readonly Font s_DefFont = new Font(c_DefName, c_DefSize);

		/// <summary>
		/// Assigned by Deserialize when the owning report's font list has a font with the same
		/// name, bold and italic flags.
		/// </summary>
		private FontData _fontData;
		private FontHolder _parent;
		/// <summary>
		/// Null means this holder inherits its font from its parent chain.
		/// </summary>
		internal Font _font;

		private const string c_propName = "Name";
		private const string c_propSize = "Size";
		private const string c_propBold = "Bold";
		private const string c_propItalic = "Italic";
		private const string c_propUnderline = "Underline";
		private const string c_propStrikethrough = "Strikethrough";
		private const string c_propGdiCharSet = "GdiCharSet";
		internal const string c_propData = "Data";
		#endregion

		#region object model
		internal FontHolder(FontHolder parent)
		{
			_parent = parent;
		}


		internal FontHolder(FontHolder parent, Font font)
		{
			_parent = parent;
			_font = font;
		}
		#endregion

		#region reset / serialization
		[SmartAssembly.Attributes.DoNotObfuscateAttribute]
		[System.Reflection.Obfuscation(Exclude = true)]
		internal bool ShouldSerialize()
		{
			return _font != null;
		}

		[SmartAssembly.Attributes.DoNotObfuscateAttribute]
		[System.Reflection.Obfuscation(Exclude = true)]
		internal void Reset()
		{
			_font = null;
		}

		[SmartAssembly.Attributes.DoNotObfuscateAttribute]
		[System.Reflection.Obfuscation(Exclude = true)]
		private bool ShouldSerializeName()
		{
			return ShouldSerialize();
		}

		[SmartAssembly.Attributes.DoNotObfuscateAttribute]
		[System.Reflection.Obfuscation(Exclude = true)]
		private bool ShouldSerializeSize()
		{
			return ShouldSerialize();
		}

		[SmartAssembly.Attributes.DoNotObfuscateAttribute]
		[System.Reflection.Obfuscation(Exclude = true)]
		private bool ShouldSerializeBold()
		{
			return ShouldSerialize();
		}

		[SmartAssembly.Attributes.DoNotObfuscateAttribute]
		[System.Reflection.Obfuscation(Exclude = true)]
		private bool ShouldSerializeItalic()
		{
			return ShouldSerialize();
		}

		[SmartAssembly.Attributes.DoNotObfuscateAttribute]
		[System.Reflection.Obfuscation(Exclude = true)]
		private bool ShouldSerializeUnderline()
		{
			return ShouldSerialize();
		}

		[SmartAssembly.Attributes.DoNotObfuscateAttribute]
		[System.Reflection.Obfuscation(Exclude = true)]
		private bool ShouldSerializeStrikethrough()
		{
			return ShouldSerialize();
		}		

		[SmartAssembly.Attributes.DoNotObfuscateAttribute]
		[System.Reflection.Obfuscation(Exclude = true)]
		private bool ShouldSerializeGdiCharSet()
		{
			return ShouldSerialize();
		}
		#endregion

		#region implementation
		/// <summary>
		/// The font is always stored locally, so after any setter this holder stops inheriting even
		/// if the value equals the inherited one.
		/// </summary>
		private void SetFont(Font value, string changedPropertyName)
		{
			_font = value;

			OnPropertyChanged(changedPropertyName);
		}

		/// <summary>
		/// Clears or sets flag s on the font's style; for example, Bold|Italic with s=Bold and
		/// on=false gives Italic.
		/// </summary>
		private FontStyle GetStyle(Font font, FontStyle s, bool on)
		{
			if (!on)
				return font.Style & ~s;

			return font.Style | s;
		}

		private void SetStyle(ref FontStyle style, FontStyle mask, bool value)
		{
			if (value)
				style = style | mask;
			else
				style = style & ~mask;
		}

		internal virtual Font GetDefaultFont()
		{
			return s_DefFont;
		}

		/// <summary>
		/// Copies only the source's local font, null included, and returns whether it differed. No
		/// PropertyChanged is raised.
		/// </summary>
		internal bool AssignFrom(FontHolder source)
		{
			if (Utils.AreObjectsEqual(_font, source._font))
				return false;

			_font = source._font;
			return true;
		}
		#endregion

		#region object model
		internal FontHolder Parent
		{
			get
			{
				return _parent;
			}
			set
			{
				_parent = value;
			}
		}

		internal FontData FontData
		{
			get
			{
				return _fontData;
			}
			set
			{
				_fontData = value;
			}
		}

		public event PropertyChangedEventHandler PropertyChanged;

		protected virtual void OnPropertyChanged(string propertyName)
		{
			if (PropertyChanged != null)
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}

		public FontHolder Clone()
		{
			// The clone shares the parent and the same Font instance; event handlers and FontData
			// are not carried over.
			return new FontHolder(_parent, _font);
		}

		public override string ToString()
		{
			// Uses the effective font, so an inheriting holder prints its ancestor's or the
			// default values.
			Font font = Font;

			return string.Format("{0}, {1}pt, {2}", font.Name, font.Size, font.Style);
		}

		internal Font Font
		{
			get
			{
				// Example: a child with no font under a parent holding Times returns Times. A
				// chain where no holder has a font returns GetDefaultFont.
				var h = this;
				while (h != null && h._font == null)
					h = h._parent;

				if (h != null)
					return h._font;

				return GetDefaultFont();
			}
			set
			{
				SetFont(value, "Font");
			}
		}
		
		public string Name
		{
			get
			{
				return Font.Name;
			}
			set
			{
				var font = Font;
				// Size, style and character set come from the effective font, which may be
				// inherited.
				SetFont(new Font(value, font.Size, font.Style, font.GdiCharSet), c_propName);
			}
		}
		
		public float Size
		{
			get
			{
				return Font.Size;
			}
			set
			{
				// prevent exception when setting invalid size (e.g., 0)
				if (value <= 0)
					return;
				
				// Zero or negative values are dropped without raising PropertyChanged.
				var font = Font;
				SetFont(new Font(font.Name, value, font.Style, font.GdiCharSet), c_propSize);
			}
		}
		
		public bool Bold
		{
			get
			{
				return Font.Bold;
			}
			set
			{
				var font = Font;
				// Rebuilt from the effective font with only the Bold flag changed through
				// GetStyle; the other style setters work the same way.
				SetFont(new Font(font, GetStyle(font, FontStyle.Bold, value)), c_propBold);
			}
		}
		
		public bool Italic
		{
			get
			{
				return Font.Italic;
			}
			set
			{
				var font = Font;
				SetFont(new Font(font, GetStyle(font, FontStyle.Italic, value)), c_propItalic);
			}
		}        

		public bool Underline
		{
			get
			{
				return Font.Underline;
			}
			set
			{
				var font = Font;
				SetFont(new Font(font, GetStyle(font, FontStyle.Underline, value)), c_propUnderline);
			}
		}

		public bool Strikethrough
		{
			get
			{
				return Font.Strikeout;
			}
			set
			{
				var font = Font;
				SetFont(new Font(font, GetStyle(font, FontStyle.Strikeout, value)), c_propStrikethrough);
			}
		}

		public byte GdiCharSet
		{
			get
			{
				return Font.GdiCharSet;
			}
			set
			{
				var font = Font;
				SetFont(new Font(font.Name, font.Size, font.Style, value), c_propGdiCharSet);
			}
		}
		#endregion

		#region IC1Serializable
		internal void Import(XmlNodeWrapperBase node)
		{
			// Reads the older node format. A missing size becomes 8 here, whereas Deserialize
			// defaults to 9.
			FontStyle style = 0;

			var name = Legacy.Utils.ReadString(node, c_propName, null);
			var size = Legacy.Utils.ReadFloat(node, c_propSize, 8f);
			var data = Legacy.Utils.ReadString(node, c_propData, null);
			var dataB = string.IsNullOrEmpty(data) ? null : Convert.FromBase64String(data);

			if (Legacy.Utils.ReadBool(node, c_propBold, false))
				style = style | FontStyle.Bold;

			if (Legacy.Utils.ReadBool(node, c_propItalic, false))
				style = style | FontStyle.Italic;

			if (Legacy.Utils.ReadBool(node, c_propUnderline, false))
				style = style | FontStyle.Underline;

			if (Legacy.Utils.ReadBool(node, c_propStrikethrough, false))
				style = style | FontStyle.Strikeout;

			var charSet = Legacy.Utils.ReadByte(node, c_propGdiCharSet, 0);

			// Assigned directly, so no PropertyChanged is raised. Embedded data is applied only
			// when this instance is a FontData.
			_font = new Font(name, size, style, charSet);
			if (dataB != null && dataB.Length > 0)
			{
				var fh = this as FontData;
				if (fh != null)
				{
					fh.Data = dataB;
					fh.Embed = FontEmbedType.Auto;
				}
			}
		}

		void IC1Serializable.Serialize(C1WriterBase writer)
		{
			// Name, Bold and Italic are written here; WriteParameters adds the rest and may be
			// overridden.
			if (_font != null)
			{
				writer.WriteString(c_propName, _font.Name);
				writer.WriteBool(c_propBold, (_font.Style & FontStyle.Bold) != 0, false);
				writer.WriteBool(c_propItalic, (_font.Style & FontStyle.Italic) != 0, false);

				// Derived classes may have more properties...
				WriteParameters(writer);
			}
		}

		internal virtual void WriteParameters(C1WriterBase writer)
		{
			writer.WriteFloat(c_propSize, _font.Size);
			writer.WriteBool(c_propUnderline, (_font.Style & FontStyle.Underline) != 0, false);
			writer.WriteBool(c_propStrikethrough, (_font.Style & FontStyle.Strikeout) != 0, false);
			writer.WriteByte(c_propGdiCharSet, _font.GdiCharSet, 1);
		}

		void IC1Serializable.Deserialize(C1ReaderBase reader)
		{
			byte[] data = null;
			string name = c_DefName;
			float size = c_DefSize;
			FontStyle style = 0;
			// Each property missing from the input keeps these starting values, and property names
			// not listed below are skipped.
			byte charSet = 1;
			
			while (reader.ReadProp())
			{
				switch (reader.PropName)
				{
					case c_propData:
						data = reader.ReadBytes();
						break;

					case c_propName:
						name = reader.ReadString();
						break;

					case c_propSize:
						size = reader.ReadFloat();
						break;

					case c_propBold:
						if (!reader.ReadBool())
							break;

						style = style | FontStyle.Bold;
						break;

					case c_propItalic:
						if (!reader.ReadBool())
							break;

						style = style | FontStyle.Italic;
						break;

					case c_propUnderline:
						if (!reader.ReadBool())
							break;

						style = style | FontStyle.Underline;
						break;

					case c_propStrikethrough:
						if (!reader.ReadBool())
							break;

						style = style | FontStyle.Strikeout;
						break;

					case c_propGdiCharSet:
						charSet = reader.ReadByte();
						break;
				}
			}

			// Without embedded data, a named font is looked up in the report's font list, and only
			// when the serializer's root object is a FlexReport whose list is not empty.
			if (data == null && !string.IsNullOrEmpty(name))
			{
				var report = reader.Serializer.RootObject as FlexReport;
				if (report != null)
				{
					FontData fd;
					if (report.Fonts.Count > 0 && (fd = report.Fonts.FindFont(name, (style & FontStyle.Bold) != 0, (style & FontStyle.Italic) != 0)) != null)
						FontData = fd;
				}
			}

			// Built after every property was read, so the order of properties in the input does
			// not matter.
			_font = new Font(name, size, style, charSet);
			if (data != null && data.Length > 0)
			{
				var fh = this as FontData;
				if (fh != null)
				{
					fh.Data = data;
					fh.Embed = FontEmbedType.Auto;
				}
			}
		}

		/// <summary>
		/// Left empty because Deserialize reads every property itself.
		/// </summary>
		void IC1Serializable.ReadProp(C1ReaderBase reader)
		{ }
		#endregion

	}
}
