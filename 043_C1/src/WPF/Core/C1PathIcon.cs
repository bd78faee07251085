using System.ComponentModel;
using C1.CodeGeneration;
using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;
using SA3;

namespace C1.WPF.Core
{
    /// <summary>
    /// Represents a control that displays an icon define by a path geometry.
    /// </summary>
    [C1Control]
    [LicenseProvider(typeof(SA3LicenseProvider))]
    public class C1PathIcon : C1VectorIcon
    {
        #region Fields

        /// <summary>
        /// Makes C1PathIcon look up its own default style instead of the base class style.
        /// </summary>
        static C1PathIcon()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(C1PathIcon), new FrameworkPropertyMetadata(typeof(C1PathIcon)));
        }

        #region Dependency Properties Source

        /// <summary>
        /// Identifies the <see cref="Data"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty DataProperty = DependencyPropertyEx.Register<C1PathIcon, string>("Data", "", null,
                                                                                                                    (c, o, n) => c.UpdateGeometry());

        #endregion Dependency Properties Source

        #region Properties
        /// <summary>
        /// Every Data change rebuilds the geometry through UpdateGeometry.
        /// </summary>
        [C1DependencyProperty(OnChangedCallback = "UpdateGeometry")]
        private string _data = "";
        #endregion Properties
        #endregion Fields

        #region Methods
        #region C1PathIcon members
        #region Framework overrides
        /// <summary>
        /// Creates a copy of the current <see cref="C1PathIcon"/>.
        /// </summary>
        /// <returns>A new <see cref="C1PathIcon"/> instance.</returns>
        public C1PathIcon Clone()
        {
            // Copies Data, ViewBox and the brushes. StrokeThickness and StrokeBrush are not
            // copied.
            return new C1PathIcon
            {
                Data = Data,
                ViewBox = ViewBox,
                Foreground = Foreground,
                Background = Background
            };
        }
        #endregion Framework overrides

        #region Extra members
        /// <summary>
        /// Generates the icon geometry.
        /// </summary>
        protected override Geometry CreateGeometry()
        {
            // Invalid path markup makes Geometry.Parse throw, and nothing in this method catches
            // it.
            return Geometry.Parse(Data);
        }
        #endregion Extra members
        #endregion C1PathIcon members
        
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
        /// Initializes a new instance of the <see cref="C1PathIcon"/> class.
        /// </summary>
        public C1PathIcon()
        {
            // Validation runs on every construction, including instances created by Clone and by
            // icon templates.
            LicenseHelper.Validate(typeof(C1PathIcon), this);
        }
        #endregion Constructor

        #region Bool fields
        /// <summary>
        /// This flag belongs to C1PathIcon only. The base class keeps its own private flag, which
        /// drives its template handling.
        /// </summary>
        private bool IsUIInitialized { get; set; }
        #endregion Bool fields

        #region Framework overrides
        /// <summary>
        /// Called when the <see cref="Template"/> property changes.
        /// </summary>
        public override void OnApplyTemplate()
        {
            // The base call fetches the "PathIcon" part and builds the geometry, so it must run
            // for the icon to render.
            base.OnApplyTemplate();
            IsUIInitialized = true;
        }
        #endregion Framework overrides

        #region Disposable members
        /// <summary>
        /// Releases all resources used by the <see cref="C1PathIcon"/>.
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
            // The base Dispose always runs, so C1VectorIcon finalizes its UI even after this flag
            // is reset.
            base.Dispose(disposing);
        }
        #endregion Disposable members

        #region Data property
        /// <summary>
        /// Gets or sets the data of current <see cref="Path"/>.
        /// </summary>
        /// <value>The string value of the <see cref="Path"/>.</value>
        public string Data 
        {
            get { return (string)GetValue(DataProperty); }
            set { SetValue(DataProperty, value); }
        }
        #endregion Data property
        #endregion C1Control members
        #endregion Methods
    }
}
