using System;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Shapes;
using C1.CodeGeneration;

namespace C1.WPF.Core
{
    /// <summary>
    /// Provides an abstract class for vector icons.
    /// </summary>
    [C1Control(SetDefaultStyleKey = false, CheckLicense = false)]
    public abstract class C1VectorIcon : C1Icon
    {
        #region Fields
        #region Dependency Properties Source

        /// <summary>
        /// Identifies the <see cref="ViewBox"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ViewBoxProperty = DependencyPropertyEx.Register<C1VectorIcon, Rect>("ViewBox", RectEx.Empty, null,
                                                                                                                       (C1VectorIcon c, Rect o, Rect n) => c.OnViewBoxChanged());

        /// <summary>
        /// Identifies the <see cref="StrokeThickness"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty StrokeThicknessProperty = DependencyPropertyEx.Register<C1VectorIcon, double>("StrokeThickness", 0.0,
                                                                                                                                null, (C1VectorIcon c, double o, double n) => c.UpdatePath());

        /// <summary>
        /// Identifies the <see cref="StrokeBrush"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty StrokeBrushProperty = DependencyPropertyEx.Register<C1VectorIcon, Brush>("StrokeBrush", null, null,
                                                                                                                            (C1VectorIcon c, Brush o, Brush n) => c.UpdatePath());

        #endregion Dependency Properties Source

        #region Properties
        /// <summary>
        /// Result of the last CreateGeometry call. UpdateGeometry refreshes it, and it can be set
        /// before any template part exists.
        /// </summary>
        private Geometry _geometry;
        /// <summary>
        /// The "PathIcon" part of the template. It stays null before OnApplyTemplate, or when the
        /// template has no such Path, and UpdatePath does nothing while it is null.
        /// </summary>
        private Path _path;

        [C1DependencyProperty]
        private Rect _viewBox = RectEx.Empty;
        /// <summary>
        /// The box that layout and stroke scaling use. It equals ViewBox when one is set, and
        /// otherwise the geometry bounds.
        /// </summary>
        private Rect ActualViewBox { get; set; } = Rect.Empty;

        [C1DependencyProperty(OnChangedCallback = "UpdatePath")]
        private double _strokeThickness;
        [C1DependencyProperty(OnChangedCallback = "UpdatePath")]
        private Brush _strokeBrush;
        #endregion Properties
        #endregion Fields

        #region Methods
        #region C1VectorIcon members
        #region Abstract members
        /// <summary>
        /// Generates the icon geometry.
        /// </summary>
        protected abstract Geometry CreateGeometry();
        #endregion Abstract members

        #region Extra members
        /// <summary>
        /// Box covering the icon and its outline. When ActualViewBox is not finite, a zero-sized
        /// rectangle at the origin is returned. Otherwise the box is inflated by the scaled stroke
        /// thickness.
        /// </summary>
        private Rect RenderBox
        {
            get
            {
                Rect renderBox = ActualViewBox;
                if (!renderBox.IsFinite())
                    return new Rect(0d, 0d, 0d, 0d);

                RectEx.Inflate(ref renderBox, ActualStrokeThickness, ActualStrokeThickness);
                return renderBox;
            }
        }
        private double ActualStrokeThickness
        {
            get
            {
                // The stroke grows with the icon, using the larger of the two axis ratios against
                // the default size. For example, a box twice the default width and the same height
                // gives a ratio of 2, so a StrokeThickness of 1.5 becomes 3. A negative
                // StrokeThickness counts as zero.
                float pixelRatio = (float)Math.Max(ActualViewBox.Width / (double)DEFAULT_WIDTH, ActualViewBox.Height / (double)DEFAULT_HEIGHT);
                return Math.Max(0d, StrokeThickness) * pixelRatio;
            }
        }
        /// <summary>
        /// Base icons report filled. C1PolygonIcon overrides this to follow IsClosed.
        /// </summary>
        internal virtual bool IsFilled { get => true; }
        private void UpdateActualViewBox()
        {
            ActualViewBox = this.ViewBox;
            // An empty ViewBox means the geometry bounds are used. With no geometry this falls
            // back to default(Rect), a zero-sized box at the origin.
            if (ActualViewBox.IsEmpty)
                ActualViewBox = _geometry?.Bounds ?? default;
        }
        private void UpdatePath()
        {
            if (_path != null)
            {
                _path.Data = _geometry;
                // Fill follows Foreground and the outline follows StrokeBrush through bindings, so
                // later brush changes need no call here.
                _path.SetBinding(Shape.FillProperty, this, "Foreground", BindingMode.Default);
                _path.SetBinding(Shape.StrokeProperty, this, "StrokeBrush", BindingMode.Default);
                _path.StrokeThickness = ActualStrokeThickness;
                // With an explicit ViewBox the path is drawn unscaled. It is sized from the origin
                // to the box's right and bottom edges and then shifted back by the box's offset.
                // For example, a ViewBox of (4,4,16,16) gives a Width and Height of 20 and a
                // Margin of (-4,-4,0,0).
                if (!ViewBox.IsEmpty)
                {
                    _path.Stretch = Stretch.None;
                    _path.Width = ViewBox.Width + ViewBox.Left;
                    _path.Height = ViewBox.Height + ViewBox.Top;
                    _path.Margin = new Thickness(-ViewBox.Left, -ViewBox.Top, 0, 0);
                }
                else
                {
                    // Without a ViewBox the geometry is scaled uniformly to fit. The size and
                    // margin left over from the explicit branch must be cleared, or switching
                    // ViewBox back to empty would keep the old box.
                    _path.Stretch = Stretch.Uniform;
                    // reset width/height/margin
                    _path.ClearValue(WidthProperty);
                    _path.ClearValue(HeightProperty);
                    _path.ClearValue(MarginProperty);
                }
            }
        }
        /// <summary>
        /// Updates the icon geometry.
        /// </summary>
        protected void UpdateGeometry()
        {
            // The order matters: the view box may come from the new geometry's bounds, and
            // UpdatePath reads both the geometry and the view box.
            _geometry = CreateGeometry();
            UpdateActualViewBox();
            UpdatePath();
        }
        #endregion Extra members
        #endregion C1VectorIcon members

        #region C1Icon members
        private bool IsUIInitialized { get; set; }

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="C1VectorIcon"/> class.
        /// </summary>
        public C1VectorIcon()
        {
            InitializeModel();
        }
        #endregion Constructor

        #region Framework overrides
        /// <summary>
        /// Called when the <see cref="Template"/> property changes.
        /// </summary>
        public override void OnApplyTemplate()
        {
            // When the template is applied again, the earlier UI is finalized before the new parts
            // are fetched.
            if (IsUIInitialized)
                FinalizeUI();

            base.OnApplyTemplate();

            // The flag is set before InitializeUI so that Dispose and later template changes
            // finalize this UI exactly once.
            IsUIInitialized = true;
            InitializeUI();
        }
        #endregion Framework overrides

        #region Disposable members
        /// <summary>
        /// Releases all resources used by the <see cref="C1Icon"/>.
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
                    {
                        FinalizeUI();
                        IsUIInitialized = false;
                    }
                }
            }
            base.Dispose(disposing);
        }
        #endregion Disposable members

        #region Layout members
        private void InitializeModel()
        {
        }
        /// <summary>
        /// Initializes the User Interface components.
        /// </summary>
        private void InitializeUI()
        {
            // A missing part leaves _path null. The geometry is still built, so it is ready if a
            // later template supplies the part.
            _path = this.GetTemplateChild("PathIcon") as Path;
            UpdateGeometry();
        }
        /// <summary>
        /// Finalizes the User Interface components.
        /// </summary>
        private void FinalizeUI()
        {
        }
        #endregion Layout members

        #region ViewBox property
        /// <summary>
        /// Gets or sets the boundary of the element's viewbox.
        /// </summary>
        /// <value>
        /// The rectangle that represents the boundary of the element's view box. The default is <see cref="Rect.Empty"/>.
        /// </value>
        public Rect ViewBox
        {
            get { return (Rect)GetValue(ViewBoxProperty); }
            set { SetValue(ViewBoxProperty, value); }
        }
        /// <summary>
        /// A ViewBox change does not rebuild the geometry. It only recomputes the actual box and
        /// relays out the path.
        /// </summary>
        private void OnViewBoxChanged()
        {
            UpdateActualViewBox();
            UpdatePath();
        }
        #endregion ViewBox property

        #region StrokeThickness
        /// <summary>
        /// Gets or sets the thickness of the stroke.
        /// </summary>
        /// <value>The thickness of the stroke. The default is 0d.</value>
        public double StrokeThickness
        {
            get { return (double)GetValue(StrokeThicknessProperty); }
            set { SetValue(StrokeThicknessProperty, value); }
        }
        #endregion StrokeThickness

        #region StrokeBrush
        /// <summary>
        /// Gets or sets the <see cref="Brush"/> that specifies how the shape's outline is painted.
        /// </summary>
        /// <value>
        /// A <see cref="Brush"/> that specifies how the shape's outline is painted.
        /// The default is <see langword="null"/>.
        /// </value>
        public Brush StrokeBrush
        {
            get { return (Brush)GetValue(StrokeBrushProperty); }
            set { SetValue(StrokeBrushProperty, value); }
        }
        #endregion StrokeBrush
        #endregion C1Icon members
        #endregion Methods
    }
}
