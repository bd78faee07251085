using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Shapes;
using System.ComponentModel;
using C1.CodeGeneration;
using SA3;

namespace C1.WPF.Core
{
    /// <summary>
    /// Represents a control that you can use to display standard Windows bitmap icons (.ico).
    /// </summary>
    [C1Control]
    [LicenseProvider(typeof(SA3LicenseProvider))]
    public class C1BitmapIcon : C1Icon
    {
        #region Fields

        /// <summary>
        /// Makes C1BitmapIcon look up its own default style, which must supply the "Frame"
        /// Rectangle.
        /// </summary>
        static C1BitmapIcon()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(C1BitmapIcon), new FrameworkPropertyMetadata(typeof(C1BitmapIcon)));
        }

        #region Dependency Properties Source

        /// <summary>
        /// Identifies the <see cref="Source"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty SourceProperty = DependencyPropertyEx.Register<C1BitmapIcon, ImageSource>("Source", null, null,
                                                                                                                             (c, o, n) => c.UpdateBitmap());


        /// <summary>
        /// Identifies the <see cref="ShowAsMonochrome"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ShowAsMonochromeProperty = DependencyPropertyEx.Register<C1BitmapIcon, bool>("ShowAsMonochrome",
                                                                                                                               false, null,
                                                                                                                               (c, o, n) => c.UpdateBitmap());
  
        #endregion Dependency Properties Source

        #region Properties
        /// <summary>
        /// The "Frame" Rectangle from the template. It is null until the template is applied, or
        /// when the part is missing. UpdateBitmap does nothing while it is null.
        /// </summary>
        private Rectangle _frame;

        [C1DependencyProperty(OnChangedCallback = "UpdateBitmap")]
        private ImageSource _source;

        [C1DependencyProperty(OnChangedCallback = "UpdateBitmap")]
        private bool _showAsMonochrome;
        #endregion Properties
        #endregion Fields

        #region Methods
        #region C1BitmapIcon members
        /// <summary>
        /// Creates a copy of the current <see cref="C1BitmapIcon"/>.
        /// </summary>
        /// <returns>A new <see cref="C1BitmapIcon"/> instance.</returns>
        public C1BitmapIcon Clone()
        {
            // Source is copied through Freezable.Clone, so the new icon gets its own image source
            // object.
            return new C1BitmapIcon
            {
                Source = Source?.Clone(),
                ShowAsMonochrome = ShowAsMonochrome,
                Foreground = Foreground,
                Background = Background
            };
        }
        /// <summary>
        /// Runs on every Source or ShowAsMonochrome change. Before the template is applied it does
        /// nothing, and InitializeUI later applies the current values.
        /// </summary>
        private void UpdateBitmap()
        {
            if (_frame != null)
            {
                // In monochrome mode only the image's alpha is used, as a mask over a rectangle
                // painted with Foreground, so every visible pixel takes that one colour. Uniform
                // stretch keeps the image's aspect ratio.
                if (ShowAsMonochrome)
                {
                    _frame.OpacityMask = new ImageBrush(Source) { Stretch = Stretch.Uniform };
                    // The binding lets later Foreground changes retint the icon without another
                    // call.
                    _frame.SetBinding(Shape.FillProperty, this, "Foreground", BindingMode.Default);
                }
                else
                {
                    // Setting Fill to a local value replaces the Foreground binding from
                    // monochrome mode. Clearing the mask brings back the image's own colours.
                    _frame.OpacityMask = null;
                    _frame.Fill = new ImageBrush(Source) { Stretch = Stretch.Uniform };
                }
            }
        }
        #endregion C1BitmapIcon members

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
        /// Initializes a new instance of the <see cref="C1BitmapIcon"/> class.
        /// </summary>
        public C1BitmapIcon()
        {
            LicenseHelper.Validate(typeof(C1BitmapIcon), this);
            // Model setup runs after license validation.
            InitializeModel();
        }
        #endregion Constructor

        #region Bool fields
        private bool IsUIInitialized { get; set; }
        #endregion Bool fields

        #region Framework overrides
        /// <summary>
        /// Called when the <see cref="Template"/> property changes.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // The flag is set before InitializeUI so that Dispose knows the template parts were
            // fetched.
            IsUIInitialized = true;

            InitializeUI();
        }
        #endregion Framework overrides

        #region Disposable members
        /// <summary>
        /// Releases all resources used by the <see cref="C1BitmapIcon"/>.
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
                    // FinalizeModel runs on every managed dispose, whether or not a template was
                    // ever applied.
                    FinalizeModel();
                }
            }
            base.Dispose(disposing);
        }
        #endregion Disposable members

        #region Layout members
        private void InitializeModel()
        {
        }
        private void FinalizeModel()
        {
        }
        private void InitializeUI()
        {
            // When the template was applied before Source was set, this call shows the current
            // values.
            _frame = this.GetTemplateChild("Frame") as Rectangle;
            UpdateBitmap();
        }
        #endregion Layout members

        #region Source property
        /// <summary>
        /// Gets or sets an <see cref="ImageSource"/> value that is used for icon.
        /// </summary>
        /// <value>The <see cref="ImageSource"/> that is used for icon. The default is <see langword="null"/>.</value>
        public ImageSource Source
        {
            get { return (ImageSource)GetValue(SourceProperty); }
            set { SetValue(SourceProperty, value); }
        }
        #endregion Source property

        #region ShowAsMonochrome property
        /// <summary>
        /// Gets or sets an <see cref="Boolean"/> value that is used for icon.
        /// </summary>
        /// <value>The <see cref="Boolean"/> that is used for icon to become monochrome. The default is <see langword="false"/>.</value>
        /// <remarks><para>If ShowAsMonochrome = true, the icon is converted to a solid color of <see cref="C1Control.Foreground"/></para>
        /// <para>If ShowAsMonochrome = false, the real icon is used</para></remarks>
        public bool ShowAsMonochrome
        {
            get { return (bool)GetValue(ShowAsMonochromeProperty); }
            set { SetValue(ShowAsMonochromeProperty, value); }
        }
        #endregion ShowAsMonochrome property
        #endregion C1Control members
        #endregion Methods
    }
}
