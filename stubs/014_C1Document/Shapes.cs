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
    public class Line : IC1Serializable, ILine, System.ComponentModel.INotifyPropertyChanged
    {
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        public int GetHashCodeInt() => HashCode.Combine(Width, Color.ToArgb(), Style);

        public bool Compare(Line other) => other != null && other.Width == Width && other.Color.ToArgb() == Color.ToArgb() && other.Style == Style;

        public void AssignFrom(Line source)
        {
            if (source == null)
                return;
            Width = source.Width;
            Color = source.Color;
            Style = source.Style;
            PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(null));
        }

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

            public virtual DashStyle GetDefStyle() => DashStyle.None;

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
    /// The four lines around an object. A side is never null: one that was not set is a default
    /// line, which draws nothing and is not written.
    /// </summary>
    public class Border : IC1Serializable, IBorder, System.ComponentModel.INotifyPropertyChanged
    {
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The line style, width and colour set on all four sides (null where the sides differ).
        /// </summary>
        public DashStyle? Style { get; set; }
        public double? Width { get; set; }
        public Color Color { get; set; }
        public CornerRadius CornerRadius { get; set; }

        public bool ShouldSerialize() => IsSet(Left) || IsSet(Top) || IsSet(Right) || IsSet(Bottom) || CornerRadius != CornerRadius.Default;

        static bool IsSet(Line line) => line != null && !line.Compare(new Line());

        public void Reset()
        {
            Left = new Line();
            Top = new Line();
            Right = new Line();
            Bottom = new Line();
            CornerRadius = CornerRadius.Default;
            PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(null));
        }

        public void AssignFrom(Border source)
        {
            if (source == null)
                return;
            Left = source.Left?.Clone() ?? new Line();
            Top = source.Top?.Clone() ?? new Line();
            Right = source.Right?.Clone() ?? new Line();
            Bottom = source.Bottom?.Clone() ?? new Line();
            Style = source.Style;
            Width = source.Width;
            Color = source.Color;
            CornerRadius = source.CornerRadius;
            PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(null));
        }

        internal static readonly Border Empty = new Border();

        public Border() : this(new Line())
        {
        }

        ILine IBorder.Left => Left ?? s_none;
        ILine IBorder.Top => Top ?? s_none;
        ILine IBorder.Right => Right ?? s_none;
        ILine IBorder.Bottom => Bottom ?? s_none;

        static readonly Line s_none = new Line(0, Color.Transparent, DashStyle.None);

        public Border(double width, Color color, DashStyle style) : this(new Line(width, color, style))
        {
        }

        public Border(Line all)
        {
            Left = all?.Clone() ?? new Line();
            Top = all?.Clone() ?? new Line();
            Right = all?.Clone() ?? new Line();
            Bottom = all?.Clone() ?? new Line();
        }

        public Line Left { get; set; }
        public Line Top { get; set; }
        public Line Right { get; set; }
        public Line Bottom { get; set; }

        static readonly C1PropsTable<Border> s_props = new C1PropsTable<Border>();

        static Border()
        {
            s_props.RegisterProp("Left", (w, o) => { if (IsSet(o.Left)) w.WriteObject("Left", o.Left, false); }, (r, o) => o.Left = (Line)r.ReadObject(o.Left ?? new Line()));
            s_props.RegisterProp("Top", (w, o) => { if (IsSet(o.Top)) w.WriteObject("Top", o.Top, false); }, (r, o) => o.Top = (Line)r.ReadObject(o.Top ?? new Line()));
            s_props.RegisterProp("Right", (w, o) => { if (IsSet(o.Right)) w.WriteObject("Right", o.Right, false); }, (r, o) => o.Right = (Line)r.ReadObject(o.Right ?? new Line()));
            s_props.RegisterProp("Bottom", (w, o) => { if (IsSet(o.Bottom)) w.WriteObject("Bottom", o.Bottom, false); }, (r, o) => o.Bottom = (Line)r.ReadObject(o.Bottom ?? new Line()));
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

        /// <summary>
        /// A radius given as horizontal and vertical radii of each corner; the horizontal ones are
        /// kept.
        /// </summary>
        public CornerRadius(double topLeftX, double topLeftY, double topRightX, double topRightY, double bottomRightX, double bottomRightY, double bottomLeftX, double bottomLeftY)
            : this(topLeftX, topRightX, bottomRightX, bottomLeftX)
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
    public abstract class ShapeBase : IC1Serializable, System.ComponentModel.INotifyPropertyChanged
    {
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        public virtual void AssignFrom(ShapeBase source)
        {
        }

        /// <summary>
        /// Copies <paramref name="source"/> into <paramref name="target"/>: in place when they are of
        /// one type (the handler stays subscribed), otherwise as a new shape.
        /// </summary>
        public static void Assign(ref ShapeBase target, ShapeBase source, System.ComponentModel.PropertyChangedEventHandler handler)
        {
            if (source == null)
            {
                if (target != null)
                    target.PropertyChanged -= handler;
                target = null;
                return;
            }
            if (target != null && target.GetType() == source.GetType())
            {
                target.AssignFrom(source);
                return;
            }
            if (target != null)
                target.PropertyChanged -= handler;
            target = source.Clone();
            target.PropertyChanged += handler;
        }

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

        public LineSlantEnum LineSlant { get; set; }

        public override void AssignFrom(ShapeBase source)
        {
            if (source is LineShape l)
                LineSlant = l.LineSlant;
        }

        public override void Serialize(C1WriterBase writer) => writer.WriteEnum("LineSlant", LineSlant, LineSlantEnum.NoSlant);

        public override void ReadProp(C1ReaderBase reader)
        {
            if (reader.PropName == "LineSlant")
                LineSlant = reader.ReadEnum<LineSlantEnum>();
        }
    }

    public class RectangleShape : ShapeBase
    {
        public override ShapeType ShapeType => ShapeType.Rectangle;

        public double Radius { get; set; }

        public override void AssignFrom(ShapeBase source)
        {
            if (source is RectangleShape r)
                Radius = r.Radius;
        }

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

        public float StartAngle { get; set; }
        public float SweepAngle { get; set; }
        public bool Closed { get; set; }

        public override void AssignFrom(ShapeBase source)
        {
            if (source is ArcShape a)
            {
                StartAngle = a.StartAngle;
                SweepAngle = a.SweepAngle;
                Closed = a.Closed;
            }
        }

        public override void Serialize(C1WriterBase writer)
        {
            writer.WriteFloat("StartAngle", StartAngle, 0);
            writer.WriteFloat("SweepAngle", SweepAngle, 0);
            writer.WriteBool("Closed", Closed, false);
        }

        public override void ReadProp(C1ReaderBase reader)
        {
            if (reader.PropName == "StartAngle")
                StartAngle = reader.ReadFloat();
            else if (reader.PropName == "SweepAngle")
                SweepAngle = reader.ReadFloat();
            else if (reader.PropName == "Closed")
                Closed = reader.ReadBool();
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
