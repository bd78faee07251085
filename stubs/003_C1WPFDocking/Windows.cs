// Stand-in for C1.WPF.Docking's floating windows, written from C1DockControl: IWindow, what the
// dock control asks of a window that holds a floating tab control or group; WPFWindow, the native
// (borderless, owned) window it prefers; and C1DockWindow, the in-canvas C1Window it falls back to
// where native windows may not be created.
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using C1.WPF.Core;

namespace C1.WPF.Docking
{
    internal interface IWindow
    {
        /// <summary>
        /// The docked item that the window holds.
        /// </summary>
        DockAdapter Adapter { get; set; }

        /// <summary>
        /// The window as the content control that holds the item.
        /// </summary>
        ContentControl AsControl { get; }

        /// <summary>
        /// The properties that size the window.
        /// </summary>
        DependencyProperty WidthProperty { get; }

        DependencyProperty HeightProperty { get; }

        /// <summary>
        /// Whether the window holds a tab control or a group.
        /// </summary>
        ContentType ContentType { get; set; }

        /// <summary>
        /// The position of the window.
        /// </summary>
        double Left { get; set; }

        double Top { get; set; }

        void Show();

        void Hide();

        void Close();

        event CancelEventHandler Closing;
    }

    /// <summary>
    /// A native window for a floating item. The dock control hands it the item's content through
    /// TempContent and moves it in with SetContent once the window is shown. Its Content (as a
    /// WPFWindow) is the header shown above the item when ShowHeader is set; the window's own
    /// content (AsControl.Content) is null while it holds no item.
    /// </summary>
    internal class WPFWindow : Window, IWindow
    {
        private readonly ContentControl _header = new ContentControl();
        private readonly ContentControl _body = new ContentControl();
        private readonly DockPanel _root = new DockPanel();

        public WPFWindow()
        {
            DockPanel.SetDock(_header, System.Windows.Controls.Dock.Top);
            _header.Visibility = Visibility.Collapsed;
            _root.Children.Add(_header);
            _root.Children.Add(_body);
        }

        public DockAdapter Adapter { get; set; }

        public ContentControl AsControl => this;

        DependencyProperty IWindow.WidthProperty => FrameworkElement.WidthProperty;

        DependencyProperty IWindow.HeightProperty => FrameworkElement.HeightProperty;

        public ContentType ContentType { get; set; }

        /// <summary>
        /// The content waiting to be moved into the window by SetContent.
        /// </summary>
        public FrameworkElement TempContent { get; set; }

        /// <summary>
        /// Whether there is content to show.
        /// </summary>
        public bool CanShow => TempContent != null;

        /// <summary>
        /// Whether the header (Content) shows above the item.
        /// </summary>
        public bool ShowHeader
        {
            get { return _header.Visibility == Visibility.Visible; }
            set { _header.Visibility = value ? Visibility.Visible : Visibility.Collapsed; }
        }

        /// <summary>
        /// The header shown above the item when ShowHeader is set; it also titles the window.
        /// </summary>
        public new object Content
        {
            get { return _header.Content; }
            set
            {
                _header.Content = value;
                Title = value?.ToString() ?? string.Empty;
            }
        }

        /// <summary>
        /// Moves the waiting content into the window.
        /// </summary>
        public void SetContent()
        {
            if (TempContent == null)
                return;
            if (_body.Content != TempContent)
            {
                TempContent.RemoveFromParent();
                if (TempContent.Parent is ContentControl owner)
                    owner.Content = null;
                _body.Content = TempContent;
            }
            if (base.Content != _root)
                base.Content = _root;
        }

        /// <summary>
        /// Emptying the window (AsControl.Content = null) also lets go of the item, so that it can
        /// be placed elsewhere.
        /// </summary>
        protected override void OnContentChanged(object oldContent, object newContent)
        {
            base.OnContentChanged(oldContent, newContent);
            if (newContent == null)
                _body.Content = null;
        }
    }

    /// <summary>
    /// A window on the dock control's floating canvas.
    /// </summary>
    public class C1DockWindow : C1Window, IWindow
    {
        internal DockAdapter Adapter { get; set; }

        DockAdapter IWindow.Adapter
        {
            get { return Adapter; }
            set { Adapter = value; }
        }

        ContentControl IWindow.AsControl => this;

        DependencyProperty IWindow.WidthProperty => FrameworkElement.WidthProperty;

        DependencyProperty IWindow.HeightProperty => FrameworkElement.HeightProperty;

        internal ContentType ContentType { get; set; }

        ContentType IWindow.ContentType
        {
            get { return ContentType; }
            set { ContentType = value; }
        }
    }
}
