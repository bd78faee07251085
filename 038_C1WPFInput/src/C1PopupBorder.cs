using System.Windows;
using C1.CodeGeneration;
using C1.WPF.Core;

namespace C1.WPF.Input
{
    /// <summary>
    /// A <see cref="C1Border"/> control.
    /// </summary>
    [C1ControlAttribute(CheckLicense = false)]
    public partial class C1PopupBorder : C1Border
    {  
        /// <summary>
        /// Gets or sets a value indicating whether the control has been fully initialized.
        /// </summary>
        private bool IsUIInitialized { get; set; }

        /// <summary>
        /// Initializes the <see cref="C1PopupBorder"/> class.
        /// </summary>
        static C1PopupBorder()
        {
            // Lets a theme style keyed on C1PopupBorder apply instead of the C1Border style.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(C1PopupBorder), new FrameworkPropertyMetadata(typeof(C1PopupBorder)));            
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="C1PopupBorder"/> class.
        /// </summary>
        public C1PopupBorder()
        {
        }

        /// <summary>
        /// Invoked when the control template is applied.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // Cleared again by Dispose(true).
            this.IsUIInitialized = true;
        }

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        /// <param name="disposing"><c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.</param>
        /// <remarks>
        /// <para>If <c>disposing</c> equals <c>true</c>, the method has been called directly or indirectly by a user's code. Managed and unmanaged resources
        /// can be disposed.</para>
        /// 
        /// <para>If <c>disposing</c> equals <c>false</c>, the method has been called by the runtime from inside the finalizer and you should not reference
        /// other objects. Only unmanaged resources can be disposed.</para>
        /// </remarks>
        protected override void Dispose(bool disposing)
        {
            // IsDisposed comes from C1Border; the local reset is skipped once the border is
            // disposed.
            if (!this.IsDisposed)
            {
                if (disposing)
                {
                    if (this.IsUIInitialized)
                    {
                        this.IsUIInitialized = false;
                    }
                }
            }
            // Called in every case, including repeat calls, so C1Border always runs its own
            // disposal logic.
            base.Dispose(disposing);
        }
    }
}
