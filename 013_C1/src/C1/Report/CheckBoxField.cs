/*
 * Lays out and renders a report field that shows a check mark (a font symbol or an image) beside a
 * piece of text. A numeric Value expression decides whether the field is checked, unchecked or
 * indeterminate. Measurement and brick building both go through the same check-mark sizing, symbol
 * and image helpers. GetBounds splits the field area between the mark and the text, and
 * InternalBuildBrick then builds one area fragment holding a text brick and a check-mark brick.
 * Style caches and per-state image caches are created in BeforeRender, filled lazily while bricks
 * are built, and dropped in AfterRender, so brick building must happen between those two calls.
 */
using C1.Document;
using C1.Document.Serialization;
using C1.Document.Util;
using C1.Interop;
using C1.Report.Rendering;
using GrapeCity.Documents.Drawing;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using Size = C1.Interop.Size;

namespace C1.Report
{
    /// <summary>
    /// Represents a field displaying a checkbox (or a bullet) and a static text.
    /// </summary>
    public class CheckBoxField : TextFieldBase
    {
        /// <summary>
        /// Serializer table that registers a writer and a reader for each of the field's own
        /// properties: Value, Text, ThreeState, CheckMark and CheckAlign.
        /// </summary>
        private class CheckBoxPropsTable : TextFieldBase.TextFieldPropsTable<CheckBoxField>
        {
            private const string c_Value = "Value";
            private const string c_ThreeState = "ThreeState";
            private const string c_Text = "Text";
            private const string c_CheckMark = "CheckMark";
            private const string c_CheckAlign = "CheckAlign";
            public CheckBoxPropsTable()
            {
                // Value is written only when it differs from its null default. The reader fills
                // the ScriptObjectValue created by the constructor and never replaces the field.
                RegisterProp(c_Value, delegate (C1WriterBase w, CheckBoxField o)
                {
                    if (o.ShouldSerializeValue())
                        w.WriteObject(c_Value, o.m_value);
                }, delegate (C1ReaderBase r, CheckBoxField o)
                {
                    r.ReadObject(o.m_value);
                });

                // Text is written only when it differs from an empty string. Like Value, it is
                // read into the existing instance.
                RegisterProp(c_Text, delegate (C1WriterBase w, CheckBoxField o)
                {
                    if (o.ShouldSerializeText())
                        w.WriteObject(c_Text, o.m_text);
                }, delegate (C1ReaderBase r, CheckBoxField o)
                {
                    r.ReadObject(o.m_text);
                });

                // ThreeState is written unconditionally, so it appears in every serialized field,
                // whatever its value.
                RegisterProp(c_ThreeState, delegate (C1WriterBase w, CheckBoxField o)
                {
                    w.WriteBool(c_ThreeState, o.m_threeState);
                }, delegate (C1ReaderBase r, CheckBoxField o)
                {
                    o.m_threeState = r.ReadBool();
                });

                // CheckMark decides on its own whether it needs writing, and it is read back into
                // the instance the field owns.
                RegisterProp(c_CheckMark, delegate (C1WriterBase w, CheckBoxField o)
                {
                    if (o.m_checkMark.ShouldSerialize())
                        w.WriteObject(c_CheckMark, o.m_checkMark);
                }, delegate (C1ReaderBase r, CheckBoxField o)
                {
                    r.ReadObject(o.m_checkMark);
                });

                // The default LeftMiddle is passed along with the current alignment. Reading
                // parses the stored value back into a PictureAlignEnum.
                RegisterProp(c_CheckAlign, delegate (C1WriterBase w, CheckBoxField o)
                {
                    w.WriteEnum(c_CheckAlign, o.m_checkAlign, c_DefCheckAlign);
                }, delegate (C1ReaderBase r, CheckBoxField o)
                {
                    o.m_checkAlign = r.ReadEnum<PictureAlignEnum>();
                });
            }
        }

        /// <summary>
        /// Couples an image with the name it is registered under in the render document dictionary
        /// and its measured size, so measuring and rendering reuse one lookup.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public class ResImage
        {
            public Size Size { get; set; }
            public string ImageName { get; set; }
            [CLSCompliant(false)]
            public IImage Image { get; set; }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public const double c_Spacing                       = 36.0;
        [EditorBrowsable(EditorBrowsableState.Never)]
        public const int CHECKSTATE_INDETERMINATE           = -1;
        internal const int UncheckedState                   = 0;
        internal const int CheckedState                     = 1;

        /// <summary>
        /// Symbol characters that GetCheckMarkSymbol returns for the built-in CheckBox, CrossBox
        /// and RadioButton styles. They are drawn with the check mark font.
        /// </summary>
        private const string c_Checked                      = "\xF0FE";
        private const string c_Cross                        = "\xF0FD";
        private const string c_Default                      = "\xF0A8";
        private const string c_Selected                     = "\xF0A4";
        private const string c_Unselected                   = "\xF0A1";

        private const string c_DefForeColor                 = "Black";
        private const bool c_DefThreeState                  = false;
        private const PictureAlignEnum c_DefCheckAlign      = PictureAlignEnum.LeftMiddle;

        /// <summary>
        /// Built-in images, loaded once from embedded resources when the type initializes. The
        /// Standard style uses them for each of the three states.
        /// </summary>
        private static ResImage c_checkedResImage           = m_createResImage("CheckBoxChecked.png");
        private static ResImage c_uncheckedResImage         = m_createResImage("CheckBoxUnchecked.png");
        private static ResImage c_indeterminateResImage     = m_createResImage("CheckBoxIndeterminate.png");

        /// <summary>
        /// Loads the embedded image and records its size and resource name. The name later serves
        /// as the dictionary key, which keeps repeated registrations from adding a second copy.
        /// </summary>
        private static ResImage m_createResImage(string resourceName)
        {
            var img = Utils.GetImageEmbeddedResource(resourceName);
            return new ResImage()
            {
                Image = img,
                Size = Utils.GetImageSize(img),
                ImageName = resourceName
            };
        }

        /// <summary>
        /// Persistent properties. The two script values and the CheckMark are created once in the
        /// constructor and are afterwards only mutated.
        /// </summary>
        private ScriptObjectValue m_value;
        private bool m_threeState;
        private ScriptStringValue m_text;
        private CheckMark m_checkMark;
        private PictureAlignEnum m_checkAlign;
        
        /// <summary>
        /// Render-time state: style caches are created in BeforeRender and cleared in AfterRender.
        /// The three image fields cache the resolved image per check state for one render pass.
        /// </summary>
        private StyleCache m_checkMarkStyleCache;
        private StyleCache m_textStyleCache;
        private ResImage m_checkedImage;
        private ResImage m_uncheckedImage;
        private ResImage m_indeterminateImage;

        /// <summary>
        /// A single shared props table serves every instance, because its delegates receive the
        /// target object as a parameter.
        /// </summary>
        private static readonly CheckBoxPropsTable c_props = new CheckBoxPropsTable();

        /// <summary>
        /// Initializes new instance of the <see cref="CheckBoxField" /> class.
        /// </summary>
        public CheckBoxField()
        {
            // Owner is set on both script values, tying them to this field.
            m_value = new ScriptObjectValue() { Owner = this };
            m_threeState = c_DefThreeState;
            m_text = new ScriptStringValue() { Owner = this };
            m_checkMark = new CheckMark(this);
            m_checkAlign = c_DefCheckAlign;
        }

        /// <summary>
        /// Expression yielding the checked value of the checkbox.
        /// </summary>
        /// <seealso cref="CheckBoxField.Value" />
        [C1Category("Data")]
        [C1Description("CheckBoxField.Value", "Text or expression yielding the checked value of the checkbox.")]
        public ScriptObjectValue Value
        {
            get { return m_value; }
            set
            {
                // SetProp returns true only when the value actually changed, so assigning an equal
                // value raises no change notification.
                if (m_value.SetProp(value))
                    OnPropertyChanged();
            }
        }

        /// <summary>
        /// Text or expression yielding the text shown in the field.
        /// </summary>
        /// <seealso cref="CheckBoxField.Text" />
        [DefaultValue(null)]
        [C1Category("Data")]
        [C1Description("CheckBoxField.Text", "Text or expression yielding the text shown in the field.")]
        public ScriptStringValue Text
        {
            get { return m_text; }
            set
            {
                if (m_text.SetProp(value))
                    OnPropertyChanged();
            }
        }

        /// <summary>
        /// Indicates whether the checkbox will allow three check states rather than two.
        /// </summary>
        /// <seealso cref="CheckBoxField.ThreeState" />
        [DefaultValue(c_DefThreeState)]
        [C1Category("Behavior")]
        [C1Description("CheckBoxField.ThreeState", "Indicates whether the checkbox will allow three check states rather than two.")]
        public bool ThreeState
        {
            get { return m_threeState; }
            set
            {
                // Assigning the current value returns early and raises no notification.
                if (m_threeState == value)
                    return;
                m_threeState = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Determines the look of the check mark.
        /// </summary>
        /// <seealso cref="CheckBoxField.CheckMark" />
        [C1Category("Appearance")]
        [C1Description("CheckBoxField.CheckMark", "Determines the look of the check mark.")]
        public CheckMark CheckMark
        {
            get { return m_checkMark; }
        }

        /// <summary>
        /// The horizntal and vertical alignment of the check mark within the field area.
        /// </summary>
        /// <seealso cref="CheckBoxField.CheckAlign" />
        [DefaultValue(c_DefCheckAlign)]
        [C1Category("Appearance")]
        [C1Description("CheckBoxField.CheckAlign", "The horizntal and vertical alignment of the check mark within the field area.")]
        public PictureAlignEnum CheckAlign
        {
            get { return m_checkAlign; }
            set
            {
                // Alignment is baked into the cached check-mark and text styles, so ResetStyle
                // discards them before the change is reported.
                if (m_checkAlign == value)
                    return;
                m_checkAlign = value;
                ResetStyle();
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// The default used for serialization is null, which matches the [DefaultValue(null)] on
        /// Text's neighbour Value having no attribute.
        /// </summary>
        private bool ShouldSerializeValue()
        {
            return m_value.ShouldSerialize(null);
        }

        private void ResetValue()
        {
            m_value.Clear();
        }

        private bool ShouldSerializeText()
        {
            // Text treats an empty string as its default, so only non-empty text is serialized.
            return m_text.ShouldSerialize(String.Empty);
        }

        /// <summary>
        /// Resets the <see cref="CheckBoxField.Text" /> property to its default value.
        /// </summary>
        public void ResetText()
        {
            m_text.Clear();
        }

        private bool ShouldSerializeCheckMark()
        {
            return m_checkMark.ShouldSerialize();
        }

        /// <summary>
        /// Resets the <see cref="CheckBoxField.CheckMark" /> property to its default value.
        /// </summary>
        public void ResetCheckMark()
        {
            m_checkMark.Reset();
        }

        /// <summary>
        /// Hands the shared CheckBoxPropsTable to the serializer infrastructure, which supplies
        /// this class's persisted properties.
        /// </summary>
        protected override IC1PropsTable GetPropsTable()
        {
            return c_props;
        }

        /// <summary>
        /// Converts the evaluated Value to a check state. A number that is not zero (for example
        /// 2.5) is checked, and 0 is unchecked. A value that does not convert to a number is
        /// indeterminate (-1) when ThreeState is on, and unchecked (0) otherwise. This reads
        /// ParentReport's script context, so it needs a parent report.
        /// </summary>
        internal int CheckState
        {
            get
            {
                int checkState = 0;
                double value2;

                if (!ParentReport.ScriptContext.TryToDbl(Value.Value, false, out value2))
                    checkState = m_threeState ? CHECKSTATE_INDETERMINATE : UncheckedState;
                else
                    checkState = value2 != 0 ? CheckedState : UncheckedState;

                return checkState;
            }
        }

        /// <summary>
        /// Measures the mark and the text separately and then combines them by alignment. Example:
        /// mark 200x200 and text 1000x300. LeftMiddle gives width 200+1000+36=1236 and height
        /// max(200,300)=300. CenterTop gives width 1000 and height 200+300+36=536. CenterMiddle
        /// overlaps them and gives 1000x300. A width or height passed in replaces the computed one.
        /// </summary>
        private void m_measureContents(double? width, double? height, out double calcWidth, out double calcHeight)
        {
            Size szCheckMark = new Size();
            Size szText = new Size();
            IC1TextMeasurementContext measurementContext = ParentReport.MeasureContext;

            // The current CheckState is measured, so the auto-size follows the state the field
            // will actually render in.
            GetCheckMarkSize(measurementContext, CheckState, width, height, ParentReport.RenderDocument.Dictionary, ref szCheckMark);
            m_measureText(measurementContext, width, height, ref szText, TextAngle, LineSpacing);

            Size calcSize = new Size();

            // Any alignment not listed leaves calcSize at its zero default.
            switch (m_checkAlign)
            {
                case PictureAlignEnum.LeftTop:
                case PictureAlignEnum.RightTop:
                case PictureAlignEnum.LeftBottom:
                case PictureAlignEnum.RightBottom:
                case PictureAlignEnum.LeftMiddle:
                case PictureAlignEnum.RightMiddle:
                    calcSize.Width = szCheckMark.Width + szText.Width + c_Spacing;
                    calcSize.Height = Math.Max(szCheckMark.Height, szText.Height);
                    break;
                case PictureAlignEnum.CenterTop:
                case PictureAlignEnum.CenterBottom:
                    calcSize.Width = Math.Max(szCheckMark.Width, szText.Width);
                    calcSize.Height = szCheckMark.Height + szText.Height + c_Spacing;
                    break;
                case PictureAlignEnum.CenterMiddle:
                    calcSize.Width = Math.Max(szCheckMark.Width, szText.Width);
                    calcSize.Height = Math.Max(szCheckMark.Height, szText.Height);
                    break;
            }

            calcWidth = width ?? calcSize.Width;
            calcHeight = height ?? calcSize.Height;
        }

        /// <summary>
        /// Lays the text out in the report's shared C1TextLayout. Clear runs first because the
        /// layout is reused between calls. Limits arrive in document units, are converted to pixels
        /// for the layout, and the measured result is converted back. A given width or height is
        /// returned as is, and only the unconstrained dimension comes from the measurement.
        /// </summary>
        private void m_measureText(IC1TextMeasurementContext measurementContext, string text, FontHolder font, double? width, double? height, ref Size size, float angle, double lineSpacing)
        {
            C1TextLayout layout = measurementContext.TextLayout;
            layout.Clear();
            layout.MaxWidth = (width != null) ? measurementContext.ToPixelsX(width.Value, UnitTypeEnum.Document) : (double?)null;
            layout.MaxHeight = (height != null) ? measurementContext.ToPixelsY(height.Value, UnitTypeEnum.Document) : (double?)null;
            layout.GdiCompatible = false;
            layout.WordWrap = WordWrap;
            layout.RightToLeft = ActualRightToLeft;
            layout.NewParagraph = true;
            layout.JustifyLastLine = false;
            layout.LinesAlign = AlignVertEnum.Top;
            // LineSpacing is a percentage, so 100 becomes a factor of 1.0. The check-mark overload
            // passes 100 for single spacing.
            layout.LineSpacing = lineSpacing / 100.0;
            layout.TextAlign = AlignHorzEnum.Left;
            layout.TextAngle = angle;
            layout.TextIndent = 0;
            layout.WritingMode = WritingMode;
            // The layout measures with a default text format built from the given font, so the
            // check mark and the text can use different fonts.
            layout.AddText(text, CreateDefaultTextFormat(font));
            layout.MeasureAutoSize();
            size.Width = width != null ? width.Value : measurementContext.FromPixelsX(layout.Width, UnitTypeEnum.Document);
            size.Height = height != null ? height.Value : measurementContext.FromPixelsY(layout.Height, UnitTypeEnum.Document);
        }

        /// <summary>
        /// Measures the field's own text with its Font, TextAngle and LineSpacing.
        /// </summary>
        private void m_measureText(IC1TextMeasurementContext measurementContext, double? width, double? height, ref Size size, float angle, double lineSpacing)
        {
            m_measureText(measurementContext, Text.Value, Font, width, height, ref size, angle, lineSpacing);
        }

        /// <summary>
        /// Symbol styles are measured as text in the check mark's font, with no rotation and 100%
        /// spacing. An empty symbol is measured like any other string.
        /// </summary>
        private void m_measureCheckMark(IC1TextMeasurementContext measurementContext, int checkState, double? width, double? height, ref Size size)
        {
            string text = GetCheckMarkSymbol(checkState);
            m_measureText(measurementContext, text, m_checkMark.Font, width, height, ref size, 0, 100);
        }

        /// <summary>
        /// Image styles take the size of the resolved image. When no image resolves (for example, a
        /// CustomImage with no picture), the size is 0x0 unless a width or height is given.
        /// </summary>
        private void m_measureCheckMark(int checkState, double? width, double? height, C1.Document.Dictionary dictionary, ref Size size)
        {
            ResImage image = GetCheckMarkImage(checkState, dictionary);
            Size imgSize = default(Size);
            if (image != null) imgSize = image.Size;
            size.Width = width != null ? width.Value : imgSize.Width;
            size.Height = height != null ? height.Value : imgSize.Height;
        }

        /// <summary>
        /// Builds the image brick and attaches its render object and fragment under the fragment
        /// passed in. The brick never splits across pages in either direction.
        /// </summary>
        private ImageBrick m_createCheckMarkImageBrick(ek subSectionRenderFragments)
        {
            var brick = new ImageBrick(this);

            brick.RenderObject = new C1.Document.RenderImage();
            brick.RenderFragment = new C1.Document.RenderImageFragment(brick.RenderObject);
            subSectionRenderFragments.RenderObject.ChildObjects.Add(brick.RenderObject);
            subSectionRenderFragments.RenderFragment.ChildFragments.Add(brick.RenderFragment);

            brick.SplitHorzBehavior = SplitBehavior.Never;
            brick.SplitVertBehavior = SplitBehavior.Never;

            // The image style depends only on CheckAlign. It is built once per render pass and
            // then shared by every brick this field creates, until ResetStyle clears it.
            if (m_checkMarkStyleCache.Style == null)
            {
                var key = new ImageStyleKey();
                key.CheckAlign3 = CheckAlign;
                m_checkMarkStyleCache.BuildStyle(key);
            }
            brick.RenderObject.Style.Parents = m_checkMarkStyleCache.Style;

            // The image is resolved for the current state. It is registered in the render document
            // dictionary under its name if absent, and the render object refers to it by that
            // name.
            ResImage imgRes = GetCheckMarkImage(CheckState, ParentReport.RenderDocument.Dictionary);
            if (imgRes != null)
            {
                if (ParentReport.RenderDocument.Dictionary[imgRes.ImageName] == null)
                    ParentReport.RenderDocument.Dictionary.Add(new C1.Document.DictionaryImage(imgRes.ImageName, imgRes.Image));
                brick.RenderObject.ImageName = imgRes.ImageName;
            }

            // A provisional bound. InternalBuildBrick replaces it with the check-mark rectangle
            // computed by GetBounds.
            brick.Bounds = m_RenderBounds;

            return brick;
        }

        /// <summary>
        /// Resolves an image for one state and caches it through the ref parameter. A non-null
        /// cached image is returned unchanged. Standard uses the built-in image and registers it in
        /// the dictionary when one is given. CustomImage evaluates the picture holder and wraps its
        /// image under the holder's cache key. Any other style, or CustomImage without a holder,
        /// yields null.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public ResImage GetCheckMarkImage(
            ResImage standardImage,
            PictureHolder customImagePictureHolder,
            C1.Document.Dictionary dictionary,
            ref ResImage image)
        {
            if (image == null)
            {
                CheckMarkStyle cmStyle = m_checkMark.Style;
                if (cmStyle == CheckMarkStyle.Standard)
                {
                    image = standardImage;
                    if (dictionary != null && dictionary[standardImage.ImageName] == null)
                        dictionary.Add(new C1.Document.DictionaryImage(standardImage.ImageName, standardImage.Image));
                }
                else if (cmStyle == CheckMarkStyle.CustomImage)
                {
                    if (customImagePictureHolder != null)
                    {
                        // The custom picture is evaluated against the report and dictionary before
                        // its Image and CacheKey are read, so those reflect the current
                        // evaluation.
                        customImagePictureHolder.CalculateValue(ParentReport, dictionary);
                        image = new ResImage();
                        image.ImageName = customImagePictureHolder.CacheKey;
                        image.Image = customImagePictureHolder.Image;
                        image.Size = Utils.GetImageSize(customImagePictureHolder.Image);
                    }
                }
            }

            return image;
        }

        /// <summary>
        /// Builds the text brick that draws the symbol for the current state. Its style combines
        /// alignment, fore colour and check-mark font, and is built once per render pass.
        /// </summary>
        private TextBrick m_createCheckMarkSymbolBrick(ek subSectionRenderFragments)
        {
            var brick = new TextBrick(this);

            brick.RenderObject = new C1.Document.RenderValue();
            brick.RenderFragment = new C1.Document.RenderValueFragment(brick.RenderObject);
            subSectionRenderFragments.RenderObject.ChildObjects.Add(brick.RenderObject);
            subSectionRenderFragments.RenderFragment.ChildFragments.Add(brick.RenderFragment);

            if (m_checkMarkStyleCache.Style == null)
            {
                var key = new CheckMarkStyleKey();
                key.CheckAlign2 = CheckAlign;
                key.ForeColor = ForeColor;
                key.CheckFont = CheckMark.Font.Font;
                // The report may adjust the check mark font for the field's text before the font
                // data is captured into the style key.
                ParentReport?.ApplyFont(CheckMark.Font, GetText());
                key.FontData = CheckMark.Font.FontData?.Data;
                m_checkMarkStyleCache.BuildStyle(key);
            }
            brick.RenderObject.Style.Parents = m_checkMarkStyleCache.Style;
            
            brick.SplitHorzBehavior = SplitBehavior.Never;
            brick.SplitVertBehavior = SplitBehavior.Never;

            string checkMarkSymbol = GetCheckMarkSymbol(CheckState);
            // The symbol is set as the brick's value. An empty string, such as a CustomSymbol with
            // no character for this state, renders nothing.
            brick.RenderObject.SetValue(null, checkMarkSymbol, String.Empty);

            return brick;
        }

        /// <summary>
        /// Standard and CustomImage render as images, and the four symbol styles render as text.
        /// Any other style yields null.
        /// </summary>
        private BrickBase m_createCheckMarkBrick(ek subSectionRenderFragments)
        {
            switch (m_checkMark.Style)
            {
                case CheckMarkStyle.Standard:
                case CheckMarkStyle.CustomImage:
                    return m_createCheckMarkImageBrick(subSectionRenderFragments);
                case CheckMarkStyle.CheckBox:
                case CheckMarkStyle.CrossBox:
                case CheckMarkStyle.RadioButton:
                case CheckMarkStyle.CustomSymbol:
                    return m_createCheckMarkSymbolBrick(subSectionRenderFragments);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Builds the brick for the field's text. The cached text style captures alignment, colour,
        /// font, angle, line spacing, wrapping, writing mode and fit mode, and is rebuilt only
        /// after ResetStyle or a new render pass.
        /// </summary>
        private TextBrick m_createTextBrick(ek subSectionRenderFragments)
        {
            var brick = new TextBrick(this);

            brick.RenderObject = new C1.Document.RenderValue();
            brick.RenderFragment = new C1.Document.RenderValueFragment(brick.RenderObject);
            subSectionRenderFragments.RenderObject.ChildObjects.Add(brick.RenderObject);
            subSectionRenderFragments.RenderFragment.ChildFragments.Add(brick.RenderFragment);

            if (m_textStyleCache.Style == null)
            {
                var key = new TextStyleKey();
                key.Align = Align;
                key.ForeColor = ForeColor;
                key.TextFont = Font.Font;
                ParentReport?.ApplyFont(Font, GetText());
                key.FontData = Font.FontData?.Data;
                key.TextAngle = TextAngle;
                key.LineSpacing = LineSpacing;
                key.WordWrap = WordWrap;
                key.WritingDirection = WritingMode;
                key.FitMode = TextFitMode;
                m_textStyleCache.BuildStyle(key);
            }
            brick.RenderObject.Style.Parents = m_textStyleCache.Style;

            brick.SplitHorzBehavior = SplitBehavior.Never;
            brick.SplitVertBehavior = SplitBehavior.Never;

            // Text.Value is the evaluated text. The same brick type as the symbol is used, so both
            // go through RenderValue.
            brick.RenderObject.SetValue(null, Text.Value, String.Empty);

            return brick;
        }

        /// <summary>
        /// Maps a state to a symbol string for symbol styles. CheckBox and CrossBox have a distinct
        /// symbol only for checked, and unchecked and indeterminate share c_Default. RadioButton
        /// likewise treats indeterminate as unselected. Standard and CustomImage return an empty
        /// string.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string GetCheckMarkSymbol(int checkState)
        {
            string symbol = String.Empty;

            switch (m_checkMark.Style)
            {
                case CheckMarkStyle.CheckBox:
                    symbol = (checkState == CheckedState) ? c_Checked : c_Default;
                    break;
                case CheckMarkStyle.CrossBox:
                    symbol = (checkState == CheckedState) ? c_Cross : c_Default;
                    break;
                case CheckMarkStyle.RadioButton:
                    symbol = (checkState == CheckedState) ? c_Selected : c_Unselected;
                    break;
                case CheckMarkStyle.CustomSymbol:
                    // CustomSymbol uses the character configured for the state. A character left
                    // at '\0' means no symbol, so the result stays an empty string.
                    char ch = default(char);
                    if (checkState == CHECKSTATE_INDETERMINATE)
                        ch = m_checkMark.IndeterminateSymbol;
                    else if (checkState == UncheckedState)
                        ch = m_checkMark.UncheckedSymbol;
                    else if (checkState == CheckedState)
                        ch = m_checkMark.CheckedSymbol;
                    if (ch != '\x000')
                        symbol = ch.ToString();
                    break;
            }

            return symbol;
        }

        /// <summary>
        /// Resets size to zero first, so an unknown style reports 0x0. It then measures symbol
        /// styles as text and image styles by image size.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void GetCheckMarkSize(IC1TextMeasurementContext measurementContext, int checkState, double? width, double? height, C1.Document.Dictionary dictionary, ref Size size)
        {
            size = C1.Document.Utils.ZeroSize;

            switch (m_checkMark.Style)
            {
                case CheckMarkStyle.CheckBox:
                case CheckMarkStyle.CrossBox:
                case CheckMarkStyle.RadioButton:
                case CheckMarkStyle.CustomSymbol:
                    m_measureCheckMark(measurementContext, checkState, width, height, ref size);
                    break;
                case CheckMarkStyle.Standard:
                case CheckMarkStyle.CustomImage:
                    m_measureCheckMark(checkState, width, height, dictionary, ref size);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Picks the built-in image, the custom picture and the cache slot that belong to the
        /// state. States other than -1, 0 and 1 return null.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public ResImage GetCheckMarkImage(int checkState, C1.Document.Dictionary dictionary)
        {
            ResImage image = null;
            switch (checkState)
            {
                case CheckBoxField.CheckedState:
                    image = GetCheckMarkImage(c_checkedResImage, m_checkMark.CheckedImage as PictureHolder, dictionary, ref m_checkedImage);
                    break;
                case CheckBoxField.UncheckedState:
                    image = GetCheckMarkImage(c_uncheckedResImage, m_checkMark.UncheckedImage as PictureHolder, dictionary, ref m_uncheckedImage);
                    break;
                case CheckBoxField.CHECKSTATE_INDETERMINATE:
                    image = GetCheckMarkImage(c_indeterminateResImage, m_checkMark.IndeterminateImage as PictureHolder, dictionary, ref m_indeterminateImage);
                    break;
            }
            return image;
        }

        /// <summary>
        /// New style caches per render pass, parented to the render document's style collection.
        /// Brick building depends on these being non-null.
        /// </summary>
        protected internal override void BeforeRender()
        {
            base.BeforeRender();
            m_checkMarkStyleCache = new StyleCache(ParentReport.RenderDocument.Style.Children);
            m_textStyleCache = new StyleCache(ParentReport.RenderDocument.Style.Children);
        }

        /// <summary>
        /// Drops render-pass state: style caches, the three cached images and the script values'
        /// evaluated data. PrepareImages runs before the image caches are nulled.
        /// </summary>
        protected internal override void AfterRender()
        {
            base.AfterRender();

            m_checkMarkStyleCache = null;
            m_textStyleCache = null;
            m_checkMark.PrepareImages();

            m_checkedImage = null;
            m_uncheckedImage = null;
            m_indeterminateImage = null;

            m_text.Deinit();
            m_value.Deinit();
        }

        /// <summary>
        /// Clears both cached styles. The null checks let this run outside a render pass, when the
        /// caches do not exist.
        /// </summary>
        protected internal override void ResetStyle()
        {
            base.ResetStyle();
            ResetCheckStyleCache();
            if (m_textStyleCache != null)
                m_textStyleCache.ResetStyle();
        }

        /// <summary>
        /// These let the check mark drop a single state's image, so the next GetCheckMarkImage
        /// resolves it again.
        /// </summary>
        internal void ClearCheckedImageCache()
        {
            m_checkedImage = null;
        }

        internal void ClearUncheckedImageCache()
        {
            m_uncheckedImage = null;
        }

        internal void ClearIndeterminateImageCache()
        {
            m_indeterminateImage = null;
        }

        internal void ResetCheckStyleCache()
        {
            if (m_checkMarkStyleCache != null)
                m_checkMarkStyleCache.ResetStyle();
        }

        /// <summary>
        /// The field's content is laid out as one unit, so by default it never splits horizontally
        /// or vertically.
        /// </summary>
        protected override SplitBehavior GetDefSplitHorzBehavior()
        {
            return SplitBehavior.Never;
        }

        protected override SplitBehavior GetDefSplitVertBehavior()
        {
            return SplitBehavior.Never;
        }

        /// <summary>
        /// Style cache key for the text brick. Two keys are equal when the base key and every
        /// compared field match, and such keys share one built style.
        /// </summary>
        private class TextStyleKey : StyleKeyBase
        {
            public FieldAlignEnum Align;
            public float TextAngle;
            public double LineSpacing;
            public bool WordWrap;
            public WritingMode WritingDirection;
            public TextFitMode FitMode;
            public Color ForeColor;
            public byte[] FontData;
            public C1.Util.Font TextFont;

            public override void BuildStyle(C1.Document.Style style)
            {
                AlignHorzEnum horz;
                AlignVertEnum vert;
                // Field alignment becomes separate horizontal and vertical document alignments.
                Utils.FieldAlignEnumToDocAlign(Align, null, out horz, out vert);
                style.TextAlignHorz = horz;
                style.TextAlignVert = vert;

                style.TextAngle = TextAngle;
                style.LineSpacing = (float)LineSpacing;
                style.WordWrap = WordWrap;
                style.WritingMode = WritingDirection;
                style.TextFitMode = FitMode;
                style.ForeColor = ForeColor;

                ApplyFont(TextFont, style, FontData);
            }

            public override bool Equals(object obj)
            {
                var other = obj as TextStyleKey;
                if (other == null)
                    return false;
                return base.Equals(obj)
                    && Align == other.Align
                    && TextAngle == other.TextAngle
                    && LineSpacing == other.LineSpacing
                    && WordWrap == other.WordWrap
                    && WritingDirection == other.WritingDirection
                    && FitMode == other.FitMode
                    && Interop.C1Colors.AreColorsEqual(ForeColor, other.ForeColor)
                    && TextFont.Equals(other.TextFont)
                    ;
            }

            /// <summary>
            /// Angle and line spacing are truncated to int for hashing. Keys that differ only in a
            /// fraction may collide, but Equals still tells them apart.
            /// </summary>
            public override int GetHashCode()
            {
                return (int)Align
                    ^ (int)TextAngle
                    ^ (int)LineSpacing
                    ^ (WordWrap ? 1 : 0)
                    ^ (int)WritingDirection
                    ^ (int)FitMode
                    ^ ForeColor.ToArgb()
                    ^ TextFont.GetHashCode()
                    ;
            }
        }

        /// <summary>
        /// Style cache key for symbol check marks: alignment, colour and check-mark font.
        /// </summary>
        private class CheckMarkStyleKey : StyleKeyBase
        {
            public PictureAlignEnum CheckAlign2;
            public Color ForeColor;
            public byte[] FontData;
            public C1.Util.Font CheckFont;

            public override void BuildStyle(C1.Document.Style style)
            {
                // Alignments not listed in the switch keep Left and Top.
                AlignHorzEnum horz = AlignHorzEnum.Left;
                AlignVertEnum vert = AlignVertEnum.Top;
                switch (CheckAlign2)
                {
                    case PictureAlignEnum.CenterBottom:
                        horz = AlignHorzEnum.Center;
                        vert = AlignVertEnum.Bottom;
                        break;
                    case PictureAlignEnum.CenterMiddle:
                        horz = AlignHorzEnum.Center;
                        vert = AlignVertEnum.Middle;
                        break;
                    case PictureAlignEnum.CenterTop:
                        horz = AlignHorzEnum.Center;
                        vert = AlignVertEnum.Top;
                        break;
                    case PictureAlignEnum.LeftBottom:
                        horz = AlignHorzEnum.Left;
                        vert = AlignVertEnum.Bottom;
                        break;
                    case PictureAlignEnum.LeftMiddle:
                        horz = AlignHorzEnum.Left;
                        vert = AlignVertEnum.Middle;
                        break;
                    case PictureAlignEnum.LeftTop:
                        horz = AlignHorzEnum.Left;
                        vert = AlignVertEnum.Top;
                        break;
                    case PictureAlignEnum.RightBottom:
                        horz = AlignHorzEnum.Right;
                        vert = AlignVertEnum.Bottom;
                        break;
                    case PictureAlignEnum.RightMiddle:
                        horz = AlignHorzEnum.Right;
                        vert = AlignVertEnum.Middle;
                        break;
                    case PictureAlignEnum.RightTop:
                        horz = AlignHorzEnum.Right;
                        vert = AlignVertEnum.Top;
                        break;
                }

                style.TextAlignHorz = horz;
                style.TextAlignVert = vert;

                style.ForeColor = ForeColor;

                ApplyFont(CheckFont, style, FontData);
            }

            public override bool Equals(object obj)
            {
                var other = obj as CheckMarkStyleKey;
                if (other == null)
                    return false;
                return base.Equals(obj)
                    && CheckAlign2 == other.CheckAlign2
                    && Interop.C1Colors.AreColorsEqual(ForeColor, other.ForeColor)
                    && CheckFont.Equals(other.CheckFont)
                    ;
            }

            public override int GetHashCode()
            {
                return (int)CheckAlign2
                    ^ ForeColor.ToArgb()
                    ^ CheckFont.GetHashCode()
                    ;
            }
        }

        /// <summary>
        /// Style cache key for image check marks. Only alignment matters, so fields with the same
        /// CheckAlign share one style.
        /// </summary>
        private class ImageStyleKey : StyleKeyBase
        {
            public PictureAlignEnum CheckAlign3;

            public override void BuildStyle(C1.Document.Style style)
            {
                // Clip scaling means the image is positioned by CheckAlign and not stretched to
                // the brick.
                var imageAlign = Utils.PicturePropsToImageAlign(PictureScaleEnum.Clip, CheckAlign3);
                style.ImageAlign = imageAlign;
            }

            public override bool Equals(object obj)
            {
                var other = obj as ImageStyleKey;
                if (other == null)
                    return false;
                return base.Equals(obj)
                    && CheckAlign3 == other.CheckAlign3
                    ;
            }

            public override int GetHashCode()
            {
                return (int)CheckAlign3;
            }
        }

        /// <summary>
        /// Splits a field rectangle into mark and text rectangles. The mark is first clipped to the
        /// bounds. For side alignments the mark takes its own width and the full height, and the
        /// text takes the rest minus spacing. Example: bounds 0,0,1000x400, mark 200x200, spacing
        /// 36, LeftMiddle gives a mark of 0,0,200x400 and text at X 236 with size 764x400.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void GetBounds(Size checkMarkSize, Rect bounds, double spacing, ref Rect checkMarkBounds, ref Rect textBounds)
        {
            checkMarkSize = new Size(Math.Min(checkMarkSize.Width, bounds.Width), Math.Min(checkMarkSize.Height, bounds.Height));

            checkMarkBounds = C1.Document.Utils.ZeroRect;
            textBounds = C1.Document.Utils.ZeroRect;

            PictureAlignEnum checkAlign = m_checkAlign;
            // With right-to-left layout, left and right alignments swap. For example, LeftMiddle
            // becomes RightMiddle, putting the mark on the right. The center alignments stay as
            // they are.
            if (ActualRightToLeft)
            {
                switch (checkAlign)
                {
                    case PictureAlignEnum.LeftTop:
                        checkAlign = PictureAlignEnum.RightTop;
                        break;
                    case PictureAlignEnum.LeftBottom:
                        checkAlign = PictureAlignEnum.RightBottom;
                        break;
                    case PictureAlignEnum.LeftMiddle:
                        checkAlign = PictureAlignEnum.RightMiddle;
                        break;
                    case PictureAlignEnum.RightTop:
                        checkAlign = PictureAlignEnum.LeftTop;
                        break;
                    case PictureAlignEnum.RightBottom:
                        checkAlign = PictureAlignEnum.LeftBottom;
                        break;
                    case PictureAlignEnum.RightMiddle:
                        checkAlign = PictureAlignEnum.LeftMiddle;
                        break;
                }
            }

            double textSizeW = 0;
            double textSizeH = 0;

            switch (checkAlign)
            {
                case PictureAlignEnum.LeftTop:
                case PictureAlignEnum.LeftBottom:
                case PictureAlignEnum.LeftMiddle:
                    checkMarkBounds.X = bounds.X;
                    checkMarkBounds.Y = bounds.Y;
                    checkMarkBounds.Width = checkMarkSize.Width;
                    checkMarkBounds.Height = bounds.Height;

                    textBounds.X = bounds.X + checkMarkSize.Width + spacing;
                    textBounds.Y = bounds.Y;

                    textSizeW = bounds.Width - checkMarkSize.Width - spacing;
                    textSizeH = bounds.Height;

                    break;
                case PictureAlignEnum.CenterTop:
                    checkMarkBounds.X = bounds.X;
                    checkMarkBounds.Y = bounds.Y;
                    checkMarkBounds.Width = bounds.Width;
                    checkMarkBounds.Height = checkMarkSize.Height;

                    textBounds.X = bounds.X;
                    textBounds.Y = bounds.Y + checkMarkSize.Height + spacing;

                    textSizeW = bounds.Width;
                    textSizeH = bounds.Height - checkMarkSize.Height - spacing;

                    break;
                case PictureAlignEnum.CenterMiddle:
                    checkMarkBounds = textBounds = bounds;
                    break;
                // The mark sits at the bottom edge across the full width, and the text starts at
                // the top. Example: bounds height 400, mark height 100, spacing 36 leave a text
                // height of 264.
                case PictureAlignEnum.CenterBottom:
                    checkMarkBounds.X = bounds.X;
                    checkMarkBounds.Y = bounds.Bottom - checkMarkSize.Height;
                    checkMarkBounds.Width = bounds.Width;
                    checkMarkBounds.Height = checkMarkSize.Height;

                    textBounds.X = bounds.X;
                    textBounds.Y = bounds.Y;

                    textSizeW = bounds.Width;
                    textSizeH = bounds.Height - checkMarkSize.Height - spacing;

                    break;
                case PictureAlignEnum.RightTop:
                case PictureAlignEnum.RightBottom:
                case PictureAlignEnum.RightMiddle:
                    // The mark is pushed against the right edge, and the text starts at the left
                    // with the remaining width.
                    checkMarkBounds.X = bounds.Right - checkMarkSize.Width;
                    checkMarkBounds.Y = bounds.Y;
                    checkMarkBounds.Width = checkMarkSize.Width;
                    checkMarkBounds.Height = bounds.Height;

                    textBounds.X = bounds.X;
                    textBounds.Y = bounds.Y;

                    textSizeW = bounds.Width - checkMarkSize.Width - spacing;
                    textSizeH = bounds.Height;
                    break;
            }

            // Negative sizes become zero. Example: bounds width 220 with a 200-wide mark and 36
            // spacing gives -16, which becomes 0, so the text gets no room.
            textBounds.Width = textSizeW < 0 ? 0 : textSizeW;
            textBounds.Height = textSizeH < 0 ? 0 : textSizeH;
        }

        public override string GetText()
        {
            // Evaluated text as a string, or null when the text holder is missing.
            return m_text?.ValueAsString;
        }

        /// <summary>
        /// Clears evaluated values and unloads the check mark's images, so the next evaluation
        /// starts fresh.
        /// </summary>
        protected internal override void ResetState()
        {
            base.ResetState();
            m_text.ResetValue();
            m_value.ResetValue();
            m_checkMark.UnloadImages();
        }

        /// <summary>
        /// The auto-size overrides fix one dimension (or none) and take the other from
        /// m_measureContents.
        /// </summary>
        protected override double GetContentAutoHeight(double width)
        {
            double autoWidth, autoHeight;
            m_measureContents(width, null, out autoWidth, out autoHeight);
            return autoHeight;
        }

        protected override double GetContentAutoWidth(double height)
        {
            double autoWidth, autoHeight;
            m_measureContents(null, height, out autoWidth, out autoHeight);
            return autoWidth;
        }

        protected override void GetContentAutoSize(out double autoWidth, out double autoHeight)
        {
            m_measureContents(null, null, out autoWidth, out autoHeight);
        }

        /// <summary>
        /// Builds an area fragment with the field's own background, border and margins. Inside it,
        /// the text brick is added first and the check-mark brick second, each placed by GetBounds.
        /// </summary>
        protected override FieldBrickBase InternalBuildBrick(SubSectionBrick subSectionBrick)
        {
            var frag = new ek(this);

            frag.RenderObject = new C1.Document.RenderArea();
            frag.RenderFragment = new C1.Document.RenderAreaFragment(frag.RenderObject);
            subSectionBrick.RenderObject.ChildObjects.Add(frag.RenderObject);
            subSectionBrick.RenderFragment.ChildFragments.Add(frag.RenderFragment);

            frag.SplitHorzBehavior = SplitBehavior.Never;
            frag.SplitVertBehavior = SplitBehavior.Never;

            if (m_StyleCache.Style == null)
                _createSelfStyle();
            frag.RenderObject.Style.Parents = m_StyleCache.Style;

            frag.Bounds = m_RenderBounds;

            Size checkMarkSize = C1.Document.Utils.ZeroSize;
            // The mark is measured unconstrained, and GetBounds then clips it to the available
            // area.
            GetCheckMarkSize(ParentReport.MeasureContext, CheckState, null, null, ParentReport.RenderDocument.Dictionary, ref checkMarkSize);

            Rect checkMarkBounds = default(Rect);
            Rect textBounds = default(Rect);

            // Shrinks the render bounds by half of each border width plus the margin on that side.
            // Example: 1000x400 bounds with borders of 20 and margins of 50 all round lose 60 per
            // side and leave 880x280.
            Rect s = m_RenderBounds;
            s.Inflate(              // Border/Margin edge assumption: At most half of the border belongs to the DocumentObject
                    -Border.Left.ActualWidth / 2 - MarginLeft, -Border.Top.ActualWidth / 2 - MarginTop,
                    -Border.Right.ActualWidth / 2 - MarginRight, -Border.Bottom.ActualWidth / 2 - MarginBottom);

            // The split is computed from origin (0,0) using only the shrunk width and height.
            GetBounds(checkMarkSize, new Rect(0, 0, s.Width, s.Height), c_Spacing, ref checkMarkBounds, ref textBounds);

            TextBrick textBrick = m_createTextBrick(frag);
            textBrick.Bounds = textBounds;
            frag.Children.Add(textBrick);

            BrickBase checkMarkBrick = m_createCheckMarkBrick(frag);
            checkMarkBrick.Bounds = checkMarkBounds;
            frag.Children.Add(checkMarkBrick);

            return frag;
        }

        /// <summary>
        /// Refreshing rebuilds and reattaches only the field's own style, and only when its cache
        /// has been cleared.
        /// </summary>
        protected override void InternalRefreshBrick(FieldBrickBase brick)
        {
            if (m_StyleCache.Style == null)
            {
                _createSelfStyle();
                brick.RenderObject.Style.Parents = m_StyleCache.Style;
            }
        }

        /// <summary>
        /// Only background, border, margins and direction go into the field's own style. Text and
        /// mark appearance live in the child bricks' styles.
        /// </summary>
        private void _createSelfStyle()
        {
            StyleKey key = new StyleKey();
            key.Background = Background;
            key.Border = Border;
            key.MarginLeft = MarginLeft;
            key.MarginTop = MarginTop;
            key.MarginRight = MarginRight;
            key.MarginBottom = MarginBottom;
            key.RightToLeft = ActualRightToLeft;

            m_StyleCache.BuildStyle(key);
        }

        /// <summary>
        /// The base properties are always copied. The check-box properties are copied only when the
        /// source is also a CheckBoxField, and Value, Text and CheckMark copy into the existing
        /// instances.
        /// </summary>
        public override void AssignFrom(ReportObject source, bool assignName)
        {
            base.AssignFrom(source, assignName);

            var otherCheckBox = source as CheckBoxField;
            if (otherCheckBox == null)
                return;

            m_value.AssignFrom(otherCheckBox.m_value);
            m_threeState = otherCheckBox.m_threeState;
            m_text.AssignFrom(otherCheckBox.m_text);
            m_checkMark.AssignFrom(otherCheckBox.m_checkMark);
            m_checkAlign = otherCheckBox.m_checkAlign;
        }
    }
}
