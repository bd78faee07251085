// Stand-in for the render-object model of the suite's document engine (C1.Document: the document,
// its pages, render objects and the fragments that lay them out), written from the report
// engine's calls. It is a renderer: objects keep the properties set on them; nothing is measured
// or drawn, and a fragment's bounds are the ones given to it.
using System;
using System.Collections.Generic;
using System.Drawing;
using C1.Interop;
using Rect = C1.Interop.Rect;
using Size = C1.Interop.Size;
using Point = C1.Interop.Point;

namespace C1.Document
{
    /// <summary>
    /// The base of the document's objects: an owner and a style.
    /// </summary>
    public abstract class DocumentObject
    {
        object _owner;
        Style _style;

        public Style Style => _style ?? (_style = new Style());

        public object Owner => _owner;

        protected virtual void SetOwner(object value)
        {
            _owner = value;
        }

        internal void SetOwnerInternal(object value) => SetOwner(value);

        public virtual void AssignFrom(object source)
        {
        }

        public abstract object CreateSame();

        public virtual object Clone()
        {
            var o = (DocumentObject)CreateSame();
            o.AssignFrom(this);
            return o;
        }
    }

    /// <summary>
    /// An object of the document tree.
    /// </summary>
    public abstract class RenderObject : DocumentObject
    {
        public string Name { get; set; }
        public object Tag { get; set; }
        public string ToolTip { get; set; }
        public string Bookmark { get; set; }
        public int ZOrder { get; set; }
        public C1Hyperlink Hyperlink { get; set; }
        public BordersSplitMode BordersSplitHorzMode { get; set; }
        public BordersSplitMode BordersSplitVertMode { get; set; }
        public SpecialInfo SpecialInfo { get; set; }
        public double? X { get; set; }
        public double? Y { get; set; }
        public double? Width { get; set; }
        public double? Height { get; set; }

        public RenderObjectCollection ChildObjects { get; } = new RenderObjectCollection();

        /// <summary>
        /// The object that contains this one, or null.
        /// </summary>
        public RenderObject Parent => Owner as RenderObject;

        public C1PositionBase Position { get; set; }

        public override void AssignFrom(object source)
        {
            base.AssignFrom(source);
            if (source is RenderObject s)
            {
                Name = s.Name;
                Tag = s.Tag;
                ToolTip = s.ToolTip;
                Bookmark = s.Bookmark;
                ZOrder = s.ZOrder;
                Hyperlink = s.Hyperlink;
                BordersSplitHorzMode = s.BordersSplitHorzMode;
                BordersSplitVertMode = s.BordersSplitVertMode;
                X = s.X;
                Y = s.Y;
                Width = s.Width;
                Height = s.Height;
                Style.AssignFrom(s.Style);
            }
        }
    }

    public class RenderObjectCollection : List<RenderObject>
    {
    }

    public class RenderArea : RenderObject
    {
        public override object CreateSame() => new RenderArea();
    }

    public class RenderSection : RenderArea
    {
        public PageLayouts PageLayouts { get; } = new PageLayouts();

        public override object CreateSame() => new RenderSection();
    }

    public class PageLayouts
    {
        public PageLayout Default { get; } = new PageLayout();
    }

    /// <summary>
    /// The objects repeated on the pages of a section.
    /// </summary>
    public class PageLayout
    {
        public RenderObject PageHeader { get; set; }
        public RenderObject PageFooter { get; set; }
        public RenderObject Watermark { get; set; }
    }

    /// <summary>
    /// An object that shows a text: a value or a paragraph.
    /// </summary>
    public abstract class RenderTextBase : RenderObject
    {
        public object Value { get; set; }
        public string Text { get; set; }
        public string Format { get; set; }

        public void SetValue(object value, string text, string format)
        {
            Value = value;
            Text = text;
            Format = format;
        }
    }

    public class RenderValue : RenderTextBase
    {
        public RenderValue()
        {
        }

        public RenderValue(object value)
        {
            Value = value;
        }

        public override object CreateSame() => new RenderValue();
    }

    public class RenderImage : RenderObject
    {
        public GrapeCity.Documents.Drawing.IImage Image { get; set; }
        public string ImageName { get; set; }

        public override object CreateSame() => new RenderImage();
    }

    public class RenderShape : RenderObject
    {
        public ShapeBase Shape { get; set; }

        public override object CreateSame() => new RenderShape();
    }

    public class RenderBarCode : RenderObject
    {
        public string Text { get; set; }
        public BarCodeEnum BarCodeType { get; set; }
        public BarcodeOptions Options { get; } = new BarcodeOptions();

        public override object CreateSame() => new RenderBarCode();
    }

    public class RenderRtf : RenderObject
    {
        public string Rtf { get; set; }

        public override object CreateSame() => new RenderRtf();
    }

    public class RenderParagraph : RenderTextBase
    {
        public List<RenderParagraphObject> Content { get; } = new List<RenderParagraphObject>();

        public override object CreateSame() => new RenderParagraph();
    }

    /// <summary>
    /// A part (text, value, image) of a paragraph.
    /// </summary>
    public abstract class RenderParagraphObject
    {
        Style _style;

        public Style Style => _style ?? (_style = new Style());
        public C1Hyperlink Hyperlink { get; set; }
        public SpecialInfo SpecialInfo { get; set; }
    }

    public class RenderParagraphText : RenderParagraphObject
    {
        public RenderParagraphText()
        {
        }

        public RenderParagraphText(string text)
        {
            Text = text;
        }

        public string Text { get; set; }
    }

    public class RenderParagraphValue : RenderParagraphObject
    {
        public object Value { get; set; }
        public string Text { get; set; }
        public string Format { get; set; }

        public void SetValue(object value, string text, string format)
        {
            Value = value;
            Text = text;
            Format = format;
        }
    }

    /// <summary>
    /// The laid-out piece of a render object on a page.
    /// </summary>
    public abstract class RenderFragment
    {
        protected RenderFragment(RenderObject renderObject)
        {
            RenderObject = renderObject;
            ChildFragments = new RenderFragmentList(this, null);
        }

        public RenderObject RenderObject { get; }
        public RenderFragment ParentFragment { get; internal set; }
        public RenderFragmentList ChildFragments { get; }
        public Rect Bounds { get; set; }

        /// <summary>
        /// The page that the fragment is on: the one it was added to, else its parent's.
        /// </summary>
        public C1Page Page { get => _page ?? ParentFragment?.Page; set => _page = value; }
        C1Page _page;
        public Thickness BackgroundOffset { get; set; }
        public Thickness ContentOffset { get; set; }

        /// <summary>
        /// The bounds of the fragment on its page.
        /// </summary>
        public Rect GetPageBounds()
        {
            var b = Bounds;
            for (var p = ParentFragment; p != null; p = p.ParentFragment)
                b.Offset(p.Bounds.X, p.Bounds.Y);
            return b;
        }
    }

    public class RenderAreaFragment : RenderFragment
    {
        public RenderAreaFragment(RenderObject renderObject) : base(renderObject)
        {
        }

        /// <summary>
        /// The area that the fragment's content is clipped to.
        /// </summary>
        public Rect ClipRectangle { get; set; }
    }

    public class RenderSectionFragment : RenderAreaFragment
    {
        public RenderSectionFragment(RenderObject renderObject) : base(renderObject)
        {
        }
    }

    public class RenderTextFragment : RenderFragment
    {
        public RenderTextFragment(RenderObject renderObject) : base(renderObject)
        {
        }

        /// <summary>
        /// Fills <paramref name="layout"/> with the fragment's text; nothing is measured here.
        /// </summary>
        public void BuildTextLayout(C1.Document.Util.IC1TextMeasurementContext context, C1.Document.Util.C1TextLayout layout, double? maxWidth, double? maxHeight, object highlight, bool gdiCompatible, UnitTypeEnum unit)
        {
            layout.Clear();
            layout.MaxWidth = maxWidth;
            layout.MaxHeight = maxHeight;
            if (RenderObject is RenderTextBase t)
                layout.AddText(t.Text, new C1.Document.Util.C1TextFormat());
        }
    }

    public class RenderValueFragment : RenderTextFragment
    {
        public RenderValueFragment(RenderTextBase renderObject) : base(renderObject)
        {
        }

        public new RenderTextBase RenderObject => (RenderTextBase)base.RenderObject;
    }

    public class RenderParagraphFragment : RenderTextFragment
    {
        public RenderParagraphFragment(RenderObject renderObject) : base(renderObject)
        {
        }

        /// <summary>
        /// The first character of the paragraph that this fragment shows.
        /// </summary>
        public int FirstCharIndex { get; set; }
    }

    public class RenderPdfFragment : RenderFragment
    {
        public RenderPdfFragment(RenderObject renderObject) : base(renderObject)
        {
        }
    }

    public class RenderImageFragment : RenderFragment
    {
        public RenderImageFragment(RenderObject renderObject) : base(renderObject)
        {
        }
    }

    public class RenderShapeFragment : RenderFragment
    {
        public RenderShapeFragment(RenderObject renderObject) : base(renderObject)
        {
        }
    }

    public class RenderBarCodeFragment : RenderFragment
    {
        public RenderBarCodeFragment(RenderObject renderObject) : base(renderObject)
        {
        }
    }

    public class RenderRtfFragment : RenderFragment
    {
        public RenderRtfFragment(RenderObject renderObject) : base(renderObject)
        {
        }
    }

    public class RenderFlexChartFragment : RenderFragment
    {
        public RenderFlexChartFragment(RenderObject renderObject) : base(renderObject)
        {
        }
    }

    /// <summary>
    /// A generated page: its size, margins and the fragments laid out on it.
    /// </summary>
    /// <summary>
    /// The object (a document or a document source) that a page belongs to.
    /// </summary>
    public interface IC1PageOwner
    {
    }

    public enum DrawAttrs
    {
        None,
        Whiten,
        Default = None,
    }

    /// <summary>
    /// The fragments of a page or of a parent fragment: one added is placed on that page or under
    /// that parent.
    /// </summary>
    public class RenderFragmentList : List<RenderFragment>
    {
        readonly RenderFragment _parent;
        readonly C1Page _page;

        internal RenderFragmentList(RenderFragment parent, C1Page page)
        {
            _parent = parent;
            _page = page;
        }

        public new void Add(RenderFragment fragment)
        {
            if (_parent != null)
                fragment.ParentFragment = _parent;
            else
                fragment.Page = _page;
            base.Add(fragment);
        }
    }

    public static class FragmentListExtensions
    {
        /// <summary>
        /// The fragment whose object has <paramref name="bookmark"/>, searching the children too.
        /// </summary>
        public static RenderFragment FindBookmark(this List<RenderFragment> fragments, string bookmark)
        {
            foreach (var f in fragments)
            {
                if (f.RenderObject?.Bookmark == bookmark)
                    return f;
                var c = f.ChildFragments.FindBookmark(bookmark);
                if (c != null)
                    return c;
            }
            return null;
        }
    }

    public class C1Page
    {
        public C1Page(C1Document document, int pageIndex)
        {
            Document = document;
            PageIndex = pageIndex;
            Fragments = new RenderFragmentList(null, this);
        }

        public C1Page(C1Document document) : this(document, 0)
        {
        }

        public C1Document Document { get; }
        public int PageIndex { get; set; }
        public IC1PageOwner Owner { get; set; }
        public int X { get; set; }
        public int Y { get; set; }
        public bool HasFragments => Fragments.Count > 0;

        /// <summary>
        /// Draws the page on a graphics; nothing is drawn here.
        /// </summary>
        public void Draw(object graphics, Point offset, object clip, object highlighter, DrawAttrs drawAttrs)
        {
        }

        /// <summary>
        /// The number of the page (PageIndex + 1) and the number of pages of its document.
        /// </summary>
        public int PageNo { get => _pageNo ?? PageIndex + 1; set => _pageNo = value; }
        public int PageCount { get => _pageCount ?? Document?.Pages.Count ?? 0; set => _pageCount = value; }
        int? _pageNo, _pageCount;
        public double FullWidth { get; set; }
        public double FullHeight { get; set; }
        public Thickness Margins { get; set; }
        public RenderFragmentList Fragments { get; }
    }

    /// <summary>
    /// A document: its root style, its images and its pages.
    /// </summary>
    public class C1Document
    {
        public Style Style { get; } = new Style();
        public Dictionary Dictionary { get; } = new Dictionary();
        public DocumentInfo DocumentInfo { get; set; } = new DocumentInfo();
        public List<C1Page> Pages { get; } = new List<C1Page>();

        /// <summary>
        /// The document's outline (table of contents); the exporters write it as bookmarks.
        /// </summary>
        public OutlineNodeCollection Outlines { get; } = new OutlineNodeCollection();
        public RenderArea Root { get; } = new RenderArea();
        public CompatibilityOptions CompatibilityOptions { get; } = new CompatibilityOptions();
        public DocumentBody Body { get; } = new DocumentBody();

        public void Clear()
        {
            Pages.Clear();
            Body.Sections.Clear();
            Dictionary.Clear();
        }

        /// <summary>
        /// The unit of the document's measurements.
        /// </summary>
        public UnitTypeEnum MeasurementUnits { get; set; } = UnitTypeEnum.Twip;
    }

    public enum BordersModeEnum
    {
        Default,
        Ignore,
    }

    public class CompatibilityOptions
    {
        public BordersModeEnum BordersMode { get; set; }
    }

    /// <summary>
    /// The content of a document: its sections.
    /// </summary>
    public class DocumentBody
    {
        public List<RenderSection> Sections { get; } = new List<RenderSection>();
    }

    /// <summary>
    /// The images of a document, by name.
    /// </summary>
    public class Dictionary
    {
        readonly Dictionary<string, DictionaryImage> _items = new Dictionary<string, DictionaryImage>();

        public int Count => _items.Count;

        /// <summary>
        /// <paramref name="key"/>, or it with a number added when the name is taken.
        /// </summary>
        public string GetUniqueName(string key)
        {
            string name = key;
            for (int i = 1; _items.ContainsKey(name); i++)
                name = key + i;
            return name;
        }

        public void Add(DictionaryImage item) => _items[item.Name] = item;

        public bool Contains(string name) => _items.ContainsKey(name);

        public DictionaryImage this[string name] => _items.TryGetValue(name, out DictionaryImage i) ? i : null;

        public void Clear() => _items.Clear();
    }

    public class DictionaryImage
    {
        public DictionaryImage(string name)
        {
            Name = name;
        }

        public DictionaryImage(string name, GrapeCity.Documents.Drawing.IImage image)
        {
            Name = name;
            Image = image;
        }

        public string Name { get; }
        public GrapeCity.Documents.Drawing.IImage Image { get; set; }
    }

    /// <summary>
    /// A hyperlink of a render object.
    /// </summary>
    public class C1Hyperlink
    {
        public C1Hyperlink()
        {
        }

        public C1Hyperlink(C1LinkTargetBase linkTarget)
        {
            LinkTarget = linkTarget;
        }

        public C1Hyperlink(C1LinkTargetBase linkTarget, string statusText)
        {
            LinkTarget = linkTarget;
            StatusText = statusText;
        }

        public C1LinkTargetBase LinkTarget { get; set; }
        public string StatusText { get; set; }

        /// <summary>
        /// The state the link is shown in.
        /// </summary>
        public LocationEnum LinkState { get; set; }
    }

    /// <summary>
    /// A link to a bookmark of the document.
    /// </summary>
    public class C1LinkTarget : C1LinkTargetBase
    {
        public C1LinkTarget()
        {
        }

        public C1LinkTarget(C1DocumentAction action, string bookmark)
        {
            Action = action;
            Bookmark = bookmark;
        }

        public C1DocumentAction Action { get; set; }
        public string Bookmark { get; set; }
    }

    /// <summary>
    /// A link to a file or URL.
    /// </summary>
    public partial class C1LinkTargetFile : C1LinkTargetBase
    {
        public C1LinkTargetFile()
        {
        }

        public C1LinkTargetFile(string fileName)
        {
            FileName = fileName;
        }

        public string FileName { get; set; }

        /// <summary>
        /// The directory the file is opened in (null: the current one).
        /// </summary>
        public string Directory { get; set; }

        /// <summary>
        /// The shell verb the file is opened with.
        /// </summary>
        public string Command { get; set; } = "open";
    }
}

namespace C1.Document
{
    /// <summary>
    /// The position of a render object.
    /// </summary>
    public abstract class C1PositionBase
    {
    }

    /// <summary>
    /// A position given by a rectangle.
    /// </summary>
    public class C1Position : C1PositionBase
    {
        public Unit X { get; set; }
        public Unit Y { get; set; }
        public Unit Width { get; set; }
        public Unit Height { get; set; }
    }

    /// <summary>
    /// The pages of a document to output.
    /// </summary>
    public class OutputRange
    {
        public OutputRange(int from, int to)
        {
            From = from;
            To = to;
        }

        /// <summary>
        /// The pages between two page numbers (in either order), output from last to first when
        /// <paramref name="inverted"/>.
        /// </summary>
        public OutputRange(int page1, int page2, bool inverted) : this(System.Math.Min(page1, page2), System.Math.Max(page1, page2))
        {
            Inverted = inverted;
        }

        public int From { get; }
        public int To { get; }

        public bool Contains(int pageNo) => pageNo >= From && pageNo <= To;

        /// <summary>
        /// All pages.
        /// </summary>
        public static OutputRange All => new OutputRange(1, int.MaxValue);

        /// <summary>
        /// Whether the pages are output from last to first.
        /// </summary>
        public bool Inverted { get; set; }

        /// <summary>
        /// How many of the pages <paramref name="first"/> to <paramref name="last"/> the range holds.
        /// </summary>
        public int GetPageCount(int first, int last) => System.Math.Max(0, System.Math.Min(To, last) - System.Math.Max(From, first) + 1);

        /// <summary>
        /// The numbers of the pages <paramref name="first"/> to <paramref name="last"/> that the
        /// range holds, in output order.
        /// </summary>
        public IEnumerator<int> GetEnumerator(int first, int last)
        {
            int from = System.Math.Max(From, first), to = System.Math.Min(To, last);
            for (int i = 0; i <= to - from; i++)
                yield return Inverted ? to - i : from + i;
        }
    }

    /// <summary>
    /// The states of a hyperlink.
    /// </summary>
    public enum LocationEnum
    {
        Normal,
        Active,
        Hover,
        Visited,
    }
}
