using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using C1.CodeGeneration;
using SA3;

namespace C1.WPF.ColorPicker
{
    /// <summary>
    /// Represents a slider that contains a thumb that can be moved along a portion of a track.
    /// </summary>
    [C1TemplatePart(Name = "TopTrack", Type = typeof(FrameworkElement))]
    [C1TemplatePart(Name = "BottomTrack", Type = typeof(FrameworkElement))]
    [TemplatePart(Name = "TopTrack", Type = typeof(FrameworkElement))]
    [TemplatePart(Name = "BottomTrack", Type = typeof(FrameworkElement))]
    [LicenseProvider(typeof(SA3LicenseProvider))]

    [C1ControlAttribute()]
    public class C1ColorSlider : Slider, IDisposable
    {
        #region Fields

        FrameworkElement _elementTopTrack;
        FrameworkElement _elementBottomTrack;

        bool IsUIInitialized { get; set; }

        #endregion

        #region Constructor

        static C1ColorSlider()
        {
            // Without this override the control would pick up the base Slider style instead of its
            // own default template.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(C1ColorSlider),
                new FrameworkPropertyMetadata(typeof(C1ColorSlider)));
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="C1ColorSlider"/> class.
        /// </summary> 
        public C1ColorSlider()
        {
            // Validation runs before any other setup, on every instance the constructor creates.
            SA3.LicenseHelper.Validate(typeof(C1ColorSlider), this);
            InitializeModel();
        }

        #endregion

        ~C1ColorSlider()
        { Dispose(false); }
        
        /// <summary>
        /// When overridden in a derived class, is invoked whenever application code or internal processes
        /// (such as a rebuilding layout pass) call <see cref="M:System.Windows.Controls.Control.ApplyTemplate"/>. 
        /// In simplest terms, this means the method is called just before a UI element displays in an application.
        /// For more information, see Remarks.
        /// </summary>
        public override void OnApplyTemplate()
        {
            // The value read here is discarded; the flag is only set after the base template is
            // applied.
            var _ = IsUIInitialized;
            base.OnApplyTemplate();
            IsUIInitialized = true;

            // Either part may be missing or not a FrameworkElement, so both fields can be null and
            // must be checked before use.
            _elementTopTrack = GetTemplateChild("TopTrack") as FrameworkElement;
            _elementBottomTrack = GetTemplateChild("BottomTrack") as FrameworkElement;
        }

        #region IDisposable

        public bool IsDisposed
        {
            get;
            private set;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Managed references are cleared only when disposing is true; from the finalizer only the
        /// disposed flag is set.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            // Repeated calls do nothing once IsDisposed is true.
            if (!IsDisposed)
            {
                if (disposing)
                {
                    if (IsUIInitialized)
                    {
                        IsUIInitialized = false;
                    }
                    _elementTopTrack = null;
                    _elementBottomTrack = null;
                }
                IsDisposed = true;
            }
        }
        #endregion

        /// <summary>
        /// Initiates the ColorSlider.
        /// </summary>
        private void InitializeModel()
        {
            // The thumb jumps straight to the clicked point instead of stepping toward it by a
            // large change.
            IsMoveToPointEnabled = true;
        }
    }
}
