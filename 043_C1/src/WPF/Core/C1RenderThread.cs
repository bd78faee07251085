/*
 * Exposes a static Rendering event that forwards each subscription and unsubscription directly to
 * WPF's per-frame CompositionTarget.Rendering event.
 */
using System;

namespace C1.WPF.Core
{
    internal class C1RenderThread
    {
        #region Public & Friend Events 

        public static event EventHandler Rendering
        {
            add { System.Windows.Media.CompositionTarget.Rendering += value; }
            remove { System.Windows.Media.CompositionTarget.Rendering -= value; }
        }

        #endregion
    }
}
