// Stand-in for C1.WPF.Core's C1HoverHelper: reports the pointer entering, moving over and leaving
// one element, as the grid follows it for its resize cursors and mouse-over range.
using System;
using System.Windows;
using System.Windows.Input;

namespace C1.WPF.Core
{
    public class C1HoverHelper
    {
        private readonly FrameworkElement _element;

        public C1HoverHelper(FrameworkElement element)
        {
            _element = element;
            if (_element != null)
            {
                _element.MouseEnter += OnMouseEnter;
                _element.MouseMove += OnMouseMove;
                _element.MouseLeave += OnMouseLeave;
            }
        }

        public event EventHandler<C1InputEventArgs> PointerEntered;

        public event EventHandler<C1InputEventArgs> PointerMoved;

        public event EventHandler<C1InputEventArgs> PointerExited;

        /// <summary>
        /// Stops following the element.
        /// </summary>
        public void FinalizeHelper()
        {
            if (_element != null)
            {
                _element.MouseEnter -= OnMouseEnter;
                _element.MouseMove -= OnMouseMove;
                _element.MouseLeave -= OnMouseLeave;
            }
        }

        private void OnMouseEnter(object sender, MouseEventArgs e) => PointerEntered?.Invoke(_element, new C1InputEventArgs(_element, e));

        private void OnMouseMove(object sender, MouseEventArgs e) => PointerMoved?.Invoke(_element, new C1InputEventArgs(_element, e));

        private void OnMouseLeave(object sender, MouseEventArgs e) => PointerExited?.Invoke(_element, new C1InputEventArgs(_element, e));
    }
}
