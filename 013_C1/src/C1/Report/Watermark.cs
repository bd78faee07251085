/*
 * Holds the settings of a page watermark, which is either a picture or a text, and turns them into
 * one render fragment per page covering the area inside the page margins. Each public property
 * setter ignores an unchanged value, stores the new one, resets the shared render style where the
 * value affects appearance, and tells the owning report that its definition changed.
 * CreateStyleCache must run before CreateRenderFragment. CreateRenderFragment builds a style from
 * a private style key only while the cached style is empty, then parents every page's render
 * object to that one style. The picture is added to the report's image dictionary once and reused
 * by name on later pages until the picture changes or the caches are recreated. Persistence goes
 * through one static property table that maps each property name to a write lambda and a read
 * lambda, both acting on the backing fields.
 */
#nullable enable
using System;
using System.ComponentModel;
using System.Drawing;
using C1.Interop;
using C1.Document;
using C1.Document.Serialization;
using C1.Report.Serialization;
using C1.Report.Rendering;
#nullable disable

namespace C1.Report
{
    /// <summary>
    /// Keeps its state in internal and private backing fields that the serializer table, the render
    /// code and the public properties all read and write directly.
    /// </summary>
    public class Watermark : IC1Serializable
    {
        #region Constants.

        private const WatermarkVisibility DefaultVis = WatermarkVisibility.AllPages;
        private const PictureScaleEnum DefaultScale = PictureScaleEnum.Clip;
        private const PictureAlignEnum DefaultAlign = PictureAlignEnum.CenterMiddle;
        private const FieldAlignEnum DefaultTextAlign = FieldAlignEnum.CenterMiddle;
        /// <summary>
        /// Color cannot be a compile-time constant, so the DefaultValue attribute on ForeColor
        /// takes this name, while DefaultTextForeColor holds the actual default used in code.
        /// </summary>
        private const string DefaultTextForeColorName = "Black";
        private static readonly Color DefaultTextForeColor = C1Colors.Black;
        private const float DefaultAngle = 0.0f;
        private const bool DefaultWordWrap = true;
        private const double DefaultLineSpacing = 100.0;
        private const WritingMode DefaultWritingMode = WritingMode.Default;
        private const TextFitMode DefaultTextFitMode = TextFitMode.Default;
        private const double DefaultOpacity = 1; // opaque by default

        #endregion

        #region Fields.

        /// <summary>
        /// Owning report, never reassigned after construction. It is used for change notification,
        /// the picture base path, dictionary images, font application and the render document's
        /// style tree.
        /// </summary>
        private FlexReport _report;

        /// <summary>
        /// Backing field for Visibility. CreateRenderFragment checks it against the page index
        /// before doing anything else.
        /// </summary>
        internal WatermarkVisibility VisibilityValue = DefaultVis;

        /// <summary>
        /// Null means no picture. A non-null holder whose Image is null also yields no picture
        /// fragment, and in that case Text is used instead.
        /// </summary>
        internal PictureHolder PictureValue;

        internal PictureAlignEnum PictureAlignValue = DefaultAlign;

        /// <summary>
        /// Backing field for PictureScale. The value Hide suppresses the picture fragment without
        /// falling back to Text.
        /// </summary>
        internal PictureScaleEnum PictureScaling = DefaultScale;

        /// <summary>
        /// Null and empty are treated alike when rendering, serializing and in ShouldSerialize;
        /// both mean there is no text watermark.
        /// </summary>
        private string _text;

        internal FieldAlignEnum AlignValue = DefaultTextAlign;

        /// <summary>
        /// Stored without opacity. Opacity is folded into the alpha only when the text style key is
        /// built.
        /// </summary>
        internal Color ForeColorValue;

        private float _textAngle = DefaultAngle;

        private FontHolder _font;

        private double _lineSpacing = DefaultLineSpacing;

        private WritingMode _writingMode = DefaultWritingMode;
        private TextFitMode _textFitMode = DefaultTextFitMode;

        private bool _wordWrap = DefaultWordWrap;

        /// <summary>
        /// The Opacity setter rejects values outside 0 to 1. ApplyOpacity multiplies the text
        /// color's alpha by this value.
        /// </summary>
        private double _opacity = DefaultOpacity;

        /// <summary>
        /// Dictionary entry holding the picture for the current render. It is created on the first
        /// page that needs it and shared by name by all later image fragments. It is set to null
        /// when the picture changes or the caches are created or cleared, so the next render adds a
        /// fresh entry.
        /// </summary>
        internal DictionaryImage ImageCache;

        /// <summary>
        /// Shared style for the fragments this watermark emits. It is null until CreateStyleCache
        /// runs, and CreateRenderFragment dereferences it without a check.
        /// </summary>
        internal StyleCache RenderStyleCache;

        #endregion

        #region Construction.

        /// <summary>
        /// The font holder is subscribed here so that edits made directly on Font's own properties
        /// still reset the style and mark the report changed.
        /// </summary>
        internal Watermark(FlexReport report)
        {
            _report = report;
            ForeColorValue = DefaultTextForeColor;
            _font = new FontHolder(null);
            _font.PropertyChanged += OnFontPropertyChanged;
        }

        /// <summary>
        /// Handles change events raised by the font holder as well as the explicit call from the
        /// Font setter.
        /// </summary>
        internal virtual void OnFontPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            ResetStyleCache();
            ReportChanged();
        }

        /// <summary>
        /// Setters route their change notifications through here so the owning report learns its
        /// definition changed.
        /// </summary>
        void ReportChanged()
        {
            _report.OnReportDefinitionChanged();
        }

        #endregion

        #region Implementation.

        /// <summary>
        /// Scales only the alpha channel and leaves red, green and blue alone; with Opacity 1 the
        /// color comes back untouched. For example, alpha 255 with Opacity 0.5 gives 127.5, which
        /// Math.Round rounds to the even value 128. With Opacity 0 the alpha becomes 0.
        /// </summary>
        Color ApplyOpacity(Color c)
        {
            if (Opacity == 1) return c;
            return C1Colors.FromArgb((byte)Math.Round(c.A * Opacity), c.R, c.G, c.B);
        }

        /// <summary>
        /// Creates the shared style under the render document's root style children. It also drops
        /// ImageCache, so the next CreateRenderFragment adds the picture to the dictionary again.
        /// </summary>
        internal virtual void CreateStyleCache()
        {
            RenderStyleCache = new StyleCache(_report.RenderDocument.Style.Children);
            ImageCache = null;
        }

        /// <summary>
        /// Releases both caches. After this, CreateStyleCache must run again before
        /// CreateRenderFragment.
        /// </summary>
        internal virtual void ClearStyleCache()
        {
            RenderStyleCache = null;
            ImageCache = null;
        }

        /// <summary>
        /// Setters call this after a property that feeds a style key changes; CreateRenderFragment
        /// builds a style only while RenderStyleCache.Style is null. Does nothing when no cache
        /// exists.
        /// </summary>
        internal virtual void ResetStyleCache()
        {
            if (RenderStyleCache != null)
                RenderStyleCache.ResetStyle();
        }

        /// <summary>
        /// Returns null when the watermark should not appear on this page or has nothing to show.
        /// Otherwise returns one fragment whose bounds are the page minus its margins. renderLevel
        /// reaches the report only when the dictionary image is first created.
        /// </summary>
        internal RenderFragment CreateRenderFragment(C1Page page, string renderLevel)
        {
            // Visibility filter by zero-based page index: Hide skips every page, AllButFirstPage
            // skips index 0, FirstPage skips index 1 and above, and any other value, such as
            // AllPages, passes.
            if (VisibilityValue == WatermarkVisibility.Hide) return null;
            if (VisibilityValue == WatermarkVisibility.AllButFirstPage && page.PageIndex == 0) return null;
            if (VisibilityValue == WatermarkVisibility.FirstPage && page.PageIndex > 0) return null;

            RenderObject ro = null;
            RenderFragment frg = null;

            // A picture wins over text. When an image is present, Text is not considered even if
            // PictureScale is Hide, so that combination yields no fragment at all.
            if (PictureValue != null && PictureValue.Image != null)
            {
                if (PictureScaling != PictureScaleEnum.Hide)
                {
                    // Adds the image lazily, once per cache lifetime; later pages reuse the same
                    // dictionary entry by name instead of adding the image again.
                    if (ImageCache == null)
                    {
                        ImageCache = _report.AddDictionaryImage(renderLevel);
                        ImageCache.Image = PictureValue.Image;
                    }

                    ro = new RenderImage();
                    frg = new RenderImageFragment((RenderImage)ro);
                    ((RenderImage)ro).ImageName = ImageCache.Name;

                    // The style key is built only while no style is cached; on later pages the
                    // existing style is reused as is.
                    if (RenderStyleCache.Style == null)
                    {
                        ImageAlignStyleKey sk = new ImageAlignStyleKey();
                        sk.PictureAlignValue = PictureAlign;
                        sk.PictureScaleValue = PictureScale;
                        RenderStyleCache.BuildStyle(sk);
                    }
                }
            }
            else if (!string.IsNullOrEmpty(_text))
            {
                // Text is used only when there is no usable picture and the string is neither null
                // nor empty.
                ro = new RenderValue();
                frg = new RenderValueFragment((RenderValue)ro);

                ((RenderValue)ro).Value = _text;

                if (RenderStyleCache.Style == null)
                {
                    TextStyleKey sk = new TextStyleKey();
                    Utils.FieldAlignEnumToDocAlign(AlignValue, null, out sk.HorzAlignValue, out sk.VertAlignValue);
                    // Opacity is baked into the style color here; the image branch never reads
                    // Opacity.
                    sk.ForeColorValue = ApplyOpacity(ForeColor);

                    // Runs before the font fields are copied, so the key sees whatever the report
                    // applied to Font for this text.
                    _report?.ApplyFont(Font, Text);

                    // FontData becomes null when the holder has no font data object.
                    sk.FontData = Font.FontData?.Data;
                    sk.FontValue = Font.Font;
                    sk.TextAngleValue = TextAngle;
                    sk.LineSpacingValue = LineSpacing;
                    sk.WordWrapValue = WordWrap;
                    sk.WritingModeValue = WritingMode;
                    sk.TextFitModeValue = _textFitMode;

                    RenderStyleCache.BuildStyle(sk);
                }
            }

            // frg stays null when nothing was built, and the page then gets no watermark.
            if (frg != null)
            {
                // Every page's render object inherits from the same cached style, so one
                // BuildStyle call serves all pages.
                ro.Style.Parents = RenderStyleCache.Style;

                // Bounds cover the area inside the margins. For a page 850 wide with 50 on each
                // side, the fragment starts at x 50 and is 750 wide; height is computed the same
                // way from the top and bottom margins.
                frg.Bounds = new Rect(
                    page.Margins.Left,
                    page.Margins.Top,
                    page.FullWidth - page.Margins.Left - page.Margins.Right,
                    page.FullHeight - page.Margins.Top - page.Margins.Bottom);
            }

            return frg;
        }

        #endregion

        #region Persistence.

        // serialization support

        bool ShouldSerializePicture()
        {
            // ShouldSerializeX and ResetX follow the component model naming pattern that designers
            // find by reflection for the Picture and Font properties. A picture counts only when
            // its holder itself reports something to save.
            return PictureValue != null && PictureValue.ShouldSerialize();
        }

        void ResetPicture()
        {
            PictureValue = null;
        }

        bool ShouldSerializeFont()
        {
            return _font.ShouldSerialize();
        }

        void ResetFont()
        {
            _font.Reset();
        }

        #endregion

        #region IC1Serializable

        /// <summary>
        /// True when the picture has something to save or when any of the compared fields differs
        /// from its default. Text counts as default when null or empty, and ForeColor is compared
        /// by value to the default color.
        /// </summary>
        internal bool ShouldSerialize()
        {
            return PictureValue != null && PictureValue.ShouldSerialize() ||

                !(VisibilityValue == DefaultVis &&
                PictureScaling == DefaultScale &&
                PictureAlignValue == DefaultAlign &&
                string.IsNullOrEmpty(_text) &&
                AlignValue == DefaultTextAlign &&
                !(ForeColorValue != DefaultTextForeColor) &&
                _textAngle == DefaultAngle &&
                !ShouldSerializeFont() &&
                _lineSpacing == DefaultLineSpacing &&
                _writingMode == DefaultWritingMode &&
                _textFitMode == DefaultTextFitMode &&
                _opacity == DefaultOpacity);
        }

        void IC1Serializable.Serialize(C1WriterBase w)
        {
            // Both directions delegate to the shared static table, which maps property names to
            // the lambdas registered in PropsTable2.
            Serializer.Serialize(w, this);
        }

        void IC1Serializable.Deserialize(C1ReaderBase r)
        {
            Serializer.Deserialize(r, this);
        }

        void IC1Serializable.ReadProp(C1ReaderBase r)
        {
        }

        #endregion

        #region ToString


        public override string ToString()
        {
            // Uses the same preference as rendering: a savable picture first, then non-empty text,
            // then the placeholder from Strings.GetNoneInBrackets.
            if (PictureValue != null && PictureValue.ShouldSerialize())
                return PictureValue.ToString();

            if (!string.IsNullOrEmpty(_text))
                return _text;

            return Strings.GetNoneInBrackets();
        }

        #endregion

        #region Public.

        /// <summary>
        /// Copies the specified object.
        /// </summary>
        /// <param name="source">Source <see cref="Watermark"/> object to copy.</param>
        public void AssignFrom(Watermark source)
        {
            // Writes backing fields directly rather than through the setters, so the per-property
            // equality checks and style cache resets are skipped. A null source throws
            // NullReferenceException on the first access.
            VisibilityValue = source.VisibilityValue;
            // PictureHolder.Assign receives the field by reference so it can replace or clear this
            // watermark's holder.
            PictureHolder.Assign(ref PictureValue, source.PictureValue);
            PictureAlignValue = source.PictureAlignValue;
            PictureScaling = source.PictureScaling;
            _text = source._text;
            AlignValue = source.AlignValue;
            ForeColorValue = source.ForeColorValue;
            _textAngle = source._textAngle;
            // The font is copied into the existing holder rather than replaced, which keeps the
            // holder that the constructor subscribed to.
            _font.AssignFrom(source._font);
            _lineSpacing = source._lineSpacing;
            _writingMode = source._writingMode;
            _textFitMode = source._textFitMode;
            _wordWrap = source._wordWrap;
            _opacity = source._opacity;
        }

        /// <summary>
        /// Resets the object to its default state.
        /// </summary>
        public void Reset()
        {
            // Restores each field from the same constants used at initialization. Like AssignFrom,
            // it goes around the setters, and the font holder keeps its identity and subscription.
            VisibilityValue = DefaultVis;
            PictureValue = null;
            PictureAlignValue = DefaultAlign;
            PictureScaling = DefaultScale;
            _text = null;
            AlignValue = DefaultTextAlign;
            ForeColorValue = DefaultTextForeColor;
            _textAngle = DefaultAngle;
            _font.Reset();
            _lineSpacing = DefaultLineSpacing;
            _writingMode = DefaultWritingMode;
            _textFitMode = DefaultTextFitMode;
            _wordWrap = DefaultWordWrap;
            _opacity = DefaultOpacity;
        }
        #endregion

        // ------------------------------------------------------------------------

        /// <summary>
        /// Specifies on which pages this watermark or overlay is visible.
        /// </summary>
        [DefaultValue(DefaultVis)]
        [C1Category("Behavior")]
        [C1Description("Watermark.Visibility", "Specifies on which pages this watermark or overlay is visible.")]
        public WatermarkVisibility Visibility
        {
            get { return VisibilityValue; }
            set
            {
                // Visibility only decides whether a fragment is made and is in neither style key,
                // so no style reset is needed.
                if (VisibilityValue == value)
                    return;
                VisibilityValue = value;
                ReportChanged();
            }
        }

        /// <summary>
        ///  The picture shown by this watermark or overlay. If not empty, <see cref="Text"/> is ignored.
        /// </summary>
        [C1Category("Image")]
        [C1Description("Watermark.Picture", "The picture shown by this watermark or overlay. If not empty, Text is ignored.")]
        public object Picture
        {
            get { return PictureValue; }

            set
            {
                // PictureHolder.IsSameAs decides sameness for whatever object is assigned; when it
                // reports a match, nothing is stored or notified.
                if (PictureHolder.IsSameAs(PictureValue, value))
                    return;
                // The holder is built against the base path that FlexReport.GetActualBasePath
                // returns for this report.
                PictureValue = PictureHolder.FromObject(value,
                    FlexReport.GetActualBasePath(_report), _report);
                // Dropping ImageCache makes the next render add the new image to the dictionary
                // instead of reusing the old entry.
                ImageCache = null;
                ResetStyleCache();
                ReportChanged();
            }
        }

        /// <summary>
        /// The alignment of <see cref="Picture"/> within a page.
        /// </summary>
        [DefaultValue(DefaultAlign)]
        [C1Category("Image")]
        [C1Description("Watermark.PictureAlign", "The alignment of Picture within a page.")]
        public PictureAlignEnum PictureAlign
        {
            get { return PictureAlignValue; }
            set
            {
                if (PictureAlignValue == value)
                    return;
                PictureAlignValue = value;
                ResetStyleCache();
                ReportChanged();
            }
        }

        /// <summary>
        /// Specifies how <see cref="Picture"/> is scaled within a page.
        /// </summary>
        [DefaultValue(DefaultScale)]
        [C1Category("Image")]
        [C1Description("Watermark.PictureScale", "Specifies how Picture is scaled within a page.")]
        public PictureScaleEnum PictureScale
        {
            get { return PictureScaling; }
            set
            {
                if (PictureScaling == value)
                    return;
                PictureScaling = value;
                ResetStyleCache();
                ReportChanged();
            }
        }

        /// <summary>
        /// The text shown by this watermark or overlay. Ignored if <see cref="Picture"/> is specified.
        /// </summary>
        [DefaultValue(null)]
        [C1Category("Text")]
        [C1Description("Watermark.Text", "The text shown by this watermark or overlay. Ignored if Picture is specified.")]
        public string Text
        {
            get { return _text; }
            set
            {
                // Setting the same text again does nothing. Setting an empty string after null
                // still counts as a change, even though both render nothing.
                if (_text == value)
                    return;
                _text = value;
                ResetStyleCache();
                ReportChanged();
            }
        }

        /// <summary>
        /// Specifies the text writing mode.
        /// </summary>
        [DefaultValue(DefaultWritingMode)]
        [C1Category("Text")]
        [C1Description("Watermark.WritingMode", "Specifies the text writing mode.")]
        public WritingMode WritingMode
        {
            get { return _writingMode; }
            set
            {
                if (_writingMode == value)
                    return;
                _writingMode = value;
                ResetStyleCache();
                ReportChanged();
            }
        }


        /// <summary>
        /// The alignment of <see cref="Text"/> within a page.
        /// </summary>
        [DefaultValue(DefaultTextAlign)]
        [C1Category("Text")]
        [C1Description("Watermark.Align", "The alignment of Text within a page.")]
        public FieldAlignEnum Align
        {
            get { return AlignValue; }
            set
            {
                if (AlignValue == value)
                    return;
                AlignValue = value;
                ResetStyleCache();
                ReportChanged();
            }
        }

        /// <summary>
        /// The text color.
        /// </summary>
        [DefaultValue(typeof(Color), DefaultTextForeColorName)]
        [C1Category("Text")]
        [C1Description("Watermark.ForeColor", "The text color.")]
        public Color ForeColor
        {
            get { return ForeColorValue; }
            set
            {
                // System.Drawing.Color equality also compares the known-color and name state, so a
                // named color and the same ARGB value built another way count as different and
                // trigger a reset.
                if (ForeColorValue == value)
                    return;
                ForeColorValue = value;
                ResetStyleCache();
                ReportChanged();
            }
        }

        /// <summary>
        /// The text rotation angle, in degrees counterclockwise.
        /// </summary>
        [DefaultValue(DefaultAngle)]
        [C1Category("Text")]
        [C1Description("Watermark.TextAngle", "The text rotation angle, in degrees counterclockwise.")]
        public float TextAngle
        {
            get { return _textAngle; }
            set
            {
                if (_textAngle == value)
                    return;
                _textAngle = value;
                ResetStyleCache();
                ReportChanged();
            }
        }

        /// <summary>
        /// Indicates whether automatic word wrapping is on.
        /// </summary>
        [DefaultValue(DefaultWordWrap)]
        [C1Category("Text")]
        [C1Description("Watermark.WordWrap", "Indicates whether automatic word wrapping is on.")]
        public bool WordWrap
        {
            get { return _wordWrap; }
            set
            {
                if (_wordWrap == value)
                    return;
                _wordWrap = value;
                ResetStyleCache();
                ReportChanged();
            }
        }

        /// <summary>
        /// The text font.
        /// </summary>
        [C1Category("Text")]
        [C1Description("Watermark.Font", "The text font.")]
        public FontHolder Font
        {
            get { return _font; }

            set
            {
                // Returns early when AssignFrom on the existing holder returns false. Otherwise
                // the font handler is raised directly with the property name Font.
                if (!_font.AssignFrom(value))
                    return;
                OnFontPropertyChanged(_font, new PropertyChangedEventArgs("Font"));
            }
        }

        /// <summary>
        /// The text line spacing, in percent. The default (100) corresponds to normal line spacing.
        /// </summary>
        [DefaultValue(DefaultLineSpacing)]
        [C1Category("Text")]
        [C1Description("Watermark.LineSpacing", "The text line spacing, in percent. The default (100) corresponds to normal line spacing.")]
        public double LineSpacing
        {
            get { return _lineSpacing; }

            set
            {
                if (_lineSpacing == value)
                    return;
                _lineSpacing = value;
                ResetStyleCache();
                ReportChanged();
            }
        }

        /// <summary>
        /// Specifies how text fits in page bounds. If this is not None, <see cref="WordWrap"/> is ignored.
        /// </summary>
        [DefaultValue(DefaultTextFitMode)]
        [C1Category("Text")]
        [C1Description("Watermark.TextFitMode", "Specifies how text fits in page bounds. If this is not None, WordWrap is ignored.")]
        public TextFitMode TextFitMode
        {
            get { return _textFitMode; }
            set
            {
                if (_textFitMode == value)
                    return;
                _textFitMode = value;
                ResetStyleCache();
                ReportChanged();
            }
        }

        /// <summary>
        /// Specifies the opacity of this watermark or overlay, from 0 (transparent) to 1 (opaque).
        /// This property works only for text watermaks or overlays.
        /// </summary>
        [DefaultValue(DefaultOpacity)]
        [C1Category("Behavior")]
        [C1Description("Watermark.Opacity", "Specifies the opacity of this watermark or overlay, from 0 (transparent) to 1 (opaque). This property works only for text watermaks or overlays.")]
        public double Opacity
        {
            get { return _opacity; }
            set
            {
                // The equality check comes first, so assigning the current value never throws.
                // Anything below 0 or above 1 throws ArgumentException and leaves the old value in
                // place.
                if (_opacity == value)
                    return;
                if (value < 0 || value > 1) throw new ArgumentException();
                _opacity = value;
                ResetStyleCache();
                ReportChanged();
            }
        }

        // ------------------------------------------------------------------------

        private static readonly PropsTable2 Serializer = new PropsTable2();

        /// <summary>
        /// The constructor registers one writer and one reader per property name. Writers read
        /// backing fields and pass the default constant alongside the value. Readers assign fields
        /// directly, so loading goes around the setters' style cache resets and ReportChanged
        /// calls.
        /// </summary>
        private class PropsTable2 : C1PropsTable<Watermark>
        {
            public const string VisibilityName = "Visibility";
            public const string PictureName = "Picture";
            public const string PictureScaleName = "PictureScale";
            public const string PictureAlignName = "PictureAlign";
            public const string TextName = "Text";
            public const string AlignName = "Align";
            public const string ForeColorName = "ForeColor";
            public const string TextAngleName = "TextAngle";
            public const string FontName = "Font";
            public const string LineSpacingName = "LineSpacing";
            public const string WritingModeName = "WritingMode";
            public const string TextFitModeName = "TextFitMode";
            public const string WordWrapName = "WordWrap";
            public const string OpacityName = "Opacity";

            #region constructor

            public PropsTable2()
            {
                RegisterProp(
                    VisibilityName,
                    (w, o) => w.WriteEnum(VisibilityName, o.VisibilityValue, DefaultVis),
                    (r, o) => o.VisibilityValue = r.ReadEnum<WatermarkVisibility>());

                RegisterProp(
                    PictureName,
                    (w, o) =>
                    {
                        // A null picture is not written at all, so on reload the reader is not
                        // called and PictureValue keeps its prior value.
                        if (o.PictureValue != null)
                            w.WriteObject(PictureName, o.PictureValue, false, false);
                    },
                    (r, o) =>
                    {
                        // Reading always creates a fresh holder and fills it from the stream,
                        // replacing any existing picture.
                        o.PictureValue = new PictureHolder();
                        r.ReadObject(o.PictureValue, null);
                    });


                RegisterProp(
                    PictureAlignName,
                    (w, o) => w.WriteEnum(PictureAlignName, o.PictureAlignValue, DefaultAlign),
                    (r, o) => o.PictureAlignValue = r.ReadEnum<PictureAlignEnum>());

                RegisterProp(
                    PictureScaleName,
                    (w, o) => w.WriteEnum(PictureScaleName, o.PictureScaling, DefaultScale),
                    (r, o) => o.PictureScaling = r.ReadEnum<PictureScaleEnum>());


                RegisterProp(
                    TextName,
                    (w, o) => w.WriteIfNotNullOrEmpty(TextName, o._text),
                    (r, o) => o._text = r.ReadString());

                RegisterProp(
                    AlignName,
                    (w, o) => w.WriteEnum(AlignName, o.AlignValue, DefaultTextAlign),
                    (r, o) => o.AlignValue = r.ReadEnum<FieldAlignEnum>());

                RegisterProp(
                    ForeColorName,
                    (w, o) => w.WriteColor(ForeColorName, o.ForeColorValue, DefaultTextForeColor),
                    (r, o) => o.ForeColorValue = (Color)r.ReadColor());

                RegisterProp(
                    TextAngleName,
                    (w, o) => w.WriteFloat(TextAngleName, o._textAngle, DefaultAngle),
                    (r, o) => o._textAngle = r.ReadFloat());

                RegisterProp(
                    WordWrapName,
                    (w, o) => w.WriteBool(WordWrapName, o._wordWrap, DefaultWordWrap),
                    (r, o) => o._wordWrap = r.ReadBool());

                // The font holder is written and read in place, so the instance and its change
                // subscription survive loading.
                RegisterProp(
                    FontName,
                    (w, o) => w.WriteFont(FontName, o._font),
                    (r, o) => r.ReadFont(o._font));

                RegisterProp(
                    LineSpacingName,
                    (w, o) => w.WriteDouble(LineSpacingName, o._lineSpacing, DefaultLineSpacing),
                    (r, o) => o._lineSpacing = (double)r.ReadDouble());

                RegisterProp(
                    WritingModeName,
                    (w, o) => w.WriteEnum(WritingModeName, o._writingMode, DefaultWritingMode),
                    (r, o) => o._writingMode = r.ReadEnum<WritingMode>());

                RegisterProp(
                    TextFitModeName,
                    (w, o) => w.WriteEnum(TextFitModeName, o._textFitMode, DefaultTextFitMode),
                    (r, o) => o._textFitMode = r.ReadEnum<TextFitMode>());

                RegisterProp(
                    OpacityName,
                    (w, o) => w.WriteDouble(OpacityName, o._opacity, DefaultOpacity),
                    (r, o) => o._opacity = (double)r.ReadDouble());
            }

            #endregion
        }

        // ------------------------------------------------------------------------

        private class ImageAlignStyleKey : StyleKeyBase
        {
            public PictureAlignEnum PictureAlignValue;
            public PictureScaleEnum PictureScaleValue;

            /// <summary>
            /// Converts the scale and alignment pair into a single ImageAlign through
            /// Utils.PicturePropsToImageAlign.
            /// </summary>
            public override void BuildStyle(Style style)
            {
                ImageAlign imageAlign = Utils.PicturePropsToImageAlign(PictureScaleValue, PictureAlignValue);
                style.ImageAlign = imageAlign;
            }

            /// <summary>
            /// Two keys match only when both enum values match, so a change to either produces a
            /// different key.
            /// </summary>
            public override bool Equals(object obj)
            {
                ImageAlignStyleKey sk = obj as ImageAlignStyleKey;
                if (sk == null) return false;
                if (PictureAlignValue != sk.PictureAlignValue) return false;
                if (PictureScaleValue != sk.PictureScaleValue) return false;
                return true;
            }

            public override int GetHashCode()
            {
                // XOR of the two enum values. Equal keys always hash alike, but different pairs
                // can collide; for example, 1 with 2 and 2 with 1 both give 3.
                return (int)PictureAlignValue ^ (int)PictureScaleValue;
            }
        }

        /// <summary>
        /// Gathers the text settings that shape the style; the color it carries already includes
        /// opacity.
        /// </summary>
        private class TextStyleKey : StyleKeyBase
        {
            public AlignHorzEnum HorzAlignValue;
            public AlignVertEnum VertAlignValue;
            public Color ForeColorValue;
            public float TextAngleValue;
            public byte[] FontData;
            public C1.Util.Font FontValue;
            public double LineSpacingValue;
            public bool WordWrapValue;
            public WritingMode WritingModeValue;
            public TextFitMode TextFitModeValue;

            /// <summary>
            /// LineSpacing narrows from double to float here. The font is applied last through
            /// StyleKeyBase.ApplyFont, together with any raw font data.
            /// </summary>
            public override void BuildStyle(Style style)
            {
                style.TextAlignHorz = HorzAlignValue;
                style.TextAlignVert = VertAlignValue;
                style.WritingMode = WritingModeValue;
                style.WordWrap = WordWrapValue;
                style.LineSpacing = (float)LineSpacingValue;
                style.TextAngle = TextAngleValue;
                style.TextFitMode = TextFitModeValue;
                style.ForeColor = ForeColorValue;
                StyleKeyBase.ApplyFont(FontValue, style, FontData);
            }

            public override bool Equals(object obj)
            {
                TextStyleKey sk = obj as TextStyleKey;
                if (sk == null) return false;
                // The base comparison runs before the field checks. After that, colors are
                // compared through C1Colors.AreColorsEqual and fonts through their own Equals.
                if (!base.Equals(obj)) return false;
                if (HorzAlignValue != sk.HorzAlignValue) return false;
                if (VertAlignValue != sk.VertAlignValue) return false;
                if (TextAngleValue != sk.TextAngleValue) return false;
                if (LineSpacingValue != sk.LineSpacingValue) return false;
                if (WordWrapValue != sk.WordWrapValue) return false;
                if (WritingModeValue != sk.WritingModeValue) return false;
                if (TextFitModeValue != sk.TextFitModeValue) return false;
                if (!C1Colors.AreColorsEqual(ForeColorValue, sk.ForeColorValue)) return false;
                if (!FontValue.Equals(sk.FontValue)) return false;
                return true;
            }

            public override int GetHashCode()
            {
                // Angle and line spacing are truncated to int before mixing, so 45.7 and 45.2 hash
                // alike. Equality still tells such keys apart because it compares the exact
                // values.
                return base.GetHashCode() ^
                    (int)HorzAlignValue ^
                    (int)VertAlignValue ^
                    (int)TextAngleValue ^
                    (int)LineSpacingValue ^
                    (WordWrapValue ? 1 : 0) ^
                    (int)WritingModeValue ^
                    (int)TextFitModeValue ^
                    ForeColorValue.ToArgb() ^
                    FontValue.GetHashCode();
            }
        }
    }
}
