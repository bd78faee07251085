using System.ComponentModel;
using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;
using C1.CodeGeneration;
using MediaPath = System.Windows.Shapes.Path;
using SA3;

namespace C1.WPF.Core
{
    /// <summary>
    /// Represents a control that displays an icon define by an array of <see cref="Point"/>.
    /// </summary>
    [C1Control]
    [LicenseProvider(typeof(SA3LicenseProvider))]
    public class C1PolygonIcon : C1VectorIcon
    {
        #region Fields

        /// <summary>
        /// Makes C1PolygonIcon look up its own default style instead of the base class style.
        /// </summary>
        static C1PolygonIcon()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(C1PolygonIcon), new FrameworkPropertyMetadata(typeof(C1PolygonIcon)));
        }

        #region Dependency Properties Source

        /// <summary>
        /// Identifies the <see cref="Points"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty PointsProperty = DependencyPropertyEx.Register<C1PolygonIcon, Point[]>("Points", null, null,
                                                                                                                          (c, o, n) => c.UpdateGeometry());

        /// <summary>
        /// Identifies the <see cref="IsClosed"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty IsClosedProperty = DependencyPropertyEx.Register<C1PolygonIcon, bool>("IsClosed", true,
                                                                                                                          null, (c, o, n) => c.UpdateGeometry());

        #endregion Dependency Properties Source

        #region Properties
        /// <summary>
        /// The same converter attribute appears on the public Points property, where XAML values
        /// are converted.
        /// </summary>
        [TypeConverter(typeof(PointArrayTypeConverter))]
        [C1DependencyProperty(OnChangedCallback = "UpdateGeometry")]
        private Point[] _points;

        [C1DependencyProperty(OnChangedCallback = "UpdateGeometry")]
        private bool _isClosed = true;
        #endregion Properties

        #endregion Fields

        #region Methods
        #region C1PolygonIcon members
        #region Framework overrides
        /// <summary>
        /// Creates a copy of the current <see cref="C1PolygonIcon"/>.
        /// </summary>
        /// <returns>A new <see cref="C1PolygonIcon"/> instance.</returns>
        public C1PolygonIcon Clone() 
        {
            // Array.Clone copies the Point values, because Point is a struct. Later edits to
            // either icon's array do not affect the other.
            return new C1PolygonIcon
            {
                Points = this.Points?.Clone() as Point[],
                IsClosed = this.IsClosed,
                ViewBox = ViewBox,
                Foreground = Foreground,
                Background = Background
            };
        }
        /// <summary>
        /// An open polyline reports itself as not filled.
        /// </summary>
        internal override bool IsFilled { get => IsClosed; }
        #endregion Framework overrides

        #region Extra members
        /// <summary>
        /// Generates the icon geometry.
        /// </summary>
        protected override Geometry CreateGeometry()
        {
            // Nonzero fill rule: areas where a self-intersecting outline overlaps itself are
            // filled as well.
            PathGeometry pathGeometry = new PathGeometry();
            pathGeometry.FillRule = FillRule.Nonzero;
            PathFigure pathFigure = new PathFigure();
            // When Points is null or empty, the figure gets no segments, so the geometry contains
            // only an empty figure.
            if (Points != null && Points.Length > 0)
            {
                pathFigure.StartPoint = Points[0];
                PolyLineSegment segment = new PolyLineSegment();
                foreach (Point p in Points)
                    segment.Points.Add(p);
                // When IsClosed is true, the figure adds an edge from the last point back to the
                // first.
                pathFigure.IsClosed = IsClosed;
                pathFigure.Segments.Add(segment);
            }
            // The figure is always added, even when it is empty, so CreateGeometry never returns
            // null.
            pathGeometry.Figures.Add(pathFigure);
            return pathGeometry; 
        }
        #endregion Extra members
        #endregion C1PolygonIcon members

        #region C1Control members

        /// <summary>
        /// Creates a clone of current <see cref="C1Icon"/> class.
        /// </summary>
        /// <returns>The copy of <see cref="C1Icon"/>.</returns>
        protected override C1Icon CloneOverride()
        {
            return Clone();
        }

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="C1PolygonIcon"/> class.
        /// </summary>
        public C1PolygonIcon()
        {
            // Validation runs on every construction, including instances created by Clone and by
            // icon templates.
            LicenseHelper.Validate(typeof(C1PolygonIcon), this);
        }
        #endregion Constructor

        #region Bool fields
        /// <summary>
        /// This flag belongs to C1PolygonIcon only. The base class keeps its own private flag.
        /// </summary>
        private bool IsUIInitialized { get; set; }
        #endregion Bool fields

        #region Framework overrides
        /// <summary>
        /// Called when the <see cref="Template"/> property changes.
        /// </summary>
        public override void OnApplyTemplate()
        {
            // The base call fetches the "PathIcon" part and builds the geometry from the current
            // Points.
            base.OnApplyTemplate();
            IsUIInitialized = true;
        }
        #endregion Framework overrides

        #region Disposable members
        /// <summary>
        /// Releases all resources used by the <see cref="C1PolygonIcon"/>.
        /// </summary>
        /// <param name="disposing"><c>True</c> to release not only unmanaged, but also managed resources,
        /// <c>false</c> to release unmanaged resources only.</param>
        protected override void Dispose(bool disposing)
        {
            if (!IsDisposed)
            {
                if (disposing)
                {
                    if (IsUIInitialized)
                        IsUIInitialized = false;
                }
            }
            base.Dispose(disposing);
        }
        #endregion Disposable members

        #region Points property
        /// <summary>
        /// Gets or sets the points that define the icon shape.
        /// </summary>
        /// <value>The array of <see cref="Point"/> values that define the icon shape.</value>
        [TypeConverter(typeof(PointArrayTypeConverter))]
        public Point[] Points
        {
            get { return (Point[])GetValue(PointsProperty); }
            set { SetValue(PointsProperty, value); }
        }
        #endregion Points property

        #region IsClosed
        /// <summary>
        /// Gets or sets a value that indicates whether the <see cref="Points"/> form a closed region.
        /// </summary>
        /// <value>A <see cref="bool"/> value that indicates whether the <see cref="Points"/> form a closed region. The default is true.</value>
        public bool IsClosed
        {
            get { return (bool)GetValue(IsClosedProperty); }
            set { SetValue(IsClosedProperty, value); }
        }
        #endregion IsClosed
        #endregion C1Control members
        #endregion Methods
    }
}
