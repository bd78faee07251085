using System;
using System.Windows;
using System.Windows.Controls;
using C1.CodeGeneration;

namespace C1.WPF.Grid
{
    /// <summary>
    /// A <see cref="ContentPresenter"/> for cell icons.
    /// </summary>
    [C1Control]
    [System.ComponentModel.LicenseProvider(typeof(SA3.SA3LicenseProvider))]
    public partial class GridCellIconPresenter : ContentPresenter, IDisposable
    {
        /// <summary>
        /// The style key is set to this type so the theme's implicit style for
        /// GridCellIconPresenter is applied instead of ContentPresenter's.
        /// </summary>
        static GridCellIconPresenter()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(GridCellIconPresenter), new FrameworkPropertyMetadata(typeof(GridCellIconPresenter)));
        }

        #region ** ctor

        /// <summary>
        /// Initializes a new instance of the <see cref="GridCellIconPresenter"/> class.
        /// </summary>
        public GridCellIconPresenter()
        {
            SA3.LicenseHelper.Validate(typeof(GridCellIconPresenter), this);
        }

        #endregion

        #region ** Finalizer

        /// <summary>
        /// Destructor
        /// </summary>
        ~GridCellIconPresenter()
        {
            // The finalizer passes false, so only the disposed flag is set and no other objects
            // are touched from the finalizer thread.
            Dispose(false);
        }

        #endregion

        #region ** UI Life Cycle

        private bool IsUIInitialized { get; set; }

        /// <summary>
        /// Called when the visual tree containing this object has changed, invoke 
        /// base.OnApplyTemplate followed by application logic
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            IsUIInitialized = true;
        }

        #endregion

        #region ** IDisposable Member

        public bool IsDisposed { get; private set; }

        public void Dispose()
        {
            Dispose(true);
            // Once disposed explicitly, the finalizer is suppressed, so Dispose(false) never runs
            // afterwards.
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // This guard turns every call after the first into a no-op, whichever path made the
            // first call.
            if (!IsDisposed)
            {
                if (disposing)
                {
                    if (IsUIInitialized)
                    {
                        IsUIInitialized = false;
                    }
                }

                IsDisposed = true;
            }
        }

        #endregion
    }
}
