/*
 * Gives C1ContentControl its license check, its default-style redirection and a minimal dispose
 * pattern. There are no UI init or finalize hooks. IsUIInitialized is set when a template is
 * applied and cleared on Dispose(true), and disposal otherwise only records IsDisposed.
 */
using System;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Threading;
using C1.WPF.Core;
using SA3;

namespace C1.WPF.Core
{
    partial class C1ContentControl
    {
        // For initialization and model code.

        static C1ContentControl()
        {
            // Without this override, the inherited ContentControl style would be used instead of
            // the C1ContentControl theme style.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(C1ContentControl), new FrameworkPropertyMetadata(typeof(C1ContentControl)));
        }

        public C1ContentControl()
        {
            SA3.LicenseHelper.Validate(typeof(C1ContentControl), this);
        }
        ~C1ContentControl()
        {
            Dispose(false);
        }

        private bool IsUIInitialized { get; set; }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // This flag only records that a template was applied, and nothing runs when a template
            // is replaced.
            IsUIInitialized = true;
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
            // Repeated Dispose calls are ignored once IsDisposed is set.
            if (!IsDisposed)
            {
                if (disposing)
                {
                    // Dispose model resources.
                    if (IsUIInitialized)
                    {
                        IsUIInitialized = false;
                    }
                }

                IsDisposed = true;
            }
        }
        #endregion Dispose pattern
    }
}
