/*
 * Manages the C1Button lifetime. The static constructor redirects default-style lookup to
 * C1Button, and each instance creates its theme lazily, validates its license and runs model
 * setup. OnApplyTemplate may run many times; IsUIInitialized tracks whether FinalizeUI must undo
 * the previous template's setup before InitializeUI runs again. Dispose(true) tears down the UI
 * setup and disposes the theme only if it was ever created, while the finalizer path only marks
 * the instance disposed.
 */
using System;
using System.Windows;
using System.Windows.Automation.Peers;

namespace C1.WPF.Core
{
    partial class C1Button
    {
        // For initialization and model code.

        static C1Button()
        {
            // Without this override, WPF would resolve the inherited Button default style instead
            // of the C1Button theme style.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(C1Button), new FrameworkPropertyMetadata(typeof(C1Button)));
        }

        public C1Button()
        {
            // The ThemeEx is built only on the first read of Theme, so a button whose theme is
            // never used allocates none.
            _getThemeFunc = new Lazy<ThemeEx>(() => ThemeEx.ForContext(this));
            SA3.LicenseHelper.Validate(typeof(C1Button), this);
            InitializeModel();
        }
        ~C1Button()
        {
            Dispose(false);
        }

        private bool IsUIInitialized { get; set; }

        public override void OnApplyTemplate()
        {
            // This undoes the previous template's setup before the new template is initialized.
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
                    // IsValueCreated is checked so that disposal never forces a theme into
                    // existence just to dispose it.
                    if (_getThemeFunc != null && _getThemeFunc.IsValueCreated)
                    {
                        _getThemeFunc.Value.Dispose();
                    }
                    // After this, reading Theme throws NullReferenceException because the Lazy is
                    // gone.
                    _getThemeFunc = null;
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
            // This applies the accent style when IsDefault was already true before the template
            // arrived.
            UpdateIsDefaultStyle();
        }

        private void FinalizeUI()
        {
        }
    }
}
