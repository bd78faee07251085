// Stand-in for the brushes of the suite's document engine (C1.Document: C1Brush, C1SolidBrush,
// C1LinearBrush, C1RadialBrush, GradientStop), written from the report engine's calls; they
// serialize their colours, and a renderer would fill with them.
using System.Collections.Generic;
using System.Drawing;
using C1.Document.Serialization;

namespace C1.Document
{
    public abstract class C1Brush : IC1Serializable, System.ComponentModel.INotifyPropertyChanged
    {
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string name) => PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(name));

        /// <summary>
        /// A hash of the brush's values.
        /// </summary>
        public virtual int GetHashCodeInt() => GetType().GetHashCode();

        public abstract C1Brush Clone();

        public abstract void Serialize(C1WriterBase writer);

        public abstract void Deserialize(C1ReaderBase reader);

        public virtual void ReadProp(C1ReaderBase reader)
        {
        }
    }

    public class C1SolidBrush : C1Brush
    {
        static readonly C1PropsTable<C1SolidBrush> s_props = new C1PropsTable<C1SolidBrush>();

        static C1SolidBrush()
        {
            s_props.RegisterProp("Color", (w, o) => w.WriteColor("Color", o.Color), (r, o) => o.Color = r.ReadColor());
        }

        public C1SolidBrush()
        {
        }

        public C1SolidBrush(Color color)
        {
            Color = color;
        }

        Color _color;

        public Color Color
        {
            get => _color;
            set { _color = value; OnPropertyChanged(nameof(Color)); }
        }

        public void SetColor(Color color) => Color = color;

        public override int GetHashCodeInt() => _color.ToArgb();

        public override C1Brush Clone() => new C1SolidBrush(Color);

        public override void Serialize(C1WriterBase writer) => s_props.Serialize(writer, this);

        public override void Deserialize(C1ReaderBase reader) => s_props.Deserialize(reader, this);
    }

    public class GradientStop : IC1Serializable
    {
        static readonly C1PropsTable<GradientStop> s_props = new C1PropsTable<GradientStop>();

        static GradientStop()
        {
            s_props.RegisterProp("Color", (w, o) => w.WriteColor("Color", o.Color), (r, o) => o.Color = r.ReadColor());
            s_props.RegisterProp("Offset", (w, o) => w.WriteDouble("Offset", o.Position), (r, o) => o.Position = r.ReadDouble());
        }

        public Color Color { get; set; }

        /// <summary>
        /// Where the stop lies along the gradient, 0 to 1.
        /// </summary>
        public double Position { get; set; }

        public void Serialize(C1WriterBase writer) => s_props.Serialize(writer, this);

        public void Deserialize(C1ReaderBase reader) => s_props.Deserialize(reader, this);

        public void ReadProp(C1ReaderBase reader)
        {
        }
    }

    public class GradientStopCollection : List<GradientStop>
    {
    }

    public abstract class C1GradientBrush : C1Brush
    {
        public GradientStopCollection GradientStops { get; } = new GradientStopCollection();

        /// <summary>
        /// The start and end colours of the gradient.
        /// </summary>
        public Color Color1 { get; set; }
        public Color Color2 { get; set; }
    }

    public class C1LinearBrush : C1GradientBrush
    {
        static readonly C1PropsTable<C1LinearBrush> s_props = new C1PropsTable<C1LinearBrush>();

        static C1LinearBrush()
        {
            s_props.RegisterProp("Angle", (w, o) => w.WriteDouble("Angle", o.Angle, 0), (r, o) => o.Angle = r.ReadDouble());
            s_props.RegisterProp("GradientStops", (w, o) => w.WriteCollection("GradientStops", o.GradientStops), (r, o) => r.ReadCollection(o.GradientStops));
        }

        public double Angle { get; set; }
        public Color StartColor { get => Color1; set => Color1 = value; }
        public Color EndColor { get => Color2; set => Color2 = value; }
        public C1.Interop.Point StartPoint { get; set; }
        public C1.Interop.Point EndPoint { get; set; }

        public override C1Brush Clone()
        {
            var b = new C1LinearBrush { Angle = Angle, StartColor = StartColor, EndColor = EndColor, StartPoint = StartPoint, EndPoint = EndPoint };
            b.GradientStops.AddRange(GradientStops);
            return b;
        }

        public override void Serialize(C1WriterBase writer) => s_props.Serialize(writer, this);

        public override void Deserialize(C1ReaderBase reader) => s_props.Deserialize(reader, this);
    }

    public class C1RadialBrush : C1GradientBrush
    {
        /// <summary>
        /// The gradient's centre, as fractions of the filled area.
        /// </summary>
        public C1.Interop.Point Center { get; set; } = new C1.Interop.Point(0.5, 0.5);

        static readonly C1PropsTable<C1RadialBrush> s_props = new C1PropsTable<C1RadialBrush>();

        static C1RadialBrush()
        {
            s_props.RegisterProp("GradientStops", (w, o) => w.WriteCollection("GradientStops", o.GradientStops), (r, o) => r.ReadCollection(o.GradientStops));
        }

        public override C1Brush Clone()
        {
            var b = new C1RadialBrush { Color1 = Color1, Color2 = Color2, Center = Center };
            b.GradientStops.AddRange(GradientStops);
            return b;
        }

        public override void Serialize(C1WriterBase writer) => s_props.Serialize(writer, this);

        public override void Deserialize(C1ReaderBase reader) => s_props.Deserialize(reader, this);
    }
}
