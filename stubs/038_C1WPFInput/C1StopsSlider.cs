// Stand-in for C1.WPF.Input's C1StopsSlider and StopValue: a slider that holds several stops
// (offsets between 0 and 1) and one selected stop, as the gradient brush editor uses it (its
// gradient stops). No template for it can be had here.
using System;
using System.Collections.ObjectModel;
using System.Windows;
using C1.WPF.Core;

namespace C1.WPF.Input
{
    /// <summary>
    /// The offset of one stop.
    /// </summary>
    public class StopValue
    {
        public StopValue(double value)
        {
            Value = value;
        }

        public double Value { get; }

        public static implicit operator StopValue(double value) => new StopValue(value);
    }

    [System.ComponentModel.LicenseProvider(typeof(SA3.SA3LicenseProvider))]
    public class C1StopsSlider : C1View
    {
        public static readonly DependencyProperty SelectedIndexProperty = DependencyPropertyEx.Register<C1StopsSlider, int>(
            nameof(SelectedIndex), -1, null,
            (c, o, n) => c.SelectedIndexChanged?.Invoke(c, new PropertyChangedEventArgs<int> { OldValue = o, NewValue = n }), null, true);

        public C1StopsSlider()
        {
            SA3.LicenseHelper.Validate(typeof(C1StopsSlider), this);
        }

        /// <summary>
        /// Gets the stops, in order.
        /// </summary>
        public ObservableCollection<StopValue> Stops { get; } = new ObservableCollection<StopValue>();

        /// <summary>
        /// Gets or sets the index of the selected stop (-1: none).
        /// </summary>
        public int SelectedIndex
        {
            get { return (int)GetValue(SelectedIndexProperty); }
            set { SetValue(SelectedIndexProperty, value); }
        }

        public event EventHandler<PropertyChangedEventArgs<int>> SelectedIndexChanged;
    }
}
