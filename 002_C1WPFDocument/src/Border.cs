using System;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using IRenderer = C1.WPF.Document.IPrimitiveContext;
using C1.WPF.Document.Serialization;

namespace C1.WPF.Document
{
    /// <summary>
    /// Represents the left, top, right and bottom border lines and the corner radius of an element.
    /// </summary>
    public class Border : VisualPrimitive, IBorder
    {
        #region Serialization
        /// <summary>
        /// One shared table serves every Border; it maps each saved name to a writer and a reader
        /// delegate, so renaming a name constant changes the file format.
        /// </summary>
        private static readonly PropsTable<Border> propsTable = new BorderPropsTable();
        class BorderPropsTable : PropsTable<Border>
        {
            const string
                LeftName = "Left",
                TopName = "Top",
                RightName = "Right",
                BottomName = "Bottom",
                CornerRadiusName = "CornerRadius";
            public BorderPropsTable()
            {
                // An edge line is written only when it differs from its defaults; on load the line
                // is filled in place, so the existing instance and its change handler stay
                // attached.
                RegisterProp(LeftName, delegate (C1WriterBase writer, Border border) { if (border.left.ShouldSerialize()) writer.WriteObject(LeftName, (IC1Serializable)border.left); }, delegate (C1ReaderBase reader, Border border) { reader.ReadObject(border.left); });
                RegisterProp(TopName, delegate (C1WriterBase writer, Border border) { if (border.top.ShouldSerialize()) writer.WriteObject(TopName, (IC1Serializable)border.top); }, delegate (C1ReaderBase reader, Border border) { reader.ReadObject(border.top); });
                RegisterProp(RightName, delegate (C1WriterBase writer, Border border) { if (border.right.ShouldSerialize()) writer.WriteObject(RightName, (IC1Serializable)border.right); }, delegate (C1ReaderBase reader, Border border) { reader.ReadObject(border.right); });
                RegisterProp(BottomName, delegate (C1WriterBase writer, Border border) { if (border.bottom.ShouldSerialize()) writer.WriteObject(BottomName, (IC1Serializable)border.bottom); }, delegate (C1ReaderBase reader, Border border) { reader.ReadObject(border.bottom); });
                // The corner radius is passed with CornerRadius.Default as the default value for
                // the writer.
                RegisterProp(CornerRadiusName, delegate (C1WriterBase writer, Border border) { writer.WriteCornerRadius(CornerRadiusName, border.cornerRadius, CornerRadius.Default); }, delegate (C1ReaderBase reader, Border border) { border.cornerRadius = reader.ReadCornerRadius(); });
            }
        }
        #endregion

        /// <summary>
        /// These four lines are never null: the constructor creates them and each setter rejects
        /// null, so every member below can use them without checks.
        /// </summary>
        private Line left, top, right, bottom;
        private CornerRadius cornerRadius;

        /// <summary>
        /// Initializes a new instance of the <see cref="Border"/> class.
        /// </summary>
        public Border()
        {
            // Each line is subscribed to OnLineChanged so that edits made directly on a line raise
            // change notification on the Border.
            left = new Line();
            left.PropertyChanged += OnLineChanged;
            top = new Line();
            top.PropertyChanged += OnLineChanged;
            right = new Line();
            right.PropertyChanged += OnLineChanged;
            bottom = new Line();
            bottom.PropertyChanged += OnLineChanged;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Border"/> class.
        /// </summary>
        /// <param name="width">The border width.</param>
        /// <param name="color">The border color.</param>
        /// <param name="style">The border style.</param>
        public Border(double width, Color color, DashStyle style) : this()
        {
            // Width, Color and Style each write all four lines at once, so one call gives a
            // uniform border.
            Width = width;
            Color = color;
            Style = style;
        }

        private bool ShouldSerializeCornerRadius()
        {
            return !cornerRadius.Equals(CornerRadius.Default);
        }

        private void ResetCornerRadius()
        {
            cornerRadius = CornerRadius.Default;
        }

        private bool ShouldSerializeLeft()
        {
            return left.ShouldSerialize();
        }

        private void ResetLeft()
        {
            left.Reset();
        }

        private bool ShouldSerializeTop()
        {
            return top.ShouldSerialize();
        }

        private void ResetTop()
        {
            top.Reset();
        }

        private bool ShouldSerializeRight()
        {
            return right.ShouldSerialize();
        }

        private void ResetRight()
        {
            right.Reset();
        }

        private bool ShouldSerializeBottom()
        {
            return bottom.ShouldSerialize();
        }

        private void ResetBottom()
        {
            bottom.Reset();
        }

        private bool ShouldSerializeStyle()
        {
            // Style is null when the lines differ, and null is not DashStyle.None, so a mixed
            // border counts as non-default here.
            return Style != DashStyle.None;
        }

        private void ResetStyle()
        {
            Style = DashStyle.None;
        }

        private bool ShouldSerializeWidth()
        {
            // A null Width means the four lines have different widths, which is treated as worth
            // saving; only a uniform width of 0 counts as default.
            return !Width.HasValue || Width.Value != 0;
        }

        private void ResetWidth()
        {
            Width = 0;
        }

        private bool ShouldSerializeColor()
        {
            // Line.ab is taken as the default line color; a mixed border reads as Transparent and
            // is saved unless that equals Line.ab.
            return !C1Colors.AreColorsEqual(Color, Line.ab);
        }

        private void ResetColor()
        {
            Color = Line.ab;
        }

        /// <summary>
        /// Determines if element has some values that need to be serialized.
        /// </summary>
        public bool ShouldSerialize()
        {
            // This must stay in step with the props table: any line or radius that is not default
            // means the border has something to write.
            return left.ShouldSerialize() || top.ShouldSerialize() || right.ShouldSerialize() || bottom.ShouldSerialize() || !cornerRadius.Equals(CornerRadius.Default);
        }

        /// <summary>
        /// Resets element.
        /// </summary>
        public void Reset()
        {
            left.Reset();
            top.Reset();
            right.Reset();
            bottom.Reset();
            // Lines are reset in place rather than replaced, keeping the subscriptions made in the
            // constructor.
            cornerRadius = CornerRadius.Default;
        }

        internal override IC1PropsTable GetPropsTable()
        {
            return propsTable;
        }

        void OnLineChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // A null property name is passed, so listeners are told that properties may have
            // changed rather than which one.
            OnPropertyChanged(null);
        }

        /// <summary>
        /// Assigns the property values from one <see cref="IBorder"/> instance to another.
        /// </summary>
        /// <param name="source">The source instance to assign from.</param>
        internal void AssignFrom(IBorder source)
        {
            // Values are copied into the existing lines; the source lines are not adopted, so the
            // two borders stay independent. The corner radius is set on the field and raises no
            // notification.
            left.AssignFrom(source.Left);
            top.AssignFrom(source.Top);
            right.AssignFrom(source.Right);
            bottom.AssignFrom(source.Bottom);
            cornerRadius = source.CornerRadius;
        }

        /// <summary>
        /// Gets the hash code of this object.
        /// </summary>
        public override int GetHashCodeInt()
        {
            // XOR of the five parts: equal borders give equal hashes, but swapping two different
            // edges, or two edges that cancel out, can also give the same value.
            return left.GetHashCodeInt() ^ top.GetHashCodeInt() ^ right.GetHashCodeInt() ^ bottom.GetHashCodeInt() ^ cornerRadius.GetHashCode();
        }

        /// <summary>
        /// Creates the same border object.
        /// </summary>
        public override VisualPrimitive CreateSame()
        {
            // Only a blank border is returned; callers copy values afterwards, for example with
            // AssignFrom.
            return new Border();
        }

        /// <summary>
        /// Returns element name in ToString() method.
        /// </summary>
        public override string ToString()
        {
            return "(" + GetType().Name + ")";
        }

        /// <summary>
        /// Assigns the property values from one <see cref="VisualPrimitive"/> instance to another.
        /// </summary>
        /// <param name="source">The source primitive to assign from.</param>
        public override void AssignFrom(VisualPrimitive source)
        {
            // A source of another type is ignored silently, leaving this border unchanged.
            Border border = source as Border;
            if (border == null)
                return;
            this.left.AssignFrom(border.left);
            this.top.AssignFrom(border.top);
            this.right.AssignFrom(border.right);
            this.bottom.AssignFrom(border.bottom);
            cornerRadius = border.cornerRadius;
        }

        /// <summary>
        /// Compares the border object to another to determine whether the objects are equivalent.
        /// </summary>
        /// <param name="v">Another border object to compare to.</param>
        /// <returns>true if the objects are equivalent; otherwise, false.</returns>
        public override bool Compare(VisualPrimitive v)
        {
            var border = v as Border;
            // Two borders are equal only when all four edges and the corner radius match.
            return border != null && VisualPrimitive.Compare(left, border.left) && VisualPrimitive.Compare(top, border.top) && Compare(right, border.right) && Compare(bottom, border.bottom) && cornerRadius.Equals(border.cornerRadius);
        }

        /// <summary>
        /// Gets or sets border corner radius.
        /// </summary>
        public CornerRadius CornerRadius
        {
            get { return cornerRadius; }
            set
            {
                // Setting an equal radius raises no notification.
                if (cornerRadius.Equals(value))
                    return;
                cornerRadius = value;
                OnPropertyChanged("CornerRadius");
            }
        }

        /// <summary>
        /// Gets or sets the left border of the borders.
        /// </summary>
        public Line Left
        {
            get { return left; }
            set
            {
                // Null is rejected so the non-null rule on the line fields holds.
                if (value == null)
                    throw new ArgumentException();
                if (left == value)
                    return;
                // The handler moves from the old line to the new one so the old line no longer
                // notifies this border.
                left.PropertyChanged -= OnLineChanged;
                left = value;
                left.PropertyChanged += OnLineChanged;
                OnPropertyChanged("Left");
            }
        }

        /// <summary>
        /// Gets or sets the top border of the borders.
        /// </summary>
        public Line Top
        {
            get { return top; }
            set
            {
                if (value == null)
                    throw new ArgumentException();
                if (top == value)
                    return;
                top.PropertyChanged -= OnLineChanged;
                top = value;
                top.PropertyChanged += OnLineChanged;
                OnPropertyChanged("Top");
            }
        }

        /// <summary>
        /// Gets or sets the right border of the borders.
        /// </summary>
        public Line Right
        {
            get { return right; }
            set
            {
                if (value == null)
                    throw new ArgumentException();
                if (right == value)
                    return;
                right.PropertyChanged -= OnLineChanged;
                right = value;
                right.PropertyChanged += OnLineChanged;
                OnPropertyChanged("Right");
            }
        }

        /// <summary>
        /// Gets or sets the bottom border of the borders.
        /// </summary>
        public Line Bottom
        {
            get { return bottom; }
            set
            {
                if (value == null)
                    throw new ArgumentException();
                if (bottom == value)
                    return;
                bottom.PropertyChanged -= OnLineChanged;
                bottom = value;
                bottom.PropertyChanged += OnLineChanged;
                OnPropertyChanged("Bottom");
            }
        }

        /// <summary>
        /// Gets or sets the border style.
        /// </summary>
        public DashStyle? Style
        {
            get
            {
                // The shared style is returned only when all four edges agree; otherwise the
                // result is null.
                return left.Style == top.Style && left.Style == right.Style && left.Style == bottom.Style ? left.Style : (DashStyle?)null;
            }
            set
            {
                // A null value is ignored, so assigning back the mixed result of the getter leaves
                // the edges as they are.
                if (value.HasValue)
                    left.Style = top.Style = right.Style = bottom.Style = value.Value;
            }
        }

        /// <summary>
        /// Gets or sets the border width.
        /// </summary>
        public double? Width
        {
            get
            {
                // As with Style, null means the edges have different widths.
                return left.Width == top.Width && left.Width == right.Width && left.Width == bottom.Width ? left.Width : (double?)null;
            }
            set
            {
                if (value.HasValue)
                    left.Width = top.Width = right.Width = bottom.Width = value.Value;
            }
        }

        /// <summary>
        /// Gets or sets the border color.
        /// </summary>
        public Color Color
        {
            get
            {
                // Transparent is returned for mixed colors, so it cannot be told apart from four
                // truly transparent edges.
                if (C1Colors.AreColorsEqual(left.Color, top.Color) && C1Colors.AreColorsEqual(left.Color, right.Color) && C1Colors.AreColorsEqual(left.Color, bottom.Color))
                    return left.Color;
                return C1Colors.Transparent;
            }
            set
            {
                left.Color = top.Color = right.Color = bottom.Color = value;
            }
        }

        /// <summary>
        /// Gets or sets the left border.
        /// </summary>
        ILine IBorder.Left
        {
            get { return left; }
            set
            {
                // A Line instance is adopted by reference through the public setter; any other
                // ILine is copied into the existing line.
                if (value is Line)
                    Left = (Line)value;
                else
                    left.AssignFrom(value);
            }
        }

        /// <summary>
        /// Gets or sets the top border.
        /// </summary>
        ILine IBorder.Top
        {
            get { return top; }
            set
            {
                if (value is Line)
                    Top = (Line)value;
                else
                    top.AssignFrom(value);
            }
        }

        /// <summary>
        /// Gets or sets the right border.
        /// </summary>
        ILine IBorder.Right
        {
            get { return right; }
            set
            {
                if (value is Line)
                    Right = (Line)value;
                else
                    right.AssignFrom(value);
            }
        }

        /// <summary>
        /// Gets or sets the bottom border.
        /// </summary>
        ILine IBorder.Bottom
        {
            get { return bottom; }
            set
            {
                if (value is Line)
                    Bottom = (Line)value;
                else
                    bottom.AssignFrom(value);
            }
        }
    }
}
