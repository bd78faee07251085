// Stand-in for C1.WPF.Menu's C1MenuItem, written from the docking and ribbon controls: a WPF menu
// item with the suite's dispose pattern.
using System;
using System.Windows.Controls;

namespace C1.WPF.Menu
{
    public class C1MenuItem : MenuItem, IDisposable
    {
        #region Dispose pattern

        /// <summary>
        /// Gets whether the item has been disposed.
        /// </summary>
        public bool IsDisposed { get; private set; }

        /// <summary>
        /// Releases the resources used by the item.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            IsDisposed = true;
        }

        #endregion
    }
}
