// Stand-in for C1.WPF.Core's C1ToggleButton, written from its callers (the ribbon's minimize
// button): a WPF toggle button with the suite's mouse-over and pressed brushes and dispose
// pattern.
using System;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Media;

namespace C1.WPF.Core
{
    public class C1ToggleButton : ToggleButton, IDisposable
    {
        public static readonly DependencyProperty MouseOverBrushProperty =
            DependencyPropertyEx.Register<C1ToggleButton, Brush>(nameof(MouseOverBrush), null);

        public static readonly DependencyProperty PressedBrushProperty =
            DependencyPropertyEx.Register<C1ToggleButton, Brush>(nameof(PressedBrush), null);

        /// <summary>
        /// The brush of the button under the mouse.
        /// </summary>
        public Brush MouseOverBrush
        {
            get { return (Brush)GetValue(MouseOverBrushProperty); }
            set { SetValue(MouseOverBrushProperty, value); }
        }

        /// <summary>
        /// The brush of the pressed button.
        /// </summary>
        public Brush PressedBrush
        {
            get { return (Brush)GetValue(PressedBrushProperty); }
            set { SetValue(PressedBrushProperty, value); }
        }

        #region Dispose pattern

        /// <summary>
        /// Gets whether the button has been disposed.
        /// </summary>
        public bool IsDisposed { get; private set; }

        /// <summary>
        /// Releases the resources used by the button.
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
