using System;
using C1.Document;
using C1.Document.Serialization;
using C1.Report.Rendering;
using C1.Report.Serialization;
using C1.Report.Legacy;
using C1.Report.ScriptEngine;
using System.Numerics;
using System.Drawing;
using System.ComponentModel;
using C1.Interop;
using C1.Document.Util;
using Point = C1.Interop.Point;

namespace C1.Report
{
	/// <summary>
	/// A field that displays a value from data context or an expression.
	/// </summary>
	public class TextField : TextFieldBase
	{
        private static readonly PropsTable2 pt = new PropsTable2();
        private class PropsTable2 : TextFieldBase.TextFieldPropsTable<TextField>
		{
            const string kText = "Text";
            const string kFormat = "Format";
            public PropsTable2()
			{
                RegisterProp(kText,
                    (w, o) => { if (o.textValue.ShouldSerialize(null)) w.WriteObject(kText, o.textValue, false, false); },
                    (r, o) => r.ReadObject(o.textValue, null));
                RegisterProp(kFormat,
                    (w, o) => w.WriteIfNotNullOrEmpty(kFormat, o.format),
                    (r, o) => o.format = r.ReadString());
            }
        }

        internal class FieldStyleKey : TextFieldBase.TextStyleKey
        {
            public Color TextColor;
            public byte[] FontData;
            public C1.Util.Font TextFont;

            public override void BuildStyle(C1.Document.Style style)
            {
                base.BuildStyle(style);
                style.ForeColor = TextColor;
                StyleKeyBase.ApplyFont(TextFont, style, FontData);
            }

            public override bool Equals(object obj)
            {
                FieldStyleKey other = obj as FieldStyleKey;
                if (other == null)
                    return false;
                // FontData is not compared and is not part of the hash, so keys differing only in
                // embedded font data are treated as equal. Equals and GetHashCode use the same
                // fields, which keeps the style cache consistent.
                return base.Equals(obj) && C1Colors.AreColorsEqual(TextColor, other.TextColor) && TextFont.Equals(other.TextFont);
            }

            public override int GetHashCode()
            {
                return base.GetHashCode() ^ TextColor.ToArgb() ^ TextFont.GetHashCode();
            }
        }

        private class ExpressionFragment : DeferredAction
        {
            public Expression ScriptExpression;
            public RenderValueFragment Fragment;
            public string formatString;

            /// <summary>
            /// Runs after the document is laid out, when page counts are known. If evaluation fails
            /// it returns early and the fragment keeps its first-pass value.
            /// </summary>
            public override void Execute(FlexReport report)
            {
                object value;
                if (!report.ScriptContext.Evaluate(ScriptExpression, null, out value))
                    return;
                // Formats with the render object's own Format and the report's culture, so the
                // second-pass text matches the first pass.
                string text = C1.Document.Utils.FormatValueC1Report(Fragment.RenderObject.Format, report.ActualCulture, value);
                Fragment.RenderObject.SetValue(value, text, Fragment.RenderObject.Format);
                // The page-numbering info is attached only when the script context returned a
                // non-empty format string.
                if (!string.IsNullOrEmpty(formatString))
                    Fragment.RenderObject.SpecialInfo = new PageNumberingInfo() { FormatString = formatString };
            }
        }

        ScriptObjectValue textValue;
        string format;
        AlignHorzEnum docAlignHorz;
        AlignVertEnum docAlignVert;

		/// <summary>
		/// Creates an instance of the <see cref="TextField"/> class.
		/// </summary>
		public TextField()
		{
            // The value holds a back-reference to this field as its Owner.
            textValue = new ScriptObjectValue { Owner = this };
        }

		/// <summary>
		/// Creates an instance of the <see cref="TextField"/> class
		/// with the specified text.
		/// </summary>
		/// <param name="text">Text of the created object.</param>
		/// <remarks>
		/// The <see cref="TextField"/> can represent the value of
		/// an expression. If you want to write just static text,
		/// you should make it inside quotes. For example:
		/// <code>field.Text = "'This is a static label'";</code>
		/// </remarks>
		public TextField(string text) : this()
		{
			textValue.Value = text;
		}

		/// <summary>
		/// Creates an instance of the <see cref="TextField"/> class
		/// with the specified name and text.
		/// </summary>
		/// <param name="name">Name of the created object.</param>
		/// <param name="text">Text of the created object.</param>
		/// <remarks>
		/// The <see cref="TextField"/> can represent the value of
		/// an expression. If you want to write just static text,
		/// you should make it inside quotes. For example:
		/// <code>field.Text = "'This is a static label'";</code>
		/// </remarks>
		public TextField(string name, string text) : this()
		{
			this.Name = name;
			textValue.Value = text;
		}

		/// <summary>
		/// Creates an instance of the <see cref="TextField"/> class
		/// with the specified name, text, and bounds.
		/// </summary>
		/// <param name="name">Name of the created object.</param>
		/// <param name="text">Text of the created object.</param>
		/// <param name="left">Left position of the created object.</param>
		/// <param name="top">Top position of the created object.</param>
		/// <param name="width">Width of the created object.</param>
		/// <param name="height">Height of the created object.</param>
		/// <remarks>
		/// The <see cref="TextField"/> can represent the value of
		/// an expression. If you want to write just static text,
		/// you should make it inside quotes. For example:
		/// <code>field.Text = "'This is a static label'";</code>
		/// </remarks>
		public TextField(string name, string text, double left, double top, double width, double height)
			: this(name, text)
		{
			this.Left = left;
			this.Top = top;
			this.Width = width;
			this.Height = height;
		}

        protected override IC1PropsTable GetPropsTable()
		{
            return pt;
        }

        /// <summary>
        /// When the field is a wrapped text,
        /// deinitialize the wrapping information for the text.
        /// </summary>
        protected internal override void AfterRender()
        {
            base.AfterRender();
            // Wrapping state cached on the value during rendering is released once the field has
            // been rendered.
            textValue.Deinit();
        }

        /// <summary>
        /// Resets a cashed value.
        /// </summary>
        protected internal override void ResetState()
        {
            base.ResetState();
            // Clears the cached value so the next evaluation starts fresh.
            textValue.ResetValue();
        }

        /// <summary>
        /// Precalculate all cashed bookmarks and page number for
        /// <see cref="PageNumberingType.DiscreteTotalPageCount"/>.
        /// </summary>
        protected internal override void PrecalculateValues()
        {
            // Only expressions are refreshed ahead of rendering. Literal values do not change
            // between passes.
            if (textValue.IsExpression)
                textValue.ResetValue();
        }

        /// <summary>
		/// Creates a new instance of the same type with same properties.
		/// </summary>
		/// <returns>The created object.</returns>
		/// <remarks>
		/// If you want to create a new report object and copy content from
		/// the current object use method <see cref="ReportObject.AssignFrom"/>.
		/// </remarks>
		protected internal override ReportObject CreateSame()
        {
            return new TextField();
        }

        /// <summary>
        /// Gets current value of the <see cref="Value"/> property as string and object.
        /// </summary>
        /// <param name="text">The string conversion result.</param>
        /// <param name="value">The value.</param>
        internal void GetFormattedValue(out string text, out object value)
        {
            value = textValue.Value;
            // Formatting uses this field's Format and the culture of the parent report, so the
            // field must be attached to a report.
            text = C1.Document.Utils.FormatValueC1Report(Format, ParentReport.ActualCulture, value);
        }

        void UpdateStyle(TextBrick textBrick, object value, bool parents)
        {
            AlignHorzEnum newAlignHorz;
            AlignVertEnum newAlignVert;
            Utils.FieldAlignEnumToDocAlign(Align, value, out newAlignHorz, out newAlignVert);
            // Alignment can depend on the value itself, because FieldAlignEnumToDocAlign receives
            // it. A value change can therefore change alignment, and the cached style must be
            // dropped so it is rebuilt with the new alignment.
            if (newAlignHorz != docAlignHorz || newAlignVert != docAlignVert)
            {
                docAlignHorz = newAlignHorz;
                docAlignVert = newAlignVert;
                m_StyleCache.ResetStyle();
            }
            if (m_StyleCache.Style == null)
            {
                FieldStyleKey key = new FieldStyleKey();
                BuildStyleKey(key);
                key.TextAlignHorz = newAlignHorz;
                key.TextAlignVert = newAlignVert;
                key.TextColor = ForeColor;
                // Runs before FontData is read below, so the key picks up the font data as it is
                // after the move.
                ParentReport?.ApplyFont(Font, GetText());
                key.FontData = Font.FontData?.Data;
                key.TextFont = Font.Font;
                // Reading Name is only a probe. If the font cannot be resolved the access throws,
                // and the key falls back to the parent's font, or to Arial at the same size when
                // there is no parent.
                try
                {
                    string name = key.TextFont.Name;
                }
                catch
                {
                    if (Font.Parent != null)
                    {
                        key.TextFont = Font.Parent.Font;
                    }
                    else
                    {
                        key.TextFont = new C1.Util.Font("Arial", Font.Size);
                    }
                }
                m_StyleCache.BuildStyle(key);
                // A freshly built style is always attached. When the cached style is reused, the
                // parents flag decides whether to attach it. The build path passes true, while
                // refresh passes false because the brick already holds it.
                textBrick.RenderObject.Style.Parents = m_StyleCache.Style;
            }
            else if (parents)
            {
                textBrick.RenderObject.Style.Parents = m_StyleCache.Style;
            }
        }

        /// <summary>
        /// Builds a new <see cref="C1.Report.Rendering.FieldBrickBase"/> for this <see cref="ReportObject"/> object.
        /// An overridden method should handle all rendering logic for current <see cref="ReportObject"/>.
        /// </summary>
        /// <param name="subSectionBrick">The owned <see cref="C1.Report.Rendering.SubSectionBrick"/> object to build the <see cref="C1.Report.Rendering.FieldBrickBase"/> object for.</param>
        /// <returns>A new instance of the <see cref="C1.Report.Rendering.FieldBrickBase"/>.</returns>
        protected override C1.Report.Rendering.FieldBrickBase InternalBuildBrick(C1.Report.Rendering.SubSectionBrick subSectionBrick)
        {
            // The render object and its fragment are added to the parent section's two parallel
            // lists. Both must be added, or the object would be laid out without a fragment, or
            // the reverse.
            TextBrick p = new TextBrick(this);
            p.RenderObject = new RenderValue();
            p.RenderFragment = new RenderValueFragment(p.RenderObject);
            subSectionBrick.RenderObject.ChildObjects.Add(p.RenderObject);
            subSectionBrick.RenderFragment.ChildFragments.Add(p.RenderFragment);
            p.SplitHorzBehavior = SplitHorzBehavior;
            p.SplitVertBehavior = SplitVertBehavior;
            p.SetHSplitAsImage(Align, AutoWidthApplied, WritingMode);
            p.SetVSplitAsImage(Align, AutoHeightApplied, WritingMode);
            object v;
            string t;

            GetFormattedValue(out t, out v);

            // This is the first-pass value. For page-dependent expressions it is a placeholder
            // until ExpressionFragment.Execute replaces it.
            p.RenderObject.SetValue(v, t, Format);

            UpdateStyle(p, v, true);

            p.Bounds = m_RenderBounds;

            string pageNumberingFormat;

            // Only a compiled expression that the script context flags for a second pass, such as
            // one using page numbers, gets a post-processor. It re-evaluates the expression after
            // layout and overwrites the value set a few lines above.
            if (textValue.HasTwoPassExpression && ParentReport.ScriptContext.PrepareForSecondPass(textValue.CompiledExpression, new GroupPageCall(p.RenderFragment, ParentReport.CurrentSectionBinding), ParentReport.MasterReport.ScriptEngineInstance, out pageNumberingFormat))
            {
                ParentReport.MasterReport.AddRenderPostProcessor(new ExpressionFragment()
                {
                    ScriptExpression = textValue.CompiledExpression,
                    Fragment = (RenderValueFragment)p.RenderFragment,
                    formatString = pageNumberingFormat
                });
            }
            return p;
        }

        /// <summary>
        /// Refreshes the properties of the owned <see cref="C1.Report.Rendering.FieldBrickBase"/>
        /// (<paramref name="brick"/>) according to the current state and value of the
		/// field.
        /// </summary>
        /// <param name="brick">The owned <see cref="C1.Report.Rendering.FieldBrickBase"/> object.</param>
        protected override void InternalRefreshBrick(FieldBrickBase brick)
        {
            object v;
            string t;

            GetFormattedValue(out t, out v);
            ((TextBrick)brick).RenderObject.SetValue(v, t, Format);
            UpdateStyle((TextBrick)brick, v, false);
        }
        void AutoSize(double? width, double? height, out double autoWidth, out double autoHeight)
        {
            string text;
            object value;
            GetFormattedValue(out text, out value);
            // Empty text skips measurement. A given dimension is returned unchanged, and an
            // unconstrained one becomes zero.
            if (string.IsNullOrEmpty(text))
            {
                autoWidth = width.HasValue ? width.Value : 0;
                autoHeight = height.HasValue ? height.Value : 0;
                return;
            }

            IC1TextMeasurementContext context = ParentReport.MeasureContext;
            C1TextLayout textLayout = context.TextLayout;
            textLayout.Clear();
            // A null maximum leaves that direction unconstrained. A supplied size is converted to
            // pixels because the layout works in pixels.
            textLayout.MaxWidth = width.HasValue ? context.ToPixelsX(width.Value) : (double?)null;
            textLayout.MaxHeight = height.HasValue ? context.ToPixelsY(height.Value) : (double?)null;
            textLayout.GdiCompatible = false;
            textLayout.WordWrap = WordWrap;
            textLayout.RightToLeft = ActualRightToLeft;
            textLayout.NewParagraph = true;
            textLayout.JustifyLastLine = false;
            textLayout.LinesAlign = AlignVertEnum.Top;
            // LineSpacing is a percentage. For example, 150 becomes a factor of 1.5.
            textLayout.LineSpacing = LineSpacing / 100d;
            // Measurement always uses left alignment, a zero indent and no justification. These
            // affect where the text sits, not how much space it needs.
            textLayout.TextAlign = AlignHorzEnum.Left;
            textLayout.TextAngle = TextAngle;
            textLayout.TextIndent = 0;
            textLayout.WritingMode = WritingMode;
            textLayout.AddText(text, CreateDefaultTextFormat(Font));
            textLayout.MeasureAutoSize();
            // A constrained dimension is returned exactly as passed. Only the free dimension comes
            // from the measured layout, converted back out of pixels.
            autoWidth = width.HasValue ? width.Value : context.FromPixelsX(textLayout.Width);
            autoHeight = height.HasValue ? height.Value : context.FromPixelsY(textLayout.Height);
        }

        protected override double GetContentAutoHeight(double width)
        {
            double autoWidth, autoHeight;
            AutoSize(width, null, out autoWidth, out autoHeight);
            return autoHeight;
        }

        protected override double GetContentAutoWidth(double height)
        {
            double autoWidth, autoHeight;
            AutoSize(null, height, out autoWidth, out autoHeight);
            return autoWidth;
        }

        protected override void GetContentAutoSize(out double autoWidth, out double autoHeight)
        {
            AutoSize(null, null, out autoWidth, out autoHeight);
        }

        #region Public Properties

        /// <summary>
        /// Gets or sets the text or expression yielding the text of the field.
        /// </summary>
        [C1Category("Data")]
        [C1Description("TextField.Text", "Text or expression yielding the text displayed by the field.")]
        public ScriptObjectValue Text
        {
			get
			{
				return this.textValue;
			}
			set
			{
				// A reference-equal assignment is ignored. Otherwise SetProp copies into the
				// existing instance, and the change is raised only when SetProp reports a change.
				if (this.textValue == value)
					return;
				if (this.textValue.SetProp(value))
					this.OnPropertyChanged();
			}
        }

        /// <summary>
        /// Gets or sets the value of the text field.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public object Value
        {
            get { return textValue.Value; }
            set { textValue.Value = value; }
        }

        /// <summary>
        /// Gets or sets the string used to format the field value.
        /// </summary>
        [DefaultValue((string)null)]
        [C1Category("Appearance")]
        [C1Description("TextField.Format", "The string used to format the field value.")]
        public string Format
        {
            get { return format; }
            set
            {
				if (format == value)
					return;
                format = value;
                // A new format drops the cached style so the next render rebuilds it.
                ResetStyle();
				this.OnPropertyChanged();
            }
        }
        #endregion

        /// <summary>
        /// Gets the text or expression yielding the text of the field.
        /// </summary>
        public override string GetText()
        {
            return textValue?.ValueAsString;
        }

        /// <summary>
        /// Assigns from source object
        /// </summary>
        /// <param name="source">Object to assign from.</param>
        /// <param name="assignName">Assign opbject name</param>
        public override void AssignFrom(ReportObject source, bool assignName)
        {
            base.AssignFrom(source, assignName);

            TextField tf = source as TextField;
            if (tf != null)
            {
                // The text is copied through SetProp into this field's own instance, which keeps
                // Owner pointing at this field.
                textValue.SetProp(tf.Text);
                format = tf.format;
            }
        }

        #region import from legacy

        static CornerRadius ReadCornerRadiusFromXml(XmlNodeWrapperBase borderRenderer)
        {
            var sRadius = Legacy.Utils.ReadString(borderRenderer, "CornerRadius", null);
            if (string.IsNullOrEmpty(sRadius))
                return C1.Document.CornerRadius.Default;
            // Expects text like "{A=1, B=2, ...}". Braces are stripped, entries are split on
            // commas, and the part after '=' is kept. An entry that fails to parse becomes 0.
            sRadius = sRadius.TrimStart('{').TrimEnd('}');
            var parts = sRadius.Split(',');
            var values = new int[parts.Length];
            for (var i = 0; i < values.Length; i++)
            {
                var part = parts[i].Trim();
                var kv = part.Split('=');
                if (kv.Length == 2)
                    part = kv[1];
                var v = 0;
                Int32.TryParse(part, out v);
                values[i] = v;
            }
            // Exactly 11 entries are required, and only entries 3 to 10 feed the eight radius
            // values. Any other count yields a default-constructed CornerRadius.
            if (values.Length == 11)
                return new CornerRadius(values[3], values[4], values[5], values[6], values[7], values[8], values[9], values[10]);
            else
                return new CornerRadius();
        }

        /// <summary>
        /// Based on bounds and angle calculate a transformation matrix that will transform a horizontal gradient brush to the given bounds
        /// with the angle.
        /// </summary>
        static Matrix3x2 GetMatrixForRotation(Rect rect, int angle)
        {
            // This normalizes the angle to 0 to 360. For example, -90 becomes 270 and 450 becomes
            // 90. A negative multiple of 360, such as -360, ends at 360, which the last branch
            // accepts.
            if (angle < 0) // clamp to 0 - 360
                angle = angle % 360 + 360;
            else
                angle = angle % 360;

            var cosAngle = Math.Cos(angle * Math.PI / 180);
            var sinAngle = Math.Sin(angle * Math.PI / 180);
            var dX = rect.X * cosAngle - rect.Y * sinAngle;
            var dY = rect.X * sinAngle + rect.Y * cosAngle;

            var mat =  Matrix3x2.CreateRotation((float)(angle * Math.PI / 180));

            // use different relative points and angles as referants to simplify calculation
            double newAngle = 0;
            var referantPoint = C1.Document.Utils.ZeroPoint;
            // The angle of the rectangle's diagonal against its width. For a 3 by 4 rectangle it
            // is atan2(4, 3), about 53.13 degrees.
            var originalAngle = Math.Atan2(rect.Height, rect.Width); // this is the angle inside of the right cornering angle
            // The diagonal length: 4 / sin(53.13 degrees) = 5 for a 3 by 4 rectangle.
            var referantLength = rect.Height / Math.Sin(originalAngle);
            var rotatedAngle = angle * Math.PI / 180;
            // Each quadrant of the rotation uses a different corner as the reference point. This
            // keeps the angle between the diagonal and the rotated axis within one quadrant for
            // the scale computation below.
            if (angle >= 0 && angle <= 90)
            {
                newAngle = originalAngle - rotatedAngle;
                referantPoint = rect.Location;
            }
            else if (angle > 90 && angle <= 180)
            {
                newAngle = Math.PI - originalAngle - rotatedAngle;
                referantPoint = new Point(rect.Right, rect.Y);
            }
            else if (angle > 180 && angle <= 270)
            {
                newAngle = rotatedAngle - Math.PI - originalAngle;
                referantPoint = new Point(rect.Right, rect.Bottom);
            }
            else if (angle > 270 && angle <= 360)
            {
                newAngle = 2 * Math.PI - originalAngle - rotatedAngle;
                referantPoint = new Point(rect.X, rect.Bottom);
            }
            var newOffsetX = (float)(referantPoint.X - dX);
            var newOffsetY = (float)(referantPoint.Y - dY);
            // The matrix is composed in order: rotation, translation back to the reference corner,
            // uniform scale, then a translation that keeps the reference corner fixed while
            // scaling.
            mat = Matrix3x2.CreateTranslation(newOffsetX, newOffsetY) * mat;  // move back to original place
            // The projection of the diagonal onto the rotated axis, divided by the width. This is
            // the factor that makes the rotated gradient line span the rectangle.
            var newScale = (float)(referantLength * Math.Cos(newAngle) / rect.Width);
            mat = Matrix3x2.CreateScale(newScale, newScale) * mat;  // scaled so that it can fill the original rect
            mat = Matrix3x2.CreateTranslation((1 - newScale) * (float)referantPoint.X, 
                (1 - newScale) * (float)referantPoint.Y) * mat;  // keep it at same position
            return mat;
        }

        internal void ImportBase(XmlNodeWrapperBase node)
        {
            base.Import(node);
        }

        protected internal override void Import(XmlNodeWrapperBase node)
        {
            base.Import(node);
            var temp = node.SelectSingleNode("CustomField");
            // Only legacy nodes that contain a CustomField element get the text, font, border and
            // gradient import. Other nodes get only the base import.
            if (temp == null)
                return;
            // The legacy Calculated flag decides whether Text is stored as an expression or as a
            // literal value.
            if (Legacy.Utils.ReadBool(node, "Calculated", false))
                Text.Expression = Legacy.Utils.ReadString(node, "Text", null);
            else
                Text.Value = Legacy.Utils.ReadString(node, "Text", null);
            Legacy.Utils.ReadFont(Font, node, "Font");
            align = Legacy.Utils.ReadEnum(node, "Align", FieldAlignEnum.General);
            ForeColorValue = FlexReport.LegacyUtils.ReadColor(node, "ForeColor", DefaultForeColor);

            var w = this.Border.Width;
            var v1 = this.Border.Style;
            // Border conversion applies only to a border that has a width and a Solid style.
            if (w != null && v1 != null && v1.Value == DashStyle.Solid)
            {
                this.Border.Style = DashStyle.Dash;
                if ( temp.SelectSingleNode("BorderRadius") != null)
                    Border.CornerRadius = new CornerRadius(Legacy.Utils.ReadInt(temp, "BorderRadius", 0));
                else
                    Border.CornerRadius = ReadCornerRadiusFromXml(temp);
            }

            var color1 = FlexReport.LegacyUtils.ReadColor(temp, "ColorFrom", C1Colors.Blue);
            var color2 = FlexReport.LegacyUtils.ReadColor(temp, "ColorTo", C1Colors.White);

            // ColorFrom and ColorTo default to blue and white when absent. The gradient is built
            // if either color is visible.
            if (C1Colors.IsVisible(color1) || C1Colors.IsVisible(color2))  // this means we have some visible stuff to handle
            {
                // read in an angle and get 2 points and  by applying a rotation matrix we get a rectangle rotated at the angle
                // the original rectangle is drawn on a plane
                var angle = Legacy.Utils.ReadInt(temp, "Angle", 0);

                var gradient = new C1LinearBrush();
                gradient.StartColor = color1; // so x1 is at edge
                gradient.EndColor= color2;

                var rectMat = GetMatrixForRotation(this.Bounds, angle);
                // The gradient axis starts as the top edge, from left to right. Both ends are
                // transformed and then expressed as fractions of the bounds, so (0,0) is the
                // top-left corner and (1,0) is the top-right corner before rotation.
                var pts = new[] { new PointF((float)this.Bounds.X, (float)this.Bounds.Y),  // origin
                    new PointF((float)this.Bounds.Right, (float)this.Bounds.Y)};    // end point, so we have a line arrow for the gradient highlight
                pts[0] = GrapeCity.Documents.Drawing.Extensions.Transform(rectMat, pts[0]);  // transform the point by the rectangle mat to get the relative point on the eventually rotated rect
                pts[1] = GrapeCity.Documents.Drawing.Extensions.Transform(rectMat, pts[1]);
                var relPt1 = (pts[0].X - this.Bounds.X) / this.Bounds.Width;
                var relPt2 = (pts[0].Y - this.Bounds.Y) / this.Bounds.Height;
                gradient.StartPoint = new Point(relPt1, relPt2);
                var relPt3 = (pts[1].X - this.Bounds.X) / this.Bounds.Width;
                var relPt4 = (pts[1].Y - this.Bounds.Y) / this.Bounds.Height;
                gradient.EndPoint = new Point(relPt3, relPt4);

                this.Background = gradient; // set the rectangle background

            }
        }

        #endregion
    }
}
