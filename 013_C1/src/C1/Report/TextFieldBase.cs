using System;
using C1.Document;
using C1.Document.Serialization;
using System.Security.Cryptography;
using System.Drawing.Imaging;
using System.Drawing;
using System.Xml.Serialization;
using System.Security;
using System.ComponentModel;
using C1.Report.Serialization;

namespace C1.Report
{
  /// <summary>
  /// Represents base text field.
  /// </summary>
  public abstract class TextFieldBase : FieldBase
  {
    internal const FieldAlignEnum DefaultAlign = FieldAlignEnum.General;

    internal static readonly System.Drawing.Color DefaultForeColor = C1.Interop.C1Colors.Black;
    private const float DefaultTextAngle = 0f;
    private const bool DefaultWordWrap = true;
    private const double DefaultLineSpacing = 100.0;
    private const WritingMode DefaultWritingMode = WritingMode.Default;
    private const TextFitMode DefaultTextFitMode = TextFitMode.Default;

    /// <summary>
    /// A bit in the flags word shared with FieldBase. It must not overlap any flag bit the base
    /// class uses, and serialization reads and writes it through the same bit.
    /// </summary>
    private const int FlagWordWrap = 2;

    internal FieldAlignEnum align = FieldAlignEnum.General;
    internal System.Drawing.Color ForeColorValue;
    float m_TextAngle = DefaultTextAngle;
    private FontHolder m_Font;
    double m_LineSpacing = 100;
    WritingMode m_writingMode = DefaultWritingMode;
    TextFitMode m_TextFitMode = DefaultTextFitMode;

    public TextFieldBase()
    {
      SetFlag(FlagWordWrap, DefaultWordWrap);

      ForeColorValue = DefaultForeColor;
      // The font has no parent until the field is attached to a report. Setting ParentReport links
      // it to the report font.
      m_Font = new FontHolder(null);
      // Subscribing here makes any change made inside the font object reset the cached style, not
      // only assigning a whole new font.
      m_Font.PropertyChanged += OnFontPropertyChanged;
      
    }

    /// <summary>
    /// Gets a string that is output into the field. This method is called by the report engine to get the field's text.
    /// </summary>
    /// <returns>The result is output into the field.</returns>
    /// <remarks>
    /// You should override the GetText method and return the string that is output into the field being rendered.
    /// </remarks>
    public abstract string GetText();

    bool ShouldSerializeFont()
    {
      return m_Font.ShouldSerialize();
    }

    /// <summary>
    /// Resets the field's Font to its default state.
    /// </summary>
    public void ResetFont()
    {
      m_Font.Reset();
    }

    internal virtual void SetForeColor(System.Drawing.Color value)
    {
      ForeColorValue = value;
      ResetStyle();
      OnPropertyChanged();
    }

    internal virtual void OnFontPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      ResetStyle();
      OnPropertyChanged();
    }

    protected internal override void AfterRender()
    {
      base.AfterRender();
    }

    protected internal override void ResetState()
    {
      base.ResetState();
    }

    protected override void BuildStyleKey(FieldBase.StyleKey sk)
    {
      base.BuildStyleKey(sk);
      // The cast throws if the key passed in is not a TextStyleKey, so any key created for a text
      // field must be of this type or a subclass.
      TextStyleKey t = (TextStyleKey)sk;
      t.TextAngle2 = TextAngle;
      t.LineSpacing3 = LineSpacing;
      t.WordWrap3 = WordWrap;
      t.WritingMode3 = WritingMode;
      t.TextFitMode2 = m_TextFitMode;
    }

    /// <summary>
    /// Cache key for a rendering style. Two fields whose keys are equal share one built style, so
    /// every value copied into the style by BuildStyle must also take part in Equals and
    /// GetHashCode.
    /// </summary>
    internal class TextStyleKey : FieldBase.StyleKey
    {
      public Document.AlignHorzEnum TextAlignHorz;
      public Document.AlignVertEnum TextAlignVert;
      public float TextAngle2;
      public double LineSpacing3;
      public bool WordWrap3;
      public Document.WritingMode WritingMode3;
      public Document.TextFitMode TextFitMode2;

      public override void BuildStyle(Document.Style s)
      {
        base.BuildStyle(s);
        s.TextAlignHorz = TextAlignHorz;
        s.TextAlignVert = TextAlignVert;
        s.WritingMode = WritingMode3;
        s.WordWrap = WordWrap3;
        // LineSpacing is stored as a double on the field but narrowed to float in the style.
        s.LineSpacing = (float)LineSpacing3;
        s.TextAngle = TextAngle2;
        s.TextFitMode = TextFitMode2;
      }

      public override bool Equals(object obj)
      {
        TextStyleKey s = obj as TextStyleKey;
        if (s == null)
          return false;
        // Exact float and double equality is used, so a line spacing of 100.0 and 100.0000001 give
        // different keys and separate styles.
        return base.Equals(obj) && TextAlignHorz == s.TextAlignHorz && TextAlignVert == s.TextAlignVert && TextAngle2 == s.TextAngle2 && LineSpacing3 == s.LineSpacing3 && WordWrap3 == s.WordWrap3 && WritingMode3 == s.WritingMode3 && TextFitMode2 == s.TextFitMode2;
      }

      /// <summary>
      /// The float and double values are truncated to int before XOR, so angles 45.2 and 45.7 both
      /// contribute 45. Such keys only collide in the hash, and Equals still tells them apart
      /// because it compares the exact values.
      /// </summary>
      public override int GetHashCode()
      {
        return base.GetHashCode() ^ (int)TextAlignHorz ^ (int)TextAlignVert ^ (int)TextAngle2 ^ (int)LineSpacing3 ^ (WordWrap3 ? 1 : 0) ^ (int)WritingMode3 ^ (int)TextFitMode2;
      }
    }

    #region properties

    /// <summary>
    /// Gets or sets a value that determines how text is aligned within the field.
    /// </summary>
    [DefaultValue(DefaultAlign)]
    [C1Category("Appearance")]
    [C1Description("TextFieldBase.Align", "Determines how text is aligned within the field.")]
    public FieldAlignEnum Align
    {
      get { return align; }
      set
      {
        // Returning early on an unchanged value avoids discarding the cached style and raising a
        // change event needlessly. The other setters follow the same pattern.
        if (align == value)
          return;
        align = value;
        ResetStyle();
        OnPropertyChanged();
      }
    }

    /// <summary>
    /// Gets or sets the color used to display text in the field.
    /// </summary>
    [DefaultValue(typeof(System.Drawing.Color), "Black")]
    [C1Category("Appearance")]
    [C1Description("TextFieldBase.ForeColor", "The text color.")]
    public System.Drawing.Color ForeColor
    {
      get { return ForeColorValue; }
      set
      {
        // The equality check stays here rather than in SetForeColor. Overrides of SetForeColor are
        // therefore called only for real changes made through this property.
        if (ForeColorValue == value)
          return;
        SetForeColor(value);
      }
    }

    /// <summary>
    /// Gets or sets the angle (in degrees) by which to rotate text within the field.
    /// </summary>
    [DefaultValue(DefaultTextAngle)]
    [C1Category("Appearance")]
    [C1Description("TextFieldBase.TextAngle", "The text rotation angle.")]
    public float TextAngle
    {
      get { return m_TextAngle; }
      set
      {
        if (m_TextAngle == value)
          return;
        m_TextAngle = value;
        ResetStyle();
        OnPropertyChanged();
      }
    }

    /// <summary>
    /// Gets or sets a value that indicates whether the text should automatically wrap to the next line when it reaches the right side of the field.
    /// </summary>
    [DefaultValue(DefaultWordWrap)]
    [C1Category("Appearance")]
    [C1Description("TextFieldBase.WordWrap", "Indicates whether automatic word wrapping is on.")]
    public bool WordWrap
    {
      get { return GetFlag(FlagWordWrap); }
      set
      {
        if (WordWrap == value)
          return;
        SetFlag(FlagWordWrap, value);
        ResetStyle();
        OnPropertyChanged();
      }
    }

    /// <summary>
    /// Gets the font that is used to display text in the text element.
    /// </summary>
    [C1Category("Appearance")]
    [C1Description("TextFieldBase.Font", "The text font.")]
    public FontHolder Font
    {
      get { return m_Font; }
      set
      {
        // When AssignFrom reports no change, no style reset and no notification happen.
        if (!m_Font.AssignFrom(value))
          return;
        OnFontPropertyChanged(m_Font, new PropertyChangedEventArgs("Font"));
      }
    }

    /// <summary>
    /// Gets or sets a value that indicates the line spacing in percents, or 0 to use normal line spacing.
    /// </summary>
    [DefaultValue(DefaultLineSpacing)]
    [C1Category("Appearance")]
    [C1Description("TextFieldBase.LineSpacing", "The line spacing, in percent. The default (100) corresponds to normal line spacing.")]
    public double LineSpacing
    {
      get { return m_LineSpacing; }
      set
      {
        if (m_LineSpacing == value)
          return;
        m_LineSpacing = value;
        ResetStyle();
        OnPropertyChanged();
      }
    }

    /// <summary>
    /// Gets or sets a value that indicates how text is oriented in a field.
    /// </summary>
    [DefaultValue(DefaultWritingMode)]
    [C1Category("Layout")]
    [C1Description("TextFieldBase.WritingMode", "The text writing mode.")]
    public WritingMode WritingMode
    {
      get { return m_writingMode; }
      set
      {
        if (m_writingMode == value)  return;
        m_writingMode = value;
        ResetStyle();
        OnPropertyChanged();
      }
    }

    /// <summary>
    /// Gets or sets a value that determines how text displayed in the field is adjusted to fit in the field's bounds.
    /// </summary>
    [DefaultValue(DefaultTextFitMode)]
    [C1Category("Layout")]
    [C1Description("TextFieldBase.TextFitMode", "Specifies how text is adjusted to fit in the field's bounds.")]
    public TextFitMode TextFitMode
    {
      get { return m_TextFitMode; }
      set
      {
        if (m_TextFitMode == value) return;
        m_TextFitMode = value;
        ResetStyle();
        OnPropertyChanged();
      }
    }

    #endregion

    /// <summary>
    /// Gets or sets parent report.
    /// </summary>
    public override FlexReport ParentReport
    {
      get
      {
        return base.ParentReport;
      }
      [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
      set
      {
        base.ParentReport = value;
        // The font parent follows the report. When the field is detached it is cleared to null, so
        // the font no longer refers to the old report.
        m_Font.Parent = (value != null) ? value.Font : null;
      }
    }
    #region serialization

    internal class TextFieldPropsTable<T> : FieldBase.PropsTable<T> where T : TextFieldBase
    {
      const string AlignProp = "Align";
      const string ForeColorProp = "ForeColor";
      const string TextAngleProp = "TextAngle";
      const string WordWrapProp = "WordWrap";
      const string FontProp = "Font";
      const string LineSpacingProp = "LineSpacing";
      const string WritingModeProp = "WritingMode";
      const string TextFitModeProp = "TextFitMode";

      public TextFieldPropsTable()
      {
        // The readers assign the backing fields directly. Loading a definition therefore raises no
        // property change and does not reset the style. The writers receive the default value so
        // that it can be compared with the current one.
        RegisterProp(AlignProp, (w, o) => { w.WriteEnum<FieldAlignEnum>(AlignProp, o.align, DefaultAlign); }, (r, o) => { o.align = r.ReadEnum<FieldAlignEnum>(); });
        RegisterProp(ForeColorProp, (w, o) => { w.WriteColor(ForeColorProp, o.ForeColorValue, DefaultForeColor); }, (r, o) => { o.ForeColorValue = r.ReadColor(); });
        RegisterProp(TextAngleProp, (w, o) => { w.WriteFloat(TextAngleProp, o.m_TextAngle, DefaultTextAngle); }, (r, o) => { o.m_TextAngle = r.ReadFloat(); });
        // Word wrap is kept as a bit in m_flags, so it is read and written by flag position rather
        // than as a field.
        RegisterProp(WordWrapProp, (w, o) => { w.WriteFlag(WordWrapProp, o.m_flags, FlagWordWrap, DefaultWordWrap); }, (r, o) => r.ReadFlag(ref o.m_flags, FlagWordWrap));
        // Unlike the other properties, the font has no single default value. Whether it is written
        // is decided by the font holder itself.
        RegisterProp(FontProp,
          (w, o) => { if (o.ShouldSerializeFont()) w.WriteFont(FontProp, o.m_Font); },
          (r, o) => r.ReadFont(o.m_Font));
        RegisterProp(LineSpacingProp, (w, o) => { w.WriteDouble(LineSpacingProp, o.m_LineSpacing, DefaultLineSpacing); }, (r, o) => o.m_LineSpacing = r.ReadDouble());
        RegisterProp(WritingModeProp, (w, o) => { w.WriteEnum<WritingMode>(WritingModeProp, o.m_writingMode, DefaultWritingMode); }, (r, o) => o.m_writingMode = r.ReadEnum<WritingMode>());
        RegisterProp(TextFitModeProp, (w, o) => { w.WriteEnum<TextFitMode>(TextFitModeProp, o.m_TextFitMode, DefaultTextFitMode); }, (r, o) => o.m_TextFitMode = r.ReadEnum<TextFitMode>());
      }
    }

    #endregion

    /// <summary>
    /// Copies properties from source field.
    /// </summary>
    /// <param name="source">Source item.</param>
    /// <param name="assignName">Indicates whether to assign name.</param>
    public override void AssignFrom(ReportObject source, bool assignName)
    {
      base.AssignFrom(source, assignName);

      // A source that is not a text field only gets the base properties copied.
      TextFieldBase tfb = source as TextFieldBase;
      if (tfb != null)
      {
        // Fields are copied directly without ResetStyle or change notification. The font is copied
        // through its holder so that this field keeps its own FontHolder instance and its event
        // subscription.
        align = tfb.align;
        ForeColorValue = tfb.ForeColorValue;
        m_TextAngle = tfb.m_TextAngle;
        m_LineSpacing = tfb.m_LineSpacing;
        m_writingMode = tfb.m_writingMode;
        m_TextFitMode = tfb.m_TextFitMode;
        m_Font.AssignFrom(tfb.m_Font);
      }
    }
  }

}
