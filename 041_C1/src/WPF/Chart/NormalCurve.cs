/*
 * Holds the visibility flag and line style of a histogram's normal curve as dependency properties,
 * and each change to either raises PropertyChanged so an owning Histogram redraws. It also serves
 * as a style provider, returning the line style or a default.
 */
using C1.WPF.Core;
using System.ComponentModel;
using System.Windows;
using C1.Chart;
using C1.CodeGeneration;

namespace C1.WPF.Chart
{
    /// <summary>
    /// Defines the Normal Curve.
    /// </summary>
    [C1Control(GenerateLifecycleApi = false)]
    public partial class NormalCurve : DependencyObject, INormalCurve, IStyleProvider, INotifyPropertyChanged
    {
        [C1DependencyProperty(OnChangedCallback = "OnPropertyChanged")]
        private bool _visible;

        [C1DependencyProperty(OnChangedCallback = "OnPropertyChanged")]
        private ChartStyle _lineStyle;

        public event PropertyChangedEventHandler PropertyChanged;

        internal void OnPropertyChanged(string propertyName = null)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        _Style IStyleProvider.GetStyle(string name)
        {
            // The name argument is ignored; without a LineStyle, a new default style with stroke
            // thickness 2 is built on each call.
            if(LineStyle != null)
            {
                return (LineStyle as ChartStyle).ToStyle();
            }
            return new ChartStyle { StrokeThickness = 2 }.ToStyle();
        }

        void IStyleProvider.SetStyle(_Style style, string name)
        {
            // Replacing LineStyle goes through its change callback, so listeners are notified; the
            // name argument is ignored.
            LineStyle = new ChartStyle(style);
        }
    }
}
