// Stand-in for the GcWord document model (GrapeCity.Documents.Word), written from the calls of
// the suite's Word export filter (C1.Document.Export.GsWordFilter). A renderer: objects keep
// what is set on them and what is added to them; nothing is laid out, and Save writes nothing.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;

namespace GrapeCity.Documents.Word
{
    public enum DocumentType { Document }
    public enum LineDashType { Solid, Dot, Dash, DashDot, LongDashDotDot }
    public enum LineStyle { None, Single, Dotted, Dashed, DotDash, DotDotDash }
    public enum ParagraphAlignment { Left, Center, Right, Both }
    public enum TextFlowDirection { LeftToRight, TopToBottomRightToLeft, TopToBottomLeftToRight }
    public enum BaseLineAlignment { Auto, Top, Center, Bottom }
    public enum RangeLocation { BeforeFirst, AfterFirst }
    public enum FillType { None, Solid }
    public enum CellVerticalAlignment { Top, Center, Bottom }
    public enum WrapType { None }
    public enum VerticalTextPosition { Normal, Superscript, Subscript }
    public enum Underline { None, Single }
    public enum TexturePattern { Clear, Solid, Pct75 }
    public enum TextVerticalAnchor { Top, Center, Bottom }
    public enum ShapeVerticalRelativePosition { Page }
    public enum ShapeHorizontalRelativePosition { Page }
    public enum WordVersion { Word2007 }
    public enum PreferredWidthType { Auto, Point }
    public enum LineSpacingRule { Auto, Exact, AtLeast }
    public enum InsertLocation { Before, After }
    public enum HeaderFooterType { Primary, FirstPage }

    public class InvalidParentContentException : Exception
    {
    }

    public class GcWordDocument
    {
        /// <summary>
        /// The licence key of the library; the stand-in needs none.
        /// </summary>
        public GcWordDocument(string licenseKey)
        {
            Body.Sections.Add(new Section());
        }

        public Body Body { get; } = new Body();
        public Settings Settings { get; } = new Settings();

        public void Save(Stream stream, DocumentType type)
        {
        }
    }

    public class Settings
    {
        public BuiltInPropertyCollection BuiltinProperties { get; } = new BuiltInPropertyCollection();
        public CompatibilityOptions CompatibilityOptions { get; } = new CompatibilityOptions();
    }

    public class CompatibilityOptions
    {
        public WordVersion CompatibiltyMode { get; set; }
    }

    public class BuiltInPropertyCollection
    {
        public string Title { get; set; }
        public string Author { get; set; }
        public string Subject { get; set; }
        public string Manager { get; set; }
        public string Company { get; set; }
        public string Comments { get; set; }
        public DateTime CreatedTime { get; set; }
    }

    public class ColorFormat
    {
        public Color RGB { get; set; }
    }

    /// <summary>
    /// A part of a document that holds content.
    /// </summary>
    public abstract class ContentObject
    {
        Range _range;

        public ContentObject ParentContent { get; internal set; }

        public virtual Range GetRange() => _range ?? (_range = new Range(this));

        public List<ContentObject> Children => GetRange().Items;
    }

    /// <summary>
    /// The content of a content object: what is added to it.
    /// </summary>
    public class RangeBase
    {
        internal readonly List<ContentObject> Items = new List<ContentObject>();
        readonly ContentObject _owner;

        internal RangeBase(ContentObject owner)
        {
            _owner = owner;
        }

        internal ContentObject Owner => _owner;

        public List<ContentObject> Children => Items;

        internal T Add<T>(T item) where T : ContentObject
        {
            item.ParentContent = _owner;
            Items.Add(item);
            return item;
        }

        public int Count => Items.Count;
        public ContentObject First => Items.FirstOrDefault();
        public ContentObject Last => Items.LastOrDefault();
        public Position Start => new Position(First);

        public ParagraphCollection Paragraphs => new ParagraphCollection(this);
        public RunCollection Runs => new RunCollection(this);
        public PictureCollection Pictures => new PictureCollection(this);
        public TableCollection Tables => new TableCollection(this);
        public GroupShapeCollection GroupShapes => new GroupShapeCollection(this);
        public HyperlinkCollection Hyperlinks => new HyperlinkCollection(this);
        public SimpleFieldCollection SimpleFields => new SimpleFieldCollection(this);
        public TextCollection Texts => new TextCollection(this);
        public BookmarkCollection Bookmarks { get; } = new BookmarkCollection();
    }

    public class Range : RangeBase
    {
        internal Range(ContentObject owner) : base(owner)
        {
        }

        /// <summary>
        /// The table cell that the range lies in, or null.
        /// </summary>
        public Cell ParentCell { get; internal set; }

        /// <summary>
        /// The object whose content the range is, and the run it lies in (or null).
        /// </summary>
        public ContentObject ParentObject => Owner;
        public Run ParentRun => Owner as Run;

        public ShapeCollection Shapes => new ShapeCollection(this);
    }

    public class Position
    {
        internal Position(ContentObject content)
        {
            Content = content;
        }

        public ContentObject Content { get; }
    }

    public class ParagraphCollection : IEnumerable<Paragraph>
    {
        readonly RangeBase _r;
        internal ParagraphCollection(RangeBase r) { _r = r; }
        public int Count => _r.Items.OfType<Paragraph>().Count();
        public IEnumerator<Paragraph> GetEnumerator() => _r.Items.OfType<Paragraph>().GetEnumerator();
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
        public Paragraph Add() => _r.Add(new Paragraph());
        /// <summary>
        /// The text is ignored and the new paragraph stays empty; GcWord's Add(text) puts the text
        /// into a run of the new paragraph.
        /// </summary>
        public Paragraph Add(string text) => _r.Add(new Paragraph());
        /// <summary>
        /// The location is ignored and the paragraph is always appended at the end of the content,
        /// whereas GcWord inserts it before or after the range.
        /// </summary>
        public Paragraph Insert(InsertLocation location) => _r.Add(new Paragraph());
    }

    public class RunCollection : IEnumerable<Run>
    {
        readonly RangeBase _r;
        internal RunCollection(RangeBase r) { _r = r; }
        public int Count => _r.Items.OfType<Run>().Count();
        public Run Last => _r.Items.OfType<Run>().LastOrDefault();
        public IEnumerator<Run> GetEnumerator() => _r.Items.OfType<Run>().GetEnumerator();
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
        public Run Add() => _r.Add(new Run());
        public Run Add(string text) => _r.Add(new Run { Text = text });
    }

    public class PictureCollection
    {
        readonly RangeBase _r;
        internal PictureCollection(RangeBase r) { _r = r; }
        public Picture Add() => _r.Add(new Picture());
        /// <summary>
        /// The image is not kept, and the overload below drops the data, content type and size, so
        /// every picture is empty; GcWord stores the image in the picture.
        /// </summary>
        public Picture Add(GrapeCity.Documents.Drawing.Image image) => _r.Add(new Picture());
        public Picture Add(byte[] data, string contentType, float width, float height) => _r.Add(new Picture());
    }

    public class TableCollection
    {
        readonly RangeBase _r;
        internal TableCollection(RangeBase r) { _r = r; }
        public Table Add(int columns, int rows) => _r.Add(new Table(columns, rows));
    }

    public class GroupShapeCollection
    {
        readonly RangeBase _r;
        internal GroupShapeCollection(RangeBase r) { _r = r; }
        /// <summary>
        /// Width and height are ignored and the size stays zero, whereas GcWord sizes the new group
        /// shape from them.
        /// </summary>
        public GroupShape Add(float width, float height) => _r.Add(new GroupShape());
        public GroupShape Add(double width, double height) => _r.Add(new GroupShape());
    }

    public class HyperlinkCollection
    {
        readonly RangeBase _r;
        internal HyperlinkCollection(RangeBase r) { _r = r; }
        /// <summary>
        /// The display text is dropped and only the address is kept; in GcWord that text is the
        /// visible content of the link.
        /// </summary>
        public Hyperlink Add(string text, string url) => _r.Add(new Hyperlink { Address = url });
    }

    public class SimpleFieldCollection
    {
        readonly RangeBase _r;
        internal SimpleFieldCollection(RangeBase r) { _r = r; }
        /// <summary>
        /// The text argument is dropped and only the field code is kept, whereas GcWord shows that
        /// text as the field's result.
        /// </summary>
        public SimpleField Add(string code, string text) => _r.Add(new SimpleField { Code = code });
    }

    public class ShapeCollection
    {
        readonly RangeBase _r;
        internal ShapeCollection(RangeBase r) { _r = r; }
        public Shape Add() => _r.Add(new Shape());
    }

    public class TextCollection
    {
        readonly RangeBase _r;
        internal TextCollection(RangeBase r) { _r = r; }
        public void AddBreak()
        {
        }
    }

    public class BookmarkCollection
    {
        readonly List<string> _names = new List<string>();
        public void Add(string name) => _names.Add(name);
        public void Insert(string name, RangeLocation location) => _names.Add(name);
    }

    /// <summary>
    /// The body of a document, header or footer: its content and its sections.
    /// </summary>
    public class Body : RangeBase
    {
        public Body() : base(null)
        {
        }

        public SectionCollection Sections { get; } = new SectionCollection();
    }

    public class SectionCollection : List<Section>
    {
        public new Section First => this[0];
    }

    public class Section : ContentObject
    {
        public PageSetup PageSetup { get; } = new PageSetup();
        public HeaderFooters Headers { get; } = new HeaderFooters();
        public HeaderFooters Footers { get; } = new HeaderFooters();
    }

    public class HeaderFooters
    {
        readonly Dictionary<HeaderFooterType, HeaderFooter> _items = new Dictionary<HeaderFooterType, HeaderFooter>();

        public HeaderFooter this[HeaderFooterType type] => _items.TryGetValue(type, out HeaderFooter h) ? h : (_items[type] = new HeaderFooter());
    }

    public class HeaderFooter : ContentObject
    {
        public Body Body { get; } = new Body();
    }

    public class PageSetup
    {
        public PageSize Size { get; } = new PageSize();
        public PageMargin Margin { get; } = new PageMargin();
        public bool DifferentFirstPageHeaderFooter { get; set; }
        public bool Landscape { get; set; }
    }

    public class PageSize
    {
        public float Width { get; set; }
        public float Height { get; set; }
    }

    public class PageMargin
    {
        public float Left { get; set; }
        public float Top { get; set; }
        public float Right { get; set; }
        public float Bottom { get; set; }
        public float Header { get; set; }
        public float Footer { get; set; }
    }

    public class Paragraph : ContentObject
    {
        public ParagraphFormat Format { get; } = new ParagraphFormat();
    }

    public class ParagraphFormat
    {
        public Spacing Spacing { get; } = new Spacing();
        public BorderCollection Borders { get; } = new BorderCollection();
        public Shading Shading { get; } = new Shading();
        public ParagraphAlignment Alignment { get; set; }
        public TextFlowDirection TextFlowDirection { get; set; }
        public Indentation Indentation { get; } = new Indentation();
        public BaseLineAlignment BaseLineAlignment { get; set; }
        public bool WordWrap { get; set; }
        public bool KeepTogether { get; set; }
        public bool KeepWithNext { get; set; }
        public bool PageBreakBefore { get; set; }
        public bool BidirectionalText { get; set; }
    }

    public class Spacing
    {
        public bool SpaceBeforeAuto { get; set; }
        public bool SpaceAfterAuto { get; set; }
        public float SpaceBefore { get; set; }
        public float SpaceAfter { get; set; }
        public float LineSpacing { get; set; }
        public LineSpacingRule LineSpacingRule { get; set; }
    }

    public class Indentation
    {
        public bool AutoAdjustRightIndent { get; set; }
        public float FirstLineIndent { get; set; }
        public float LeftIndent { get; set; }
        public float RightIndent { get; set; }
    }

    public class Border
    {
        public LineStyle LineStyle { get; set; }
        public float LineWidth { get; set; }
        public ColorFormat Color { get; } = new ColorFormat();
        public float Space { get; set; }
    }

    public class BorderCollection
    {
        public Border Left { get; } = new Border();
        public Border Top { get; } = new Border();
        public Border Right { get; } = new Border();
        public Border Bottom { get; } = new Border();
    }

    public class Shading
    {
        public ColorFormat BackgroundPatternColor { get; } = new ColorFormat();
        public ColorFormat ForegroundPatternColor { get; } = new ColorFormat();
        public TexturePattern Texture { get; set; }
    }

    public class Run : ContentObject
    {
        public string Text { get; set; }
        public Font Font { get; } = new Font();
    }

    public class Font
    {
        public string Name { get; set; }
        public float Size { get; set; }
        public bool Bold { get; set; }
        public bool BoldBi { get; set; }
        public bool Italic { get; set; }
        public bool ItalicBi { get; set; }
        public bool StrikeThrough { get; set; }
        public Underline Underline { get; set; }
        public bool RightToLeft { get; set; }
        public VerticalTextPosition VerticalPosition { get; set; }
        public ColorFormat Color { get; } = new ColorFormat();
    }

    public class Hyperlink : ContentObject
    {
        public string Address { get; set; }
    }

    public class SimpleField : ContentObject
    {
        public string Code { get; set; }
    }

    public class Table : ContentObject
    {
        public Table(int columns, int rows)
        {
            for (int r = 0; r < rows; r++)
                Rows.Add(new Row(columns));
        }

        public List<Row> Rows { get; } = new List<Row>();

        public Cell this[int row, int column] => Rows[row].Cells[column];
    }

    public class Row
    {
        public Row(int columns)
        {
            for (int c = 0; c < columns; c++)
                Cells.Add(new Cell());
        }

        public List<Cell> Cells { get; } = new List<Cell>();
        public RowFormat Format { get; } = new RowFormat();
    }

    public class RowFormat
    {
        public float Height { get; set; }
    }

    public class Cell : ContentObject
    {
        public CellFormat Format { get; } = new CellFormat();

        public override Range GetRange()
        {
            var r = base.GetRange();
            r.ParentCell = this;
            return r;
        }
    }

    public class CellFormat
    {
        public Shading Shading { get; } = new Shading();
        public CellPadding Padding { get; } = new CellPadding();
        public CellVerticalAlignment VerticalAlignment { get; set; }
        public PreferredWidth PreferredWidth { get; } = new PreferredWidth();
        public BorderCollection Borders { get; } = new BorderCollection();
        public TextFlowDirection TextFlowDirection { get; set; }
        public uint GridSpan { get; set; }
    }

    public class CellPadding
    {
        public float Left { get; set; }
        public float Top { get; set; }
        public float Right { get; set; }
        public float Bottom { get; set; }
    }

    public class PreferredWidth
    {
        public PreferredWidthType Type { get; set; }
        public float Value { get; set; }
    }

    /// <summary>
    /// The common properties of drawn objects (pictures, shapes).
    /// </summary>
    public abstract class ShapeBase : ContentObject
    {
        public FillFormat Fill { get; } = new FillFormat();
        public LineFormat Line { get; } = new LineFormat();
        public ShapePosition Position { get; } = new ShapePosition();
        public ShapeRotation Rotation { get; } = new ShapeRotation();
        public ShapeSize Size { get; } = new ShapeSize();
        public WrapFormat WrapFormat { get; } = new WrapFormat();
        public string Title { get; set; }
    }

    public class Picture : ShapeBase
    {
    }

    public class Shape : ShapeBase
    {
        public TextFrame TextFrame { get; private set; }

        public TextFrame AddTextFrame() => TextFrame = new TextFrame();
    }

    public class TextFrame : ContentObject
    {
        public TextFrameFormat Format { get; } = new TextFrameFormat();
    }

    public class TextFrameFormat
    {
        public TextMargin Margin { get; } = new TextMargin();
        public TextVerticalAnchor VerticalAnchor { get; set; }
    }

    public class TextMargin
    {
        public float LeftEdge { get; set; }
        public float TopEdge { get; set; }
        public float RightEdge { get; set; }
        public float BottomEdge { get; set; }
    }

    public class GroupShape : ShapeBase
    {
        /// <summary>
        /// Width, height and text are ignored, so the shape is added to the group's content with
        /// zero size and no text frame; GcWord creates the shape with that size and text.
        /// </summary>
        public Shape AddShape(float width, float height, string text) => GetRange().Add(new Shape());
    }

    public class FillFormat
    {
        public FillType Type { get; set; }
        public SolidFill SolidFill { get; } = new SolidFill();
        public ImageFill ImageFill { get; } = new ImageFill();
    }

    public class SolidFill : ColorFormat
    {
        public int Transparency { get; set; }
    }

    public class ImageFill
    {
        /// <summary>
        /// Does nothing, so the fill keeps no image, whereas GcWord fills the shape with the given
        /// image.
        /// </summary>
        public void SetImage(GrapeCity.Documents.Drawing.Image image)
        {
        }
    }

    public class LineFormat
    {
        public FillFormat Fill { get; } = new FillFormat();
        public float Width { get; set; }
        public LineDashType DashType { get; set; }
    }

    public class ShapePosition
    {
        public bool AllowOverlap { get; set; }
        public PositionAxis Horizontal { get; } = new PositionAxis();
        public PositionAxis Vertical { get; } = new PositionAxis();
    }

    public class PositionAxis
    {
        public float Offset { get; set; }
        public object RelativeTo { get; set; }
    }

    public class ShapeRotation
    {
        public float Angle { get; set; }
    }

    public class ShapeSize
    {
        public ShapeDimension Width { get; } = new ShapeDimension();
        public ShapeDimension Height { get; } = new ShapeDimension();
    }

    public class ShapeDimension
    {
        public float Value { get; set; }
    }

    public class WrapFormat
    {
        public WrapType Type { get; set; }
        public bool BehindText { get; set; }
    }
}
