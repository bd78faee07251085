using System.Windows;
using C1.WPF.Core;

namespace C1.WPF.PropertyGrid
{
    /// <summary>
    /// The <see cref="ResetButton"/> class represents a reset button within <see cref="C1PropertyGrid"/>.
    /// </summary>
    [C1.CodeGeneration.C1Control(CheckLicense = false)]
    public class ResetButton : C1Button
    {
        /// <summary>
        /// True between OnApplyTemplate and Dispose; it only guards the reset in Dispose.
        /// </summary>
        private bool IsUIInitialized
        {
            get;
            set;
        }
    
        static ResetButton()
        {
            // Makes the control look up its default style keyed to ResetButton rather than to
            // C1Button.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ResetButton), new FrameworkPropertyMetadata(typeof(ResetButton)));
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ResetButton"/> control.
        /// </summary>
        public ResetButton()
        {

        }

        /// <summary>
        /// Apply the template.
        /// </summary>
        public override void OnApplyTemplate()
        {
            var oldInitialized = IsUIInitialized;
            base.OnApplyTemplate();
            IsUIInitialized = true;
        }

        /// <summary>
        /// Called when control should unregister his event handlers.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Skipping the reset once disposed keeps repeated Dispose calls harmless; the base
            // call still runs each time.
            if (!IsDisposed)
            {
                if (disposing && IsUIInitialized)
                {
                    IsUIInitialized = false;
                }
            }

            base.Dispose(disposing);
        }
    }
}
