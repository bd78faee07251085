// Stand-in for C1.WPF.Input's C1DropDownButton, the base of C1DropDown and of the ribbon's and the
// dock control's drop-downs: a content control whose content opens and closes as a drop-down
// (IsDropDownOpen, its change event, AutoClose), with the suite's property-change notification
// and dispose pattern. No template for it can be had here.
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using C1.WPF.Core;

namespace C1.WPF.Input
{
    public class C1DropDownButton : ContentControl, INotifyPropertyChanged, IDisposable
    {
        public static readonly DependencyProperty IsDropDownOpenProperty = DependencyPropertyEx.Register<C1DropDownButton, bool>(
            nameof(IsDropDownOpen), false, null,
            (c, o, n) => c.IsDropDownOpenChanged?.Invoke(c, new PropertyChangedEventArgs<bool> { OldValue = o, NewValue = n }));

        public static readonly DependencyProperty AutoCloseProperty = DependencyPropertyEx.Register<C1DropDownButton, bool>(nameof(AutoClose), true);

        /// <summary>
        /// Gets or sets whether the drop-down is open.
        /// </summary>
        public bool IsDropDownOpen
        {
            get { return (bool)GetValue(IsDropDownOpenProperty); }
            set { SetValue(IsDropDownOpenProperty, value); }
        }

        /// <summary>
        /// Gets or sets whether the drop-down closes when the focus or a click goes elsewhere.
        /// </summary>
        public bool AutoClose
        {
            get { return (bool)GetValue(AutoCloseProperty); }
            set { SetValue(AutoCloseProperty, value); }
        }

        public event EventHandler<PropertyChangedEventArgs<bool>> IsDropDownOpenChanged;

        protected override void OnLostKeyboardFocus(System.Windows.Input.KeyboardFocusChangedEventArgs e)
        {
            base.OnLostKeyboardFocus(e);
            if (AutoClose && !IsKeyboardFocusWithin)
                IsDropDownOpen = false;
        }

        #region INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion

        #region Dispose pattern

        public bool IsDisposed { get; private set; }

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
