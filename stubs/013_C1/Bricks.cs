// Stand-in for the brick layer of the suite's report engine (C1.Report.Rendering): the laid-out
// pieces (bricks) of sections, sub-sections and fields, each holding the document object and
// fragment it renders to, written from the engine's calls (which name some members as one build
// of the engine does: j, k, l, m, p_a ...). A renderer: bricks keep their bounds and children and
// split nowhere.
using System;
using System.Collections.Generic;
using C1.Document;
using C1.Interop;

namespace C1.Report.Rendering
{
    public abstract class BrickBase
    {
        public Rect Bounds { get; set; }

        public double Height
        {
            get => Bounds.Height;
            set { var b = Bounds; b.Height = value; Bounds = b; }
        }

        public double Width
        {
            get => Bounds.Width;
            set { var b = Bounds; b.Width = value; Bounds = b; }
        }

        public double Right => Bounds.Right;
        public double Bottom => Bounds.Bottom;

        public BrickBase Parent { get; set; }
        public List<BrickBase> Children { get; } = new List<BrickBase>();
        public bool HasChildren => Children.Count > 0;
        public BrickCommonInfo CommonInfo { get; set; }
        public bool HUseContentOffset { get; set; }
        public bool VUseContentOffset { get; set; }

        public RenderObject RenderObject { get; set; }
        public RenderFragment RenderFragment { get; set; }
    }

    /// <summary>
    /// A brick placed on the pages: a section's (j) brick of type k, with its child bricks (l).
    /// </summary>
    public abstract class RenderedBrick : BrickBase
    {
        public Section j;
        public SectionTypeEnum k = SectionTypeEnum.Undefined;
        public List<SubSectionBrick> l = new List<SubSectionBrick>();
        public PageColumnMode m;

        /// <summary>
        /// Whether the brick prints at the page bottom.
        /// </summary>
        public bool p_a;

        public double ClientWidth => Width;
        public double ClientHeight => Height;
        public PageColumnMode ColumnMode { get => m; set => m = value; }
        public ForcePageBreakEnum ForcePageBreak { get; set; }
        public int GroupOffset { get; set; }
        public bool IsRepeated { get; set; }
        public bool PrintAtPageBottom { get => p_a; set => p_a = value; }

        /// <summary>
        /// Whether the whole brick fits in <paramref name="height"/> (the room left on the page).
        /// </summary>
        public bool m_b(double height) => FC.LEQ(Height, height);

        /// <summary>
        /// The places where the brick may split; none here.
        /// </summary>
        internal void VBuildBreaks(FlexReport report, Breaks breaks, double height, double top, double bottom, double maxHeight)
        {
        }

        internal SplitPositionBase VFindSplitPosition(SplitPositionBase requested, SplitContext context) => null;

        internal BrickBase VSplit(SplitPositionBase position) => null;

        /// <summary>
        /// The number of bricks after this one that are kept on its page.
        /// </summary>
        public int KeepTogetherCount { get; set; }

        /// <summary>
        /// The places where the brick may split across; none here.
        /// </summary>
        internal void HBuildBreaks(FlexReport report, Breaks breaks, double width, double left, double right, double maxWidth)
        {
        }

        internal SplitPositionBase HFindSplitPosition(SplitPositionBase requested, SplitContext context) => null;

        internal BrickBase HSplit(SplitPositionBase position) => null;

        /// <summary>
        /// Whether the brick fits in <paramref name="width"/>.
        /// </summary>
        internal bool FitsWidth(double width) => FC.LEQ(Width, width);
    }

    public abstract class FieldBrickBase : RenderedBrick
    {
        protected FieldBrickBase(FieldBase field)
        {
            Field = field;
        }

        public FieldBase Field { get; set; }
        public AnchorEnum Anchor { get; set; }
        public double TopAnchorOffset { get; set; }
        public double BottomAnchorOffset { get; set; }
        public OutlineInfo Outline { get; set; }
        public Thickness Padding { get; set; }
        public SplitBehavior SplitHorzBehavior { get; set; }
        public SplitBehavior SplitVertBehavior { get; set; }

        public void SetBorder(Border border)
        {
            if (RenderObject != null)
                RenderObject.Style.Borders = border;
        }
    }

    public class SubSectionBrick : RenderedBrick
    {
        public SubSectionBrick(SubSection subSection)
        {
            SubSection = subSection;
        }

        public SubSection SubSection { get; set; }
        public IEnumerable<FieldBrickBase> Fields
        {
            get
            {
                foreach (var c in Children)
                {
                    if (c is FieldBrickBase f)
                        yield return f;
                }
            }
        }

        public GrowShrinkModeEnum GrowShrinkMode { get; set; }
        public OutlineInfo Outline { get; set; }
        public SplitBehavior SplitBehavior { get; set; }

        public void SetBorder(Border border)
        {
            if (RenderObject != null)
                RenderObject.Style.Borders = border;
        }
    }

    public class TextBrick : FieldBrickBase
    {
        public TextBrick(FieldBase field) : base(field)
        {
        }

        public new RenderTextBase RenderObject
        {
            get => (RenderTextBase)base.RenderObject;
            set => base.RenderObject = value;
        }

        public void SetHSplitAsImage(FieldAlignEnum align, bool asImage, WritingMode writingMode)
        {
        }

        public void SetVSplitAsImage(FieldAlignEnum align, bool asImage, WritingMode writingMode)
        {
        }
    }

    public class ImageBrick : FieldBrickBase
    {
        public ImageBrick(FieldBase field) : base(field)
        {
        }

        public new RenderImage RenderObject
        {
            get => (RenderImage)base.RenderObject;
            set => base.RenderObject = value;
        }
    }

    public class ValueBrick : FieldBrickBase
    {
        public ValueBrick(FieldBase field) : base(field)
        {
        }

        public RenderValue p_a;
        public RenderValueFragment p_b;
    }

    public class ShapeBrick : FieldBrickBase
    {
        public ShapeBrick(FieldBase field) : base(field)
        {
        }

        public RenderShape p_a;
        public RenderShapeFragment p_b;
        public RenderShape m_shapeObject;
        public RenderShapeFragment m_shapeFragment;
    }

    public class BarCodeBrick : FieldBrickBase
    {
        public BarCodeBrick(FieldBase field) : base(field)
        {
        }

        public RenderBarCode p_a;
        public RenderBarCodeFragment p_b;
        public RenderBarCode BarCodeMetafile;
        public RenderBarCodeFragment BarCodeMetafileFragment;
    }

    public class FlexChartFieldBrick : FieldBrickBase
    {
        public FlexChartFieldBrick(FieldBase field) : base(field)
        {
        }

        public RenderFlexChart RenderFlexChart
        {
            get => RenderObject as RenderFlexChart;
            set => RenderObject = value;
        }

        public RenderFlexChartFragment RenderFragmentFlexChart
        {
            get => RenderFragment as RenderFlexChartFragment;
            set => RenderFragment = value;
        }
    }

    /// <summary>
    /// A field brick that holds other bricks (a check box's mark and text).
    /// </summary>
    public class ek : FieldBrickBase
    {
        public ek(FieldBase field) : base(field)
        {
        }
    }

    /// <summary>
    /// The brick of a subreport or of a field's section: its bricks stacked in a container.
    /// </summary>
    public class SectionBrick : FieldBrickBase
    {
        public SectionBrick(FieldBase field) : base(field)
        {
            p = new SectionContainer();
        }

        public SectionContainer p;
        public SectionContainer m_container => p;
        public OutlineCollector q = new OutlineCollector();
        public OutlineCollector m_outline => q;

        public void SetRegionWidth(double width) => p.Width = width;

        public void m_a(double width) => SetRegionWidth(width);

        public static SectionBrick CreateErrorMessageBreakBrick(FieldBase field) => new SectionBrick(field);
    }

    public class SectionContainer : BrickBase
    {
        public readonly List<BrickBase> r = new List<BrickBase>();
        public readonly List<BrickBase> m_subreports = new List<BrickBase>();
    }

    /// <summary>
    /// Collects the outline entries of a subreport's bricks.
    /// </summary>
    public class OutlineCollector
    {
        readonly List<OutlineInfo> _items = new List<OutlineInfo>();

        public void AddSubreport(BrickBase brick)
        {
        }

        public void m_g(BrickBase brick)
        {
        }

        public void m_e(OutlineInfo outline, object parent) => _items.Add(outline);

        public void AddOutline(OutlineInfo outline, object parent) => m_e(outline, parent);

        public void EnterBookmark()
        {
        }

        public void m_f()
        {
        }
    }

    public class BrickCollection<T> : List<T> where T : BrickBase
    {
    }

    /// <summary>
    /// An entry of the document outline: its label, the object's name and its parent's name.
    /// </summary>
    public class OutlineInfo
    {
        public string Label { get; private set; }
        public string Name { get; private set; }
        public string ParentName { get; private set; }

        public static OutlineInfo Build(ScriptStringValue label, string name, string parentName)
        {
            var text = label?.Value;
            return string.IsNullOrEmpty(text) ? null : new OutlineInfo { Label = text, Name = name, ParentName = parentName };
        }
    }
}

namespace C1.Report.Rendering
{
    /// <summary>
    /// Receives the bricks of a subreport or a field's section. Two builds of the engine name
    /// these members differently (ParentReport/IsRightToLeft/AddBrick/AddOutlineInfo/FlushOutlines
    /// and gww/m_ao/m_ap/m_aq); each name forwards to the other, so an implementation gives one
    /// set and callers may use either.
    /// </summary>
    public interface IBrickSink
    {
        FlexReport ParentReport { get; }

        bool IsRightToLeft => gww;

        bool gww => IsRightToLeft;

        void AddBrick(BrickBase brick) => m_ao(brick);

        void m_ao(BrickBase brick) => AddBrick(brick);

        void AddOutlineInfo(OutlineInfo outline) => m_ap(outline);

        void m_ap(OutlineInfo outline) => AddOutlineInfo(outline);

        void FlushOutlines() => m_aq();

        void m_aq() => FlushOutlines();

        void BeginOutline(OutlineInfo outline) => AddOutlineInfo(outline);

        void EndOutline() => FlushOutlines();
    }

    /// <summary>
    /// The style that a report object's bricks share, made once from the object's style key and
    /// kept among the document's styles.
    /// </summary>
    public class StyleCache
    {
        readonly StyleList _documentStyles;

        public StyleCache(StyleList documentStyles)
        {
            _documentStyles = documentStyles;
        }

        public Style Style { get; private set; }

        /// <summary>
        /// Makes the style of <paramref name="key"/>, or reuses the one made for an equal key.
        /// </summary>
        public Style BuildStyle(StyleKeyBase key)
        {
            if (!_byKey.TryGetValue(key, out Style s))
            {
                s = new Style();
                key.BuildStyle(s);
                _documentStyles?.Add(s);
                _byKey[key] = s;
            }
            Style = s;
            return s;
        }

        public void ResetStyle() => Style = null;

        readonly Dictionary<StyleKeyBase, Style> _byKey = new Dictionary<StyleKeyBase, Style>();
    }

    /// <summary>
    /// The key of a cached style: equal keys share one document style.
    /// </summary>
    public abstract class StyleKeyBase
    {
        public abstract void BuildStyle(Style style);

        /// <summary>
        /// Sets the font of a field's style: the font, and the embedded font data when there is some.
        /// </summary>
        public static void ApplyFont(C1.Util.Font font, Style style, byte[] fontData)
        {
            if (font != null)
                style.Font = font;
        }
    }

    public class StyleKey : StyleKeyBase
    {
        public IBorder Border;
        public C1Brush Background;

        public override void BuildStyle(Style style)
        {
            if (Border != null)
                style.Borders = Border;
            if (Background != null)
                style.Brush = Background;
        }

        public override bool Equals(object obj) => obj is StyleKey k && k.GetType() == GetType() && Equals(k.Border, Border) && Equals(k.Background, Background);

        public override int GetHashCode() => (Border?.GetHashCode() ?? 0) ^ (Background?.GetHashCode() ?? 0);
    }

    /// <summary>
    /// The pieces that one brick was split into, row by row, so that their borders and backgrounds
    /// are drawn as one box.
    /// </summary>
    public class BrickCommonInfo
    {
        public List<MatrixRow> Rows { get; } = new List<MatrixRow>();

        public class MatrixRow : List<BrickBase>
        {
        }
    }
}
