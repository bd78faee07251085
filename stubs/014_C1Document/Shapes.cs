// Stand-in for the shapes, lines and borders of the suite's document engine (C1.Document:
// ShapeBase and its shapes, Line, Border, CornerRadius), written from the report engine's shape
// field and serializer. They hold and serialize their geometry and line; nothing is drawn.
using System;
using System.Drawing;
using C1.Document.Serialization;

namespace C1.Document
{
    public enum LineSlantEnum
    {
        NoSlant,
        Forward,
        Backward,
    }

    /// <summary>
    /// A line as a renderer reads it.
    /// </summary>
    public interface ILine
    {
        double Width { get; }
        Color Color { get; }
        DashStyle Style { get; }
    }

    /// <summary>
    /// The four lines around an object.
    /// </summary>
    public interface IBorder
    {
        ILine Left { get; }
        ILine Top { get; }
        ILine Right { get; }
        ILine Bottom { get; }
    }

    /// <summary>
    /// A line: width (in document units), colour and dash style.
    /// </summary>
    public class Line : IC1Serializable, ILine
    {
        public Line()
        {
        }

        public Line(double width, Color color, DashStyle dashStyle = DashStyle.Solid)
        {
            Width = width;
            Color = color;
            Style = dashStyle;
        }

        public double Width { get; set; }
        public Color Color { get; set; } = Color.Black;
        public DashStyle Style { get; set; }

        /// <summary>
        /// The width that is drawn: none for an invisible line.
        /// </summary>
        public double ActualWidth => Style == DashStyle.None || Color.A == 0 ? 0 : Width;

        public Line Clone() => new Line(Width, Color, Style);

        /// <summary>
        /// The properties of a line; a value equal to the table's default is not written.
        /// </summary>
        public class PropsTable : C1PropsTable<Line>
        {
            public PropsTable()
            {
                RegisterProp("Width", (w, o) => w.WriteDouble("Width", o.Width, GetDefWidth()), (r, o) => o.Width = r.ReadDouble());
                RegisterProp("Color", (w, o) => w.WriteColor("Color", o.Color, GetDefColor()), (r, o) => o.Color = r.ReadColor());
                RegisterProp("Style", (w, o) => w.WriteEnum("Style", o.Style, GetDefStyle()), (r, o) => o.Style = r.ReadEnum<DashStyle>());
            }

            public virtual DashStyle GetDefStyle() => DashStyle.Solid;

            public virtual double GetDefWidth() => 0;

            public virtual Color GetDefColor() => Color.Black;
        }

        static readonly PropsTable s_props = new PropsTable();

        void IC1Serializable.Serialize(C1WriterBase writer) => s_props.Serialize(writer, this);

        void IC1Serializable.Deserialize(C1ReaderBase reader) => s_props.Deserialize(reader, this);

        void IC1Serializable.ReadProp(C1ReaderBase reader)
        {
        }
    }

    /// <summary>
    /// The four lines around an object.
    /// </summary>
    public class Border : IC1Serializable, IBorder
    {
        internal static readonly Border Empty = new Border();

        public Border()
        {
        }

        ILine IBorder.Left => Left ?? s_none;
        ILine IBorder.Top => Top ?? s_none;
        ILine IBorder.Right => Right ?? s_none;
        ILine IBorder.Bottom => Bottom ?? s_none;

        static readonly Line s_none = new Line(0, Color.Transparent, DashStyle.None);

        public Border(Line all)
        {
            Left = all?.Clone();
            Top = all?.Clone();
            Right = all?.Clone();
            Bottom = all?.Clone();
        }

        public Line Left { get; set; }
        public Line Top { get; set; }
        public Line Right { get; set; }
        public Line Bottom { get; set; }

        static readonly C1PropsTable<Border> s_props = new C1PropsTable<Border>();

        static Border()
        {
            s_props.RegisterProp("Left", (w, o) => w.WriteObject("Left", o.Left, false), (r, o) => o.Left = (Line)r.ReadObject(o.Left ?? new Line()));
            s_props.RegisterProp("Top", (w, o) => w.WriteObject("Top", o.Top, false), (r, o) => o.Top = (Line)r.ReadObject(o.Top ?? new Line()));
            s_props.RegisterProp("Right", (w, o) => w.WriteObject("Right", o.Right, false), (r, o) => o.Right = (Line)r.ReadObject(o.Right ?? new Line()));
            s_props.RegisterProp("Bottom", (w, o) => w.WriteObject("Bottom", o.Bottom, false), (r, o) => o.Bottom = (Line)r.ReadObject(o.Bottom ?? new Line()));
        }

        void IC1Serializable.Serialize(C1WriterBase writer) => s_props.Serialize(writer, this);

        void IC1Serializable.Deserialize(C1ReaderBase reader) => s_props.Deserialize(reader, this);

        void IC1Serializable.ReadProp(C1ReaderBase reader)
        {
        }
    }

    public struct CornerRadius : IEquatable<CornerRadius>
    {
        public CornerRadius(double all) : this(all, all, all, all)
        {
        }

        public CornerRadius(double topLeft, double topRight, double bottomRight, double bottomLeft)
        {
            TopLeft = topLeft;
            TopRight = topRight;
            BottomRight = bottomRight;
            BottomLeft = bottomLeft;
        }

        public static CornerRadius Default => new CornerRadius();

        public double TopLeft;
        public double TopRight;
        public double BottomRight;
        public double BottomLeft;

        public bool Equals(CornerRadius o) => TopLeft == o.TopLeft && TopRight == o.TopRight && BottomRight == o.BottomRight && BottomLeft == o.BottomLeft;
        public override bool Equals(object obj) => obj is CornerRadius c && Equals(c);
        public override int GetHashCode() => HashCode.Combine(TopLeft, TopRight, BottomRight, BottomLeft);
        public static bool operator ==(CornerRadius a, CornerRadius b) => a.Equals(b);
        public static bool operator !=(CornerRadius a, CornerRadius b) => !a.Equals(b);
    }

    /// <summary>
    /// The base of the shapes; a shape serializes its geometry.
    /// </summary>
    public abstract class ShapeBase : IC1Serializable
    {
        public abstract ShapeType ShapeType { get; }

        public virtual ShapeBase Clone() => (ShapeBase)MemberwiseClone();

        public static ShapeBase CreateShape(ShapeType shapeType)
        {
            switch (shapeType)
            {
                case ShapeType.Line:
                    return new LineShape();
                case ShapeType.Ellipse:
                    return new EllipseShape();
                case ShapeType.Arc:
                    return new ArcShape();
                case ShapeType.Pie:
                    return new PieShape();
                case ShapeType.Polygon:
                    return new PolygonShape();
                default:
                    return new RectangleShape();
            }
        }

        public virtual void Serialize(C1WriterBase writer)
        {
        }

        public virtual void Deserialize(C1ReaderBase reader)
        {
            while (reader.ReadProp())
                ReadProp(reader);
        }

        public virtual void ReadProp(C1ReaderBase reader)
        {
        }
    }

    public class LineShape : ShapeBase
    {
        public override ShapeType ShapeType => ShapeType.Line;

        public LineSlantEnum Slant { get; set; }

        public override void Serialize(C1WriterBase writer) => writer.WriteEnum("Slant", Slant, LineSlantEnum.NoSlant);

        public override void ReadProp(C1ReaderBase reader)
        {
            if (reader.PropName == "Slant")
                Slant = reader.ReadEnum<LineSlantEnum>();
        }
    }

    public class RectangleShape : ShapeBase
    {
        public override ShapeType ShapeType => ShapeType.Rectangle;

        public double Radius { get; set; }

        public override void Serialize(C1WriterBase writer) => writer.WriteDouble("Radius", Radius, 0);

        public override void ReadProp(C1ReaderBase reader)
        {
            if (reader.PropName == "Radius")
                Radius = reader.ReadDouble();
        }
    }

    public class EllipseShape : ShapeBase
    {
        public override ShapeType ShapeType => ShapeType.Ellipse;
    }

    public class ArcShape : ShapeBase
    {
        public override ShapeType ShapeType => ShapeType.Arc;

        public double Start { get; set; }
        public double Sweep { get; set; }

        public override void Serialize(C1WriterBase writer)
        {
            writer.WriteDouble("Start", Start, 0);
            writer.WriteDouble("Sweep", Sweep, 0);
        }

        public override void ReadProp(C1ReaderBase reader)
        {
            if (reader.PropName == "Start")
                Start = reader.ReadDouble();
            else if (reader.PropName == "Sweep")
                Sweep = reader.ReadDouble();
        }
    }

    public class PieShape : ArcShape
    {
        public override ShapeType ShapeType => ShapeType.Pie;
    }

    public class IsoscelesTriangleShape : ShapeBase
    {
        public override ShapeType ShapeType => ShapeType.Polygon;
    }

    public class RightTriangleShape : ShapeBase
    {
        public override ShapeType ShapeType => ShapeType.Polygon;
    }

    public class PolygonShape : ShapeBase
    {
        public override ShapeType ShapeType => ShapeType.Polygon;
    }
}
