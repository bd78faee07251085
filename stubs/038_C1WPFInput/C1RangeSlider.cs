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

        public double LowerValue
        {
            get { return (double)GetValue(LowerValueProperty); }
            set { SetValue(LowerValueProperty, value); }
        }

        public double UpperValue
        {
            get { return (double)GetValue(UpperValueProperty); }
            set { SetValue(UpperValueProperty, value); }
        }

        public event EventHandler LowerValueChanged;

        public event EventHandler UpperValueChanged;
    }
}
