/*
 * Manages the C1CheckBox lifetime in the same way as C1Button, but without a theme. The static
 * constructor redirects default-style lookup, and the constructor validates the license. Each
 * OnApplyTemplate call finalizes the previous UI setup if there was one, then reinitializes.
 * Reinitializing pushes UseAccessKey onto the new template's presenter, because a change made
 * before the template existed found no presenter. Dispose(true) only clears UI state and sets
 * IsDisposed.
 */
using System;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Threading;
using C1.WPF.Core;

namespace C1.WPF.Core
{
    partial class C1CheckBox
    {
        // For initialization and model code.

        static C1CheckBox()
        {
            // This makes WPF resolve the C1CheckBox theme style instead of the inherited CheckBox
            // one.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(C1CheckBox), new FrameworkPropertyMetadata(typeof(C1CheckBox)));
        }

        public C1CheckBox()
        {
            SA3.LicenseHelper.Validate(typeof(C1CheckBox), this);
            InitializeModel();
        }
        ~C1CheckBox()
        {
            Dispose(false);
        }

        private bool IsUIInitialized { get; set; }

        public override void OnApplyTemplate()
        {
            // The previous template's setup is undone before the new one is applied.
            if (IsUIInitialized)
            {
                FinalizeUI();
            }
            base.OnApplyTemplate();
            IsUIInitialized = true;
            InitializeUI();
        }

        #region Dispose pattern

        public bool IsDisposed { get; private set; }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        protected virtual void Dispose(bool disposing)
        {
            if (!IsDisposed)
            {
                if (disposing)
                {
                    // Dispose model resources.
                    if (IsUIInitialized)
                    {
                        FinalizeUI();
                        IsUIInitialized = false;
                    }
                }

                IsDisposed = true;
            }
        }

        #endregion Dispose pattern

        private void InitializeModel()
        {
        }

        private void InitializeUI()
        {
            // This re-syncs RecognizesAccessKey with the newly created presenter, since the
            // property's change callback may have run when GetTemplateChild still returned null.
            OnUseAccessKeyChanged();
        }

        private void FinalizeUI()
        {
        }
    }
}
