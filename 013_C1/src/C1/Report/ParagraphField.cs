using C1.Document;
using C1.Document.Serialization;
using C1.Document.Util;
using C1.Report.Rendering;
using C1.Report.Serialization;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using static C1.Document.Style;

namespace C1.Report
{
    /// <summary>
    /// Represents a paragraph field of a <see cref="Section"/> object.
    /// </summary>
    public class ParagraphField : TextFieldBase
    {
        private static readonly ParagraphFieldProps _reportObjList = new ParagraphFieldProps();

        #region Ctor

        /// <summary>
        /// Initializes a new instance of the <see cref="ParagraphField"/> class.
        /// </summary>
        public ParagraphField()
        {
            _paragraphItems = new ParagraphItemCollection(this);
        }

        #endregion

        #region Public

        /// <summary>
        /// Gets an object that represents the content of the paragraph field.
        /// </summary>
        [Browsable(false)]
        public ParagraphItemCollection Content
        {
            get { return _paragraphItems; }
        }

        /// <summary>
        /// Gets a text whose value needs to be displayed in the report by the paragraph field.
        /// </summary>
        /// <returns>A text.</returns>
        public override string GetText()
        {
            StringBuilder sb = new StringBuilder();
            foreach (ParagraphItem item in _paragraphItems)
            {
                sb.Append(item.GetText());
            }
            return sb.ToString();
        }

        /// <summary>
        /// Copies the contents of a specified object to the current object.
        /// </summary>
        /// <param name="source">The object to copy from.</param>
        /// <param name="assignName">if set to <c>true</c> assigns the name of the object; otherwise <c>false</c>.</param>
        public override void AssignFrom(ReportObject source, bool assignName)
        {
            base.AssignFrom(source, assignName);

            if (source is ParagraphField other)
            {
                // The items are copied from the source collection, so the two fields do not share
                // item instances.
                _paragraphItems.CopyItemsFrom(other._paragraphItems);
            }
        }

        #endregion

        #region Serialization

        private class ParagraphFieldProps : TextFieldBase.TextFieldPropsTable<ParagraphField>
        {
            const string ContentProperty = "Content";

            public ParagraphFieldProps()
            {
                RegisterProp(ContentProperty,
                        (w, o) => { if (o._paragraphItems.Count > 0) w.WriteCollection(ContentProperty, o._paragraphItems, false, false, false, true); },
                        (r, o) => r.ReadCollection(o._paragraphItems)
                    );
            }
        }

        /// <summary>
        /// Gets the table of serializable properties.
        /// </summary>
        protected override IC1PropsTable GetPropsTable() => _reportObjList;

        #endregion

        #region Private & internal

        internal override void SetForeColor(Color color)
        {
            foreach (var item in Content)
            {
                if (item is ParagraphText p)
                {
                    // ApplyForeColor already resets the style, so the second reset is redundant
                    // but harmless.
                    p.ApplyForeColor(color);
                    p.ResetStyle();
                }
            }
            base.SetForeColor(color);
        }

        internal override void OnFontPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            foreach (var item in Content)
            {
                if (item is ParagraphText p)
                {
                    // Resetting each run's font makes it inherit the field's changed font again,
                    // so per-run font overrides are lost.
                    p.Font.Reset();
                    p.ResetStyle();
                }
            }
            base.OnFontPropertyChanged(sender, e);
        }

        /// <summary>
        /// Prepares the field and its content for rendering.
        /// </summary>
        protected internal override void BeforeRender()
        {
            base.BeforeRender();
            // Children are prepared after the field's own state, and cleaned up the same way in
            // AfterRender.
            foreach (ParagraphItem item in Content)
            {
                item.BeforeRender();
            }
        }

        /// <summary>
        /// Cleans up the field and its content after rendering.
        /// </summary>
        protected internal override void AfterRender()
        {
            base.AfterRender();
            foreach (ParagraphItem item in Content)
            {
                item.AfterRender();
            }
        }

        /// <summary>
        /// Resets the state of the field and its content.
        /// </summary>
        protected internal override void ResetState()
        {
            base.ResetState();
            foreach (ParagraphItem item in _paragraphItems)
                item.ResetState();
        }

        /// <summary>
        /// Creates a new object of the same type.
        /// </summary>
        protected internal override ReportObject CreateSame() => new ParagraphField();

        private void BuildStyle()
        {
            var k = new TextFieldBase.TextStyleKey();
            BuildStyleKey(k);
            Utils.FieldAlignEnumToDocAlign(Align, null, out k.TextAlignHorz, out k.TextAlignVert);
            m_StyleCache.BuildStyle(k);
        }

        /// <summary>
        /// Builds the brick that renders the field.
        /// </summary>
        protected override FieldBrickBase InternalBuildBrick(SubSectionBrick subSectionBrick)
        {
            var result = new TextBrick(this);
            var para = new RenderParagraph();
            var paraFragment = new RenderParagraphFragment(para);

            result.RenderObject = para;
            result.RenderFragment = paraFragment;

            subSectionBrick.RenderObject.ChildObjects.Add(para);
            subSectionBrick.RenderFragment.ChildFragments.Add(paraFragment);
            //
            result.SplitHorzBehavior = SplitHorzBehavior;
            result.SplitVertBehavior = SplitVertBehavior;

            result.SetHSplitAsImage(Align, AutoWidthApplied, WritingMode);
            result.SetVSplitAsImage(Align, AutoHeightApplied, WritingMode);

            // The field's style is cached and shared as the parent for the paragraph it renders.
            if (m_StyleCache.Style == null)
                BuildStyle();
            para.Style.Parents = m_StyleCache.Style;

            foreach (ParagraphItem item in Content)
            {
                // Items are added in collection order. InternalRefreshBrick relies on this by
                // matching items to para.Content by index.
                RenderParagraphObject oneParagraph = item.BuildRenderObject(paraFragment);
                para.Content.Add(oneParagraph);
            }

            // set bounds
            result.Bounds = m_RenderBounds;
            return result;
        }

        /// <summary>
        /// Refreshes the brick that renders the field.
        /// </summary>
        protected override void InternalRefreshBrick(FieldBrickBase brick)
        {
            // Only a rebuilt style is reattached here. An existing cached style is already linked
            // to the brick.
            if (m_StyleCache.Style == null)
            {
                BuildStyle();
                brick.RenderObject.Style.Parents = m_StyleCache.Style;
            }

            RenderParagraph para = (RenderParagraph)brick.RenderObject;
            // Items must not be added or removed between building and refreshing the brick,
            // otherwise the index pairing breaks.
            for (int i = 0; i < this.Content.Count; i++)
            {
                ParagraphItem paraItem = Content[i];
                paraItem.InitializeRenderObject(para.Content[i]);
            }
        }

        private void GetSize(double? width, double? height, out double autoWidth, out double autoHeight)
        {
            // When the field is empty, its size is the given constraint, or 0 when there is no
            // constraint. For example, width 2 and no height gives 2 by 0.
            if (Content.Count <= 0)
            {
                autoWidth = width.HasValue ? width.Value : 0;
                autoHeight = height.HasValue ? height.Value : 0;
                return;
            }

            var ctx = ParentReport.MeasureContext;
            var layout = ctx.TextLayout;
            // The report shares one measuring layout, so all state left over from a previous
            // measurement is cleared and set again.
            layout.Clear();
            // A null limit means that dimension is unconstrained and is measured from the text.
            layout.MaxWidth = width == null ? (double?)null : ctx.ToPixelsX(width.Value, UnitTypeEnum.Document);
            layout.MaxHeight = height == null ? (double?)null : ctx.ToPixelsY(height.Value, UnitTypeEnum.Document);
            layout.GdiCompatible = false;
            layout.WordWrap = WordWrap;
            layout.RightToLeft = ActualRightToLeft;
            layout.NewParagraph = true;
            layout.JustifyLastLine = false;
            layout.LinesAlign = AlignVertEnum.Top;
            // LineSpacing is a percentage. For example, 150 becomes a factor of 1.5.
            layout.LineSpacing = LineSpacing / 100;
            // Measurement always uses left alignment, since the horizontal alignment does not
            // change the measured size.
            layout.TextAlign = AlignHorzEnum.Left;
            layout.TextAngle = TextAngle;
            layout.TextIndent = 0;
            layout.WritingMode = WritingMode;

            foreach (var item in Content)
            {
                string text = item.GetText();
                // A null text still adds an empty run, so its format still counts in the line
                // metrics.
                if (text == null)
                    text = string.Empty;
                layout.AddText(text, item.GetTextFormat());
            }
            layout.MeasureAutoSize();
            // A given dimension is returned unchanged. Only the free dimension comes from the
            // measured layout.
            autoWidth = width.HasValue ? width.Value : ctx.FromPixelsX(layout.Width, UnitTypeEnum.Document);
            autoHeight = height.HasValue ? height.Value : ctx.FromPixelsY(layout.Height, UnitTypeEnum.Document);
        }

        /// <summary>
        /// Calculates the height of this field content for the specified width
        /// </summary>
        /// <param name="width">Width of the content.</param>
        protected override double GetContentAutoHeight(double width)
        {
            double autoWidth, autoHeight;
            GetSize(width, null, out autoWidth, out autoHeight);
            return autoHeight;
        }
        /// <summary>
        /// Calculates the width of this field content for the specified height
        /// </summary>
        /// <param name="height">Height of the content.</param>
        protected override double GetContentAutoWidth(double height)
        {
            double autoWidth, autoHeight;
            GetSize(null, height, out autoWidth, out autoHeight);
            return autoWidth;
        }
        /// <summary>
        /// Calculates the auto size of this field content.
        /// </summary>
        protected override void GetContentAutoSize(out double autoWidth, out double autoHeight)
        {
            GetSize(null, null, out autoWidth, out autoHeight);
        }
        #endregion

        #region Private fields and properties

        private ParagraphItemCollection _paragraphItems;

        #endregion

        #region Methods which support scripting
        /// <summary>
        /// Sets the font for all content of the <see cref="ParagraphField"/> excluding empty.
        /// Specified value is applied only to a <i>Name</i>, <i>Size</i>, <i>Bold</i>, <i>Italic</i> and
        /// <i>Underline</i> properties which values can be applied.
        /// </summary>
        /// <param name="name">The name of the font to create.</param>
        /// <param name="size">The size of the font to create.</param>
        /// <param name="absSize">If <c>true</c> font specified by size is used as-is, otherwise it's scaled according to DPI.</param>
        /// <param name="bold">If <c>true</c> font specified by size is used as-is, otherwise it's scaled according to DPI.</param>
        /// <param name="italic">If <c>true</c> font specified by size is used as-is, otherwise it's scaled according to DPI.</param>
        /// <param name="underline">If <c>true</c> font specified by size is used as-is, otherwise it's scaled according to DPI.</param>
        /// <param name="strikeout">If <c>true</c> font specified by size is used as-is, otherwise it's scaled according to DPI.</param>
        /// <param name="gdiCharSet">Specifies which characters are supported by the font.</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void SetFont(string name, float? size, bool absSize, bool? bold, bool? italic, bool? underline, bool? strikeout, byte? gdiCharSet)
        {
            Font.Update(name, size, absSize, bold, italic, underline, strikeout, gdiCharSet);
            foreach (var item in Content)
            {
                // Only runs with their own serialized font are updated. Runs that inherit already
                // pick up the field font.
                if (item is ParagraphText p && p.Font.ShouldSerialize())
                {
                    p.Font.Update(name, size, absSize, bold, italic, underline, strikeout, gdiCharSet);
                    p.ResetStyle();
                }
            }
            ResetStyle();
            OnPropertyChanged();
        }
        #endregion
    }
}
