/*
 * Lays out an RTF field as a report brick and splits it across pages by character range.
 * VBuildBreaks measures the text in chunks and adds a break wherever a chunk ends above the
 * parent's bottom bound. VFindSplitPositionContent measures how many characters fit into a given
 * height. VSplitContent then hands that fitted range to a new brick and moves this brick's
 * FirstCharIndex past it. When VSplitAsImage is set, no text is measured: both pieces keep the
 * same range and use a content offset instead.
 */
using C1.Report;
using static C1.Document.Unit;
using UnitTypeEnum = C1.Document.UnitTypeEnum;

namespace C1.WPF.Report.Rendering
{
    internal class RtfBrick : C1.Report.Rendering.FieldBrickBase
    {
        /// <summary>
        /// Bit in the inherited flag set that backs VSplitAsImage; c_flgMax hides the base value
        /// with the bit just above it.
        /// </summary>
        private const int c_flgVSplitAsImage = 0x4;
        protected new const int c_flgMax = 0x8;

        public int MinOrphanLines;

        public RtfBrick(FieldBase field)
            : base(field)
        {
        }

        protected override C1.Report.Rendering.FieldBrickBase VSplitContent(FieldSplitPositionBase sp)
        {
            SplitPosition sp2 = (SplitPosition)sp;
            var res = new RtfBrick(Field);
            res.RenderObject = RenderObject;
            // The new brick gets its own fragment copy starting where this one starts, so after
            // the split it holds the leading part and this brick keeps the remainder.
            res.RenderFragment = (C1.WPF.Document.RenderRtfFragment)RenderFragment.CreateSame();
            res.RenderFragment.FirstCharIndex = RenderFragment.FirstCharIndex;
            if (VSplitAsImage)
            {
                // As an image split, both bricks keep the same range and rely on a content offset
                // to show different slices.
                res.VSplitAsImage = true;
                res.VUseContentOffset = true;
                this.VUseContentOffset = true;
                res.RenderFragment.Length = this.RenderFragment.Length;
            }
            else
            {
                res.VSplitAsImage = false;
                res.VUseContentOffset = false;
                this.VUseContentOffset = false;
                if (sp2.HasMoreText)
                {
                    // Example: with FirstCharIndex 100 and 250 fitted characters, the new brick
                    // renders 100 to 349, and this one resumes at 350 and runs to the end (length
                    // -1).
                    res.RenderFragment.Length = sp2.FittedCharCount;
                    this.RenderFragment.FirstCharIndex += sp2.FittedCharCount;
                    this.RenderFragment.Length = -1;
                }
                else
                {
                    // All remaining text fits, so the new brick takes the rest and this brick is
                    // left empty with length 0.
                    res.RenderFragment.Length = -1;
                    this.RenderFragment.FirstCharIndex += sp2.FittedCharCount;
                    this.RenderFragment.Length = 0;
                }

            }


            return res;
        }

        protected override FieldSplitPositionBase VFindSplitPositionContent(double splitPosition, C1.Report.Rendering.RequestedSplitPosition rsp, C1.Report.Rendering.SplitContext splitContext)
        {
            if (VSplitAsImage)
                return new SplitPosition() { ContentSplitPosition = splitPosition };

            // An empty fragment has nothing to measure, so the requested position is accepted as
            // is.
            if (RenderFragment.Length == 0)
                return new SplitPosition() { ContentSplitPosition = splitPosition };

            using (var rtf = new WPF.Document.Util.C1RichText())
            {
                rtf.SetRtf(RenderObject.Rtf);
                rtf.DetectUrls = RenderObject.DetectUrls;
                // Measurement works in twips, so width and height are converted from document
                // units first.
                double splitWidth = Convert(ClientWidth, UnitTypeEnum.Document, UnitTypeEnum.Twips);
                double splitHeight = Convert(splitPosition, UnitTypeEnum.Document, UnitTypeEnum.Twips);

                var splitRect = new Interop.Rect(0, 0, splitWidth, splitHeight);

                WPF.Document.Util.C1RichText.MeasureInfo mi = rtf.DrawOrMeasure(((FlexReport)splitContext.Report).MeasureGraphics.Graphics, ((FlexReport)splitContext.Report).MeasureGraphics.Graphics, splitRect, RenderFragment.FirstCharIndex, RenderFragment.Length, true);
                // A null result means no usable split here: either nothing fitted, or the measured
                // text overshoots the allowed height by more than 15 twips.
                if (mi.FittedCharsCount <= 0)
                    return null;

                if (splitHeight - mi.BoundsRectTw.Height < -15)
                    return null;


                SplitPosition result = new SplitPosition();
                result.FittedCharCount = mi.FittedCharsCount;
                result.HasMoreText = !mi.AllCharsFitted;
                if (result.HasMoreText)
                {
                    // When text remains, the split is placed at the real height of the fitted
                    // lines rather than at the requested position, converted back to document
                    // units.
                    result.ContentSplitPosition = Convert(mi.BoundsRectTw.Height, UnitTypeEnum.Twips, UnitTypeEnum.Document);
                }
                else
                {
                    result.ContentSplitPosition = splitPosition;
                }

                return result;
            }
        }
        public override C1.Report.Rendering.BrickBase CreateSame()
        {
            return new RtfBrick(Field);
        }
        /// <summary>
        /// MinOrphanLines is copied only when the source is also an RtfBrick; any other source gets
        /// just the base copy.
        /// </summary>
        public override void AssignFrom(C1.Report.Rendering.BrickBase source)
        {
            RtfBrick src = source as RtfBrick;
            base.AssignFrom(source);
            if (src != null)
            {
                this.MinOrphanLines = src.MinOrphanLines;
            }
        }

        public override void VBuildBreaks(C1.Report.FlexReport report, C1.Report.Rendering.Breaks breaks, double topParentHeight, double offset, double parentTopBound, double parentBottomBound)
        {
            base.VBuildBreaks(report, breaks, topParentHeight, offset, parentTopBound, parentBottomBound);
            // gh is null when report is not this namespace's FlexReport, and that null is passed
            // straight to DrawOrMeasure.
            C1.WPF.Document.GraphicsHolder gh = (report as FlexReport)?.MeasureGraphics;

            using (var rtf = new WPF.Document.Util.C1RichText())
            {
                rtf.SetRtf(RenderObject.Rtf);
                rtf.DetectUrls = RenderObject.DetectUrls;
                int firstCharIndex = RenderFragment.FirstCharIndex;
                double acc_height = 0;

                while (true)
                {
                    // Each pass measures from firstCharIndex to the end with unbounded height. The
                    // loop stops once all remaining text fits or nothing fits; otherwise it
                    // advances by the fitted count and accumulates the height.
                    Interop.Rect splitRect = new Interop.Rect(0, 0, Convert(ClientWidth, UnitTypeEnum.Document, UnitTypeEnum.Twips), double.PositiveInfinity);

                    WPF.Document.Util.C1RichText.MeasureInfo mi = rtf.DrawOrMeasure(gh?.Graphics, gh?.Graphics, splitRect, firstCharIndex, -1, true);
                    if (mi.AllCharsFitted)
                    {
                        return;
                    }
                    if (mi.FittedCharsCount <= 0)
                    {
                        return;
                    }

                    acc_height += mi.BoundsRectTw.Height;
                    firstCharIndex += mi.FittedCharsCount;
                    double h = Convert(acc_height, UnitTypeEnum.Twips, UnitTypeEnum.Document);
                    // Example: with offset 2, TopOffset 0.5 and 3 units of accumulated height, the
                    // break lands at 5.5, and it is added only if FC.L reports it before
                    // parentBottomBound.
                    double brk = offset + TopOffset + h;
                    if (C1.Report.Rendering.FC.L(brk, parentBottomBound))
                    {
                        breaks.Add(brk, C1.Report.Rendering.BreakType.RtfText, true);
                    }
                }

            }
        }

        public new C1.Document.RenderRtf RenderObject
        {
            get { return (C1.Document.RenderRtf)base.RenderObject; }
            set { base.RenderObject = value; }
        }

        public new C1.WPF.Document.RenderRtfFragment RenderFragment
        {
            get { return (C1.WPF.Document.RenderRtfFragment)base.RenderFragment; }
            set { base.RenderFragment = value; }
        }


        public bool VSplitAsImage { get { return GetFlag(c_flgVSplitAsImage); } set { SetFlag(c_flgVSplitAsImage, value); } }

        public class SplitPosition : C1.Report.Rendering.FieldBrickBase.FieldSplitPositionBase
        {
            public int FittedCharCount;
            public bool HasMoreText;
        }
    }

}
