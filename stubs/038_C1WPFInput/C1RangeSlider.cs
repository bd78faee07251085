<<<<<<< HEAD
// Stand-in for C1.WPF.Input's C1RangeSlider: a slider with a lower and an upper thumb between a
// minimum and a maximum, as the data filter's range presenters use it. No template for it can be
// had here.
using System;
using System.Windows;
using C1.WPF.Core;

namespace C1.WPF.Input
{
    [System.ComponentModel.LicenseProvider(typeof(SA3.SA3LicenseProvider))]
    public class C1RangeSlider : C1View
    {
        public static readonly DependencyProperty MinimumProperty = DependencyPropertyEx.Register<C1RangeSlider, double>(nameof(Minimum), 0d);

        public static readonly DependencyProperty MaximumProperty = DependencyPropertyEx.Register<C1RangeSlider, double>(nameof(Maximum), 1d);

        public static readonly DependencyProperty LowerValueProperty = DependencyPropertyEx.Register<C1RangeSlider, double>(
            nameof(LowerValue), 0d, null, (c, o, n) => c.LowerValueChanged?.Invoke(c, EventArgs.Empty), null, true);

        public static readonly DependencyProperty UpperValueProperty = DependencyPropertyEx.Register<C1RangeSlider, double>(
            nameof(UpperValue), 1d, null, (c, o, n) => c.UpperValueChanged?.Invoke(c, EventArgs.Empty), null, true);

        public C1RangeSlider()
        {
            SA3.LicenseHelper.Validate(typeof(C1RangeSlider), this);
        }
=======
// Stand-in for C1.WPF.Input's C1RangeSlider: a slider with a selected range between LowerValue and
// UpperValue inside Minimum..Maximum, as the chart's axis scrollbar (C1AxisScrollbar) uses it.
// The values are kept in order and inside the range; a change raises ValueChanged.
using System;
using System.Windows;
using System.Windows.Controls;

namespace C1.WPF.Input
{
    public class C1RangeSlider : Control
    {
        public static readonly DependencyProperty MinimumProperty = DependencyProperty.Register(nameof(Minimum), typeof(double), typeof(C1RangeSlider),
            new PropertyMetadata(0d, (d, e) => ((C1RangeSlider)d).OnRangeChanged()));

        public static readonly DependencyProperty MaximumProperty = DependencyProperty.Register(nameof(Maximum), typeof(double), typeof(C1RangeSlider),
            new PropertyMetadata(100d, (d, e) => ((C1RangeSlider)d).OnRangeChanged()));

        public static readonly DependencyProperty LowerValueProperty = DependencyProperty.Register(nameof(LowerValue), typeof(double), typeof(C1RangeSlider),
            new PropertyMetadata(0d, (d, e) => ((C1RangeSlider)d).OnValueChanged(EventArgs.Empty), (d, v) => ((C1RangeSlider)d).CoerceLower((double)v)));

        public static readonly DependencyProperty UpperValueProperty = DependencyProperty.Register(nameof(UpperValue), typeof(double), typeof(C1RangeSlider),
            new PropertyMetadata(100d, (d, e) => ((C1RangeSlider)d).OnValueChanged(EventArgs.Empty), (d, v) => ((C1RangeSlider)d).CoerceUpper((double)v)));

        public static readonly DependencyProperty ValueChangeProperty = DependencyProperty.Register(nameof(ValueChange), typeof(double), typeof(C1RangeSlider),
            new PropertyMetadata(0d));

        public static readonly DependencyProperty OrientationProperty = DependencyProperty.Register(nameof(Orientation), typeof(Orientation), typeof(C1RangeSlider),
            new PropertyMetadata(Orientation.Horizontal));
>>>>>>> chart

        public double Minimum
        {
            get { return (double)GetValue(MinimumProperty); }
            set { SetValue(MinimumProperty, value); }
        }

        public double Maximum
        {
            get { return (double)GetValue(MaximumProperty); }
            set { SetValue(MaximumProperty, value); }
        }

<<<<<<< HEAD
=======
        /// <summary>
        /// The start of the selected range, between Minimum and UpperValue.
        /// </summary>
>>>>>>> chart
        public double LowerValue
        {
            get { return (double)GetValue(LowerValueProperty); }
            set { SetValue(LowerValueProperty, value); }
        }

<<<<<<< HEAD
=======
        /// <summary>
        /// The end of the selected range, between LowerValue and Maximum.
        /// </summary>
>>>>>>> chart
        public double UpperValue
        {
            get { return (double)GetValue(UpperValueProperty); }
            set { SetValue(UpperValueProperty, value); }
        }

<<<<<<< HEAD
        public event EventHandler LowerValueChanged;

        public event EventHandler UpperValueChanged;
=======
        /// <summary>
        /// The width of the selected range that a drag of the range keeps.
        /// </summary>
        public double ValueChange
        {
            get { return (double)GetValue(ValueChangeProperty); }
            set { SetValue(ValueChangeProperty, value); }
        }

        public Orientation Orientation
        {
            get { return (Orientation)GetValue(OrientationProperty); }
            set { SetValue(OrientationProperty, value); }
        }

        /// <summary>
        /// Occurs when LowerValue or UpperValue changes.
        /// </summary>
        public event EventHandler ValueChanged;

        protected virtual void OnValueChanged(EventArgs e)
        {
            ValueChanged?.Invoke(this, e);
        }

        object CoerceLower(double value)
        {
            return Math.Max(Minimum, Math.Min(value, UpperValue));
        }

        object CoerceUpper(double value)
        {
            return Math.Min(Maximum, Math.Max(value, LowerValue));
        }

        void OnRangeChanged()
        {
            CoerceValue(LowerValueProperty);
            CoerceValue(UpperValueProperty);
        }
>>>>>>> chart
    }
}
