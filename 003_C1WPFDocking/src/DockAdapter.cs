/*
 * Pairs a presenter element with the ItemsControl it shows, and exposes that presenter as the
 * element hosted by a docking window; Window holds that window.
 */
using System.Windows;
using System.Windows.Controls;

namespace C1.WPF.Docking
{
    internal abstract class DockAdapter
    {
        private IWindow _wnd;

        public IWindow Window
        {
            get => _wnd;
            set => _wnd = value;
        }

        public abstract FrameworkElement WindowContent { get; }

        public ItemsControl Control { get; protected set; }
    }

    internal class DockAdapter<TPresenter> : DockAdapter
        where TPresenter : FrameworkElement
    {
        public DockAdapter(TPresenter presenter, ItemsControl control)
        {
            Presenter = presenter;
            Control = control;
        }

        public TPresenter Presenter { get; protected set; }
        /// <summary>
        /// The typed presenter also serves as the window content.
        /// </summary>
        public override FrameworkElement WindowContent => Presenter;
    }
}
