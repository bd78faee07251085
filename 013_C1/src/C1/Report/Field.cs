/*
 * Represents one report element whose Text is either a literal or a script expression, evaluated
 * into a cached value. Before building output it picks one rendering kind from its settings:
 * subreport, shape, picture, barcode, check box text, RTF, plain text or a hidden duplicate. It
 * then creates bricks that are added to a subsection brick's render object and fragment trees, all
 * sharing one style cache that is reset when the kind or a styled property changes. It also
 * measures content for auto-sizing and keeps running sums and duplicate detection in one
 * previous-value slot. Properties are persisted through the nested PropsTable and the legacy
 * Import path. During a render, BeforeRender clears per-render state, EvaluateValue fills the
 * cache, InternalBuildBrick and InternalRefreshBrick produce bricks, and AfterRender releases
 * render-only objects.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Xml;
using System.Xml.Serialization;
using C1.Interop;
using C1.Document;
using C1.Document.Util;
using C1.Report.Rendering;
using C1.Report.Serialization;
using C1.Util;
using C1.Report.Legacy;
using C1.Document.Serialization;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel;
using GrapeCity.Documents.Drawing;
using GrapeCity.Documents.Barcode;

namespace C1.Report
{
#region Enums

/// <summary>
/// Specifies values used to set the CheckBox property of a field.
/// </summary>
public enum CheckBoxEnum
{
  /// <summary>No check box will be rendered.</summary>
  NoCheckBox,
	/// <summary>Renders a checkbox.</summary>
  CheckBox,
	/// <summary>Renders a cross box.</summary>
  CrossBox,
	/// <summary>Renders a radio button.</summary>
  RadioButton
};

#endregion

#region Field class

/// <summary>
/// The field is the basic element of a report which is used to render text, images or other content.
/// </summary>
public class Field : FieldBase, IBrickSink, GrapeCity.Documents.Barcode.INotify
{
  #region Constants

  /// <summary>
  /// Bit masks inside the inherited m_flags word, read and written through GetFlag and SetFlag.
  /// Each mask is a distinct power of two, so the flags combine without overlap. The Calculated
  /// mask value 2 also appears as a literal in Import and in the PropsTable reader, so the three
  /// must stay in step.
  /// </summary>
  const int FlagCalculated = 2;
  const int FlagValueCached = 4;
  const int FlagRtf = 8;
  const int FlagHideDuplicates = 16;
  const int FlagWordWrap = 32;
  /// <summary>
  /// Defaults that match the DefaultValue attributes on the public properties. Only some of them
  /// are referenced in the shown code; the serializers write each property only when it differs
  /// from its default.
  /// </summary>
  const CheckBoxEnum DefaultCheckBox = CheckBoxEnum.NoCheckBox;
  const C1.Document.BarCodeEnum DefaultBarCode = C1.Document.BarCodeEnum.None;
  const FieldAlignEnum DefaultAlign = FieldAlignEnum.General;
  const PictureAlignEnum DefaultPictureAlign = PictureAlignEnum.LeftTop;
	const PictureScaleEnum DefaultPictureScale = PictureScaleEnum.Clip;
	const RunningSumEnum DefaultRunningSum = RunningSumEnum.NoRunningSum;
  const string DefaultForeColorName = "Black";
  const float DefaultTextAngle = 0f;

  /// <summary>
  /// Line spacing is kept in percent. MeasureText divides by this value to get a multiplier, so a
  /// LineSpacing of 150 becomes 1.5 and the default of 100 becomes 1.0.
  /// </summary>
  internal const double defaultLineSpacing = 100;
	const bool DefaultCalculated = false;
	const bool DefaultWordWrap = true;
	const bool DefaultHideDuplicates = false;
  const bool DefaultRtf = false;

  /// <summary>
  /// Glyph characters shown when CheckBox is set. FormatValue picks one per value, and
  /// GlyphStyleKey renders them in the WingDings font instead of the field's own font, so they only
  /// appear as intended with that font.
  /// </summary>
  const string CheckedGlyph = "\uF0FE";
  const string CrossedGlyph = "\uF0FD";
	const string UncheckedGlyph = "\uF0A8";
	const string RadioCheckedGlyph = "\uF0A4";
	const string RadioUncheckedGlyph = "\uF0A1";

  /// <summary>
  /// Color used by the constructor, by Import when ForeColor is absent, and by the ForeColor writer
  /// as the value to omit.
  /// </summary>
  private static readonly System.Drawing.Color DefaultForeColor = C1Colors.Black;
  /// <summary>
  /// One property table shared by every Field instance; GetPropsTable hands it to the serializer.
  /// </summary>
  private static readonly Field.PropsTable _props = new PropsTable();
  #endregion

  #region Fields

  string _format;
  System.Drawing.Color _foreColor;
  FieldAlignEnum _align = FieldAlignEnum.General;
  /// <summary>
  /// Null when the field shows no picture; GetRenderInfo and GetContentSize test this before using
  /// the picture.
  /// </summary>
  PictureHolder _picture;
  PictureAlignEnum _pictureAlign;
  PictureScaleEnum _pictureScale;
  /// <summary>
  /// Owned by the field for its whole life. The holder is never replaced, so the Font setter copies
  /// into it, and the PropertyChanged subscription made in the constructor stays valid.
  /// </summary>
  FontHolder _font;
  float _textAngle;
  const C1.Document.WritingMode DefaultWritingMode = default(C1.Document.WritingMode);
  string _text;
  CheckBoxEnum _chkbox;
  C1.Document.BarCodeEnum _barcode;
  RunningSumEnum _runsum;
  C1.Document.ShapeBase _shape;
  FlexReport _subrpt;
  /// <summary>
  /// Percentage value; 100 means normal spacing.
  /// </summary>
  double _lineSpacing = defaultLineSpacing;
  C1.Document.BarcodeOptions _barcodeOptions;
  C1.Document.WritingMode _writingMode;

  /// <summary>
  /// Render kind of the last built brick. InternalBuildBrick compares a new kind with it and resets
  /// the style cache on a change, because each kind builds a different style key type. BeforeRender
  /// sets it to RenderKind.a, which GetRenderInfo never returns, so the first build of each render
  /// always starts with a fresh style.
  /// </summary>
  RenderKind _rtype;

  /// <summary>
  /// Created by RenderSubreport on each evaluation. While the subreport renders, the IBrickSink
  /// members append child bricks into it, and SubreportBuildBrick attaches it to the section.
  /// </summary>
  SectionBrick _sectionBrick; // used for subreport rendering

  /// <summary>
  /// Set by EvaluateValue when the parsed expression depends on two-pass identifiers.
  /// InternalBuildBrick uses it to schedule a SecondPassTextAction for text bricks; Recalculate and
  /// AfterRender clear it.
  /// </summary>
  C1.Report.ScriptEngine.Expression _exprForTwoPassCalc; // hidden value that contain expression that depends on TwoPass variables

  /// <summary>
  /// Evaluated value of the field. It is valid only while the ValueCached flag is set; the Value
  /// getter evaluates lazily when the flag is clear.
  /// </summary>
  object _cached;
  /// <summary>
  /// Previous value slot that serves both features. With a running sum it holds the accumulated
  /// total, and with HideDuplicates it holds the last value. EvaluateValue reads it for the
  /// comparison before overwriting it.
  /// </summary>
  object _pRunningSum;
  /// <summary>
  /// Alignment last resolved by _BuildTextStyle. The resolved alignment depends on the value as
  /// well as on Align, so a change between values forces a style rebuild.
  /// </summary>
  C1.Document.AlignHorzEnum _alignHorz;
  C1.Document.AlignVertEnum _alignVert;
  /// <summary>
  /// Result of comparing the new value with the previous slot in EvaluateValue. Together with
  /// HideDuplicates it turns a text field into the hidden-duplicate kind.
  /// </summary>
  bool _sameNotNullValueAsPrevious;
  #endregion

  #region Ctor

  /// <summary>
  /// Initializes a new instance of the <see cref="Field"/> class.
  /// </summary>
  public Field()
  {
    // Flags are set explicitly to the values declared in the DefaultValue attributes; word wrap is
    // the only one that starts as true.
    SetFlag(FlagHideDuplicates, false);
    SetFlag(FlagWordWrap, true);
    SetFlag(FlagCalculated, false);
    SetFlag(FlagRtf, false);
	_foreColor = DefaultForeColor;
    // The holder starts without a parent; the ParentReport setter later links it to the report's
    // font. The subscription makes any font edit raise PropertyChanged and drop the cached style.
    _font = new FontHolder((FontHolder)null);
    _font.PropertyChanged += _OnFontPropertyChanged;
  }
  #endregion

  #region Public methods

  /// <summary>
  /// Used by the PropsTable font writer, so that the Font element is written only when the holder
  /// says it needs to be.
  /// </summary>
  private bool ShouldSerializeFont()
  {
	return _font.ShouldSerialize();
  }

  /// <summary>
  /// Resets the Font property to defaults.
  /// </summary>
  public void ResetFont()
  {
		_font.Reset();
  }

  /// <summary>
  /// A shape is written only when one is assigned; a null shape means the field is not a shape
  /// field.
  /// </summary>
  private bool ShouldSerializeShape()
  {
    return _shape != null;
  }

  private void ResetShape()
  {
    Shape = null;
  }

  /// <summary>
  /// Options are written only when a barcode type is chosen, the options object exists, and the
  /// options themselves report that they should be serialized.
  /// </summary>
  private bool ShouldSerializeBarcodeOptions()
  {
    return _barcode != C1.Document.BarCodeEnum.None && _barcodeOptions != null && _barcodeOptions.ShouldSerialize();
  }

  /// <summary>
  /// Does not create the options object; when none exists there is nothing to reset.
  /// </summary>
  private void ResetBarcodeOptions()
  {
    if (_barcodeOptions != null)
    {
      _barcodeOptions.Reset();
    }
  }
  #endregion

  #region Overrides

  /// <inheritdoc/>
  protected override IC1PropsTable GetPropsTable()
  {
    return _props;
  }

  #region Custom properties serialization

  /// <summary>
  /// Writes the custom properties of a derived field.
  /// </summary>
  /// <param name="writer">The writer.</param>
  public void WriteCustomProperties(C1WriterBase writer)
  {
    // A plain Field writes no CustomProperties element. Only derived types do, and only through an
    // XML writer; other writers skip it silently. The element holds the reflected properties
    // followed by whatever the derived Save override writes.
    if (this.GetType() == typeof(Field))
    {
      return;
    }
    C1XmlWriter w = writer as C1XmlWriter;
    if (w == null)
    {
      return;
    }
    w.XmlWriter.WriteStartElement("CustomProperties");
    FlexReport.WriteProperties(this, w.XmlWriter);
    Save(w.XmlWriter);
    w.XmlWriter.WriteEndElement();
  }

  /// <summary>
  /// Reads the custom properties of a derived field.
  /// </summary>
  /// <param name="reader">The reader.</param>
  public void ReadCustomProperties(C1ReaderBase reader)
  {
    // Mirror of WriteCustomProperties. It reads only for derived types from an XML node reader,
    // applies reflected properties first, and then passes the element's child nodes to the derived
    // Load override.
    if (this.GetType() == typeof(Field))
    {
      return;
    }
    C1XmlNodeReader r = reader as C1XmlNodeReader;
    if (r == null)
    {
      return;
    }
    XmlNodeWrapperBase node = r.CurrentXmlElement;
    if (node == null)
    {
      return;
    }
    FlexReport.ReadProperties(this, node);
    XmlNodeWrapper wn = node as XmlNodeWrapper;
    if (wn == null)
    {
      return;
    }
    // Load receives the child nodes of the CustomProperties element itself, not of the field
    // element.
    Load(wn.Node.ChildNodes);
  }
  #endregion

  /// <summary>
  /// Moves the PropertyChanged subscription from the old shape to the new one, so that edits to the
  /// current shape propagate and a detached shape no longer notifies this field. Both the Shape
  /// setter and the PropsTable shape reader go through this method.
  /// </summary>
  private void _SetShape(C1.Document.ShapeBase value)
  {
    if (_shape != null)
    {
      _shape.PropertyChanged -= _OnSubPropertyChanged;
    }
    _shape = value;
    if (_shape != null)
    {
      _shape.PropertyChanged += _OnSubPropertyChanged;
    }
  }

  /// <summary>
  /// Forces recalculation of field's value.
  /// </summary>
  private void Recalculate()
  {
    // Only calculated fields are invalidated here. For literal text the Text setter keeps _cached
    // equal to the text directly. Clearing the two-pass expression stops a stale expression from
    // being scheduled at the next build.
    if (Calculated)
    {
      _cached = null;
      ValueCached = false;
      _exprForTwoPassCalc = null;
    }
  }

  #endregion

  #region Event-like methods

  /// <summary>
  /// Forwards edits made inside the assigned shape as a change of the field itself.
  /// </summary>
  void _OnSubPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
  {
    OnPropertyChanged();
  }

  void _OnFontPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
  {
    OnPropertyChanged();
    // Font changes affect every text style key, so the cached style is dropped in addition to the
    // change notification.
    ResetStyle();
  }
  #endregion

  #region Support methods

  #region Specific styles

  /// <summary>
  /// The barcode style key carries PictureAlign instead of Align, along with the font and fore
  /// color, so barcode placement follows the picture alignment setting.
  /// </summary>
  private void _BuildBarcodeStyle()
  {
    BarCodeField.BarCodeStyleKey skey = new BarCodeField.BarCodeStyleKey();
    BuildStyleKey(skey);
    skey.Align2 = PictureAlign;
    skey.FontValue = Font.Font;
    skey.ForeColor2 = ForeColor;
    m_StyleCache.BuildStyle(skey);
  }

  /// <summary>
  /// Every BuildBrick method follows the same pattern. It creates the brick, its render object and
  /// its fragment, appends both to the subsection's object and fragment trees, gives the render
  /// object the cached style as parent, and copies the split behaviors. A barcode is never split
  /// vertically, whatever the field's own setting.
  /// </summary>
  private BarCodeBrick BarcodeBuildBrick(C1.Report.Rendering.SubSectionBrick subSectionBrick)
  {
    BarCodeBrick brick = new BarCodeBrick(this);
    brick.p_a = new C1.Document.RenderBarCode();
    brick.p_b = new C1.Document.RenderBarCodeFragment(brick.p_a);
    ((C1.Document.RenderObject)subSectionBrick.RenderObject).ChildObjects.Add(brick.p_a);
    ((C1.Document.RenderFragment)subSectionBrick.RenderFragment).ChildFragments.Add(brick.p_b);
    // The style is built once per cache and then shared by later bricks until something resets the
    // cache.
    if (m_StyleCache.Style == null) _BuildBarcodeStyle();
    ((C1.Document.DocumentObject)brick.p_a).Style.Parents = m_StyleCache.Style;
    brick.SplitHorzBehavior = this.SplitHorzBehavior;
    brick.SplitVertBehavior = SplitBehavior.Never;
    return brick;
  }

  /// <summary>
  /// The style is rebuilt only if it was reset since the brick was built. The barcode text, type
  /// and options are always refreshed from the field's current value and settings.
  /// </summary>
  private void RefreshBarcodeBrick(BarCodeBrick brick)
  {
    if (m_StyleCache.Style == null)
    {
      this._BuildBarcodeStyle();
      ((C1.Document.DocumentObject)brick.p_a).Style.Parents = m_StyleCache.Style;
    }
    // The encoded text is the same formatted string that MeasureBarcode receives, so the measured
    // size and the rendered barcode agree.
    brick.p_a.Text = this.FormatValue(Value);
    brick.p_a.BarCodeType = BarCode;
    brick.p_a.Options.AssignFrom(BarcodeOptions);
  }

  private void _BuildHiddenStyle(ValueBrick brick)
  {
    FieldBase.StyleKey skey = new FieldBase.StyleKey();
    BuildStyleKey(skey);
    m_StyleCache.BuildStyle(skey);
  }

  /// <summary>
  /// Brick for a suppressed duplicate. It keeps the field's place and style, but no value is set on
  /// its render object. Unlike the other builders, it calls _BuildHiddenStyle on every build.
  /// </summary>
  private ValueBrick HiddenBuildBrick(C1.Report.Rendering.SubSectionBrick subSectionBrick)
  {
    ValueBrick brick = new ValueBrick(this);
    brick.p_a = new C1.Document.RenderValue();
    brick.p_b = new C1.Document.RenderValueFragment(brick.p_a);
    ((C1.Document.RenderObject)subSectionBrick.RenderObject).ChildObjects.Add(brick.p_a);
    ((C1.Document.RenderFragment)subSectionBrick.RenderFragment).ChildFragments.Add(brick.p_b);
    brick.SplitHorzBehavior = this.SplitHorzBehavior;
    brick.SplitVertBehavior = this.SplitVertBehavior;
    _BuildHiddenStyle(brick);
    return brick;
  }

  private void RefreshHiddenBrick(ValueBrick brick)
  {
    if (m_StyleCache.Style == null)
    {
      this._BuildHiddenStyle(brick);
      ((C1.Document.DocumentObject)brick.p_a).Style.Parents = m_StyleCache.Style;
    }
  }

  /// <summary>
  /// Resolves the document alignment from Align and the value, and resets the cache when that
  /// alignment differs from the last one. When no style exists it builds a GlyphStyleKey for check
  /// boxes (fixed glyph font, no wrap or spacing) or a TextStyleKey for text, and attaches it. When
  /// a cached style exists, only a newly created brick needs the parent link, because a refreshed
  /// brick already has it.
  /// </summary>
  private void _BuildTextStyle(C1.Report.Rendering.TextBrick brick, object value, bool newBrick, bool checkBox)
  {
    C1.Document.AlignHorzEnum alignHorz;
    C1.Document.AlignVertEnum alignVert;
    Utils.FieldAlignEnumToDocAlign(Align, value, out alignHorz, out alignVert);
    if (alignHorz != _alignHorz || alignVert != _alignVert)
    {
      _alignHorz = alignHorz;
      _alignVert = alignVert;
      m_StyleCache.ResetStyle();
    }
    if (m_StyleCache.Style == null)
    {
      // The font is read only when a new style is built; font changes reach this point through
      // ResetStyle.
      C1.Util.Font font = Font.Font;
      GlyphStyleKey skey;
      if (checkBox)
      {
        skey = new GlyphStyleKey();
      }
      else
      {
        // Text keys add the real font name, line spacing and word wrap on top of the glyph key
        // fields, so both paths share the base field assignments below.
        skey = new TextStyleKey();
        ((TextStyleKey)skey).FontName = font.Name;
        ((TextStyleKey)skey).LineSpacing2 = LineSpacing;
        ((TextStyleKey)skey).WordWrap2 = WordWrap;
      }
      BuildStyleKey(skey);
      skey.HorzAlign = alignHorz;
      skey.VertAlign = alignVert;
      skey.Color = ForeColor;
      skey.FontStyleFlags = font.Style;
      skey.FontSize = font.Size;
      skey.GdiCharSet = font.GdiCharSet;
      skey.Angle = TextAngle;
      skey.WritingMode2 = WritingMode;
      m_StyleCache.BuildStyle(skey);
      brick.RenderObject.Style.Parents = m_StyleCache.Style;
      return;
    }
    if (newBrick)
    {
      brick.RenderObject.Style.Parents = m_StyleCache.Style;
    }
  }

  /// <summary>
  /// Besides the usual setup, it decides whether horizontal and vertical splitting treat the text
  /// as an image, based on Align, the applied auto-size state and the writing mode. The value is
  /// set before the style, because _BuildTextStyle resolves alignment from that same value.
  /// </summary>
  private C1.Report.Rendering.TextBrick TextBuildBrick(C1.Report.Rendering.SubSectionBrick subSectionBrick, object value, string text, bool checkBox)
  {
    var brick = new C1.Report.Rendering.TextBrick(this);
    brick.RenderObject = new C1.Document.RenderValue();
    brick.RenderFragment = new C1.Document.RenderValueFragment((C1.Document.RenderValue)brick.RenderObject);
    ((C1.Document.RenderObject)subSectionBrick.RenderObject).ChildObjects.Add(brick.RenderObject);
    ((C1.Document.RenderFragment)subSectionBrick.RenderFragment).ChildFragments.Add(brick.RenderFragment);
    brick.SplitHorzBehavior = this.SplitHorzBehavior;
    brick.SplitVertBehavior = this.SplitVertBehavior;
    brick.SetHSplitAsImage(Align, this.AutoWidthApplied, this.WritingMode);
    brick.SetVSplitAsImage(Align, this.AutoHeightApplied, this.WritingMode);
    ((C1.Document.RenderValue)brick.RenderObject).SetValue(value, text, Format);
    this._BuildTextStyle(brick, value, true, checkBox);
    return brick;
  }

  /// <summary>
  /// Re-reads Value and reformats it, so a refreshed brick shows the current record. It passes
  /// newBrick as false, so the style parent is only reassigned when the style is rebuilt.
  /// </summary>
  private void RefreshTextBrick(C1.Report.Rendering.TextBrick brick)
  {
    var value = this.Value;
    var valueToString = this.FormatValue(value);
    ((C1.Document.RenderValue)brick.RenderObject).SetValue(value, valueToString, Format);
    _BuildTextStyle(brick, value, false, this._chkbox != CheckBoxEnum.NoCheckBox);
  }

  private void _BuildRtfStyle()
  {
    FieldBase.StyleKey skey = new FieldBase.StyleKey();
    BuildStyleKey(skey);
    m_StyleCache.BuildStyle(skey);
  }

  /// <summary>
  /// Picture alignment and scale are part of the key, so two image fields that differ only in those
  /// get different cached styles.
  /// </summary>
  private void _BuildImageStyle()
  {
    ImageField.ImageFieldStyleKey skey = new ImageField.ImageFieldStyleKey();
    skey.PictureAlign2 = PictureAlign;
    skey.PictureScale2 = PictureScale;
    BuildStyleKey(skey);
    m_StyleCache.BuildStyle(skey);
  }

  /// <summary>
  /// GetRenderInfo passes either an image object or a cache-key name, never both, because it clears
  /// the name when an image object exists. The render object takes whichever one was given.
  /// </summary>
  private C1.Report.Rendering.ImageBrick ImageFieldBuildBrick(C1.Report.Rendering.SubSectionBrick subSectionBrick, GrapeCity.Documents.Drawing.IImage image, string imageName, bool disposeImage)
  {
    C1.Report.Rendering.ImageBrick brick = new C1.Report.Rendering.ImageBrick(this);
    brick.RenderObject = new C1.Document.RenderImage();
    brick.RenderFragment = new C1.Document.RenderImageFragment(brick.RenderObject);
    ((C1.Document.RenderObject)subSectionBrick.RenderObject).ChildObjects.Add(brick.RenderObject);
    ((C1.Document.RenderFragment)subSectionBrick.RenderFragment).ChildFragments.Add(brick.RenderFragment);
    if (m_StyleCache.Style == null)
      this._BuildImageStyle();
    brick.RenderObject.Style.Parents = m_StyleCache.Style;
    brick.SplitHorzBehavior = this.SplitHorzBehavior;
    brick.SplitVertBehavior = this.SplitVertBehavior;
    if (image != null)
    {
      brick.RenderObject.Image = image;
    }
    else
    {
      brick.RenderObject.ImageName = imageName;
    }
    if (disposeImage)
    {
      ((IDisposable)image).Dispose();
    }
    return brick;
  }

  private void RefreshImageBrick(C1.Report.Rendering.ImageBrick brick)
  {
    if (m_StyleCache.Style == null)
    {
      this._BuildImageStyle();
      brick.RenderObject.Style.Parents = m_StyleCache.Style;
    }
  }

  private void _BuildSubreportStyle()
  {
    FieldBase.StyleKey skey = new FieldBase.StyleKey();
    BuildStyleKey(skey);
    m_StyleCache.BuildStyle(skey);
  }

  /// <summary>
  /// Reuses the section brick that RenderSubreport filled, instead of creating a new one, so a
  /// subreport field yields one brick per evaluation. The style parent is assigned on every build,
  /// not only when the style is new.
  /// </summary>
  private SectionBrick SubreportBuildBrick(C1.Report.Rendering.SubSectionBrick subSectionBrick)
  {
    ((C1.Document.RenderObject)subSectionBrick.RenderObject).ChildObjects.Add(_sectionBrick.RenderObject);
    ((C1.Document.RenderFragment)subSectionBrick.RenderFragment).ChildFragments.Add(_sectionBrick.RenderFragment);
    _sectionBrick.SplitHorzBehavior = SplitHorzBehavior;
    _sectionBrick.SplitVertBehavior = SplitVertBehavior;
    if (m_StyleCache.Style == null)
    {
      this._BuildSubreportStyle();
    }
    ((C1.Document.DocumentObject)_sectionBrick.RenderObject).Style.Parents = m_StyleCache.Style;
    // Called with the render bounds width after the brick is attached and styled.
    _sectionBrick.m_a(m_RenderBounds.Width);
    return _sectionBrick;
  }

  private void RefreshSubreportBrick(SectionBrick brick)
  {
    if (m_StyleCache.Style == null)
    {
      this._BuildSubreportStyle();
      ((C1.Document.DocumentObject)brick.RenderObject).Style.Parents = m_StyleCache.Style;
    }
  }

  /// <summary>
  /// Shape styles take a single border line: the first side with a non-zero actual width, checked
  /// in the order left, top, right, and bottom as the fallback. For example, with the left width at
  /// 0 and the top width at 1, the top line is used. The field background becomes the fill.
  /// </summary>
  private void _BuildShapeStyle()
  {
    BorderStyleKey skey = new BorderStyleKey();
    if (!FC.EQ(this.Border.Left.ActualWidth, 0d))
    {
      skey.BorderLine = this.Border.Left;
    }
    else if (!FC.EQ(this.Border.Top.ActualWidth, 0d))
    {
      skey.BorderLine = this.Border.Top;
    }
    else if (!FC.EQ(this.Border.Right.ActualWidth, 0d))
    {
      skey.BorderLine = this.Border.Right;
    }
    else
    {
      skey.BorderLine = this.Border.Bottom;
    }
    skey.BackgroundBrush = this.Background;
    m_StyleCache.BuildStyle(skey);
  }

  private ShapeBrick ShapeFieldBuildBrick(C1.Report.Rendering.SubSectionBrick subSectionBrick)
  {
    ShapeBrick brick = new ShapeBrick(this);
    brick.p_a = new C1.Document.RenderShape();
    brick.p_b = new C1.Document.RenderShapeFragment(brick.p_a);
    ((C1.Document.RenderObject)subSectionBrick.RenderObject).ChildObjects.Add(brick.p_a);
    ((C1.Document.RenderFragment)subSectionBrick.RenderFragment).ChildFragments.Add(brick.p_b);
    if (m_StyleCache.Style == null)
    {
      this._BuildShapeStyle();
    }
    ((C1.Document.DocumentObject)brick.p_a).Style.Parents = m_StyleCache.Style;
    brick.SplitHorzBehavior = SplitHorzBehavior;
    brick.SplitVertBehavior = SplitVertBehavior;
    // The shape is cloned, so the brick does not share a mutable object with the field. A refresh
    // then copies the current geometry into that clone with AssignFrom.
    brick.p_a.Shape = this.Shape.Clone();
    return brick;
  }

  private void RefreshShapeBrick(ShapeBrick brick)
  {
    if (m_StyleCache.Style == null)
    {
      this._BuildShapeStyle();
      ((C1.Document.DocumentObject)brick.p_a).Style.Parents = m_StyleCache.Style;
    }
    brick.p_a.Shape.AssignFrom(Shape);
  }
  #endregion

  /// <summary>
  /// Without a check box, a calculated value is formatted with Format and the report culture, while
  /// a literal value is converted through the script context (null gives an empty string), so
  /// Format only affects calculated fields here. With a check box, the value is converted to a
  /// number and any non-zero result selects the checked glyph: for example, 0 gives the unchecked
  /// glyph and 2.5 the checked one. A value that cannot be converted gives null.
  /// </summary>
  private string FormatValue(object value)
  {
    if (_chkbox == CheckBoxEnum.NoCheckBox)
    {
      if (Calculated)
      {
        return C1.Document.Utils.FormatValueC1Report(_format, ParentReport.ActualCulture, value);
      }
      if (!C1.Document.Utils.IsNull(value))
      {
        return ParentReport.ScriptContext.ValueToString(value);
      }
      return string.Empty;
    }
    else
    {
      double valueNum;
      if (ParentReport.ScriptContext.TryToDbl(value, false, out valueNum))
      {
        // Any non-zero number counts as checked, including negative values.
        bool bValue = (valueNum != 0);
        switch (_chkbox)
        {
          case CheckBoxEnum.CheckBox:
            return bValue ? CheckedGlyph : UncheckedGlyph;
          case CheckBoxEnum.CrossBox:
            return bValue ? CrossedGlyph : UncheckedGlyph;
          case CheckBoxEnum.RadioButton:
            return bValue ? RadioCheckedGlyph : RadioUncheckedGlyph;
        }
      }
      return null;
    }
  }
  #endregion

  /// <summary>
  /// Chooses the render kind in a fixed priority: subreport first, then shape, then picture or
  /// value content, after GetRenderContent has had a chance to replace it. A hidden duplicate is
  /// possible only for non-picture content. After that comes barcode, then picture, check box, RTF,
  /// and finally plain text. Because the barcode test comes before the picture test, a barcode type
  /// wins even when an image exists.
  /// </summary>
  private void GetRenderInfo(out RenderKind kind, out object value, out string text, out bool disposeImage, out string imageName)
  {
    value = null;
    text = string.Empty;
    imageName = null;
    disposeImage = false;

    if (this._subrpt != null)  // subreport
    {
      value = this._sectionBrick;
      kind = RenderKind.e;
      return;
    }
    if (this._shape != null)  // shape
    {
      value = this._shape;
      kind = RenderKind.f;
      return;
    }

    GrapeCity.Documents.Drawing.IImage image = null;
    if (this._picture != null)
    {
      // A picture with a cache key is referenced by name; the image object is used only when there
      // is no key.
      if (!string.IsNullOrEmpty(this._picture.CacheKey))
      {
        imageName = this._picture.CacheKey;
      }
      else if (this._picture.Image != null)
      {
        image = this._picture.Image;
      }
    }
    // The field value is evaluated only when the picture supplies nothing, so a picture field
    // never evaluates its Text here.
    if (image == null && string.IsNullOrEmpty(imageName))
    {
      value = Value;
      text = FormatValue(value);
    }

    // Runtime call with designTime set to false. Derived fields may replace the text or supply an
    // image and ask for it to be disposed.
    GetRenderContent(ref text, ref image, ref disposeImage, false);

    if (image == null && string.IsNullOrEmpty(imageName))
    {
      if (HideDuplicates && _sameNotNullValueAsPrevious)
      {
        kind = RenderKind.i;
        return;
      }
    }
    else if (image != null)
    {
      // An image object overrides a cache-key name, so that ImageFieldBuildBrick receives only one
      // of the two.
      imageName = null;
    }

    if (_barcode != C1.Document.BarCodeEnum.None)
    {
      kind = RenderKind.c;
      return;
    }

    if (image != null || !string.IsNullOrEmpty(imageName))
    {
      value = image;
      kind = RenderKind.g;
      return;
    }

    if (_chkbox != CheckBoxEnum.NoCheckBox)
    {
      kind = RenderKind.d;
      return;
    }

    if (RTF)
    {
      kind = RenderKind.b;
      return;
    }

    kind = RenderKind.h;
  }

  #region GetClientXXXX

  /// <summary>
  /// Measures the specified text using the field's text settings.
  /// </summary>
  /// <param name="text">The text to measure.</param>
  /// <param name="value">The value of the field (if any).</param>
  /// <param name="width">The maximum width of the contents (null=infinite).</param>
  /// <param name="height">The maximum height of the contents (null=infinite).</param>
  /// <param name="sWidth">Receives the width of the contents.</param>
  /// <param name="sHeight">Receives the height of the contents.</param>
  void MeasureText(string text, object value, System.Nullable<double> width, System.Nullable<double> height, out double sWidth, out double sHeight)
  {
    // Empty text is not laid out; each dimension is the given constraint or zero.
    if (string.IsNullOrEmpty(text))
    {
      sWidth = width.HasValue ? width.Value : 0d;
      sHeight = height.HasValue ? height.Value : 0d;
      return;
    }

    var tm = this.ParentReport.MeasureContext;
    var layout = tm.TextLayout;
    layout.Clear();
    // Constraints are converted from document units to layout pixels and the results are converted
    // back, so measurement happens in the layout engine's units.
    layout.MaxWidth = width.HasValue ? tm.ToPixelsX(width.Value, C1.Document.UnitTypeEnum.Document) : (System.Nullable<double>)null;
    layout.MaxHeight = height.HasValue ? tm.ToPixelsY(height.Value, C1.Document.UnitTypeEnum.Document) : (System.Nullable<double>)null;
    layout.GdiCompatible = false;

    layout.WordWrap = WordWrap;
    layout.RightToLeft = ActualRightToLeft;
    layout.NewParagraph = true;
    layout.JustifyLastLine = false;
    layout.LinesAlign = C1.Document.AlignVertEnum.Top;
    // For example, a LineSpacing of 150 gives a multiplier of 1.5.
    layout.LineSpacing = LineSpacing / defaultLineSpacing;
    // Measurement always uses left and top alignment; alignment changes position, not size.
    layout.TextAlign = C1.Document.AlignHorzEnum.Left;
    layout.TextAngle = TextAngle;
    layout.TextIndent = 0.0;
    layout.WritingMode = WritingMode;
    layout.AddText(text, base.CreateDefaultTextFormat(Font));
    layout.MeasureAutoSize();
    // A dimension that was constrained is returned exactly as given, and only the free dimension
    // comes from the layout. When both are given, the layout is still built and measured.
    sWidth = width.HasValue ? width.Value : tm.FromPixelsX(layout.Width, C1.Document.UnitTypeEnum.Document);
    sHeight = height.HasValue ? height.Value : tm.FromPixelsY(layout.Height, C1.Document.UnitTypeEnum.Document);
  }

  void MeasureBarcode(string text, System.Nullable<double> width, System.Nullable<double> height, out double sWidth, out double sHeight)
  {
    // The barcode measures the formatted value that RefreshBarcodeBrick encodes, so a calculated
    // field is sized for its value and not for its expression.
    base.MeasureBarcode(text, this.BarCode, base.CreateDefaultTextFormat(Font), this.BarcodeOptions, width, height, out sWidth, out sHeight);
  }

  /// <summary>
  /// Gets the default height of the rich text specified
  /// with the default font and the given width.
  /// </summary>
  protected virtual double GetRtfHeight(string text, double width)
  {
    // Measures with the field's font, color and alignment, the same inputs that BuildRtfBrick
    // passes to ConvertToRtf.
    return RtfField.MeasureContentHeight(text, width, null, true, Font.Font, ForeColor, Align);
  }

  /// <summary>
  /// Builds a rich text field brick using the specified text.
  /// </summary>
  /// <param name="subSectionBrick"><see cref="Rendering.SubSectionBrick"/> object</param>
  /// <param name="text">Text to build brick.</param>
  /// <returns><see cref="Rendering.FieldBrickBase"/> object</returns>
  protected virtual C1.Report.Rendering.FieldBrickBase BuildRtfBrick(C1.Report.Rendering.SubSectionBrick subSectionBrick,
    string text)
  {
    RtfBrick brick1 = new RtfBrick(this);
    
    brick1.p_a = new C1.Document.RenderRtf();
    
    brick1.p_b = new C1.Document.RenderRtfFragment(brick1.p_a);
    
    ((C1.Document.RenderObject)subSectionBrick.RenderObject).ChildObjects.Add(brick1.p_a);
    ((C1.Document.RenderFragment)subSectionBrick.RenderFragment).ChildFragments.Add(brick1.p_b);
    
    if (m_StyleCache.Style == null)
    {
      this._BuildRtfStyle();
    }
    ((C1.Document.DocumentObject)brick1.p_a).Style.Parents = m_StyleCache.Style;
    brick1.SplitHorzBehavior = SplitHorzBehavior;
    brick1.SplitVertBehavior = SplitVertBehavior;
    
    // The text is converted to RTF with the field's font, color and alignment, so plain text in an
    // RTF field takes on those defaults.
    brick1.p_a.Rtf = RtfField.ConvertToRtf(text, Font.Font, ForeColor, Align);
    
    return brick1;
  }

  /// <summary>
  /// Refresh a rich text brick using the information from the field.
  /// </summary>
  /// <param name="brick">The brick.</param>
  /// <returns>Indicates whether the class is able to refresh this brick.</returns>
  protected virtual bool RefreshRtfBrick(C1.Report.Rendering.FieldBrickBase brick)
  {
    // Returns false for bricks it does not recognise, which lets InternalRefreshBrick go on to the
    // hidden-brick check. A derived type that overrides BuildRtfBrick with another brick type must
    // override this method as well.
    if (brick is RtfBrick)
    {
      if (m_StyleCache.Style == null)
      {
        this._BuildRtfStyle();
        ((C1.Document.DocumentObject)brick.RenderObject).Style.Parents = m_StyleCache.Style;
      }
      return true;
    }
    return false;
  }

  /// <summary>
  /// Gets the size of the field contents (without borders and paddings).
  /// </summary>
  /// <param name="width">The new width of the field (null=auto).</param>
  /// <param name="height">The new height of the field (null=auto).</param>
  /// <param name="sWidth">Receives the width of the contents (without borders and paddings).</param>
  /// <param name="sHeight">Receives the height of the contents (without borders and paddings).</param>
  void GetContentSize(System.Nullable<double> width, System.Nullable<double> height, out double sWidth, out double sHeight)
  {
    object value;
    string text;
    bool disposeImage;
    RenderKind kind;
    string imageName;
    GetRenderInfo(out kind, out value, out text, out disposeImage, out imageName);

    C1.Interop.Thickness thickness;
    // Sizes are computed per render kind and never include borders or padding.
    switch (kind)
    {
      case RenderKind.c:  // barcode
        MeasureBarcode(text, width, height, out sWidth, out sHeight);
        return;
      case RenderKind.b: // text - RTF

        // RTF width falls back to the current client width; the height is then measured at that
        // width.
        sWidth = (width.HasValue) ? width.Value : GetClientWidth();
        if (height.HasValue)
        {
          sHeight = height.Value;
          return;
        }
        sHeight = GetRtfHeight(text, sWidth);
        return;

      case RenderKind.e: // subreport

        thickness = GetBorderInsets();
        // A subreport's width falls back to the bound width minus the border insets, and its
        // height comes from the already rendered section brick. For example, a bound width of 100
        // with insets of 2 and 3 gives 95.
        sWidth = (width.HasValue) ? width.Value : this.BoundWidth - thickness.Left - thickness.Right;
        if (height.HasValue)
        {
          sHeight = height.Value;
          return;
        }
        sHeight = this._sectionBrick.Height;
        return;

      case RenderKind.d: // text - check box
      case RenderKind.h: // text
        MeasureText(text, value, width, height, out sWidth, out sHeight);
        return;

      case RenderKind.f: // shape

        thickness = GetBorderInsets();
        // Shapes ignore the requested width and height and always report the bound size minus the
        // insets, so auto-sizing never changes them.
        sWidth = this.BoundWidth - thickness.Left - thickness.Right;
        sHeight = this.BoundHeight - thickness.Top - thickness.Bottom;
        return;

      case RenderKind.g: //picture
        {
        // An image from GetRenderContent arrives as the value. For a cache-key picture the value
        // is null, so the field's own picture image is measured instead.
        GrapeCity.Documents.Drawing.IImage image = value as GrapeCity.Documents.Drawing.IImage;  
        C1.Interop.Size imageSize = C1.Document.Utils.ZeroSize;
        if (image != null)  // custom picture
        {
          // The image size is read only when at least one dimension is free.
          if (!width.HasValue || !height.HasValue)
          {
            imageSize = Utils.GetImageSize(image);
          }
        }
        else if (!width.HasValue || !height.HasValue)  // picture of the field
        {
          if (this._picture.Image != null)
          {
            imageSize = Utils.GetImageSize(this._picture.Image);
          }
        }
        sWidth = width.HasValue ? width.Value : imageSize.Width;
        sHeight = height.HasValue ? height.Value : imageSize.Height;

        // A temporary image supplied by GetRenderContent is released after measuring.
        if (disposeImage)  // this is a temporary image
        {
          ((IDisposable)image).Dispose();
        }
        return;
       }
      case RenderKind.i: // hidden duplicate
        // A hidden duplicate keeps the current client size, so suppressing a value does not shrink
        // the field.
        sWidth = (width.HasValue) ? width.Value : GetClientWidth();
        sHeight = (height.HasValue) ? height.Value : GetClientHeight();
        return;

      default:
        // Reached only if GetRenderInfo returns a kind that this switch does not handle.
        throw new InvalidOperationException();
    }
  }

  #endregion
  #region Rendering methods

  void RenderSubreport()
  {
    // A fresh section brick is created even for an invisible field, so that later builds always
    // find one.
    this._sectionBrick = new SectionBrick(this);
    if (!this.Visible)
    {
      return;
    }
    try
    {
      // While the tracker points at this field, the subreport's output is routed through the
      // IBrickSink members into _sectionBrick. The finally block detaches the tracker even when
      // rendering throws.
      this._subrpt.RenderTracker = this;
      // The cached value is passed only when it is a string; any other value passes null.
      this._subrpt.InternalRenderSubreport(null, this._cached as string, null);
      ((IBrickSink)this).FlushOutlines();

      (this._sectionBrick.RenderFragment as C1.Document.RenderAreaFragment).ClipRectangle = m_RenderBounds;
    }
    finally
    {
      this._subrpt.RenderTracker = null;
    }
  }
  #endregion

  internal override object GetRunningValue()
  {
    return this._pRunningSum;
  }

  internal override void SetRunningValue(object value)
  {
    this._pRunningSum = value;
  }

  internal override void ResetRunningSum()
  {
    // Only a per-group running sum restarts at a group boundary; other modes keep accumulating
    // across groups.
    if (RunningSum == RunningSumEnum.SumOverGroup)
    {
      this._pRunningSum = null;
    }
  }

  #region Overrides

  /// <inheritdoc/>
  protected internal override void BeforeRender()
  {
    // Clears the running value, the duplicate state and the last render kind at the start of each
    // render, so no state carries over from a previous run.
    base.BeforeRender();
    this._pRunningSum = null;
    this._rtype = RenderKind.a;
    this._sameNotNullValueAsPrevious = false;
  }

  /// <summary>
  /// Is called after the document of the report was created.
  /// </summary>
  protected internal override void AfterRender()
  {
    base.AfterRender();
    if (_picture != null)
    {
      // Picture cache keys, the section brick and the two-pass expression are tied to one render
      // and are released afterwards.
      _picture.ClearCacheKey();
    }
    _sectionBrick = null;
    _exprForTwoPassCalc = null;
  }

  /// <inheritdoc/>
  protected internal override void PrecalculateValues()
  {
    // Precalculation evaluates without adding to the running sum, so a later Value read with
    // running sums can still accumulate once.
    EvaluateValue(false);
  }

  /// <inheritdoc/>
  protected internal override void ResetStyle()
  {
    base.ResetStyle();
  }

  /// <inheritdoc/>
  protected internal override void ResetState()
  {
    // Drops the rendered subreport, invalidates a calculated value and discards the cached picture
    // image, so the next build evaluates everything again.
    base.ResetState();
    _sectionBrick = null;

    Recalculate();

    if (this._picture != null)
    {
      this._picture.ResetCachedImage();
    }
  }

  // if calcRunningSum - do it
  internal void EvaluateValue(bool calcRunningSum) 
  {
    // The cache is marked valid before evaluating, so a read of Value during evaluation returns
    // the partial cache instead of starting another evaluation.
    ValueCached = true;
    _cached = null;
    C1.Report.ScriptEngine.ExpressionInfo exprInfo;
    if (Calculated && (string.IsNullOrEmpty(_text) == false))
    {
      // Text that cannot be parsed as an expression is kept as the literal value instead of
      // failing.
      exprInfo = ParentReport.ScriptContext.Parse(_text);
      if (exprInfo == null) // cannot be parsed
      {
        _cached = _text;
      }
      else
      {
        ParentReport.ScriptContext.Evaluate(exprInfo.Expression, (object)_text, out _cached);
        if (exprInfo.DependOnTwoPassIdentifiers)
        {
          _exprForTwoPassCalc = exprInfo.Expression;
        }
      }
    }
    else
    {
      _cached = _text;
    }
    double valueNum;
    // The running sum applies only when a mode is set, the caller asks for it, and the value
    // converts to a number using the current culture. For example, a previous total of 10 and a
    // value of 5 give 15. A null previous total counts as 0, and a non-numeric previous total
    // leaves the value unchanged.
    if ((_runsum != RunningSumEnum.NoRunningSum) & calcRunningSum && (C1.Document.Utils.TryObjectAsDouble(_cached, System.Globalization.CultureInfo.CurrentCulture, out valueNum)))
    {
      double runValue = 0;
      if (C1.Document.Utils.IsNull(_pRunningSum) || C1.Document.Utils.TryObjectAsDouble(_pRunningSum, System.Globalization.CultureInfo.CurrentCulture, out runValue))
      {
        _cached = valueNum + runValue;
      }
    }

    // The comparison must come before the store below. With a running sum it compares totals; with
    // HideDuplicates it compares the previous value with the new one, so two consecutive "A"
    // values mark the second as a duplicate.
    _sameNotNullValueAsPrevious = (C1.Document.Utils.AreObjectsEqual(_pRunningSum, _cached));

    // The previous slot is updated only when one of the two features uses it.
    if ((_runsum != RunningSumEnum.NoRunningSum) & calcRunningSum || this.HideDuplicates)
    {
      _pRunningSum = _cached;
    }

    if (_picture != null)
    {
      // Databound pictures are evaluated together with the value, against the render document's
      // dictionary.
      _picture.CalculateValue(ParentReport, ParentReport.RenderDocument.Dictionary);
    }
    if (_subrpt != null)
    {
      // A subreport is rendered again on each evaluation, which replaces _sectionBrick.
      RenderSubreport();
    }
  }


  /// <inheritdoc/>
  protected override C1.Report.Rendering.FieldBrickBase InternalBuildBrick(C1.Report.Rendering.SubSectionBrick subSectionBrick)
  {
    object value;
    string text;
    bool disposeImage;
    RenderKind kind;
    string imageName;
    GetRenderInfo(out kind, out value, out text, out disposeImage, out imageName);

    // Each kind uses its own style key type, so a kind change would otherwise reuse a style built
    // for another kind.
    if (kind != this._rtype)
    {
      m_StyleCache.ResetStyle();
      this._rtype = kind;
    }

    C1.Report.Rendering.FieldBrickBase brick;

    switch (kind)
    {
      case RenderKind.e: // subreport
        // Evaluates first when no section brick exists, for example after ResetState or for the
        // first build of a render.
        if (this._sectionBrick == null) EvaluateValue(false);
        brick = SubreportBuildBrick(subSectionBrick);
        break;

      case RenderKind.d: // text with check box
      case RenderKind.h: // text
        {
          brick = this.TextBuildBrick(subSectionBrick, value, text, kind == RenderKind.d);
          string formatString;
          // When the expression depends on two-pass values and the script context accepts it, a
          // deferred action is registered that re-evaluates the expression after rendering and
          // rewrites this fragment's text. Only text and check box bricks get this treatment.
          if (this._exprForTwoPassCalc != null && ParentReport.ScriptContext.PrepareForSecondPass(this._exprForTwoPassCalc,
            new GroupPageCall(brick.RenderFragment, ParentReport.CurrentSectionBinding), ParentReport.MasterReport.ScriptEngineInstance, out formatString))
          {
            ParentReport.MasterReport.AddRenderPostProcessor(new SecondPassTextAction()
            {
              Expression = this._exprForTwoPassCalc,
              Fragment = (C1.Document.RenderValueFragment)brick.RenderFragment,
              FormatString = formatString
            });
          }
          break;
        }

      case RenderKind.g: //picture
        brick = this.ImageFieldBuildBrick(subSectionBrick, (GrapeCity.Documents.Drawing.IImage)value, imageName, disposeImage);
        break;

      case RenderKind.c: //barcode
        brick = BarcodeBuildBrick(subSectionBrick);
        break;

      case RenderKind.f: // shape    
        brick = ShapeFieldBuildBrick(subSectionBrick);
        break;

      case RenderKind.b: // RTF
        brick = this.BuildRtfBrick(subSectionBrick, text);
        break;

      case RenderKind.i: // hidden duplicate
        brick = HiddenBuildBrick(subSectionBrick);
        break;

      default:
        throw new InvalidOperationException();
    }

    // Bounds are set once, after building, from the render bounds computed for this field.
    brick.Bounds = m_RenderBounds;

    return brick;
  }

  /// <inheritdoc/>
  protected override void InternalRefreshBrick(C1.Report.Rendering.FieldBrickBase brick)
  {
    // Brick types are tried in a fixed order. RTF handling goes through the virtual
    // RefreshRtfBrick, so derived types can take over, and any unrecognised brick throws.
    C1.Report.Rendering.TextBrick textBrick = brick as C1.Report.Rendering.TextBrick;
    if (textBrick != null)
    {
      RefreshTextBrick(textBrick);
    }
    else
    {
      C1.Report.Rendering.ImageBrick imageBrick = brick as C1.Report.Rendering.ImageBrick;
      if (imageBrick != null)
      {
        RefreshImageBrick(imageBrick);
      }
      else
      {
        BarCodeBrick barCodeBrick = brick as BarCodeBrick;
        if (barCodeBrick != null)
        {
          RefreshBarcodeBrick(barCodeBrick);
        }
        else
        {
          SectionBrick sectionBrick = brick as SectionBrick;
          if (sectionBrick != null)
          {
            RefreshSubreportBrick(sectionBrick);
          }
          else 
          {
            ShapeBrick shapeBrick = brick as ShapeBrick;
            if (shapeBrick != null)
            {
              RefreshShapeBrick(shapeBrick);
            }
            else if (!this.RefreshRtfBrick(brick))
            {
              ValueBrick valueBrick = brick as ValueBrick;
              if (valueBrick != null)
              {
                RefreshHiddenBrick(valueBrick);
              }
              else 
              {
                throw new InvalidOperationException();
              }
            }
          }
        }
      }
    }
  }

  /// <inheritdoc/>
  protected override double GetContentAutoHeight(double width)
  {
    // Auto height measures content at the given width with a free height.
    double x;
    double y;
    GetContentSize(width, null, out x, out y);
    return y;
  }

  /// <inheritdoc/>
  protected override double GetContentAutoWidth(double height)
  {
    double x;
    double y;
    GetContentSize(null, height, out x, out y);
    return x;
  }

  /// <inheritdoc/>
  protected override void GetContentAutoSize(out double autoWidth, out double autoHeight)
  {
    // Both dimensions free, so each kind reports its natural size.
    GetContentSize(null, null, out autoWidth, out autoHeight);
  }

  #endregion
  #region Internal properties

  /// <summary>
  /// Tells whether _cached holds a current value; clearing it makes the next Value read evaluate
  /// again.
  /// </summary>
  internal bool ValueCached
  {
    get
    {
      return GetFlag(FlagValueCached);
    }
    set
    {
      SetFlag(FlagValueCached, value);
    }
  }
  #endregion
  #region Protected Virtuals

  /// <summary>
  /// Loads custom properties.
  /// </summary>
  /// <param name="properties"><see cref="XmlNodeList"/> object</param>
  protected internal virtual void Load(XmlNodeList properties)
  {
  }

  /// <summary>
  /// Save custom properties.
  /// </summary>
  /// <param name="writer"><see cref="XmlWriter"/> object</param>
  protected internal virtual void Save(XmlWriter writer)
  {
  }

  /// <summary>
  /// Gets the field's text/value and image to display.
  /// </summary>
  /// <param name="value">The Text Value to render.</param>
  /// <param name="img">The resulting image, or null.</param>
  /// <param name="disposeImage">Whether the image should be disposed after use.</param>
  /// <param name="designTime">Whether the content is requested by the designer.</param>
  [CLSCompliant(false)]
  protected virtual void GetRenderContent(ref string value, ref GrapeCity.Documents.Drawing.IImage img, ref bool disposeImage, bool designTime)
  {
  }

  /// <summary>
  /// Gets the field's text/value / image to display in the designer.
  /// </summary>
  /// <param name="text">The Text Value to render.</param>
  /// <param name="image">The resulting image, or null.</param>
  /// <param name="disposeImage">Whether the image should be disposed after use.</param>
  /// <remarks>You might want to override <b>GetRenderContent</b> in your descendants
  /// when you design a custom field that can display either text, or an image,
  /// or a custom object.</remarks>
  [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
  [CLSCompliant(false)]
  public virtual void GetDesignerRenderContent(ref string text, ref GrapeCity.Documents.Drawing.IImage image, ref bool disposeImage)
  {
    this.GetRenderContent(ref text, ref image, ref disposeImage, true);
  }

  #endregion
  #region Public Overrides

  /// <inheritdoc/>
  public override void AssignFrom(ReportObject source, bool assignName)
  {
    // Copies the field-specific settings after the base copy. The subreport is shared by
    // reference, while the shape is cloned and the font and picture are copied through their own
    // helpers. The cache is invalidated at the end, so the copy evaluates its own value.
    base.AssignFrom(source, assignName);
    Field fld = source as Field;
    if (fld != null)
    {
      _text = fld._text;
      _format = fld._format;
      _chkbox = fld._chkbox;
      _barcode = fld._barcode;
      // Going through the BarcodeOptions getter creates this field's options when needed, because
      // the barcode type was copied just above.
      if (fld._barcodeOptions != null && _barcode != C1.Document.BarCodeEnum.None)
        BarcodeOptions.AssignFrom(fld._barcodeOptions);
      _align = fld._align;
      _foreColor = fld._foreColor;
      PictureHolder.Assign(ref _picture, fld._picture);
      _pictureAlign = fld._pictureAlign;
      _pictureScale = fld._pictureScale;
      _runsum = fld._runsum;
      _lineSpacing = fld._lineSpacing;
      _textAngle = fld._textAngle;
      _subrpt = fld._subrpt;
      _font.AssignFrom(fld._font);
      _writingMode = fld._writingMode;
      if (fld._shape == null)
      {
        _shape = null;
      }
      else
      {
        _shape = fld._shape.Clone();
      }

      ValueCached = false;
      _cached = null;
    }
  }
  #endregion

  #region Public properties

  /// <inheritdoc/>
  public override FlexReport ParentReport
  {
	get { return base.ParentReport; }
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	set
	{
	  base.ParentReport = value;
	  // The field font inherits unset values from the report font and loses that parent when the
	  // field is detached.
	  _font.Parent = value == null ? null : value.Font;
	}
  }

  /// <summary>
  /// Gets or sets the text writing mode.
  /// </summary>
  [DefaultValue(DefaultWritingMode)]
  [C1Category("Layout")]
  [C1Description("Field.WritingMode", "The text writing mode.")]
  public C1.Document.WritingMode WritingMode
  {
    get { return _writingMode; }
    set
    {
      if (_writingMode == value)
      {
        return;
      }
      _writingMode = value;
      OnPropertyChanged();
    }
  }

  /// <summary>
  /// Current value of the field. If <see cref="Calculated"/> is true, this property calculates and returns
  /// its value, otherwise returns raw value.
  /// </summary>
  [Browsable(false)]
  public object Value
  {
    get
    {
      // A lazy read evaluates with the running sum enabled, unlike PrecalculateValues.
      if (!ValueCached) EvaluateValue(true);
      return _cached;
    }
    set
    {
      // Setting a value stores its string form as Text, with null becoming an empty string, so the
      // original type is not kept.
      Text = (value != null) ? value.ToString() : "";
      OnPropertyChanged();
    }
  }
  /// <summary>
  /// Gets or sets the value that should appear in the field, or a
  /// report expression (if <see cref="Calculated"/> is true).
  /// </summary>
  [DefaultValue(null)]
  [C1Category("Data")]
  [C1Description("Field.Text", "Specifies the field's text.")]
  public string Text
  {
    get
    {
      return _text;
    }
    set
    {
      if (_text == value)
      {
        return;
      }
      _text = value;
      // A calculated field drops its cache and evaluates later, while a literal field keeps the
      // cache equal to the new text at once.
      if (Calculated)
      {
        Recalculate();
      }
      else
      {
        _cached = _text;
      }
      OnPropertyChanged();
    }
  }

  /// <summary>
  /// Allows to display another report inside the field.
  /// This property is exclusively used to build subreports.
  /// </summary>
  /// <remarks>
  /// <para>Note that the field must already be a part of a report that is loaded when
  /// the report is rendered.
  /// </para>
  /// </remarks>
  /// <seealso cref="SubreportHasData"/>
  [DefaultValue(null)]
  [C1Category("Special")]
  [C1Description("SubreportField.Subreport",
    "Specifies another C1FlexReport object to be rendered within this field.")]
  public FlexReport Subreport
  {
    get
    {
      return _subrpt;
    }
    set
    {
      if (_subrpt == value)
      {
        return;
      }
      _subrpt = value;
      OnPropertyChanged();
    }
  }

  /// <summary>
  /// Gets a value indicating whether the subreport in this field returns
  /// any data for the current record.
  /// </summary>
  /// <remarks>This property can be used from within scripts to suppress footers
  /// if the subreport does not display anything.</remarks>
  [Browsable(false)]
  public bool SubreportHasData
  {
    get
    {
      if (_subrpt == null)
      {
        return false;
      }
      // Passes the field value to the subreport as a string; a non-string value is passed as null.
      return _subrpt.HasReportData(Value as string, null);
    }
  }
  /// <summary>
  /// Indicates whether the value returned by the field should be interpreted
  /// as a literal value, or as a report expression that should be evaluated before rendering.
  /// </summary>
  [DefaultValue(false)]
  [C1Category("Data")]
  [C1Description("Field.Calculated",
    "Indicates whether the Text property should be interpreted as a literal value or as a calculated expression.")]
  public bool Calculated
  {
    get
    {
      return GetFlag(FlagCalculated);
    }
    set
    {
      if (Calculated == value)
      {
        return;
      }
      // The flag is set before Recalculate, because Recalculate only invalidates when Calculated
      // is true.
      SetFlag(FlagCalculated, value);
      Recalculate();
      OnPropertyChanged();
    }
  }

  /// <summary>
  /// Indicates whether duplicates of the field are to be suppressed.
  /// </summary>
  [DefaultValue(false)]
  [C1Category("Data")]
  [C1Description("Field.HideDuplicates",
    "Specifies whether duplicate values in consecutive records should be suppressed.")]
  public bool HideDuplicates
  {
    get
    {
      return GetFlag(FlagHideDuplicates);
    }
    set
    {
      if (HideDuplicates == value)
      {
        return;
      }
      SetFlag(FlagHideDuplicates, value);
      OnPropertyChanged();
    }
  }

  /// <summary>
  /// Indicates whether the field's running sum is to be shown.
  /// </summary>
  [DefaultValue(RunningSumEnum.NoRunningSum)]
  [C1Category("Data")]
  [C1Description("Field.RunningSum",
    "Specifies whether to show a running sum for the field.")]
  public RunningSumEnum RunningSum
  {
    get
    {
      return _runsum;
    }
    set
    {
      if (_runsum == value)
      {
        return;
      }
      _runsum = value;
      OnPropertyChanged();
    }
  }

  /// <summary>
  /// Indicates whether the text within the report field is word wrapped when text exceeds field boundary.
  /// </summary>
  [DefaultValue(true)]
  [C1Category("Appearance")]
  [C1Description("Field.WordWrap",
    "Indicates whether automatic word wrapping is on.")]
  public bool WordWrap
  {
    get
    {
      return GetFlag(FlagWordWrap);
    }
    set
    {
      if (WordWrap == value)
      {
        return;
      }
      SetFlag(FlagWordWrap, value);
      // Word wrap is part of TextStyleKey, so the cached style must be rebuilt.
      ResetStyle();
      OnPropertyChanged();
    }
  }

  /// <summary>
  /// Gets or sets the line spacing (in percent). The default value is 100 (normal
  /// line spacing).
  /// </summary>
  [DefaultValue(defaultLineSpacing)]
  [C1Category("Appearance")]
  [C1Description("Field.LineSpacing",
    "The line spacing, in percent. The default (100) corresponds to normal line spacing.")]
  public double LineSpacing
  {
    get => _lineSpacing;
    set
    {
      if (_lineSpacing == value)
      {
        return;
      }
      _lineSpacing = value;
      // Line spacing is part of TextStyleKey and of the measurement, so the style is rebuilt.
      ResetStyle();
      OnPropertyChanged();
    }
  }

  /// <summary>
  /// Gets or sets the font to display the value in.
  /// </summary>
  [C1Category("Appearance"), C1Description("Field.Font", "The field's font.")]
  public FontHolder Font
  {
    get
    {
      return this._font;
    }
    set
    {
	  // Copies into the owned holder; when the copy reports no change, no style reset or
	  // notification happens.
	  if (!this._font.AssignFrom(value))
	  {
		return;
	  }
	  ResetStyle();
	  OnPropertyChanged();
    }
  }

  /// <summary>
  /// Gets or sets the text rotation angle.
  /// </summary>
  [DefaultValue(0f)]
  [C1Category("Appearance")]
  [C1Description("Field.TextAngle", "The text rotation angle.")]
  public float TextAngle
  {
    get { return _textAngle; }
    set
    {
      if (_textAngle == value)
      {
        return;
      }
      _textAngle = value;
      // The angle is part of the glyph and text style keys.
      ResetStyle();
      OnPropertyChanged();
    }
  }
  /// <summary>
  /// Indicates the field's ability to grow to accommodate values.
  /// </summary>
  /// <remarks>
  /// <para>Note that increasing or decreasing the field size is only possible if the field is
  /// on an unlocked <b>SubSection</b>. Setting the height of a field in a locked
  /// <b>SubSection</b> to be able to expand will <b>have no effect</b>.
  /// </para>
  /// <para>If you need to expand a field even though it is on a locked
  /// <b>SubSection</b> you either have to copy it to an unlocked
  /// <b>SubSection</b> or you can resize the <b>SubSection</b> to fit
  /// your needs (but the latter is only possible if all other fields on this
  /// <b>SubSection</b> have their location fixed).</para>
  /// </remarks>
  [Obsolete("Use AutoHeight instead.")]
  [DefaultValue(false)]
  [C1Category("Layout")]
  public bool CanGrow
  {
    get
    {
      // Maps the obsolete flag onto the CanGrow bit of AutoHeight while leaving the other bits
      // alone.
      return (AutoHeight & AutoSizeBehavior.CanGrow) != 0;
    }
    set
    {
      if (value)
      {
        AutoHeight |= AutoSizeBehavior.CanGrow;
      }
      else
      {
        AutoHeight &= ~AutoSizeBehavior.CanGrow;
      }
    }
  }

  /// <summary>
  /// Indicates the field's ability to shrink to accommodate values.
  /// </summary>
  /// <remarks>
  /// <para>Note that increasing or decreasing the field size is only possible if the field is
  /// on an unlocked <b>SubSection</b>. Setting the height of a field in a locked
  /// <b>SubSection</b> to be able to shrink will <b>have no effect</b>.
  /// </para>
  /// <para>If you need to resize a field even though it is on a locked
  /// <b>SubSection</b> you either have to copy it to an unlocked
  /// <b>SubSection</b> or you can resize the <b>SubSection</b> to fit
  /// your needs (but the latter is only possible if all other fields on this
  /// <b>SubSection</b> have their location fixed).</para>
  /// </remarks>
  [Obsolete("Use AutoHeight instead.")]
  [DefaultValue(false)]
  [C1Category("Layout")]
  public bool CanShrink
  {
    get
    {
      // Maps the obsolete flag onto the CanShrink bit of AutoHeight.
      return (AutoHeight & AutoSizeBehavior.CanShrink) != 0;
    }
    set
    {
      if (value)
      {
        AutoHeight |= AutoSizeBehavior.CanShrink;
      }
      else
      {
        AutoHeight &= ~AutoSizeBehavior.CanShrink;
      }
    }
  }

  /// <summary>
  /// Gets the size of the control.
  /// </summary>
  [Browsable(false)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  public System.Drawing.SizeF Size
  {
    // The double size is narrowed to float for the SizeF result.
    get { return new SizeF((float)Width, (float)Height); }
    set
    {
      Width = value.Width;
      Height = value.Height;
    }
  }

  /// <summary>
  /// Gets the location of the control.
  /// </summary>
  [Browsable(false)]
  [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
  public System.Drawing.PointF Location
  {
    get { return new PointF((float)Left, (float)Top); }
    set
    {
      Left = value.X;
      Top = value.Y;
    }
  }
  /// <summary>
  /// Gets or sets the fore color of the field.
  /// </summary>
  [DefaultValue(typeof(System.Drawing.Color), DefaultForeColorName)]
  [C1Category("Appearance"), C1Description("Field.ForeColor", "The field's foreground color.")]
  public System.Drawing.Color ForeColor
  {
    get { return _foreColor; }
    set
    {
      if (_foreColor == value)
      {
        return;
      }
      _foreColor = value;
      ResetStyle();
      OnPropertyChanged();
    }
  }
  /// <summary>
  /// Gets or sets a string to use as the format of the field value.
  /// </summary>
  [DefaultValue(null)]
  [C1Category("Appearance"),
  C1Description("Field.Format", "Specifies a string used to format the field value.")]
  public string Format
  {
    get { return _format; }
    set
    {
      if (_format == value)
      {
        return;
      }
      _format = value;
      ResetStyle();
      OnPropertyChanged();
    }
  }

  /// <summary>
  /// Gets or sets the alignment of the text within the field.
  /// </summary>
  [DefaultValue(FieldAlignEnum.General)]
  [C1Category("Appearance"), C1Description("Field.Align", "The text alignment within the field.")]
  public FieldAlignEnum Align
  {
    get { return _align; }
    set
    {
      if (_align == value)
      {
        return;
      }
      _align = value;
      ResetStyle();
      OnPropertyChanged();
    }
  }

  /// <summary>
  /// Gets or sets the border style.
  /// </summary>
  [Obsolete("Use Border instead.")]
  [DefaultValue(BorderStyleEnum.None)]
  public BorderStyleEnum BorderStyle
  {
    get
    {
      var val = Border.Style;
      // A border with no style set is reported as None.
      return val.HasValue ? val.Value : BorderStyleEnum.None;
    }
    set
    {
      Border.Style = value;
    }
  }

  /// <summary>
  /// Gets or sets the width of the lines that are used to draw
  /// a rectangle or a line.
  /// </summary>
  [DefaultValue(0d)]
  [Obsolete("Use Border instead.")]
  [TypeConverter(typeof(C1.Report.Design.PageUnitConverter))]
  public double LineWidth
  {
    // A border with no width set is reported as 0.
    get { return this.Border.Width.HasValue ? this.Border.Width.Value : 0d; }
    set { this.Border.Width = value; }
  }

  /// <summary>
  /// Gets or sets the color of the lines used to draw a rectangle or
  /// a line (for multi-side border use <b>Field.Border</b> instead).
  /// </summary>
  [Obsolete("Use Border instead.")]
  [DefaultValue(typeof(System.Drawing.Color), DefaultForeColorName)]
  public System.Drawing.Color BorderColor
  {
    get { return Border.Color; }
    set { Border.Color = value; }
  }

  /// <summary>
  /// Gets or sets the picture to display.
  /// </summary>
  /// <remarks>
  /// <para>You can either specify a static picture, or a databound picture.
  /// If you specify a databound picture, you can do that using a field name or
  /// using an expression.
  /// </para>
  /// </remarks>
  [DefaultValue(null)]
  [C1Category("Image"), C1Description("Field.Picture", "The static or databound picture to display in the field.")]
  public Object Picture
  {
    get { return _picture; }
    set
    {
      if (PictureHolder.IsSameAs(_picture, value))
      {
        return;
      }
      // The value is converted into a holder, resolving relative paths against the report's actual
      // base path.
      _picture = PictureHolder.FromObject(value, FlexReport.GetActualBasePath(ParentReport), ParentReport);
      OnPropertyChanged();
    }
  }

  /// <summary>
  /// Gets or sets the picture alignment within the field.
  /// </summary>
  [DefaultValue(PictureAlignEnum.LeftTop)]
  [C1Category("Image"),
  C1Description("Field.PictureAlign", "Determines how image is aligned within the field.")]
  public PictureAlignEnum PictureAlign
  {
    get { return _pictureAlign; }
    set
    {
      if (_pictureAlign == value)
      {
        return;
      }
      _pictureAlign = value;
      ResetStyle();
      OnPropertyChanged();
    }
  }

  /// <summary>
  /// Gets or sets whether the image is to be scaled.
  /// </summary>
  [DefaultValue(PictureScaleEnum.Clip)]
  [C1Category("Image"), C1Description("Field.PictureScale", "Determines how image is scaled within the field.")]
  public PictureScaleEnum PictureScale
  {
    get { return _pictureScale; }
    set
    {
      if (_pictureScale == value)
      {
        return;
      }
      _pictureScale = value;
      ResetStyle();
      OnPropertyChanged();
    }
  }

  /// <summary>
  /// Gets or sets whether the field is displayed as a check box.
  /// </summary>
  [DefaultValue(CheckBoxEnum.NoCheckBox)]
  [C1Category("Special"),
  C1Description("Field.CheckBox", "Indicates whether the field should be displayed as a checkbox of a particular type.")]
  public CheckBoxEnum CheckBox
  {
    get { return _chkbox; }
    set
    {
      if (_chkbox == value)
      {
        return;
      }
      // No ResetStyle is needed here: a different check box setting changes the render kind, and
      // InternalBuildBrick resets the cache on a kind change.
      _chkbox = value;
      OnPropertyChanged();
    }
  }

  /// <summary>
  /// Gets or sets whether strings enclosed in curly brackets {} are to be rendered as RTF.
  /// </summary>
  [DefaultValue(false)]
  [C1Category("Special"), C1Description("Field.RTF", "Indicates whether strings enclosed in curly brackets should render as RTF.")]
  public bool RTF
  {
    get { return GetFlag(FlagRtf); }
    set
    {
      if (RTF == value)
      {
        return;
      }
      SetFlag(FlagRtf, value);
      OnPropertyChanged();
    }
  }

  /// <summary>
  /// Gets or sets whether the field text is to be rendered as a barcode.
  /// </summary>
  [DefaultValue(C1.Document.BarCodeEnum.None)]
  [C1Category("Special"),
  C1Description("Field.BarCode", "Indicates whether the field should render as barcode.")]
  public C1.Document.BarCodeEnum BarCode
  {
    get { return _barcode; }
    set
    {
      if (_barcode == value)
      {
        return;
      }
      _barcode = value;
      OnPropertyChanged();
    }
  }

  /// <summary>
  /// Gets additional barcode-related options (for barcodes only).
  /// </summary>
  [C1Category("Special")]
  [C1Description("Field.BarcodeOptions", "Additional barcode-related options (for barcodes only).")]
  [TypeConverter(typeof(ExpandableObjectConverter))]
  public C1.Document.BarcodeOptions BarcodeOptions
  {
    get 
    { 
      // Options are created only once a barcode type is set, so the getter returns null for a
      // field whose BarCode is None. Setting Notify routes option edits through
      // INotify.ChangeValue to this field's change notification.
      if (_barcodeOptions == null && BarCode != C1.Document.BarCodeEnum.None)
      {
        _barcodeOptions = new C1.Document.BarcodeOptions();
        _barcodeOptions.Notify = this;
      }
      return _barcodeOptions; 
    }
  }

  /// <summary>
  /// Gets or sets the field's shape type.
  /// </summary>
  [Browsable(false)]
  public C1.Document.ShapeType ShapeType
  {
    get
    {
      if (_shape != null)
        return _shape.ShapeType;
      // With no shape, Rectangle is reported. Setting Rectangle on a field without a shape
      // therefore matches the current value and creates no shape.
      return C1.Document.ShapeType.Rectangle;
    }
    set
    {
      if (ShapeType == value)
      {
        return;
      }
      // A type change replaces the whole shape with a new one, so earlier geometry settings are
      // lost.
      Shape = C1.Document.ShapeBase.CreateShape(value);
      OnPropertyChanged();
    }
  }

  /// <summary>
  /// Gets or sets the shape associated with the field.
  /// </summary>
  [C1Category("Special"),
  C1Description("Field.Shape", "Specifies the geometric properties of the shape drawn by this field."),
  TypeConverter(typeof(ExpandableObjectConverter))]
  public C1.Document.ShapeBase Shape
  {
    get { return _shape; }
    set
    {
      if (_shape == value)
      {
        return;
      }
	_SetShape(value);
      OnPropertyChanged();
    }
  }

  #endregion
  #region IBrickSink members

  /// <summary>
  /// The parent report.
  /// </summary>
  FlexReport IBrickSink.ParentReport
  {
    get
    {
      return ParentReport;
    }
  }

  bool IBrickSink.gww
  {
    get
    {
      return ActualRightToLeft;
    }
  }

  /// <summary>
  /// Stacks each incoming subreport brick under the previous ones. It is placed at the container's
  /// current height, then the container and section brick heights grow by the brick's height. For
  /// example, a container 50 high and a brick 20 high place the brick at 50 and leave the container
  /// 70 high. The brick's render object and fragment join the container's trees.
  /// </summary>
  void IBrickSink.m_ao(C1.Report.Rendering.BrickBase brick)
  {
    SectionBrick sectionBrick = this._sectionBrick;
    SectionContainer container = sectionBrick.p;
    container.r.Add(brick);
    brick.Parent = container;
    sectionBrick.q.m_g(brick);
    brick.Bounds = new C1.Interop.Rect(0.0, container.Height, 0.0, brick.Height);
    container.Height += brick.Height;
    sectionBrick.Height = sectionBrick.Height + brick.Height;

    container.RenderObject.ChildObjects.Add(brick.RenderObject);
    container.RenderFragment.ChildFragments.Add(brick.RenderFragment);
  }

  void IBrickSink.m_ap(C1.Report.Rendering.OutlineInfo outlineInfo)
  {
    this._sectionBrick.q.m_e(outlineInfo, null);
  }

  void IBrickSink.m_aq()
  {
    this._sectionBrick.q.m_f();
  }
  #endregion


  #region BarcodeOptions
  void GrapeCity.Documents.Barcode.INotify.ChangeValue(object obj)
  {
    OnPropertyChanged();
  }

  #endregion

  #region ClassicSerialization

  // barcode & sub-stuff
  private void ReadBarcodeOptions(XmlNodeWrapperBase node, C1.Document.BarcodeOptions br)
  {
    // Notifications are switched off while the options are read, so that individual assignments do
    // not each raise a change, and they are restored at the end.
    br.Notify = null;
    br.BarCodeDirection = Legacy.Utils.ReadEnum<BarCodeDirection>(node, "BarDirection", br.BarCodeDirection);
    br.CaptionGrouping = Legacy.Utils.ReadBool(node, "CaptionGrouping", br.CaptionGrouping);
    br.CaptionPosition = Legacy.Utils.ReadEnum<BarCodeCaptionPosition>(node, "CaptionPosition", br.CaptionPosition);
    br.CheckSumEnabled = Legacy.Utils.ReadBool(node, "CheckSumEnabled", br.CheckSumEnabled);
    br.TextAlign = Legacy.Utils.ReadEnum<GrapeCity.Documents.Text.TextAlignment>(node, "TextAlign", br.TextAlign);
    // A missing SupplementNumber entry clears the value to null instead of keeping the current
    // one.
    br.SupplementNumber = Legacy.Utils.ReadString(node, "SupplementNumber", null);

    // Each option group is read only when its child element exists; absent groups keep their
    // current settings.
    XmlNodeWrapperBase ch = node.SelectSingleNode("SizeOptions");
    if (ch != null)
    {
      ReadSizeOptions(ch, br.SizeOptions);
    }
    ch = node.SelectSingleNode("Code49");
    if (ch != null)
    {
      ReadCode49(ch, br.Code49);
    }
    ch = node.SelectSingleNode("PDF417");
    if (ch != null)
    {
      ReadPdf417(ch, br.PDF417);
    }
    ch = node.SelectSingleNode("QRCode");
    if (ch != null)
    {
      ReadQRCode(ch, br.QRCode);
    }
    ch = node.SelectSingleNode("RssExpandedStacked");
    if (ch != null)
    {
      ReadRssExpandedStacked(ch, br.RssExpandedStacked);
    }
    ch = node.SelectSingleNode("DataMatrix");
    if (ch != null)
    {
      ReadDataMatrix(ch, br.DataMatrix);
    }
    ch = node.SelectSingleNode("MicroPDF417");
    if (ch != null)
    {
      ReadMicroPdf417(ch, br.MicroPDF417);
    }
    ch = node.SelectSingleNode("GS1Composite");
    if (ch != null)
    {
      ReadGS1Composite(ch, br.GS1Composite);
    }

    br.Notify = this;
  }

    private void ReadSizeOptions(XmlNodeWrapperBase node, BarcodeSizeOptions bso)
    {
        bso.ModuleSize = Legacy.Utils.ReadDouble(node, "ModuleSize", bso.ModuleSize);
        bso.NarrowWideRatio = Legacy.Utils.ReadDouble(node, "NarrowWideRatio", bso.NarrowWideRatio);
        bso.SizeMode = Legacy.Utils.ReadEnum<BarcodeSizeMode>(node, "SizeMode", bso.SizeMode);
        bso.BarHeight = Legacy.Utils.ReadDouble(node, "BarHeight", bso.BarHeight);
        bso.SupplementSpacing = Legacy.Utils.ReadDouble(node, "SupplementSpacing", bso.SupplementSpacing);
    }

    private void ReadCode49(XmlNodeWrapperBase node, Code49Options code49)
    {
        code49.Grouping = Legacy.Utils.ReadBool(node, "Grouping", code49.Grouping);
        code49.Group = Legacy.Utils.ReadInt(node, "Group", code49.Group);
    }

    private void ReadPdf417(XmlNodeWrapperBase node, PDF417Options pdf417)
    {
        pdf417.Column = Legacy.Utils.ReadInt(node, "Column", pdf417.Column);
        pdf417.Row = Legacy.Utils.ReadInt(node, "Row", pdf417.Row);
        pdf417.ErrorLevel = Legacy.Utils.ReadInt(node, "ErrorLevel", pdf417.ErrorLevel);
        pdf417.Type = Legacy.Utils.ReadEnum<PDF417Type>(node, "Type", pdf417.Type);
    }

    private void ReadQRCode(XmlNodeWrapperBase node, QRCodeOptions qrCode)
    {
        qrCode.Model = Legacy.Utils.ReadEnum<QRCodeModel>(node, "Model", qrCode.Model);
        qrCode.ErrorLevel = Legacy.Utils.ReadEnum<QRCodeErrorLevel>(node, "ErrorLevel", qrCode.ErrorLevel);
        qrCode.Version = Legacy.Utils.ReadInt(node, "Version", qrCode.Version);
        qrCode.Mask = Legacy.Utils.ReadEnum<QRCodeMask>(node, "Mask", qrCode.Mask);
        qrCode.Connection = Legacy.Utils.ReadBool(node, "Connection", qrCode.Connection);
        qrCode.ConnectionNumber = Legacy.Utils.ReadInt(node, "ConnectionNumber", qrCode.ConnectionNumber);
        // The code page is read from the Encoding entry. When the entry is missing, the current
        // encoding is kept.
        int ienc = Legacy.Utils.ReadInt(node, "Encoding", qrCode.Encoding.CodePage);
        // The code page read from the Encoding entry is turned back into an Encoding object.
        qrCode.Encoding = System.Text.Encoding.GetEncoding(ienc);
    }

    private void ReadRssExpandedStacked(XmlNodeWrapperBase node, RssExpandedStackedOptions rss)
    {
        rss.RowCount = Legacy.Utils.ReadInt(node, "RowCount", rss.RowCount);
    }
    
    private void ReadDataMatrix(XmlNodeWrapperBase node, DataMatrixOptions dataMatrix)
    {
        dataMatrix.EccMode = Legacy.Utils.ReadEnum<DataMatrixEccMode>(node, "EccMode", dataMatrix.EccMode);
        dataMatrix.Ecc200SymbolSize = Legacy.Utils.ReadEnum<DataMatrixEcc200SymbolSize>(node, "Ecc200SymbolSize", dataMatrix.Ecc200SymbolSize);
        dataMatrix.Ecc200EncodingMode = Legacy.Utils.ReadEnum<DataMatrixEcc200EncodingMode>(node, "Ecc200EncodingMode", dataMatrix.Ecc200EncodingMode);
        dataMatrix.Ecc000_140SymbolSize = Legacy.Utils.ReadEnum<DataMatrixEcc000_140SymbolSize>(node, "Ecc000_140SymbolSize", dataMatrix.Ecc000_140SymbolSize);
        dataMatrix.StructuredAppend = Legacy.Utils.ReadBool(node, "StructuredAppend", dataMatrix.StructuredAppend);
        dataMatrix.StructureNumber = Legacy.Utils.ReadInt(node, "StructureNumber", dataMatrix.StructureNumber);
        dataMatrix.FileIdentifier = Legacy.Utils.ReadByte(node, "FileIdentifier", dataMatrix.FileIdentifier);
    }

    private void ReadMicroPdf417(XmlNodeWrapperBase node, MicroPDF417Options microPDF417)
    {
        microPDF417.CompactionMode = Legacy.Utils.ReadEnum<MicroPDF417SymbolCompactionMode>(node, "CompactionMode", microPDF417.CompactionMode);
        microPDF417.FileID = Legacy.Utils.ReadInt(node, "FileID", microPDF417.FileID);
        microPDF417.SegmentCount = Legacy.Utils.ReadInt(node, "SegmentCount", microPDF417.SegmentCount);
        microPDF417.SegmentIndex = Legacy.Utils.ReadInt(node, "SegmentIndex", microPDF417.SegmentIndex);
        microPDF417.Version = Legacy.Utils.ReadEnum<MicroPDF417SymbolVersion>(node, "Version", microPDF417.Version);
    }

    private void ReadGS1Composite(XmlNodeWrapperBase node, GS1CompositeOptions gS1Composite)
    {
        gS1Composite.Type = Legacy.Utils.ReadEnum<GS1CompositeType>(node, "Type", gS1Composite.Type);
        gS1Composite.Value = Legacy.Utils.ReadString(node, "Value", gS1Composite.Value);
    }

    // shapes
    static void ReadShape(XmlNodeWrapperBase node, C1.Document.ShapeBase shape)
  {
    // Only arc, line and pie shapes have extra settings in the legacy format; other shape types
    // are left as created.
    switch (shape.ShapeType)
    {
      case C1.Document.ShapeType.Arc:
        {
          var arc = (C1.Document.ArcShape)shape;
          arc.Closed = Legacy.Utils.ReadBool(node, "Closed", arc.Closed);
          arc.StartAngle = Legacy.Utils.ReadFloat(node, "StartAngle", arc.StartAngle);
          arc.SweepAngle = Legacy.Utils.ReadFloat(node, "SweepAngle", arc.SweepAngle);
          break;
        }
      case C1.Document.ShapeType.Line:
        {
          var line = (C1.Document.LineShape)shape;
          line.LineSlant = Legacy.Utils.ReadEnum<C1.Document.LineSlantEnum>(node, "LineSlant", line.LineSlant);
          break;
        }
      case C1.Document.ShapeType.Pie:
        {
          var pie = (C1.Document.PieShape)shape;
          pie.StartAngle = Legacy.Utils.ReadFloat(node, "StartAngle", pie.StartAngle);
          pie.SweepAngle = Legacy.Utils.ReadFloat(node, "SweepAngle", pie.SweepAngle);
          break;
        }
    }
  }

  #endregion

  #region Legacy serialization
  /// <summary>
  /// Imports this module from an XmlNode.
  /// </summary>
  /// <param name="node">Xml node containing saved module parameters.</param>
  protected internal override void Import(XmlNodeWrapperBase node)
  {
    // Reads the legacy format. Any entry that is missing falls back to its default instead of
    // keeping the current value, except for the shape and the barcode options.
    base.Import(node);
    this._text = Legacy.Utils.ReadString(node, "Text", null);
    // The mask 2 here is the FlagCalculated bit.
    Legacy.Utils.ReadFlag(ref m_flags, 2, node, "Calculated", false);
    this._format = Legacy.Utils.ReadString(node, "Format", null);
    this._barcode = Legacy.Utils.ReadEnum<C1.Document.BarCodeEnum>(node, "BarCode", C1.Document.BarCodeEnum.None);
    this._chkbox = Legacy.Utils.ReadEnum<CheckBoxEnum>(node, "CheckBox", CheckBoxEnum.NoCheckBox);
    Legacy.Utils.ReadFlag(ref m_flags, 8, node, "RTF", false);
    this._align = Legacy.Utils.ReadEnum<FieldAlignEnum>(node, "Align", FieldAlignEnum.General);
    this._foreColor = FlexReport.LegacyUtils.ReadColor(node, "ForeColor", DefaultForeColor);

    C1.Document.LineSlantEnum lineSlant = Legacy.Utils.ReadEnum<C1.Document.LineSlantEnum>(node, "LineSlant", default(C1.Document.LineSlantEnum));
    // A non-default slant turns the field into a line shape, or updates an existing line shape. A
    // Shape element read later in this method replaces it.
    if (lineSlant != default(C1.Document.LineSlantEnum))
    {
      var line = _shape as C1.Document.LineShape;
      if (line == null || line.LineSlant != lineSlant)
      {
        if (line == null)
        {
          line = new C1.Document.LineShape();
          _shape = line;
        }
        line.LineSlant = lineSlant;
      }
    }

    Legacy.Utils.ReadFont(this._font, node, "Font");

    this._picture = Legacy.Utils.ReadPictureHolder(node, "Picture", ParentReport, null);
    this._pictureAlign = Legacy.Utils.ReadEnum<PictureAlignEnum>(node, "PictureAlign", PictureAlignEnum.LeftTop);
    this._pictureScale = Legacy.Utils.ReadEnum<PictureScaleEnum>(node, "PictureScale", PictureScaleEnum.Clip);
    Legacy.Utils.ReadFlag(ref m_flags, FlagHideDuplicates, node, "HideDuplicates", false);
    this._runsum = Legacy.Utils.ReadEnum<RunningSumEnum>(node, "RunningSum", RunningSumEnum.NoRunningSum);
    Legacy.Utils.ReadFlag(ref m_flags, FlagWordWrap, node, "WordWrap", true);
    this._lineSpacing = Legacy.Utils.ReadDouble(node, "LineSpacing", defaultLineSpacing);
    // The legacy direction wins over TextAngle: Up becomes 90, Down becomes 270, and any other
    // value becomes 0. TextAngle is read only when no direction entry exists.
    if (node.SelectSingleNode("TextDirection") != null)
    {
      TextDirectionEnum dir = Legacy.Utils.ReadEnum<TextDirectionEnum>(node, "TextDirection", TextDirectionEnum.Normal);
      if (dir == TextDirectionEnum.Up) this._textAngle = 90;
      else if (dir == TextDirectionEnum.Down) this._textAngle = 270;
      else this._textAngle = 0;
    }
    else
    {
      this._textAngle = Legacy.Utils.ReadFloat(node, "TextAngle", 0f);
    }

    XmlNodeWrapperBase subNode = node.SelectSingleNode("Subreport");
    if (subNode != null)
    {
      FlexReport subrpt = new FlexReport();
      // A nested Report element is imported directly; otherwise the element's inner text is loaded
      // as a report definition from the same owner document.
      XmlNodeWrapperBase subNode2 = subNode.SelectSingleNode("Report");
      if (subNode2 != null)
      {
        subrpt.ImportReport(subNode2);
      }
      else
      {
        string s = subNode.GetInnerText();
        if (!string.IsNullOrEmpty(s))
        {
          bool b;
          subrpt.LoadReportDefinition(subNode.GetOwnerDocument(), s, out b, true);
        }
      }
      _subrpt = subrpt;
      // Subreport fields get their AutoHeight from the node and a top anchor, so they are laid out
      // from their top edge.
      AutoHeight = Legacy.Utils.ReadAutoHeight(node, AutoSizeBehavior.None);
      Anchor = AnchorEnum.Top;
    }

    subNode = node.SelectSingleNode("Shape");
    if (subNode != null)
    {
      string s = subNode.GetAttr("Type");
      C1.Document.ShapeType shapeType;
      // A missing or unrecognised Type attribute leaves the current shape unchanged.
      if (!string.IsNullOrEmpty(s) && Enum.TryParse(s, out shapeType))
      {
        C1.Document.ShapeBase shape = C1.Document.ShapeBase.CreateShape(shapeType);
        ReadShape(subNode, shape);
        _shape = shape;
      }
    }

    subNode = node.SelectSingleNode("BarcodeOptions");
    if (subNode != null)
    {
          // The options are created whatever the barcode setting, as the PropsTable reader does;
          // the getter would give null for a field whose BarCode is None.
          if (_barcodeOptions == null)
            _barcodeOptions = new C1.Document.BarcodeOptions();
          ReadBarcodeOptions(subNode, _barcodeOptions);
    }
  }
  #endregion
#region nested types
  #region PropsTable
  /// <summary>
  /// Class that contains all the serialization properties names.
  /// </summary>
  protected class PropsTable : FieldBase.PropsTable<Field>
  {
	/// <summary>
	/// Names of the serialized properties. Each RegisterProp below pairs a writer, which omits
	/// default values, with a reader that sets the backing field directly, bypassing the property
	/// setters and their change notifications.
	/// </summary>
	private const string propText = "Text";
	private const string propCalculated = "Calculated";
	private const string propFormat = "Format";
	private const string propCheckBox = "CheckBox";
	private const string propBarCode = "BarCode";
	private const string propAlign = "Align";
	private const string propForeColor = "ForeColor";
	private const string propRtf = "Rtf";
	private const string propHideDuplicates = "HideDuplicates";
	private const string propWordWrap = "WordWrap";
	private const string propPicture = "Picture";
	private const string propPictureAlign = "PictureAlign";
	private const string propPictureScale = "PictureScale";
	private const string propRunningSum = "RunningSum";
	private const string propLineSpacing = "LineSpacing";
	private const string propFont = "Font";
	private const string propTextAngle = "TextAngle";
	private const string propShape = "Shape";
	private const string propSubreport = "Subreport";
    private const string propWritingMode = "WritingMode";
    private const string propCustomProperties = "CustomProperties";
    private const string propBarcodeOptions = "BarcodeOptions";

    ///<inheritdoc />
    public PropsTable()
    {
      this.RegisterProp(propText, (w, o) => 
	  {
		w.WriteIfNotNullOrEmpty(propText, o._text); 
	  }, (r, o) =>
	  {
		o._text = r.ReadString();
	  });
      this.RegisterProp(propCalculated, (w, o) => 
	  {
		w.WriteBool(propCalculated, o.Calculated, false); 
	  }, (r, o) => 
	  {
		// The mask 2 here is the FlagCalculated bit.
		r.ReadFlag(ref o.m_flags, 2); 
	  });
      this.RegisterProp(propFormat, (w, o) => 
	  {
		w.WriteIfNotNullOrEmpty(propFormat, o._format); 
	  }, (r, o) => 
	  {
		o._format = r.ReadString(); 
	  });
      this.RegisterProp(propCheckBox, (w, o) => 
	  {
		w.WriteEnum<CheckBoxEnum>(propCheckBox, o._chkbox, CheckBoxEnum.NoCheckBox); 
	  }, (r, o) =>
	  {
		o._chkbox = r.ReadEnum<CheckBoxEnum>();
	  });
      this.RegisterProp(propBarCode, (w, o) => w.WriteEnum<C1.Document.BarCodeEnum>(propBarCode, o._barcode, C1.Document.BarCodeEnum.None), (r, o) => o._barcode = r.ReadEnum<C1.Document.BarCodeEnum>());
      this.RegisterProp(propAlign, (w, o) => 
	  {
		w.WriteEnum<FieldAlignEnum>(propAlign, o._align, FieldAlignEnum.General); 
	  }, (r, o) => 
	  {
		o._align = r.ReadEnum<FieldAlignEnum>(); 
	  });
      this.RegisterProp(propForeColor, (w, o) => 
	  {
		w.WriteColor(propForeColor, o._foreColor, DefaultForeColor); 
	  }, (r, o) =>
	  {
		o._foreColor = r.ReadColor();
	  });
      this.RegisterProp(propRtf, (w, o) => 
	  {
		w.WriteBool(propRtf, o.RTF, false); 
	  }, (r, o) => 
	  {
		r.ReadFlag(ref o.m_flags, FlagRtf); 
	  });
      this.RegisterProp(propHideDuplicates, (w, o) => 
	  {
		w.WriteBool(propHideDuplicates, o.HideDuplicates, false); 
	  }, (r, o) =>
	  {
		r.ReadFlag(ref o.m_flags, FlagHideDuplicates);
	  });
      this.RegisterProp(propWordWrap, (w, o) => 
	  {
		w.WriteBool(propWordWrap, o.WordWrap, true); 
	  }, (r, o) =>
	  {
		r.ReadFlag(ref o.m_flags, FlagWordWrap);
	  });
      this.RegisterProp(propPictureAlign, (w, o) => 
	  {
		w.WriteEnum<PictureAlignEnum>(propPictureAlign, o._pictureAlign, PictureAlignEnum.LeftTop); 
	  }, (r, o) => 
	  {
		o._pictureAlign = r.ReadEnum<PictureAlignEnum>(); 
	  });
      this.RegisterProp(propPictureScale, (w, o) => 
	  {
		w.WriteEnum<PictureScaleEnum>(propPictureScale, o._pictureScale, PictureScaleEnum.Clip); 
	  }, (r, o) => 
	  {
		o._pictureScale = r.ReadEnum<PictureScaleEnum>(); 
	  });
      this.RegisterProp(propRunningSum, (w, o) => 
	  {
		w.WriteEnum<RunningSumEnum>(propRunningSum, o._runsum, RunningSumEnum.NoRunningSum); 
	  }, (r, o) => 
	  {
		o._runsum = r.ReadEnum<RunningSumEnum>(); 
	  });
      this.RegisterProp(propLineSpacing, (w, o) => 
	  {
		w.WriteDouble(propLineSpacing, o._lineSpacing, defaultLineSpacing); 
	  }, (r, o) => 
	  {
		o._lineSpacing = r.ReadDouble(); 
	  });
      this.RegisterProp(propFont, (w, o) => 
	  {
		if (o.ShouldSerializeFont())
		{
		  w.WriteFont(propFont, o._font);
		}
      }, (r, o) =>
	  {
		r.ReadFont(o._font);
	  });
      this.RegisterProp(propTextAngle, (w, o) => 
	  {
		w.WriteFloat(propTextAngle, o._textAngle, 0f); 
	  }, (r, o) =>
	  {
		o._textAngle = r.ReadFloat();
	  });
      this.RegisterProp(propShape, (w, o) =>
      {
        if (o.ShouldSerializeShape())
        {
          w.WriteObject(propShape, o._shape, false, true);
        }
      }, (r, o) =>
      {
        // Goes through _SetShape, so a loaded shape is subscribed to for change notifications just
        // like one set through the Shape property.
        o._SetShape(r.ReadObject((object)null, (Type)null) as C1.Document.ShapeBase);
      });
      this.RegisterProp(propSubreport, (w, o) =>
      {
        // The subreport is written with itself as the serializer root, and the outer root is
        // restored afterwards.
        object fl = w.Serializer.RootObject;
        // The subreport is written with itself as the serializer root, and the previous root is
        // restored afterwards.
        w.Serializer.RootObject = o._subrpt;
        w.WriteSubreport(propSubreport, o._subrpt);
        w.Serializer.RootObject = fl;
      }, (r, o) => 
      {
        o._subrpt = r.ReadSubreport();
      });
      this.RegisterProp(propPicture, (w, o) => 
      {
        if (o._picture != null)
        {
          w.WriteObject(propPicture, o._picture, false, false);
        }
      }, (r, o) =>
      {
        // Each read creates a fresh holder and fills it from the stream.
        o._picture = new PictureHolder();
        r.ReadObject((object)o._picture, (Type)null);
      });
      this.RegisterProp(propWritingMode, (w, o) => 
	  {
		w.WriteEnum<C1.Document.WritingMode>(propWritingMode, o._writingMode, DefaultWritingMode); 
	  }, (r, o) => 
	  {
		o._writingMode = r.ReadEnum<C1.Document.WritingMode>(); 
	  });
      // Delegates to WriteCustomProperties and ReadCustomProperties, which do nothing for a plain
      // Field.
      this.RegisterProp(propCustomProperties,(w, o) =>
	  {
		o.WriteCustomProperties(w); 
	  }, (r, o) =>
      {
        o.ReadCustomProperties(r);
      });
      this.RegisterProp(propBarcodeOptions, (w, o) =>
      {
        if (o.ShouldSerializeBarcodeOptions())
        {
          w.WriteObject(propBarcodeOptions, o._barcodeOptions, false, false);
        }
      }, (r, o) =>
      {
        // Options are created when missing and linked for notifications, whatever the barcode
        // type, and are then filled in place.
        if (o._barcodeOptions == null)
        {
          o._barcodeOptions = new C1.Document.BarcodeOptions();
          o._barcodeOptions.Notify = o;
        }
        r.ReadObject((object)o._barcodeOptions, (Type)null);
      });
    }
  }
  #endregion

  #region SecondPassTextAction class

  /// <summary>
  /// Recalculates a text value which depends on second pass variables.
  /// </summary>
  private class SecondPassTextAction : DeferredAction
  {
    public C1.Report.ScriptEngine.Expression Expression;
    public C1.Document.RenderValueFragment Fragment;
    public string FormatString;

    /// <summary>
    /// Runs after rendering. If evaluation fails, the first-pass text stays. Otherwise the value is
    /// formatted with the render object's own format and the report culture and written back into
    /// the fragment. A format string produced by PrepareForSecondPass is attached as page numbering
    /// information.
    /// </summary>
    public override void Execute(FlexReport report)
    {
      object value;
      if (!report.ScriptContext.Evaluate(Expression, (object)null, out value))
      {
        return;
      }
      var str = C1.Document.Utils.FormatValueC1Report(Fragment.RenderObject.Format, report.ActualCulture, value);
      Fragment.RenderObject.SetValue(value, str, Fragment.RenderObject.Format);
      if (!string.IsNullOrEmpty(FormatString))
      {
        Fragment.RenderObject.SpecialInfo = new C1.Document.PageNumberingInfo() { FormatString = FormatString };
      }
    }
  }

  #endregion

  #region Style keys classes

  /// <summary>
  /// Style cache key for check box glyphs and the base of the text key. Equals and GetHashCode must
  /// cover the same fields for the cache to find matches.
  /// </summary>
  private class GlyphStyleKey : FieldBase.StyleKey
  {
    public C1.Document.AlignHorzEnum HorzAlign;
    public C1.Document.AlignVertEnum VertAlign;
    public System.Drawing.Color Color;
    public C1.Util.FontStyle FontStyleFlags;
    public float FontSize;
    public byte GdiCharSet;
    public float Angle;
    public C1.Document.WritingMode WritingMode2;

    /// <summary>
    /// Maps the font style flags onto the style's italic, bold and decoration settings. The font
    /// name is fixed to the glyph font here, and TextStyleKey overrides it with the real font.
    /// </summary>
    public override void BuildStyle(C1.Document.Style style)
    {
      base.BuildStyle(style);
      style.TextAlignHorz = HorzAlign;
      style.TextAlignVert = VertAlign;
      style.ForeColor = Color;
      style.FontName = "WingDings";
      style.FontStyle = ((FontStyleFlags & C1.Util.FontStyle.Italic) != 0) ? C1FontStyle.Italic : C1FontStyle.Normal;
      style.FontWeight = ((FontStyleFlags & C1.Util.FontStyle.Bold) != 0) ? C1FontWeight.Bold : C1FontWeight.Normal;
      C1.Document.C1TextDecoration td = 0;
      if ((FontStyleFlags & C1.Util.FontStyle.Strikeout) != 0)
      {
        td |= C1.Document.C1TextDecoration.Strikethrough;
      }
      if ((FontStyleFlags & C1.Util.FontStyle.Underline) != 0)
      {
        td |= C1.Document.C1TextDecoration.Underline;
      }
      style.TextDecoration = td;
      style.FontSize = FontSize;
      style.WritingMode = WritingMode2;
      style.TextAngle = Angle;      
    }

    public override bool Equals(object obj)
    {
      GlyphStyleKey an = obj as GlyphStyleKey;
      if (an == null)
      {
        return false;
      }
      return base.Equals(obj) &&
        HorzAlign == an.HorzAlign &&
        VertAlign == an.VertAlign &&
        C1Colors.AreColorsEqual(Color, an.Color) &&
        FontStyleFlags == an.FontStyleFlags &&
        FontSize == an.FontSize &&
        GdiCharSet == an.GdiCharSet &&
        Angle == an.Angle &&
        WritingMode2 == an.WritingMode2;
    }

    public override int GetHashCode()
    {
      // The hash combines the fields with XOR. Size and angle are truncated to whole numbers, so
      // close values share a hash while Equals still tells them apart.
      return base.GetHashCode() ^ (int)HorzAlign ^ (int)VertAlign ^ Color.ToArgb()
         ^ (byte)FontStyleFlags ^ (int)FontSize ^ GdiCharSet ^ (int)Angle ^ (int)WritingMode2;
    }


  }

  /// <summary>
  /// Adds the real font name, line spacing and word wrap to the glyph key for plain text fields.
  /// </summary>
  private class TextStyleKey : GlyphStyleKey
  {
    public string FontName;
    public double LineSpacing2;
    public bool WordWrap2;
    public override void BuildStyle(C1.Document.Style style)
    {
      base.BuildStyle(style);
      style.FontName = FontName;
      style.LineSpacing = (float)LineSpacing2;
      style.WordWrap = WordWrap2;
    }

    public override bool Equals(object obj)
    {
      TextStyleKey wf = obj as TextStyleKey;
      if (wf == null)
      {
        return false;
      }
      // Font names are compared ignoring case.
      return base.Equals(obj) &&
        string.Compare(FontName, wf.FontName, true) == 0 &&
        LineSpacing2 == wf.LineSpacing2 &&
        WordWrap2 == wf.WordWrap2;
    }

    public override int GetHashCode()
    {
      return base.GetHashCode() ^ FontName.GetHashCode()
        ^ (int)LineSpacing2 ^ (!WordWrap2 ? 1 : 0);
    }

  }

  /// <summary>
  /// Style cache key for shape fields, holding one border line and the background brush.
  /// </summary>
  private class BorderStyleKey : C1.Report.Rendering.StyleKeyBase
  {
    public C1.Document.Line BorderLine;
    public C1.Document.C1Brush BackgroundBrush;

    public override void BuildStyle(C1.Document.Style style)
    {
      // The line and brush are cloned, so that the built style does not share objects with the
      // field's border and background.
      BorderLine = (C1.Document.Line)BorderLine.Clone();
      BackgroundBrush = (C1.Document.C1Brush)BackgroundBrush.Clone();
      style.ShapeLine = BorderLine;
      // A solid brush is applied as a plain fill color, and any other brush is used as the fill
      // brush.
      var solid = BackgroundBrush as C1.Document.C1SolidBrush;
      if (solid != null)
      {
        style.ShapeFillColor = solid.Color;
      }
      else
      {
          style.ShapeFillBrush = BackgroundBrush;
          }
    }

    public override bool Equals(object obj)
    {
      BorderStyleKey si = obj as BorderStyleKey;
      if (si == null)
      {
        return false;
      }
      // Line and brush are compared by value through VisualPrimitive.Compare.
      return base.Equals(obj)
        && C1.Document.VisualPrimitive.Compare(BorderLine, si.BorderLine)
        && C1.Document.VisualPrimitive.Compare(this.BackgroundBrush, si.BackgroundBrush);
    }

    public override int GetHashCode()
    {
      return base.GetHashCode()
        ^ this.BorderLine.GetHashCodeInt()
        ^ this.BackgroundBrush.GetHashCodeInt();
    }

  }

  #endregion
#endregion
}

#endregion
}
