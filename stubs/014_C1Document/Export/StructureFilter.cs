// Stand-in for the structured export layer of the suite's document engine
// (C1.Document.Export: StructureFilter, RtfStructureFilter, RtfFilter, StructureTree), written
// from the Word export filter (GsWordFilter) that derives from it. A renderer: the structure of
// a page is the tree of its fragments; nothing is measured or written.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using C1.Interop;

namespace C1.Document.Export
{
    public abstract class StructureFilter : ExportFilter
    {
        internal const string BadFragmentExcpMsg = "Unexpected fragment.";

        public static bool IsEmpty(Color color) => color.A == 0;

        public static Color GetBrushColor(C1Brush brush) => brush is C1SolidBrush sb ? sb.Color : Color.Empty;

        /// <summary>
        /// The size of a text; nothing is measured here.
        /// </summary>
        public static SizeF MeasureText(string text, C1.Util.Font font) => SizeF.Empty;

        /// <summary>
        /// A length in document units (twips) as points.
        /// </summary>
        internal static float GetPoints(double value, double defaultValue)
        {
            return double.IsNaN(value) ? (float)defaultValue : (float)Unit.Convert(value, UnitTypeEnum.Twip, UnitTypeEnum.Point);
        }

        /// <summary>
        /// The image of a fragment at <paramref name="dpi"/>; nothing is drawn here.
        /// </summary>
        internal GrapeCity.Documents.Drawing.IImage GetImage(RenderFragment fragment, C1.Interop.Point dpi) => null;
    }

    public abstract class RtfStructureFilter : StructureFilter
    {
        public bool ShapesWord2007Compatible { get; set; }

        public static float GetTwips(UnitTypeEnum unit, double value, double defaultValue)
        {
            return double.IsNaN(value) ? (float)defaultValue : (float)Unit.Convert(value, unit, UnitTypeEnum.Twip);
        }

        public static void FixZOrder(StructureTree.Node node)
        {
        }

        public static double GetRightIndent(StructureTree.Node node) => 0;

        public static double GetTopSpacing(StructureTree.Node node) => 0;

        public static bool IsSingleChild(StructureTree.Node node) => node.Parent != null && node.Parent.Children.Count == 1;

        public static void MoveRenderObjectByDelta(StructureTree.Node node, double dx, double dy)
        {
            var b = node.Bounds;
            b.Offset(dx, dy);
            node.Bounds = b;
        }

        internal virtual void CreateRenderShape(RenderShape shape, C1.Interop.Rect bounds, RenderFragment fragment = null)
        {
        }

        internal virtual void CreateTagStart(string bookmark)
        {
        }

        internal virtual void CreateTagEnd(string bookmark)
        {
        }

        internal virtual void PageBreak()
        {
        }

        internal virtual void FormatParagraphStart(StructureTree.Node node)
        {
        }

        internal virtual void FormatParagraphEnd(StructureTree.Node node)
        {
        }

        internal virtual void CreateStructureValue(StructureTree.Node node)
        {
        }

        internal virtual void CreateStructureRenderParagraph(StructureTree.Node node)
        {
        }

        internal virtual void CreateStructureEmptyCell(StructureTree.Node node)
        {
        }

        internal virtual void CreateStructureRtf(StructureTree.Node node)
        {
        }

        internal virtual void CreateStructureImage(StructureTree.Node node)
        {
        }

        internal virtual void CreateStructureFloatImage(StructureTree.Node node)
        {
        }

        internal virtual void CreateStructureShapeGroup(StructureTree.Node node)
        {
        }

        internal virtual void CreateStructureTable(StructureTree.Node node)
        {
        }

        /// <summary>
        /// Writes a node and its children.
        /// </summary>
        internal virtual void PrintStructureTree(StructureTree.Node node)
        {
            PrintStructureChildren(node);
        }

        internal void PrintStructureChildren(StructureTree.Node node)
        {
            foreach (var c in node.Children)
                PrintStructureTree(c);
        }
    }

    /// <summary>
    /// The RTF exporter; it writes nothing here.
    /// </summary>
    public class RtfFilter : RtfStructureFilter, IDisposable
    {
        public bool OpenXml { get; set; }

        internal void CreateFromImplementation(IExecutionContext context)
        {
        }

        /// <summary>
        /// Adds RTF text to a Word range; nothing is parsed here.
        /// </summary>
        internal static void PrintRtf(string text, GrapeCity.Documents.Word.Range range, Style style, UnitTypeEnum unit)
        {
        }

        public void Dispose()
        {
        }
    }

    /// <summary>
    /// The structure of a page: its fragments as a tree of paragraphs, tables, images and groups.
    /// </summary>
    public class StructureTree
    {
        StructureTree(Node root)
        {
            Root = root;
        }

        public Node Root { get; }

        /// <summary>
        /// The structure of <paramref name="page"/>: a node for each of its fragments.
        /// </summary>
        public static StructureTree Build(StructureFilter filter, C1Page page)
        {
            var root = new Node { Kind = NodeKind.Group };
            if (page != null)
            {
                foreach (var f in page.Fragments)
                    root.Add(Build(f));
            }
            return new StructureTree(root);
        }

        static Node Build(RenderFragment fragment)
        {
            var n = new Node { Fragment = fragment, RenderObject = fragment.RenderObject, Bounds = fragment.Bounds, Style = fragment.RenderObject?.Style };
            foreach (var c in fragment.ChildFragments)
                n.Add(Build(c));
            return n;
        }

        public enum NodeKind
        {
            Paragraph,
            Group,
            Table,
            Header,
            Footer,
        }

        public class Node
        {
            public NodeKind Kind { get; set; }
            public Node Parent { get; private set; }
            public List<Node> Children { get; } = new List<Node>();
            public RenderFragment Fragment { get; set; }
            public RenderObject RenderObject { get; set; }
            public Rect Bounds { get; set; }
            public Style Style { get; set; }

            internal void Add(Node child)
            {
                child.Parent = this;
                Children.Add(child);
            }
        }

        public class Table : Node
        {
            public int ColumnCount { get; set; }
            public int RowCount { get; set; }
            public double[] ColumnWidths { get; set; } = new double[0];
            public double[] RowHeights { get; set; } = new double[0];
            public Style[] RowStyles { get; set; } = new Style[0];
            public bool IsSeparate { get; set; }
        }

        public class Cell : Node
        {
            public int RowSpan { get; set; } = 1;
            public int ColSpan { get; set; } = 1;
        }
    }
}
