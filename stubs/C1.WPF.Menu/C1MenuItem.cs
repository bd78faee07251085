// Stand-in for C1.WPF.Menu's C1MenuItem, SourcedEventArgs and C1MenuSeparator, written from the
// docking, ribbon and grid controls: a WPF menu item whose Click reports the clicked item, with the
// suite's hot key text, icon template, item converter, popup style and dispose pattern; the data of
// that Click; and the separator between menu items.
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using C1.WPF.Core;

namespace C1.WPF.Menu
{
    /// <summary>
    /// The data of a menu item's Click: the item that was clicked.
    /// </summary>
    public class SourcedEventArgs : EventArgs
    {
        public SourcedEventArgs(object source)
        {
            Source = source;
        }

        public object Source { get; }
    }

    public class C1MenuItem : MenuItem, IDisposable
    {
        public static readonly DependencyProperty HotKeyProperty =
            DependencyPropertyEx.Register<C1MenuItem, string>(nameof(HotKey), null,
                null, (c, o, n) => c.InputGestureText = n ?? string.Empty);

        public static readonly DependencyProperty ItemConverterProperty =
            DependencyPropertyEx.Register<C1MenuItem, TypeConverter>(nameof(ItemConverter), null);

        public static readonly DependencyProperty PopupStyleProperty =
            DependencyPropertyEx.Register<C1MenuItem, Style>(nameof(PopupStyle), null);

        /// <summary>
        /// Occurs when the item is clicked (after WPF's own Click).
        /// </summary>
        public new event EventHandler<SourcedEventArgs> Click;

        /// <summary>
        /// The text of the key combination shown beside the header.
        /// </summary>
        public string HotKey
        {
            get { return (string)GetValue(HotKeyProperty); }
            set { SetValue(HotKeyProperty, value); }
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

        /// <summary>
        /// Whether the item highlights under the pointer (kept; WPF's menu item highlights its own way).
        /// </summary>
        public bool IsHighlightSupported { get; set; } = true;

        /// <summary>
        /// The converter of the sub-items.
        /// </summary>
        public TypeConverter ItemConverter
        {
            get { return (TypeConverter)GetValue(ItemConverterProperty); }
            set { SetValue(ItemConverterProperty, value); }
        }

        /// <summary>
        /// The style of the popup that shows the sub-items.
        /// </summary>
        public Style PopupStyle
        {
            get { return (Style)GetValue(PopupStyleProperty); }
            set { SetValue(PopupStyleProperty, value); }
        }

        /// <summary>
        /// Whether the item shows content of its own (rather than only sub-items) when opened;
        /// a plain item has none.
        /// </summary>
        public virtual bool HasContent => false;

        /// <summary>
        /// The menu item whose sub-item this is; null for an item at the top of a menu.
        /// </summary>
        public C1MenuItem ParentItem => ItemsControl.ItemsControlFromItemContainer(this) as C1MenuItem;

        protected override DependencyObject GetContainerForItemOverride()
        {
            return new C1MenuItem();
        }

        protected override bool IsItemItsOwnContainerOverride(object item)
        {
            return item is MenuItem || item is Separator;
        }

        protected override void OnClick()
        {
            base.OnClick();
            Click?.Invoke(this, new SourcedEventArgs(this));
        }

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

    /// <summary>
    /// The line between groups of menu items.
    /// </summary>
    public class C1MenuSeparator : Separator
    {
    }
}
