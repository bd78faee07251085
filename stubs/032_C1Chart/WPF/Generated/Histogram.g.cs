// Stand-in for the generated part of C1.WPF.Chart's Histogram: the dependency properties that its
// [C1DependencyProperty] fields declare (a property, its registration and its change callback).
using System.Windows;
using C1.Chart;
using C1.CodeGeneration;
using C1.WPF.Core;

namespace C1.WPF.Chart
{
    public partial class Histogram
    {
        public static readonly DependencyProperty CumulativeModeProperty =
            DependencyPropertyEx.Register<Histogram, bool>(nameof(CumulativeMode), default(bool), onChanged: (c, o, n) => { c.OnCumulativeModeChanged(); });

        public bool CumulativeMode
        {
            get { return (bool)GetValue(CumulativeModeProperty); }
            set { SetValue(CumulativeModeProperty, value); }
        }

        public static readonly DependencyProperty NormalCurveProperty =
            DependencyPropertyEx.Register<Histogram, NormalCurve>(nameof(NormalCurve), default(NormalCurve), onChanged: (c, o, n) => { c.OnNormalCurvePropertyChanged(); });

        public NormalCurve NormalCurve
        {
            get { return (NormalCurve)GetValue(NormalCurveProperty); }
            set { SetValue(NormalCurveProperty, value); }
        }

        public static readonly DependencyProperty FrequencyPolygonStyleProperty =
            DependencyPropertyEx.Register<Histogram, ChartStyle>(nameof(FrequencyPolygonStyle), default(ChartStyle), onChanged: (c, o, n) => { c.Invalidate(); });

        public ChartStyle FrequencyPolygonStyle
        {
            get { return (ChartStyle)GetValue(FrequencyPolygonStyleProperty); }
            set { SetValue(FrequencyPolygonStyleProperty, value); }
        }

        public static readonly DependencyProperty AppearanceTypeProperty =
            DependencyPropertyEx.Register<Histogram, HistogramAppearance>(nameof(AppearanceType), HistogramAppearance.Histogram, onChanged: (c, o, n) => { c.Invalidate(); });

        public HistogramAppearance AppearanceType
        {
            get { return (HistogramAppearance)GetValue(AppearanceTypeProperty); }
            set { SetValue(AppearanceTypeProperty, value); }
        }
    }
}
