/*
 * Defines a report field that draws a barcode from literal text or a script expression, with a
 * barcode type, generator options, alignment, font and foreground color. Property setters raise
 * change notifications, and the visual ones also clear the cached style. That style is rebuilt
 * lazily from a style key when a brick is built or refreshed. A static props table writes and
 * reads each property straight to and from the fields. Rendering attaches a RenderBarCode object
 * and its fragment to the sub-section brick, and refreshing pushes the current text, type and
 * options into it. Import maps a legacy custom-field XML node onto the same state.
 */
using System.Drawing;
using System.Text;

using C1.Report.Rendering;
using C1.Report.Serialization;
using C1.Document;
using C1.Document.Serialization;
using Interop = C1.Interop;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using C1.Util;
using GDO = GrapeCity.Documents;

namespace C1.Report
{
  /// <summary>
  /// Bar code.
  /// </summary>
  public class BarCodeField : FieldBase, GDO.Barcode.INotify
  {
    /// <summary>
    /// Serves as the starting value of _foreColor in the constructor and as the default handed to
    /// WriteColor when ForeColor is serialized.
    /// </summary>
    private static readonly Color DefaultForeColor = Interop.C1Colors.Black;

    /// <summary>
    /// Created once and never replaced; setters, the reader and AssignFrom all update this same
    /// instance, so its Notify link back to this field stays intact.
    /// </summary>
    private C1.Document.BarcodeOptions _barCodeOptionsHolder;
    /// <summary>
    /// Holds literal text or an expression; Value is read when building or refreshing bricks and
    /// when measuring, and is cleared by Deinit after rendering and ResetValue on state reset.
    /// </summary>
    private ScriptStringValue _text;
    private PictureAlignEnum _align;
    /// <summary>
    /// Its Parent follows the owning report's font, set in the ParentReport setter, and its
    /// PropertyChanged event is wired to FontChanged in the constructor.
    /// </summary>
    private FontHolder _font;

    private Color _foreColor;

    private C1.Document.BarCodeEnum _barCode = C1.Document.BarCodeEnum.QRCode;
    private const PictureAlignEnum PictureAlignDefault = PictureAlignEnum.LeftTop;
    private const C1.Document.BarCodeEnum BarCodeTypeDefault = C1.Document.BarCodeEnum.QRCode;
    private const string ForeColorDefault = "Black";

    #region ** object model    
    /// <summary>
    /// Initializes a new instance of the <see cref="BarCodeField"/> class.
    /// </summary>
    public BarCodeField() : base()
    {
      _barCodeOptionsHolder = new BarcodeOptions();
      // With this field as Notify, edits to nested option values reach ChangeValue and raise this
      // field's change notification.
      _barCodeOptionsHolder.Notify = this;
      _text = new ScriptStringValue() { Owner = this };

      _foreColor = DefaultForeColor;
     
      // Starts without a parent; attaching the field to a report later links it to the report
      // font.
      _font = new FontHolder(null);
      // Subscribing here makes edits to individual font settings clear the cached style too, not
      // only whole-font assignment through the Font setter.
      _font.PropertyChanged += FontChanged;
    }
    
    /// <summary>
    /// These ShouldSerialize/Reset pairs follow the component-model naming pattern for the Font and
    /// BarcodeOptions properties; ShouldSerializeFont is also the gate used by the props table.
    /// </summary>
    private bool ShouldSerializeFont() => _font.ShouldSerialize();

    private void ResetFont() => _font.Reset();

    private bool ShouldSerializeBarcodeOptions()
    {
      return _barCodeOptionsHolder.ShouldSerialize();
    }

    private void ResetBarcodeOptions()
    {
      _barCodeOptionsHolder.Reset();
    }

    /// <summary>
    /// Gets properties table belongs to specified object type.
    /// </summary>
    /// <returns>Properties table.</returns>
    protected override IC1PropsTable GetPropsTable()
    {
      return _propsTable;
    }

    private void FontChanged(object sender, PropertyChangedEventArgs e)
    {
      // The font is part of the style key, so besides notifying, the cached style must be dropped
      // to be rebuilt with the new font.
      OnPropertyChanged();
      ResetStyle();
    }

    #endregion

    #region ** FieldBase settings
    /// <summary>
    /// Gets or sets the parent in which current object is located.
    /// This property is intended for internal use only.
    /// </summary>
    public override FlexReport ParentReport
    {
      get
      {
        return base.ParentReport;
      }
      [EditorBrowsable(EditorBrowsableState.Never)]
      set
      {
        base.ParentReport = value;
        // Keeps font inheritance tied to the current report; detaching the field (null) clears the
        // font's parent as well.
        _font.Parent = (value == null) ? null : value.Font;
      }
    }

    #endregion

    #region ** properties
    /// <summary>
    /// Gets or sets the type of barcode.
    /// </summary>
    [DefaultValue(BarCodeTypeDefault)]
    [C1Category("Data")]
    [C1Description("BarCodeField.BarCode", "The type of barcode.")]
    public C1.Document.BarCodeEnum BarCode
    {
      get
      {
        return _barCode;
      }
      set
      {
        // Barcode type is not part of the style key, so only a notification is needed, and equal
        // values return early to avoid it.
        if (_barCode == value) return;
        _barCode = value;
        OnPropertyChanged();
      }
    }
    
    /// <summary>
    /// Gets or sets these options will be applied to generating the barcode , if the options is invalid , will use the default value.
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [C1Category("Behavior")]
    [C1Description("BarCodeField.BarcodeOptions", "Additional barcode options.")]
    public C1.Document.BarcodeOptions BarcodeOptions
    {
      get
      {
        return _barCodeOptionsHolder;
      }
    }

    /// <summary>
    /// Gets or sets the barcode text, possibly in the form of a script expression.
    /// </summary>
    [C1Category("Data")]
    [C1Description("BarCodeField.Text", "Text or expression yielding the text encoded by the barcode.")]
    public ScriptStringValue Text
    {
      get { return _text; }
      set
      {
        // The existing instance is updated through SetProp rather than replaced, so the Owner set
        // in the constructor is kept; SetProp's result decides whether to notify.
        if (ReferenceEquals(_text, value)) return;
        if (_text.SetProp(value))
          OnPropertyChanged();
      }
    }

    /// <summary>
    /// Gets or sets how the barcode image is aligned within the field when it's larger than the field size.
    /// </summary>
    [DefaultValue(PictureAlignDefault)]
    [C1Category("Appearance")]
    [C1Description("BarCodeField.Align", "Determines how the barcode image is aligned within the field area.")]
    public PictureAlignEnum Align
    {
      get
      {
        return _align;
      }
      set
      {
        if (_align == value) return;
        _align = value;
        // Alignment feeds the style key, so the cached style is cleared before notifying.
        ResetStyle();
        OnPropertyChanged();
      }
    }

    /// <summary>
    /// Gets a reference to the font that is used to write the text.
    /// </summary>
    [C1Category("Appearance")]
    [C1Description("BarCodeField.Font", "The text font.")]
    public FontHolder Font
    {
      get { return _font; }
      set
      {
        // Copies into the existing holder, keeping its event subscription and parent; a false
        // result skips the style reset and notification.
        if (!_font.AssignFrom(value)) return;
        ResetStyle();
        OnPropertyChanged();
      }
    }

    /// <summary>
    /// Gets or sets the foreground color of this bar code field object.
    /// </summary>
    [DefaultValue(typeof(Color), ForeColorDefault)]
    [C1Category("Appearance")]
    [C1Description("BarCodeField.ForeColor", "The foreground color.")]
    public Color ForeColor
    {
      get
      {
        return _foreColor;
      }
      set
      {
        if (_foreColor == value) return;
        _foreColor = value;
        ResetStyle();
        OnPropertyChanged();
      }
    }
    #endregion

    #region ** BarCodeField rendering related
    /// <summary>
    /// Style key carrying alignment, font and color on top of the base key; Equals and GetHashCode
    /// extend the base comparison with these values.
    /// </summary>
    internal class BarCodeStyleKey : FieldBase.StyleKey
    {
      public PictureAlignEnum Align2;
      public byte[] FontData;

      public C1.Util.Font FontValue;
      public Color ForeColor2;

      public override void BuildStyle(C1.Document.Style style)
      {
        base.BuildStyle(style);

        C1.Document.ImageAlignHorzEnum horzAlignment;
        C1.Document.ImageAlignVertEnum vertAlignment;

        // Splits the single picture alignment value into separate horizontal and vertical document
        // alignments.
        Utils.PictureAlignToDocAlign(Align2, out horzAlignment, out vertAlignment);
        style.ImageAlign = new C1.Document.ImageAlign(horzAlignment, vertAlignment, false, false, false, false, false);

        style.ForeColor = ForeColor2;

        StyleKeyBase.ApplyFont(FontValue, style, FontData);
      }

      public override bool Equals(object obj)
      {
        BarCodeStyleKey sk = obj as BarCodeStyleKey;
        if (sk == null) return false;

        return base.Equals(obj) &&
               Align2 == sk.Align2 &&
               FontValue.Equals(sk.FontValue) &&
               Interop.C1Colors.AreColorsEqual(ForeColor2, sk.ForeColor2);
      }

      public override int GetHashCode()
      {
        // Combines the base hash with font hash, the enum's integer and the color's ARGB integer
        // by XOR.
        return base.GetHashCode() ^
               FontValue.GetHashCode() ^
               (int)Align2 ^
               ForeColor2.ToArgb();
      }
    }

    /// <summary>
    /// Fills a new key from base settings plus the current Align, Font and ForeColor, then hands it
    /// to the style cache; callers invoke it only when the cached style is null.
    /// </summary>
    private void BuildStyle()
    {
      BarCodeStyleKey sk = new BarCodeStyleKey();
      BuildStyleKey(sk);

      sk.Align2 = Align;

      var pr = ParentReport;
      // Lets the report adjust the font for the current text; it must run before FontData and Font
      // are read into the key.
      if (pr != null)
        pr.ApplyFont(Font, Text?.ToString());

      sk.FontData = Font.FontData?.Data;
      sk.FontValue = Font.Font;

      sk.ForeColor2 = ForeColor;

      m_StyleCache.BuildStyle(sk);
    }

    /// <summary>
    /// Maps serialized names to writer and reader lambdas that act on fields directly, so loading
    /// bypasses the setters and raises no notifications or style resets.
    /// </summary>
    private class BarCodePropsTable : FieldBase.PropsTable<BarCodeField>
    {
      private const string TextPropName = "Text";
      /// <summary>
      /// The type is stored under "BarCodeType", which differs from the BarCode property name.
      /// </summary>
      private const string BarCodeTypePropName = "BarCodeType";
      private const string BarCodeOptionsPropName = "BarcodeOptions";
      private const string AlignPropName = "Align";
      private const string FontPropName = "Font";
      private const string ForeColorPropName = "ForeColor";

      public BarCodePropsTable() : base()
      {
        RegisterProp(TextPropName, (w, o) =>
        {          
          // Text is written only when it reports something worth serializing; the reader fills the
          // existing _text instance.
          if (o._text.ShouldSerialize(null))
            w.WriteObject(TextPropName, o._text);
        },(r, o) =>
        {          
          r.ReadObject(o._text, null);         
        });

        RegisterProp(BarCodeTypePropName, (w, o) =>
        {
          w.WriteEnum(BarCodeTypePropName, o._barCode, BarCodeTypeDefault);
        }, (r, o) =>
        {
          o._barCode = r.ReadEnum<C1.Document.BarCodeEnum>();
        });


        RegisterProp(BarCodeOptionsPropName, (w, o) =>
        {          
          if (o._barCodeOptionsHolder.ShouldSerialize())
            w.WriteObject(BarCodeOptionsPropName, o._barCodeOptionsHolder);
        }, (r, o) =>
        {          
          // Reads into the existing options instance, keeping its Notify link.
          r.ReadObject(o._barCodeOptionsHolder, null);          
        });       

        RegisterProp(AlignPropName, (w, o) =>
        {
          w.WriteEnum(AlignPropName, o._align, PictureAlignDefault);
        }, (r, o) =>
        {
          o._align = r.ReadEnum<PictureAlignEnum>();
        });
        
        RegisterProp(FontPropName, (w, o) =>
        {
          if (o.ShouldSerializeFont())
            w.WriteFont(FontPropName, o._font);
        }, (r, o) =>
        {
          r.ReadFont(o._font);
        });

        RegisterProp(ForeColorPropName, (w, o) =>
        {
          w.WriteColor(ForeColorPropName, o._foreColor, DefaultForeColor);
        }, (r, o) =>
        {
          o._foreColor = r.ReadColor();
        });

      }      
    }
    #endregion BarCodeField rendering related

    /// <summary>
    /// Built once and shared by every instance through GetPropsTable.
    /// </summary>
    private static readonly BarCodePropsTable _propsTable = new BarCodePropsTable();
        
    #region ** rendering
    protected override FieldBrickBase InternalBuildBrick(SubSectionBrick subSectionBrick)
    {
      // Builds a brick whose RenderBarCode and wrapping fragment are added to the sub-section's
      // render object and fragment trees.
      BarCodeBrick p = new BarCodeBrick(this);
      p.BarCodeMetafile = new RenderBarCode();
      p.BarCodeMetafileFragment = new RenderBarCodeFragment(p.BarCodeMetafile);

      ((RenderObject)subSectionBrick.RenderObject).ChildObjects.Add(p.BarCodeMetafile);
      ((RenderFragment)subSectionBrick.RenderFragment).ChildFragments.Add(p.BarCodeMetafileFragment);

      // The barcode is kept whole and never split horizontally or vertically.
      p.SplitHorzBehavior = SplitBehavior.Never;
      p.SplitVertBehavior = SplitBehavior.Never;


      // Only the text is assigned here; InternalRefreshBrick assigns the barcode type and options
      // together with the text.
      p.BarCodeMetafile.Text = Text.Value;

      // The style is built lazily; the render object's style then inherits from the cached style.
      if (m_StyleCache.Style == null)
        BuildStyle();
      p.BarCodeMetafile.Style.Parents = m_StyleCache.Style;

      p.Bounds = m_RenderBounds;


      return p;
    }

    protected override void InternalRefreshBrick(FieldBrickBase brick)
    {
      // Only after the cache was cleared is the style rebuilt and the parent relinked; otherwise
      // the existing parent is kept.
      if (m_StyleCache.Style == null)
      {
        BuildStyle();
        brick.RenderObject.Style.Parents = m_StyleCache.Style;
      }

      RenderBarCode p = (RenderBarCode)brick.RenderObject;
      p.Text = Text.Value;

      p.BarCodeType = BarCode;
      // Copies the options into the render object's own options instance.
      p.Options.AssignFrom(BarcodeOptions);
    }


    protected internal override void BeforeRender()
    {
      base.BeforeRender();
    }

    protected internal override void AfterRender()
    {
      base.AfterRender();

      // Releases the evaluated text once rendering finishes.
      _text.Deinit();
    }

    protected internal override void ResetState()
    {
      base.ResetState();

      _text.ResetValue();      
    }

    /// <summary>
    /// Height for a given width: the width is a limit and the height is unconstrained;
    /// width-for-height mirrors this.
    /// </summary>
    protected override double GetContentAutoHeight(double width)
    {
      GetContentAutoSize(width, null, out _, out var h);
      return h;
    }

    protected override double GetContentAutoWidth(double height)
    {
      GetContentAutoSize(null, height, out var w, out _);
      return w;
    }

    protected override void GetContentAutoSize(out double autoWidth, out double autoHeight)
    {
      GetContentAutoSize(null, null, out autoWidth, out autoHeight);
    }

    /// <summary>
    /// All auto-size overloads funnel here; null means no limit in that direction, and measurement
    /// uses the current text, type, a text format from Font, and the options.
    /// </summary>
    void GetContentAutoSize(double? maxWidth, double? maxHeight, out double autoWidth, out double autoHeight)
    {
      MeasureBarcode(Text.Value, BarCode, CreateDefaultTextFormat(Font), BarcodeOptions, maxWidth, maxHeight, out autoWidth, out autoHeight);
    }


    /// <summary>
    /// Raised by the options object through Notify; the field name is ignored and a general change
    /// is reported.
    /// </summary>
    void GDO.Barcode.INotify.ChangeValue(object fieldName)
    {
      OnPropertyChanged();
    }

    /// <inheritdoc />
    protected internal override void Import(XmlNodeWrapperBase node)
    {
      base.Import(node);

      // Without a CustomField child only the base import applies and barcode settings stay as they
      // were.
      XmlNodeWrapperBase field = node.SelectSingleNode("CustomField");
      if (field == null)
        return;

      // Every imported legacy barcode is set to ECLevelQRCode.
      _barCode = C1.Document.BarCodeEnum.ECLevelQRCode;

      // The Calculated flag decides whether Text is stored as an expression or as a literal value.
      if (Legacy.Utils.ReadBool(node, "Calculated", false))
        _text.Expression = Legacy.Utils.ReadString(node, "Text", null);
      else
        _text.Value = Legacy.Utils.ReadString(node, "Text", null);

      _align = Legacy.Utils.ReadEnum(node, "PictureAlign", PictureAlignEnum.CenterMiddle);

      int SymbolSize = Legacy.Utils.ReadInt(field, "SymbolSize", 3);
      // SymbolSize is read in pixels, default 3, and converted to document units for the module
      // size.
      _barCodeOptionsHolder.SizeOptions.ModuleSize = Unit.Convert(SymbolSize, UnitTypeEnum.Pixel, UnitTypeEnum.Document);

      int CodeVersion = Legacy.Utils.ReadInt(field, "CodeVersion", 0);
      // A legacy version of 0 maps to -1; any other value passes through, so 5 stays 5.
      _barCodeOptionsHolder.QRCode.Version = CodeVersion == 0 ? -1 : CodeVersion;

      // The stored integer is cast directly to the error level enum, defaulting to 0.
      _barCodeOptionsHolder.QRCode.ErrorLevel = (GDO.Barcode.QRCodeErrorLevel)Legacy.Utils.ReadInt(field, "ErrorCorrectionLevel", 0);
    }
        
    #endregion

    /// <inheritdoc />
    public override void AssignFrom(ReportObject source, bool assignName)
    {
      base.AssignFrom(source, assignName);
      // A source of another field type copies only the base settings.
      var s = source as BarCodeField;
      if (s == null)
        return;      
      _barCode = s._barCode;
      _foreColor = s._foreColor;
      _align = s._align;
      // Copies into the existing holders rather than replacing references, so font event wiring,
      // the options' Notify link and the text Owner remain.
      _font.AssignFrom(s._font);
      _barCodeOptionsHolder.AssignFrom(s._barCodeOptionsHolder);
      _text.SetProp(s._text);
    }
  }
}
