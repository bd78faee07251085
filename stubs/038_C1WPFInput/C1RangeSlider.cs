// Stand-in for C1.WPF.Input's C1RangeSlider: a slider with a lower and an upper thumb between a
// minimum and a maximum, as the data filter's range presenters and the chart's axis scrollbar
// (C1AxisScrollbar) use it. The values are kept in order and inside the range; a change raises
// LowerValueChanged or UpperValueChanged, and ValueChanged. No template for it can be had here.
using System;
using System.Windows;
using System.Windows.Controls;
using C1.WPF.Core;

namespace C1.WPF.Input
{
    [System.ComponentModel.LicenseProvider(typeof(SA3.SA3LicenseProvider))]
    public class C1RangeSlider : C1View
    {
        public static readonly DependencyProperty MinimumProperty = DependencyProperty.Register(nameof(Minimum), typeof(double), typeof(C1RangeSlider),
            new PropertyMetadata(0d, (d, e) => ((C1RangeSlider)d).OnRangeChanged()));

        public static readonly DependencyProperty MaximumProperty = DependencyProperty.Register(nameof(Maximum), typeof(double), typeof(C1RangeSlider),
            new PropertyMetadata(1d, (d, e) => ((C1RangeSlider)d).OnRangeChanged()));

        public static readonly DependencyProperty LowerValueProperty = DependencyProperty.Register(nameof(LowerValue), typeof(double), typeof(C1RangeSlider),
            new PropertyMetadata(0d, (d, e) => ((C1RangeSlider)d).OnLowerValueChanged(), (d, v) => ((C1RangeSlider)d).CoerceLower((double)v)));

        public static readonly DependencyProperty UpperValueProperty = DependencyProperty.Register(nameof(UpperValue), typeof(double), typeof(C1RangeSlider),
            new PropertyMetadata(1d, (d, e) => ((C1RangeSlider)d).OnUpperValueChanged(), (d, v) => ((C1RangeSlider)d).CoerceUpper((double)v)));

        public static readonly DependencyProperty ValueChangeProperty = DependencyProperty.Register(nameof(ValueChange), typeof(double), typeof(C1RangeSlider),
            new PropertyMetadata(0d));

        public static readonly DependencyProperty OrientationProperty = DependencyProperty.Register(nameof(Orientation), typeof(Orientation), typeof(C1RangeSlider),
            new PropertyMetadata(Orientation.Horizontal));

        public C1RangeSlider()
        {
            SA3.LicenseHelper.Validate(typeof(C1RangeSlider), this);
        }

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

        /// <summary>
        /// The start of the selected range, between Minimum and UpperValue.
        /// </summary>
        public double LowerValue
        {
            get { return (double)GetValue(LowerValueProperty); }
            set { SetValue(LowerValueProperty, value); }
        }

        /// <summary>
        /// The end of the selected range, between LowerValue and Maximum.
        /// </summary>
        public double UpperValue
        {
            get { return (double)GetValue(UpperValueProperty); }
            set { SetValue(UpperValueProperty, value); }
        }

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

        public event EventHandler LowerValueChanged;

        public event EventHandler UpperValueChanged;

        /// <summary>
        /// Occurs when LowerValue or UpperValue changes.
        /// </summary>
        public event EventHandler ValueChanged;

        protected virtual void OnValueChanged(EventArgs e)
        {
            ValueChanged?.Invoke(this, e);
        }

        void OnLowerValueChanged()
        {
            LowerValueChanged?.Invoke(this, EventArgs.Empty);
            OnValueChanged(EventArgs.Empty);
        }

        void OnUpperValueChanged()
        {
            UpperValueChanged?.Invoke(this, EventArgs.Empty);
            OnValueChanged(EventArgs.Empty);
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
    }
}
