// Stand-in for C1.WPF.Input's C1TextBox, which no file of the part holds: WPF's text box with a
// placeholder text (shown while the box is empty), the suite's property-change notification and
// its dispose pattern, as C1AutoCompleteTextBox, C1NumericBox, the property grid, the data filter
// and the application's report view use it: a text-translation event for each text change, the
// selection made on focus, and the input-method settings taken from an owner control. It keeps
// WPF's own text-box look.
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using C1.WPF.Core;

namespace C1.WPF.Input
{
    [LicenseProvider(typeof(SA3.SA3LicenseProvider))]
    public partial class C1TextBox : TextBox, INotifyPropertyChanged, IDisposable
    {
        public static readonly DependencyProperty PlaceholderProperty = DependencyPropertyEx.Register<C1TextBox, string>(
            nameof(Placeholder), null, null, (c, o, n) => c.OnPropertyChanged(nameof(IsPlaceholderVisible)));

        public static readonly DependencyProperty SelectOnFocusProperty = DependencyPropertyEx.Register<C1TextBox, SelectOnFocusCondition>(
            nameof(SelectOnFocus), SelectOnFocusCondition.OnDefaultSelection);

        public C1TextBox()
        {
            SA3.LicenseHelper.Validate(typeof(C1TextBox), this);
        }

        /// <summary>
        /// Gets or sets the text shown while the box is empty.
        /// </summary>
        public string Placeholder
        {
            get { return (string)GetValue(PlaceholderProperty); }
            set { SetValue(PlaceholderProperty, value); }
        }

        /// <summary>
        /// Gets whether the placeholder shows: the box holds no text.
        /// </summary>
        public virtual bool IsPlaceholderVisible
        {
            get { return string.IsNullOrEmpty(Text); }
        }

        /// <summary>
        /// Gets or sets when the text is selected as the box gets the keyboard focus.
        /// </summary>
        public SelectOnFocusCondition SelectOnFocus
        {
            get { return (SelectOnFocusCondition)GetValue(SelectOnFocusProperty); }
            set { SetValue(SelectOnFocusProperty, value); }
        }

        /// <summary>
        /// Occurs after each change of the text, for the owner to accept or rework it.
        /// </summary>
        public event EventHandler TextTranslation;

        /// <summary>
        /// Takes the input-method settings (IME on or off, its state and conversion mode) from
        /// <paramref name="source"/>.
        /// </summary>
        public void BindInputMethodProperties(DependencyObject source)
        {
            foreach (var property in new[] { InputMethod.IsInputMethodEnabledProperty, InputMethod.PreferredImeStateProperty, InputMethod.PreferredImeConversionModeProperty })
                BindingOperations.SetBinding(this, property, new Binding { Source = source, Path = new PropertyPath(property), Mode = BindingMode.OneWay });
        }

        protected override void OnTextChanged(TextChangedEventArgs e)
        {
            base.OnTextChanged(e);
            OnPropertyChanged(nameof(IsPlaceholderVisible));
            TextTranslation?.Invoke(this, EventArgs.Empty);
        }

        protected override void OnGotKeyboardFocus(KeyboardFocusChangedEventArgs e)
        {
            base.OnGotKeyboardFocus(e);
            if (SelectOnFocus == SelectOnFocusCondition.Always
                || SelectOnFocus == SelectOnFocusCondition.OnDefaultSelection && SelectionStart == 0 && SelectionLength == 0)
                SelectAll();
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
