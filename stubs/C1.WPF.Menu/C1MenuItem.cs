// Stand-in for C1.WPF.Menu's C1MenuItem, C1MenuSeparator and SourcedEventArgs: a WPF menu item
// with a header, an icon (given as an element or as an icon template), the text of its shortcut
// key, whether it highlights under the pointer (kept; WPF's menu item highlights its own way),
// and a Click event that tells which item was clicked.
using System;
using System.Windows;
using System.Windows.Controls;

namespace C1.WPF.Menu
{
    /// <summary>
    /// The event data of a click: the item clicked.
    /// </summary>
    public class SourcedEventArgs : EventArgs
    {
        public SourcedEventArgs(object source)
        {
            Source = source;
        }

        public object Source { get; }
    }

    public class C1MenuItem : MenuItem
    {
        /// <summary>
        /// Occurs when the item is clicked.
        /// </summary>
        public new event EventHandler<SourcedEventArgs> Click;

        /// <summary>
        /// The text of the item's shortcut key, shown next to its header.
        /// </summary>
        public string HotKey
        {
            get { return InputGestureText; }
            set { InputGestureText = value; }
        }

        /// <summary>
        /// The template of the item's icon; it replaces Icon when set.
        /// </summary>
        public DataTemplate IconTemplate
        {
            get { return _iconTemplate; }
            set
            {
                _iconTemplate = value;
                Icon = value?.LoadContent();
            }
        }

        private DataTemplate _iconTemplate;

        public bool IsHighlightSupported { get; set; } = true;

        protected override void OnClick()
        {
            base.OnClick();
            Click?.Invoke(this, new SourcedEventArgs(this));
        }
    }

    /// <summary>
    /// The line between two groups of menu items.
    /// </summary>
    public class C1MenuSeparator : Separator
    {
    }
}
