/*
 * ParagraphText is one run of a paragraph field. It pairs a script value, which is evaluated and
 * formatted into display text, with its own color and a font whose parent is the owning field's
 * font. Rendering builds a style from color and font when none is cached, then creates a
 * RenderParagraphValue, or refills an existing one on refresh, with the formatted value. A text
 * expression that needs a second pass queues a PageNumberRender on the master report, which
 * re-evaluates it later and rewrites the value. Two property tables serialize it: one with color,
 * font, text and format, and a smaller one with text and format only.
 */
using C1.Document;
using C1.Document.Serialization;
using C1.Document.Util;
using C1.Interop;
using C1.Report.Rendering;
using C1.Report.ScriptEngine;
using C1.Report.Serialization;
using C1.Util;
using System.ComponentModel;
using System.Drawing;

namespace C1.Report
{
    /// <summary>
    /// Represents a text fragment of a <see cref="ParagraphItem"/> object.
    /// </summary>
    public class ParagraphText : ParagraphItem
    {
        #region Static

        private static readonly Color _defaultForeColor = C1Colors.Black;
        private static readonly ParagraphTextProps _reportObjList = new ParagraphTextProps();
        private static readonly ParagraphTextDataProps _serializer = new ParagraphTextDataProps();

        #endregion

        #region Ctor

        /// <summary>
        /// Initializes a new instance of the <see cref="ParagraphText"/> class.
        /// </summary>
        public ParagraphText()
        {
            _value = new ScriptObjectValue() { Owner = this };
            // The font starts with no parent; the Owner setter links it to the owning field's font
            // once the item is added to a collection.
            _font = new FontHolder(null);
            // Every change to this run's font raises a property change and calls ResetStyle
            // through OnFontPropertyChanged.
            _font.PropertyChanged += OnFontPropertyChanged;

            _value = new ScriptObjectValue() { Owner = this };
            // Black matches the DefaultValue attribute and the default the serializer compares
            // against, so an untouched color is not written out.
            _foreColor = _defaultForeColor;
        }

        #endregion

        #region Public

        /// <summary>
        /// Gets or sets the parent ParagraphField object.
        /// </summary>
        public override ParagraphField Owner
        {
            get => base.Owner;
            set
            {
                base.Owner = value;
                // A null owner also clears the font parent, because value?.Font yields null; a run
                // removed from a field stops inheriting its font.
                _font.Parent = value?.Font;
            }
        }

        /// <summary>
        /// Gets or sets the text color.
        /// </summary>
        [DefaultValue(typeof(Color), "Black"), C1Category("Appearance"), C1Description("ParagraphText.ForeColor", "Specifies the text color.")]
        public Color ForeColor
        {
            get { return _foreColor; }
            set
            {
                // Setting the same color returns before any notification; otherwise ApplyForeColor
                // stores it and calls ResetStyle.
                if (_foreColor == value)
                    return;
                ApplyForeColor(value);
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets the text font.
        /// </summary>
        [C1Category("Appearance"), C1Description("ParagraphText.Font", "Specifies the text font.")]
        public FontHolder Font
        {
            get { return _font; }
            set
            {
                // The holder instance is kept and only its contents are copied in; a false result
                // from AssignFrom skips ResetStyle and the notification.
                if (!_font.AssignFrom(value))
                    return;
                ResetStyle();
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Resets the text font to its default value.
        /// </summary>
        public void ResetFont()
        {
            _font.Reset();
        }

        /// <summary>
        /// Gets or sets the text or the expression which value determines the text of the item.
        /// </summary>
        [C1Category("Data"), C1Description("ParagraphText.Text", "Text or expression yielding the text of the item.")]
        public ScriptObjectValue Text
        {
            get { return _value; }
            set
            {
                // Assigning the instance already held is a no-op; otherwise SetProp copies into
                // the existing _value, so the field never changes identity.
                if (ReferenceEquals(_value, value))
                    return;
                if (_value.SetProp(value))
                {
                    // Both notifications fire only when SetProp reports a change, because the text
                    // is display content and also data.
                    OnPropertyChanged();
                    OnDataPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Gets or sets the format.
        /// </summary>
        [DefaultValue(null), C1Category("Appearance"), C1Description("ParagraphText.Format", "String used to format the item value.")]
        public string Format
        {
            get => _format;
            set
            {
                // Format changes the displayed text, so it raises the data notification as well as
                // calling ResetStyle.
                if (_format == value)
                    return;
                _format = value;
                ResetStyle();
                OnPropertyChanged();
                OnDataPropertyChanged();
            }
        }

        /// <summary>
        /// Copies the contents of a specified object to the current object.
        /// </summary>
        /// <param name="source">The object to copy from.</param>
        /// <param name="assignName">if set to <c>true</c> assigns the name of the object; otherwise <c>false</c>.</param>
        public override void AssignFrom(ReportObject source, bool assignName)
        {
            base.AssignFrom(source, assignName);

            if (source is ParagraphText other)
            {
                // Font and value are copied into this run's own holders rather than shared, so
                // later edits to the source don't reach this copy and the font parent stays tied
                // to this run's owner.
                _foreColor = other._foreColor;
                _font.AssignFrom(other._font);
                _value.AssignFrom(other._value);
                _format = other._format;
            }
        }

        #endregion

        #region Internal

        private bool ShouldSerializeFont()
        {
            // Read by the Font serializer so a font matching its default is not written.
            return _font.ShouldSerialize();
        }

        /// <summary>
        /// Gets the table of serializable properties.
        /// </summary>
        protected override IC1PropsTable GetPropsTable() => _reportObjList;
        internal override IC1PropsTable GetPropsTable2() => _serializer;

        private void OnFontPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Notification comes first, then ResetStyle, so the next render or refresh rebuilds
            // the style.
            OnPropertyChanged();
            ResetStyle();
        }

        private void GetCurrentValue(out string outputValue, out object value)
        {
            // Evaluates the script value and formats it with Format and the report's culture;
            // ParentReport is dereferenced, so the run must belong to a report here.
            value = _value.Value;
            outputValue = C1.Document.Utils.FormatValueC1Report(Format, ParentReport.ActualCulture, value);
        }

        internal void ApplyForeColor(Color color)
        {
            _foreColor = color;
            ResetStyle();
        }

        internal override void ResetState()
        {
            base.ResetState();
            // Called from ParagraphField.ResetState for each item, so evaluated values do not
            // carry over between runs of the report.
            _value.ResetValue();
        }

        internal override void AfterRender()
        {
            base.AfterRender();
            // ParagraphField.AfterRender calls this for each item after its own base cleanup.
            _value.Deinit();
        }

        internal override string GetText()
        {
            string outputValue;
            object value;
            GetCurrentValue(out outputValue, out value);
            return outputValue;
        }

        /// <summary>
        /// Used by ParagraphField.GetSize, which adds each run's text with this format to the
        /// shared layout to measure auto width and height.
        /// </summary>
        internal override C1TextFormat? GetTextFormat() => FieldBase.CreateTextFormat(ParentReport, Font, null);

        private void BuildStyle()
        {
            var sb = new StyleKey2();
            // The key combines the base item key with color and font; ApplyFont runs before
            // FontData and Font are read, so the key holds the font as applied to this run's
            // current text.
            BuildStyleKey(sb);
            sb.styleForeColor = ForeColor;
            ParentReport?.ApplyFont(Font, GetText());
            sb.fontData = Font.FontData?.Data;
            sb.styleFont = Font.Font;
            styleCache.BuildStyle(sb);
        }

        internal override RenderParagraphObject CreateRenderObject(RenderParagraphFragment context)
        {
            // Each call creates a fresh render value; the style is built only when the cache is
            // empty and is then shared as the style parent.
            var res = new RenderParagraphValue();
            if (styleCache.Style == null)
                BuildStyle();
            res.Style.Parents = styleCache.Style;
            GetCurrentValue(out var output, out var value);
            res.SetValue(value, output, Format);
            // prepare to second pass
            if (_value.HasTwoPassExpression && ParentReport.ScriptContext.PrepareForSecondPass(_value.CompiledExpression, new GroupPageCall(context, ParentReport.CurrentSectionBinding), ParentReport.MasterReport.ScriptEngineInstance, out var formatString))
                (ParentReport.MasterReport).AddRenderPostProcessor(new PageNumberRender() { textExpression = _value.CompiledExpression, renderFragment = context, renderValue = res, pageNumberFormat = formatString });
            // If the expression needed a second pass, the queued PageNumberRender keeps references
            // to res and context and may overwrite res after this returns.
            return res;
        }

        internal override void InitializeRenderObject(RenderParagraphObject obj)
        {
            // ParagraphField.InternalRefreshBrick pairs items with render objects by index, so obj
            // must be the RenderParagraphValue this run created earlier.
            var res = (RenderParagraphValue)obj;
            if (styleCache.Style == null)
            {
                BuildStyle();
                // Style parents are replaced only when the cache was empty; otherwise the existing
                // render object keeps its style and only the value is refreshed.
                res.Style.Parents = styleCache.Style;
            }
            GetCurrentValue(out var output, out var value);
            res.SetValue(value, output, Format);
        }

        #endregion

        #region Serialization classes

        internal class ParagraphTextProps : ParagraphItem.BackgroundPropsTable<ParagraphText>
        {
            const string ForeColorProperty = "ForeColor";
            const string FontProperty = "Font";
            const string TextProperty = "Text";
            const string FormatProperty = "Format";

            public ParagraphTextProps()
            {
                // Color is written with the default so black can be omitted; reading sets the
                // field directly, with no notification or ResetStyle.
                RegisterProp(ForeColorProperty, (w, o) => { w.WriteColor(ForeColorProperty, o._foreColor, _defaultForeColor); }, (r, o) => o._foreColor = r.ReadColor());
                RegisterProp(FontProperty, (w, o) => { if (o.ShouldSerializeFont()) w.WriteFont(FontProperty, o._font); }, (r, o) => r.ReadFont(o._font));
                // Text is written only when the script value says it should be serialized; reading
                // fills the existing _value instance.
                RegisterProp(TextProperty, (w, o) => { if (o._value.ShouldSerialize(null)) w.WriteObject(TextProperty, o._value); }, (r, o) => r.ReadObject(o._value));
                // A null or empty Format is not written; reading assigns the field directly
                // without the setter's notifications.
                RegisterProp(FormatProperty, (w, o) => { w.WriteIfNotNullOrEmpty(FormatProperty, o._format); }, (r, o) => o._format = r.ReadString());
            }
        }

        /// <summary>
        /// Second table, built on the hyperlink table, holding only Text and Format, which the same
        /// keys read and write as in the full table.
        /// </summary>
        internal class ParagraphTextDataProps : ParagraphItem.HyperlinkPropsTable<ParagraphText>
        {
            const string TextProperty = "Text";
            const string FormatProperty = "Format";

            public ParagraphTextDataProps()
            {
                RegisterProp(TextProperty, (w, o) => { if (o._value.ShouldSerialize(null)) w.WriteObject(TextProperty, o._value); }, (r, o) => r.ReadObject(o._value));
                RegisterProp(FormatProperty, (w, o) => { w.WriteIfNotNullOrEmpty(FormatProperty, o._format); }, (r, o) => o._format = r.ReadString());
            }
        }

        #endregion

        #region Private fields

        private Color _foreColor;
        private FontHolder _font;
        private ScriptObjectValue _value;
        private string _format;

        #endregion

        #region Classes
        /// <summary>
        /// Style key for one run; equality and hash use the base key, color and font, while
        /// fontData is carried only into BuildStyle.
        /// </summary>
        private class StyleKey2 : ParagraphItem.ParagraphItemStyleKey
        {
            public Color styleForeColor;
            public byte[] fontData;
            public C1.Util.Font styleFont;

            public override void BuildStyle(Style style)
            {
                base.BuildStyle(style);

                style.ForeColor = styleForeColor;
                // Font bytes, if any, are passed along with the font so StyleKeyBase.ApplyFont can
                // use them.
                StyleKeyBase.ApplyFont(styleFont, style, fontData);
            }

            public override bool Equals(object obj)
            {
                var dst = obj as StyleKey2;
                if (dst == null)
                    return false;
                else
                    return base.Equals(obj) && C1Colors.AreColorsEqual(styleForeColor, dst.styleForeColor) && styleFont.Equals(dst.styleFont);
            }

            public override int GetHashCode()
            {
                // XOR of the base hash, color ARGB and font hash, so keys that compare equal
                // produce equal hashes.
                return base.GetHashCode() ^ styleForeColor.ToArgb() ^ styleFont.GetHashCode();
            }
        }

        /// <summary>
        /// Deferred action queued by CreateRenderObject to re-evaluate a two-pass expression once
        /// the report can supply its final values.
        /// </summary>
        private class PageNumberRender : DeferredAction
        {
            public Expression textExpression;
            public RenderParagraphFragment renderFragment;
            public RenderParagraphValue renderValue;
            public string pageNumberFormat;

            public override void Execute(FlexReport report)
            {
                // If evaluation fails, the first-pass value set in CreateRenderObject stays in
                // place.
                if (!report.ScriptContext.Evaluate(textExpression, null, out var value))
                    return;
                // Reformats with the format stored on the render value and the report culture,
                // mirroring GetCurrentValue.
                var text = C1.Document.Utils.FormatValueC1Report(renderValue.Format, report.ActualCulture, value);
                renderValue.SetValue(value, text, renderValue.Format);
                // Page numbering info is attached only when second-pass preparation returned a
                // non-empty format string.
                if (!string.IsNullOrEmpty(pageNumberFormat))
                {
                    renderValue.SpecialInfo = new PageNumberingInfo()
                    {
                        FormatString = pageNumberFormat
                    };
                }
            }
        }
        #endregion
    }
}
