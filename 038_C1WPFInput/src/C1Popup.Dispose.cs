namespace C1.WPF.Input
{
    using System;

    public partial class C1Popup : IDisposable
    {
        /// <summary>
        /// Finalizes an instance of the <see cref="C1Popup"/> class.
        /// </summary>
        ~C1Popup()
        {
            // The finalizer path only marks the instance disposed; there is nothing unmanaged to
            // release.
            Dispose(false);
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
        /// Gets a value indicating whether this instance is disposed.
        /// </summary>
        /// <value><c>true</c> if this instance is disposed; otherwise, <c>false</c>.</value>
        public bool IsDisposed { get; private set; }

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources. 
        /// Derived from the standard IDispose interface to release resources.
        /// </summary>
        /// <remarks>
        /// Dispose() calls Dispose(true).
        /// </remarks>
        public void Dispose()
        {
            Dispose(true);
            // An explicit dispose leaves nothing for the finalizer to do.
            GC.SuppressFinalize(this);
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
        protected virtual void Dispose(bool disposing)
        {
            // Repeat calls do nothing after the first.
            if (!this.IsDisposed)
            {
                // Disposal only resets flags; IsOpen and event subscriptions are left as they are.
                if (disposing)
                {
                    if (this.IsUIInitialized)
                    {
                        this.IsUIInitialized = false;
                    }
                }

                // no unmanaged to release....
                this.IsDisposed = true;
            }
        }
    }
}
