using System.Linq;
using System.Windows.Media;
using System.ComponentModel;
using C1.Util;
using C1.WPF.Document.Serialization;

namespace C1.WPF.Document
{
    /// <summary>
    /// Line.
    /// </summary>
    public class Line : VisualPrimitive, ILine
    {
        /// <summary>
        /// The default value for the <see cref="Style"/> property.
        /// </summary>
        internal const DashStyle DefaultStyle = DashStyle.None;
        /// <summary>
        /// The default value for the <see cref="Width"/> property.
        /// </summary>
        internal const double DefaultWidth = 0;
        /// <summary>
        /// This name must stay in step with DefaultColor, because the DefaultValue attribute on
        /// Color parses this string while the code compares against the Color value.
        /// </summary>
        private const string DefaultColorName = "Black";
        /// <summary>
        /// The default value for the <see cref="Color"/> property.
        /// </summary>
        internal static readonly Color DefaultColor = C1Colors.Black;

        /// <summary>
        /// PropsTable of <see cref="Line"/>.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public class PropsTable : PropsTable<Line>
        {
            private const string c_style = "Style";
            private const string c_width = "Width";
            private const string c_color = "Color";

            /// <summary>Constructs new <see cref="PropsTable"/> instance.</summary>
            public PropsTable()
            {
                // Each property is written only when it differs from the matching GetDef* value,
                // so subclasses that override those methods change which values are omitted from
                // the output.
                RegisterProp(c_style, (writer, elem) => writer.WriteEnum<DashStyle>(c_style, elem.Style, GetDefStyle()), reader => reader.ReadEnum<DashStyle>());
                RegisterProp(c_width, (writer, elem) => writer.WriteDouble(c_width, elem.Width, GetDefWidth()), reader => reader.ReadDouble());
                RegisterProp(c_color, (writer, elem) => writer.WriteColor(c_color, elem.Color, GetDefColor()), reader => reader.ReadColor());
            }

            /// <summary>Get default value to Serialize <see cref="Line.Style "/>.</summary>
            /// <returns>A default value.</returns>
            public virtual DashStyle GetDefStyle()
            {
                return Line.DefaultStyle;
            }
            /// <summary>Get default value to Serialize <see cref="Line.Width "/>.</summary>
            /// <returns>A default value.</returns>
            public virtual double GetDefWidth()
            {
                return Line.DefaultWidth;
            }
            /// <summary>Get default value to Serialize <see cref="Line.Color "/>.</summary>
            /// <returns>A default value.</returns>
            public virtual Color GetDefColor()
            {
                return Line.DefaultColor;
            }
        }

        /// <summary>
        /// One table is shared by every Line, since the registered properties depend only on the
        /// type and not on the instance.
        /// </summary>
        private static readonly PropsTable s_propsTable = new PropsTable();

        internal override Serialization.IC1PropsTable GetPropsTable()
        {
            return s_propsTable;
        }

        #region Fields

        private DashStyle _style;
        private double _width;
        /// <summary>
        /// Color starts as black rather than default(Color), so a new Line already matches the
        /// defaults and ShouldSerialize returns false for it.
        /// </summary>
        private Color _color = Line.DefaultColor;

        #endregion

        /// <summary>Constructs new <see cref="Line"/> instance.</summary>
        public Line()
        {
        }

        /// <summary>Constructs new <see cref="Line"/> instance.</summary>
        /// <param name="width">Line width.</param>
        /// <param name="style">Line style.</param>
        /// <param name="color">Line color.</param>
        public Line(double width, Color color, DashStyle style)
        {
            _width = width;
            _color = color;
            _style = style;
        }

        /// <summary>Determines whether the <see cref="Line"/> should be serialized.</summary>
        /// <returns>True if the <see cref="Line"/> should be serialized.</returns>
        public bool ShouldSerialize()
        {
            // Colors go through AreColorsEqual rather than ==, so the test for a default line
            // follows the same color equality as Compare.
            return _style != DefaultStyle || _width != DefaultWidth || !C1Colors.AreColorsEqual(_color, DefaultColor);
        }

        /// <summary>Resets the <see cref="Line"/> to the default state.</summary>
        public void Reset()
        {
            _style = DefaultStyle;
            _width = DefaultWidth;
            _color = DefaultColor;
        }

        /// <summary>
        /// This copies fields straight from any ILine and raises no PropertyChanged, so listeners
        /// are not told about the change.
        /// </summary>
        internal void AssignFrom(ILine source)
        {
            _style = source.Style;
            _width = source.Width;
            _color = source.Color;
        }

        /// <summary>Gets hash code.</summary>
        /// <returns>Hash code.</returns>
        public override int GetHashCodeInt()
        {
            // The width is truncated to int before the XOR, so widths such as 0.5 and 0.7 hash
            // alike; Compare still separates them.
            return (int)_style ^ (int)_width ^ _color.GetHashCode();
        }

        /// <summary>
        /// This method can be used to initialize the value of the <see cref="Line"/> object.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public void SetProperties(DashStyle style, double width, Color color)
        {
            // This sets the fields directly and skips change notification, which suits
            // initialising an object that nobody is listening to yet.
            _style = style;
            _width = width;
            _color = color;
        }

        /// <summary>Creates new instance of <see cref="Line"/> class with the same parameters.</summary>
        /// <returns>Created <see cref="Line"/>.</returns>
        public override VisualPrimitive CreateSame()
        {
            // This returns a default Line on purpose; Clone fills in the values afterwards through
            // AssignFrom.
            return new Line();
        }

        /// <summary>Assigns the value of the <see cref="Line"/>.</summary>
        /// <param name="source">The <see cref="Line"/>  from which to assign value.</param>
        public override void AssignFrom(VisualPrimitive source)
        {
            // A source that is not a Line is ignored without error, and this Line keeps its
            // current values.
            Line s = source as Line;
            if (s != null)
            {
                _style = s._style;
                _width = s._width;
                _color = s._color;
            }
        }

        /// <summary>Compare the <see cref="Line"/> with another.</summary>
        /// <param name="v">The <see cref="VisualPrimitive"/> with to compare.</param>
        /// <returns>True if the <see cref="Line"/> equal.</returns>
        public override bool Compare(VisualPrimitive v)
        {
            Line b = v as Line;
            // Width is compared exactly, so any difference in the double makes two lines unequal.
            return (b != null) && _style == b._style && _width == b._width && C1Colors.AreColorsEqual(_color, b._color);
        }

        /// <summary>Gets or sets a value that indicates the style of dashes and gaps that are
        /// drawn with this <see cref="Line"/>.</summary>
        [DefaultValue(DefaultStyle)]
        public DashStyle Style
        {
            get { return _style; }
            set
            {
                if (_style != value)
                {
                    _style = value;
                    OnPropertyChanged("Style");
                }
            }
        }

        /// <summary>
        /// Gets or sets the width of pen.
        /// </summary>
        [DefaultValue(DefaultWidth)]
        public double Width
        {
            get { return _width; }
            set
            {
                if (_width != value)
                {
                    _width = value;
                    OnPropertyChanged("Width");
                }
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="System.Windows.Media.Color"/> of this instance.
        /// </summary>
        [DefaultValue(typeof(Color), DefaultColorName)]
        public Color Color
        {
            get { return _color; }
            set
            {
                // The setter uses Color's own == here, not AreColorsEqual, so whether an event
                // fires can follow a different equality than Compare.
                if (_color != value)
                {
                    _color = value;
                    OnPropertyChanged("Color");
                }
            }
        }

        /// <summary>
        /// Gets the actual width of Line
        /// </summary>
        [Browsable(false)]
        public double ActualWidth
        {
            get
            {
                // A line with DashStyle.None takes up no width whatever Width holds, because an
                // undrawn line must not affect layout.
                return _style == DashStyle.None ? 0 : ((ILine)this).Width;
            }
        }
    }
}
