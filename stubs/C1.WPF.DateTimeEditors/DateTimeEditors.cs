// Stand-in for the editors of C1.WPF.DateTimeEditors (component suite, not served), with the
// members that their callers use: the data filter's range presenters and the application's
// generated XAML (the detail window's and the list's date cells). C1DatePicker and C1DateTimePicker
// are WPF's date picker (its own look) with the suite's properties; C1DateTimePicker keeps a
// date and time (DateTime), of which the picker edits the date. C1TimeEditor is a text box that
// shows and reads a time of day within its limits.
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using C1.WPF.Core;
using C1.WPF.Input;

namespace C1.WPF.DateTimeEditors
{
    [System.ComponentModel.LicenseProvider(typeof(SA3.SA3LicenseProvider))]
    public partial class C1DatePicker : DatePicker, IDisposable
    {
        /// <summary>
        /// CustomFormat and Placeholder are only stored in this stub and nothing reads them, so the
        /// box shows WPF's own date text and watermark, unlike C1's picker, which formats the date
        /// by CustomFormat and shows Placeholder while no date is selected.
        /// </summary>
        public static readonly DependencyProperty CustomFormatProperty = DependencyPropertyEx.Register<C1DatePicker, string>(nameof(CustomFormat), null);

        public static readonly DependencyProperty PlaceholderProperty = DependencyPropertyEx.Register<C1DatePicker, string>(nameof(Placeholder), null);

        public C1DatePicker()
        {
            SA3.LicenseHelper.Validate(typeof(C1DatePicker), this);
        }

        /// <summary>
        /// Gets or sets the format of the date shown.
        /// </summary>
        public string CustomFormat
        {
            get { return (string)GetValue(CustomFormatProperty); }
            set { SetValue(CustomFormatProperty, value); }
        }

        /// <summary>
        /// Gets or sets the text shown while no date is selected.
        /// </summary>
        public string Placeholder
        {
            get { return (string)GetValue(PlaceholderProperty); }
            set { SetValue(PlaceholderProperty, value); }
        }

        public void Dispose()
        {
        }
    }

    [System.ComponentModel.LicenseProvider(typeof(SA3.SA3LicenseProvider))]
    public class C1DateTimePicker : DatePicker, IDisposable
    {
        public static readonly DependencyProperty DateTimeProperty = DependencyPropertyEx.Register<C1DateTimePicker, DateTime?>(
            nameof(DateTime), null, null, (c, o, n) => c.OnDateTimeChanged(o, n), null, true);

        public static readonly DependencyProperty MinDateProperty = DependencyPropertyEx.Register<C1DateTimePicker, DateTime>(
            nameof(MinDate), System.DateTime.MinValue, null, (c, o, n) => c.DisplayDateStart = n);

        public static readonly DependencyProperty MaxDateProperty = DependencyPropertyEx.Register<C1DateTimePicker, DateTime>(
            nameof(MaxDate), System.DateTime.MaxValue, null, (c, o, n) => c.DisplayDateEnd = n);

        public static readonly DependencyProperty IsReadOnlyProperty = DependencyPropertyEx.Register<C1DateTimePicker, bool>(
            nameof(IsReadOnly), false, null, (c, o, n) => c.IsHitTestVisible = c.Focusable = !n);

        /// <summary>
        /// AllowNull, EditMode, the formats, the placeholders, TimeIncrement, the widths and
        /// MouseOverBorderBrush are only stored in this stub and nothing reads them. So the picker
        /// never shows or edits a time, clearing the date still gives a null DateTime whatever
        /// AllowNull says, and its look follows WPF's DatePicker. C1's picker, by contrast, lays
        /// out, formats and limits its date and time parts by these properties.
        /// </summary>
        public static readonly DependencyProperty AllowNullProperty = DependencyPropertyEx.Register<C1DateTimePicker, bool>(nameof(AllowNull), true);
        public static readonly DependencyProperty EditModeProperty = DependencyPropertyEx.Register<C1DateTimePicker, C1DateTimePickerEditMode>(nameof(EditMode), C1DateTimePickerEditMode.DateTime);
        public static readonly DependencyProperty DateFormatProperty = DependencyPropertyEx.Register<C1DateTimePicker, C1DatePickerFormat>(nameof(DateFormat), C1DatePickerFormat.Short);
        public static readonly DependencyProperty TimeFormatProperty = DependencyPropertyEx.Register<C1DateTimePicker, C1TimeEditorFormat>(nameof(TimeFormat), C1TimeEditorFormat.ShortTime);
        public static readonly DependencyProperty CustomDateFormatProperty = DependencyPropertyEx.Register<C1DateTimePicker, string>(nameof(CustomDateFormat), null);
        public static readonly DependencyProperty CustomTimeFormatProperty = DependencyPropertyEx.Register<C1DateTimePicker, string>(nameof(CustomTimeFormat), null);
        public static readonly DependencyProperty DatePlaceholderProperty = DependencyPropertyEx.Register<C1DateTimePicker, string>(nameof(DatePlaceholder), null);
        public static readonly DependencyProperty TimePlaceholderProperty = DependencyPropertyEx.Register<C1DateTimePicker, string>(nameof(TimePlaceholder), null);
        public static readonly DependencyProperty TimeIncrementProperty = DependencyPropertyEx.Register<C1DateTimePicker, TimeSpan>(nameof(TimeIncrement), TimeSpan.FromMinutes(1));
        public static readonly DependencyProperty MinDatePickerWidthProperty = DependencyPropertyEx.Register<C1DateTimePicker, double>(nameof(MinDatePickerWidth), 0d);
        public static readonly DependencyProperty MinTimeEditorWidthProperty = DependencyPropertyEx.Register<C1DateTimePicker, double>(nameof(MinTimeEditorWidth), 0d);
        public static readonly DependencyProperty SeparatorWidthProperty = DependencyPropertyEx.Register<C1DateTimePicker, double>(nameof(SeparatorWidth), 0d);
        public static readonly DependencyProperty MouseOverBorderBrushProperty = DependencyPropertyEx.Register<C1DateTimePicker, Brush>(nameof(MouseOverBorderBrush), null);

        private bool _syncing;

        public C1DateTimePicker()
        {
            SA3.LicenseHelper.Validate(typeof(C1DateTimePicker), this);
            SelectedDateChanged += OnSelectedDateChanged;
        }

        /// <summary>
        /// Gets or sets the date and time; the picker shows its date.
        /// </summary>
        public DateTime? DateTime
        {
            get { return (DateTime?)GetValue(DateTimeProperty); }
            set { SetValue(DateTimeProperty, value); }
        }

        public DateTime MinDate
        {
            get { return (DateTime)GetValue(MinDateProperty); }
            set { SetValue(MinDateProperty, value); }
        }

        public DateTime MaxDate
        {
            get { return (DateTime)GetValue(MaxDateProperty); }
            set { SetValue(MaxDateProperty, value); }
        }

        /// <summary>
        /// Gets or sets whether the user can change the value.
        /// </summary>
        public bool IsReadOnly
        {
            get { return (bool)GetValue(IsReadOnlyProperty); }
            set { SetValue(IsReadOnlyProperty, value); }
        }

        public bool AllowNull { get { return (bool)GetValue(AllowNullProperty); } set { SetValue(AllowNullProperty, value); } }
        public C1DateTimePickerEditMode EditMode { get { return (C1DateTimePickerEditMode)GetValue(EditModeProperty); } set { SetValue(EditModeProperty, value); } }
        public C1DatePickerFormat DateFormat { get { return (C1DatePickerFormat)GetValue(DateFormatProperty); } set { SetValue(DateFormatProperty, value); } }
        public C1TimeEditorFormat TimeFormat { get { return (C1TimeEditorFormat)GetValue(TimeFormatProperty); } set { SetValue(TimeFormatProperty, value); } }
        public string CustomDateFormat { get { return (string)GetValue(CustomDateFormatProperty); } set { SetValue(CustomDateFormatProperty, value); } }
        public string CustomTimeFormat { get { return (string)GetValue(CustomTimeFormatProperty); } set { SetValue(CustomTimeFormatProperty, value); } }
        public string DatePlaceholder { get { return (string)GetValue(DatePlaceholderProperty); } set { SetValue(DatePlaceholderProperty, value); } }
        public string TimePlaceholder { get { return (string)GetValue(TimePlaceholderProperty); } set { SetValue(TimePlaceholderProperty, value); } }
        public TimeSpan TimeIncrement { get { return (TimeSpan)GetValue(TimeIncrementProperty); } set { SetValue(TimeIncrementProperty, value); } }
        public double MinDatePickerWidth { get { return (double)GetValue(MinDatePickerWidthProperty); } set { SetValue(MinDatePickerWidthProperty, value); } }
        public double MinTimeEditorWidth { get { return (double)GetValue(MinTimeEditorWidthProperty); } set { SetValue(MinTimeEditorWidthProperty, value); } }
        public double SeparatorWidth { get { return (double)GetValue(SeparatorWidthProperty); } set { SetValue(SeparatorWidthProperty, value); } }
        public Brush MouseOverBorderBrush { get { return (Brush)GetValue(MouseOverBorderBrushProperty); } set { SetValue(MouseOverBorderBrushProperty, value); } }

        public event EventHandler<NullablePropertyChangedEventArgs<DateTime>> DateTimeChanged;

        public void Dispose()
        {
            SelectedDateChanged -= OnSelectedDateChanged;
        }

        private void OnDateTimeChanged(DateTime? oldValue, DateTime? newValue)
        {
            if (!_syncing)
            {
                _syncing = true;
                try
                {
                    SelectedDate = newValue?.Date;
                }
                finally
                {
                    _syncing = false;
                }
            }
            DateTimeChanged?.Invoke(this, new NullablePropertyChangedEventArgs<DateTime> { OldValue = oldValue, NewValue = newValue });
        }

        /// <summary>
        /// A date picked keeps the time of day of the current value.
        /// </summary>
        private void OnSelectedDateChanged(object sender, SelectionChangedEventArgs e)
        {
            if (_syncing)
                return;
            _syncing = true;
            try
            {
                DateTime = SelectedDate.HasValue ? SelectedDate.Value.Date + (DateTime?.TimeOfDay ?? TimeSpan.Zero) : null;
            }
            finally
            {
                _syncing = false;
            }
        }
    }

    [System.ComponentModel.LicenseProvider(typeof(SA3.SA3LicenseProvider))]
    public partial class C1TimeEditor : C1TextBox
    {
        public static readonly DependencyProperty ValueProperty = DependencyPropertyEx.Register<C1TimeEditor, TimeSpan?>(
            nameof(Value), null, null, (c, o, n) => c.OnValueChanged(o, n), null, true);

        public static readonly DependencyProperty MinimumProperty = DependencyPropertyEx.Register<C1TimeEditor, TimeSpan>(nameof(Minimum), TimeSpan.Zero);

        public static readonly DependencyProperty MaximumProperty = DependencyPropertyEx.Register<C1TimeEditor, TimeSpan>(nameof(Maximum), new TimeSpan(23, 59, 59));

        public static readonly DependencyProperty IncrementProperty = DependencyPropertyEx.Register<C1TimeEditor, TimeSpan>(nameof(Increment), TimeSpan.FromMinutes(1));

        public static readonly DependencyProperty CustomFormatProperty = DependencyPropertyEx.Register<C1TimeEditor, string>(
            nameof(CustomFormat), null, null, (c, o, n) => c.ShowValue());

        public C1TimeEditor()
        {
            SA3.LicenseHelper.Validate(typeof(C1TimeEditor), this);
        }

        /// <summary>
        /// Gets or sets the time; null while the box is empty.
        /// </summary>
        public TimeSpan? Value
        {
            get { return (TimeSpan?)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        public TimeSpan Minimum
        {
            get { return (TimeSpan)GetValue(MinimumProperty); }
            set { SetValue(MinimumProperty, value); }
        }

        public TimeSpan Maximum
        {
            get { return (TimeSpan)GetValue(MaximumProperty); }
            set { SetValue(MaximumProperty, value); }
        }

        /// <summary>
        /// Gets or sets the step of the Up and Down keys.
        /// </summary>
        public TimeSpan Increment
        {
            get { return (TimeSpan)GetValue(IncrementProperty); }
            set { SetValue(IncrementProperty, value); }
        }

        /// <summary>
        /// Gets or sets the format of the time shown (a TimeSpan format, "hh\:mm" without one).
        /// </summary>
        public string CustomFormat
        {
            get { return (string)GetValue(CustomFormatProperty); }
            set { SetValue(CustomFormatProperty, value); }
        }

        public event EventHandler<NullablePropertyChangedEventArgs<TimeSpan>> ValueChanged;

        private void OnValueChanged(TimeSpan? oldValue, TimeSpan? newValue)
        {
            ShowValue();
            ValueChanged?.Invoke(this, new NullablePropertyChangedEventArgs<TimeSpan> { OldValue = oldValue, NewValue = newValue });
        }

        private void ShowValue()
        {
            Text = Value.HasValue ? Value.Value.ToString(string.IsNullOrEmpty(CustomFormat) ? @"hh\:mm" : CustomFormat, CultureInfo.CurrentCulture) : string.Empty;
        }

        private TimeSpan Clamp(TimeSpan value) => value < Minimum ? Minimum : value > Maximum ? Maximum : value;

        /// <summary>
        /// Takes the typed text as the value (kept within the limits); text that reads as no time
        /// shows the value again.
        /// </summary>
        private void ReadText()
        {
            if (string.IsNullOrWhiteSpace(Text))
                Value = null;
            else if (TimeSpan.TryParse(Text, CultureInfo.CurrentCulture, out var time))
                Value = Clamp(time);
            ShowValue();
        }

        protected override void OnLostKeyboardFocus(KeyboardFocusChangedEventArgs e)
        {
            base.OnLostKeyboardFocus(e);
            ReadText();
        }

        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            switch (e.Key)
            {
                case Key.Enter:
                    ReadText();
                    break;
                case Key.Up:
                case Key.Down:
                    if (!IsReadOnly)
                    {
                        var step = e.Key == Key.Up ? Increment : -Increment;
                        Value = Clamp((Value ?? Minimum) + step);
                        e.Handled = true;
                    }
                    break;
            }
            base.OnPreviewKeyDown(e);
        }
    }
}
