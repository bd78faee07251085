/*
 * Holds an optional font for a report element and resolves it through a parent chain: Font returns
 * the nearest font set on this holder or an ancestor, else the default Arial 9pt. Each attribute
 * setter builds a new Font from the resolved one with one attribute changed, stores it locally and
 * raises PropertyChanged. Serialization writes only a locally set font. Deserialization and legacy
 * loading rebuild it through CreateFont, which writes embedded font bytes to a per-thread temp
 * folder and caches the file paths in a static map shared by all holders. ClearFontFiles empties
 * that map.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.ComponentModel;
using C1.Util;
namespace C1.Report
{
  [TypeConverter(typeof(ExpandableObjectConverter))]
  public class FontHolder : INotifyPropertyChanged, C1.Document.Serialization.IC1Serializable
  {
    private const string _defaultName = "Arial";
    private const float _defaultSize = 9f;

    /// <summary>
    /// Shared fallback returned by GetFontDef when no holder in the chain has a font.
    /// </summary>
    internal static readonly Font _default = new Font(_defaultName, _defaultSize);

    /// <summary>
    /// Entry from the report's font collection that matched this font during deserialization.
    /// </summary>
    private FontData _fd;    
    private FontHolder _parent;
    /// <summary>
    /// Null means this holder inherits its font from the parent chain.
    /// </summary>
    internal Font _font;
    /// <summary>
    /// Keyed by font name plus style and data-length suffix (see CreateFont); each value lists the
    /// file paths stored for that key.
    /// </summary>
    static Dictionary<string, ListEx> _fontsMap;

    private const string PROP_NAME = "Name";
    private const string PROP_SIZE = "Size";
    private const string PROP_BOLD = "Bold";
    private const string PROP_ITALIC = "Italic";
    private const string PROP_UNDERLINE = "Underline";
    private const string PROP_STRIKETHROUGH = "Strikethrough";
    private const string PROP_GDICHARSET = "GdiCharSet";
    /// <summary>
    /// Name of the property holding embedded font bytes, base64-encoded in legacy input.
    /// </summary>
    internal const string PROP_DATA = "Data";

    static FontHolder()
    {
      _fontsMap = new Dictionary<string, ListEx>();
    }

    public FontHolder(FontHolder parent)
    {
      _parent = parent;
    }


    [EditorBrowsable(EditorBrowsableState.Never)]
    [CLSCompliant(false)]
    public FontHolder(FontHolder parent, Font font)
    {
      _parent = parent;
      _font = font;
    }

    /// <summary>
    /// Exceptions from Release and Dispose are swallowed per item, so one failure does not stop the
    /// rest. The map is cleared afterwards, so the next CreateFont registers its files again.
    /// </summary>
    internal static void ClearFontFiles()
    {
      if(_fontsMap != null && _fontsMap.Count > 0)
      {
        try
        {
          foreach (var item in _fontsMap.Values)
          {
            try
            {
              foreach (var p in item.Raw)
              {
                try
                {
                  p.Release();
                }
                catch { }
              }
            }
            catch { }
            item.Dispose();
          }
        }
        catch { }
        _fontsMap.Clear();
      }
    }

    /// <summary>
    /// Builds the cache key from the name and style. Example: "Arial", bold and italic, with 1200
    /// data bytes gives "Arial_Bold_Italic_1200". Underline and strikeout are not part of the key.
    /// </summary>
    static Font CreateFont(string name, float size, FontStyle style, byte gdiCharSet, byte[] fontData = null)
    {
      var styleSufix = string.Empty;
      if ((style & FontStyle.Bold) != 0)
        styleSufix += "_Bold";
      if ((style & FontStyle.Italic) != 0)
        styleSufix += "_Italic";
      if (fontData != null && fontData.Length > 0)
        styleSufix += string.Format("_{0}", fontData.Length);
      string fontName = name + styleSufix;

      if (_fontsMap.ContainsKey(fontName))
      {
        // Cache hit: builds the font from the first stored entry at the requested size and style.
        return new Font(_fontsMap[fontName].Raw[0], size, style) { GdiCharSet = gdiCharSet };
      }
      
      if (fontData != null && fontData.Length > 0)
      {
        var tempPath = Path.Combine(Path.GetTempPath(), "C1FlexReportFonts");
        // Example path: <temp>/C1FlexReportFonts/7 for managed thread 7, so threads write into
        // separate folders.
        tempPath = Path.Combine(tempPath, System.Environment.CurrentManagedThreadId.ToString());
        if (!Directory.Exists(tempPath))
          Directory.CreateDirectory(tempPath);
        string file = Path.Combine(tempPath, fontName);
        try
        {
          // The file name comes from the font name read from input. A name with segments such as
          // ".." could resolve outside the folder; in that case nothing is written and the plain
          // name is used.
          if (IsInsideFolder(tempPath, file))
          {
            if (!_fontsMap.ContainsKey(fontName))
            {
              // An existing file is kept rather than rewritten; the same key means the same name,
              // style and data length.
              if(!File.Exists(file))
                File.WriteAllBytes(file, fontData);
              _fontsMap.Add(fontName, new ListEx());
              _fontsMap[fontName].AddFile(file);
            }
            
            return new Font(_fontsMap[fontName].Raw[0], size, style) { GdiCharSet = gdiCharSet };
          }
        }
        catch
        {
        }
      }
      // Reached when there is no data, when the path check fails or when any file operation
      // throws: the font is built by name only.
      return new Font(name, size, style) { GdiCharSet = gdiCharSet };
    }

    /// <summary>
    /// The separator is appended so that a folder ".../7" does not also accept ".../70/x". The
    /// comparison is ordinal and therefore case-sensitive.
    /// </summary>
    private static bool IsInsideFolder(string folder, string path)
    {
      var root = Path.GetFullPath(folder);
      if (!root.EndsWith(Path.DirectorySeparatorChar.ToString(), StringComparison.Ordinal))
        root += Path.DirectorySeparatorChar;
      return Path.GetFullPath(path).StartsWith(root, StringComparison.Ordinal);
    }

    /// <summary>
    /// Only a locally set font counts as a value to serialize; an inherited one does not.
    /// </summary>
    public bool ShouldSerialize()
    {
      return _font != null;
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void Reset()
    {
      _font = null;
    }

    /// <summary>
    /// Each per-attribute ShouldSerialize method below defers to the same whole-font test.
    /// </summary>
    private bool ShouldSerializeName()
    {
      return ShouldSerialize();
    }

    private bool ShouldSerializeSize()
    {
      return ShouldSerialize();
    }

    private bool ShouldSerializeBold()
    {
      return ShouldSerialize();
    }

    private bool ShouldSerializeItalic()
    {
      return ShouldSerialize();
    }

    private bool ShouldSerializeUnderline()
    {
      return ShouldSerialize();
    }

    private bool ShouldSerializeStrikethrough()
    {
      return ShouldSerialize();
    }

    private bool ShouldSerializeGdiCharSet()
    {
      return ShouldSerialize();
    }

    private void  SetFont(Font font, string propertyName )
    {
      _font = font;
      OnPropertyChanged(propertyName);
    }
    /// <summary>
    /// Sets or clears one style bit on the resolved font's style, truncated to a byte. Example:
    /// Bold|Italic with Bold and flag false gives Italic.
    /// </summary>
    private FontStyle FilterStyle(Font font, C1.Util.FontStyle styleType, bool flag)
    {
      if(!flag)
        return (C1.Util.FontStyle) (byte) ((uint) font.Style & (uint) ~styleType);
      else
        return (C1.Util.FontStyle) (byte) ((uint) font.Style | (uint) styleType);
    }
    /// <summary>
    /// Same bit edit as FilterStyle, but applied in place to a style being accumulated.
    /// </summary>
    private void ApplyStyles(ref C1.Util.FontStyle style, C1.Util.FontStyle styleType, bool flag)
    {
      if(flag)
        style = (C1.Util.FontStyle) (byte) ((uint) style | (uint) styleType);
      else
        style = (C1.Util.FontStyle) (byte) ((uint) style & ~(uint) styleType);
    }

    /// <summary>
    /// Used by Font when neither this holder nor any ancestor has a font; subclasses can supply
    /// another default.
    /// </summary>
    internal virtual Font GetFontDef()
    {
      return FontHolder._default;
    }

    /// <summary>
    /// Compares and copies only the source's own font, not an inherited one. Returns false when
    /// nothing changed. No PropertyChanged is raised.
    /// </summary>
    public bool AssignFrom(FontHolder source)
    {
      if (C1.Document.Utils.AreObjectsEqual(_font, source._font))
        return false;

      _font = source._font;
      return true;
    }

    /// <summary>
    /// Null arguments keep the resolved font's value, and the result is stored locally without
    /// raising PropertyChanged. A relative size is added to the current size. Example: current 10
    /// with -3 gives 7, but -12 gives -2, which falls back to 10. An absolute size is used as
    /// given.
    /// </summary>
    internal void Update(string name, float? size, bool isAbsoluteSize, bool? bold, bool? italic, bool? underline, bool? strikeout, byte? gdiCharSet)
    {
      var srcFont = Font;
      if(string.IsNullOrEmpty(name))
        name = srcFont.Name;

      if(!size.HasValue)
        size = srcFont.Size;
      else if(!isAbsoluteSize)
      {
        size = srcFont.Size + size.Value;
        if(size <= 0)
          size = srcFont.Size;
      }

      var style = srcFont.Style;
      if (bold != null) ApplyStyles(ref style, C1.Util.FontStyle.Bold, bold.Value);
      if (italic != null) ApplyStyles(ref style, C1.Util.FontStyle.Italic, italic.Value);
      if (underline != null) ApplyStyles(ref style, C1.Util.FontStyle.Underline, underline.Value);
      if (strikeout != null) ApplyStyles(ref style, C1.Util.FontStyle.Strikeout, strikeout.Value);

      if (gdiCharSet == null)
        gdiCharSet = srcFont.GdiCharSet;

      _font = new Font(name, size.Value, style) { GdiCharSet = gdiCharSet.Value };
    }

    public FontHolder Parent
    {
      set { _parent = value; }
      get { return _parent; }
    }

    internal FontData FontData
    {
      set { _fd = value; }
      get { return _fd; }
    }

    #region INotifyProperty event and OnPropertyChanged virtual method

    public event PropertyChangedEventHandler PropertyChanged;

    protected virtual void OnPropertyChanged(string propertyName)
    {
      if (PropertyChanged != null)
        PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
    }

    #endregion
    public FontHolder Clone()
    {
        FontHolder cloneHolder = new FontHolder(_parent);
        cloneHolder._font = _font?.CloneFont();
        return cloneHolder;
    }
    public override string ToString()
    {
      var font = Font;
      return string.Format("{0}, {1}pt, {2}", font.Name, font.Size, font.Style);
    }

    /// <summary>
    /// Gets a <see cref="Font"/> that reflects the font attributes of the content element.
    /// </summary>
    [Browsable(false), CLSCompliant(false)]
    public Font Font
    {
      get
      {
        // Walks up the chain to the first holder with its own font. Example: a child without a
        // font under a parent holding Arial 12 returns the parent's Arial 12.
        FontHolder fh = this;
        while (fh != null && fh._font == null)
          fh = fh._parent;

        return (fh != null) ? fh._font : GetFontDef();
      }
      set
      {
        SetFont(value, "Font");
      }
    }

    /// <summary>
    /// Gets or sets the font-family attribute of the content element.
    /// </summary>
    public string Name
    {
      get
      {
        return Font.Name;
      }
      set
      {
        // Starts from the resolved font, so on an inheriting holder this also fixes the inherited
        // size, style and charset locally.
        Font orgFont = Font;
        SetFont(new Font(value, orgFont.Size, orgFont.Style) { GdiCharSet = orgFont.GdiCharSet }, PROP_NAME);
      }
    }

    /// <summary>
    /// Gets or sets the font-size attribute of the content element.
    /// </summary>
    public float Size
    {
      get
      {
        return Font.Size;
      }
      set
      {
        // Zero or negative sizes are ignored silently, with no change event.
        if (value <= 0)
          return;

        Font orgFont = Font;
        SetFont(new Font(orgFont.Name, value, orgFont.Style) { GdiCharSet = orgFont.GdiCharSet }, PROP_SIZE); 
      }
    }

    /// <summary>
    /// Gets or sets whether the text contained in this element is shown formatted as bold.
    /// </summary>
    public bool Bold
    {
      get
      {
        return Font.Bold;
      }
      set
      {
        var font = Font;
        // Keeps the font's other attributes and toggles only the bold bit.
        SetFont(new Font(font, FilterStyle(font, C1.Util.FontStyle.Bold, value)), PROP_BOLD);
      }
    }

    /// <summary>
    /// Gets or sets whether the text contained in this element is shown formatted as italic.
    /// </summary>
    public bool Italic
    {
      get
      {
        return Font.Italic;
      }
      set
      {
        var font = Font;
        SetFont(new Font(font, FilterStyle(font, C1.Util.FontStyle.Italic, value)), PROP_ITALIC);
      }
    }

    /// <summary>
    /// Gets or sets whether the text contained in this element is shown formatted as underline.
    /// </summary>
    public bool Underline
    {
      get
      {
          return Font.Underline;
      }
      set
      {
        var font = Font;
        SetFont(new Font(font, FilterStyle(font, C1.Util.FontStyle.Underline, value)), PROP_UNDERLINE);
      }
    }

    /// <summary>
    /// Gets or sets whether the text contained in this element is shown formatted as strikethrough.
    /// </summary>
    public bool Strikethrough
    {
      get
      {
          return Font.Strikeout;
      }
      set
      {
        var font = Font;
        SetFont(new Font(font, FilterStyle(font, C1.Util.FontStyle.Strikeout, value)), PROP_STRIKETHROUGH);
      }
    }

    /// <summary>
    /// Gets or sets GDI CharSet attribute of the content element.
    /// </summary>
    public byte GdiCharSet
    {
      get
      {
        return Font.GdiCharSet;
      }
      set
      {
        var font = Font;
        // Rebuilds the font from name, size and style so that only the charset changes.
        SetFont(new Font(font.Name, font.Size, font.Style) {GdiCharSet = value}, PROP_GDICHARSET);
      }
    }

    #region static

    [CLSCompliant(false)]
    public static implicit operator Font(FontHolder fontHolder)
    {
      // A null holder converts to a null Font.
      return fontHolder == null ? null : fontHolder.Font;
    }

    [CLSCompliant(false)]
    public static implicit operator FontHolder(Font font)
    {
      // The new holder has no parent and owns the given font.
      return new FontHolder(null, font);
    }

    #endregion

    internal void LoadLegacy(C1.Document.Serialization.XmlNodeWrapperBase a)
    {
      var s = C1.Util.FontStyle.Regular;
      var n = C1.Report.Legacy.Utils.ReadString(a, FontHolder.PROP_NAME, null);
      // Legacy defaults differ from Deserialize: size 8 instead of 9 and charset 0 instead of 1.
      var size = C1.Report.Legacy.Utils.ReadFloat(a, FontHolder.PROP_SIZE, 8f);
      var d = C1.Report.Legacy.Utils.ReadString(a, FontHolder.PROP_DATA, null);
      byte[] fd = string.IsNullOrEmpty(d) 
          ? null 
          : System.Convert.FromBase64String(d);

      if (C1.Report.Legacy.Utils.ReadBool(a, FontHolder.PROP_BOLD, false))
          s |= C1.Util.FontStyle.Bold;
      if (C1.Report.Legacy.Utils.ReadBool(a, FontHolder.PROP_ITALIC, false))
          s |= C1.Util.FontStyle.Italic;
      if (C1.Report.Legacy.Utils.ReadBool(a, FontHolder.PROP_UNDERLINE, false))
          s |= C1.Util.FontStyle.Underline;
      if (C1.Report.Legacy.Utils.ReadBool(a, FontHolder.PROP_STRIKETHROUGH, false))
          s |= C1.Util.FontStyle.Strikeout;

      var g = C1.Report.Legacy.Utils.ReadByte(a, FontHolder.PROP_GDICHARSET, (byte)0);
      this._font = CreateFont(n, size, s, g, fd);
      if (fd != null && fd.Length > 0)
      {
        // Only a FontData instance records the embedded bytes, with embedding set to Auto.
        var _fd = this as FontData;
        if (_fd != null)
        {
          _fd.Data = fd;
          _fd.Embed =  FontEmbedType.Auto;
        }
      }
    }

    void C1.Document.Serialization.IC1Serializable.Serialize(C1.Document.Serialization.C1WriterBase a)
    {
      // Nothing is written for an inherited font. Name, bold and italic are written here; the rest
      // go through SerializeDetails, which subclasses can override.
      if (this._font != null)
      {
        a.WriteString(FontHolder.PROP_NAME, this._font.Name);
        a.WriteBool(FontHolder.PROP_BOLD, (this._font.Style & C1.Util.FontStyle.Bold) != 0, false);
        a.WriteBool(FontHolder.PROP_ITALIC, (this._font.Style & C1.Util.FontStyle.Italic) != 0, false);
        this.SerializeDetails(a);
      }
    }

    internal virtual void SerializeDetails(C1.Document.Serialization.C1WriterBase a)
    {
      a.WriteFloat(FontHolder.PROP_SIZE, this._font.Size);
      a.WriteBool(FontHolder.PROP_UNDERLINE, (this._font.Style & C1.Util.FontStyle.Underline) != 0, false);
      a.WriteBool(FontHolder.PROP_STRIKETHROUGH, (this._font.Style & C1.Util.FontStyle.Strikeout) != 0, false);
      // Charset 1 matches the starting value that Deserialize uses.
      a.WriteByte(FontHolder.PROP_GDICHARSET, this._font.GdiCharSet, (byte)1);
    }

    void C1.Document.Serialization.IC1Serializable.Deserialize(C1.Document.Serialization.C1ReaderBase a)
    {
      byte[] data = null;
      // Starts from Arial 9pt regular with charset 1; each property present in the input overrides
      // its value, and unknown properties are ignored.
      var name = _defaultName;
      var size = _defaultSize;
      var style = C1.Util.FontStyle.Regular;
      var gdiCharSet = (byte)1;
      while (a.ReadProp())
      {
        switch (a.PropName)
        {
          case FontHolder.PROP_DATA: data = a.ReadBytes(); break;
          case FontHolder.PROP_NAME: name = a.ReadString(); break;
          case FontHolder.PROP_SIZE: size = a.ReadFloat(); break;
          case FontHolder.PROP_BOLD: if (a.ReadBool()) style |= C1.Util.FontStyle.Bold; break;
          case FontHolder.PROP_ITALIC: if (a.ReadBool()) style |= C1.Util.FontStyle.Italic; break;
          case FontHolder.PROP_UNDERLINE: if (a.ReadBool()) style |= C1.Util.FontStyle.Underline; break;
          case FontHolder.PROP_STRIKETHROUGH: if (a.ReadBool()) style |= C1.Util.FontStyle.Strikeout; break;
          case FontHolder.PROP_GDICHARSET: gdiCharSet = a.ReadByte();break;
        }
      }

      // Without embedded bytes, the report's font collection is searched by name, bold and italic.
      // A match supplies the font data and is remembered in _fd.
      if (data == null && !string.IsNullOrEmpty(name))
      {
        var report = a.Serializer.RootObject as C1.Report.FlexReport;
        if (report != null && report.Fonts.Count > 0)
        {
          var fd = report.Fonts.FindFont(name, style.HasFlag(C1.Util.FontStyle.Bold), style.HasFlag(C1.Util.FontStyle.Italic));
          if (fd != null)
          {
            this._font = CreateFont(name, size, style, gdiCharSet, fd.Data);
            _fd = fd;
            return;
          }
        }
      }
      
      // No matching report font: the font is built from any embedded data, or by name only.
      this._font = CreateFont(name, size, style, gdiCharSet, data);
      if (data != null && data.Length > 0)
      {
        var _fd = this as FontData;
        if (_fd != null)
        {
          _fd.Data = data;
          _fd.Embed = FontEmbedType.Auto;
        }
      }
    }

    void C1.Document.Serialization.IC1Serializable.ReadProp(C1.Document.Serialization.C1ReaderBase a)
    {
    }
  }
}
