/*
 * Supplies a histogram series whose plotted points are computed by a HistogramCalculator rather
 * than read directly from the items source. GetValues takes the raw values of dimension 1 from the
 * base series and passes them through the calculator. It then returns bin heights, plain or
 * cumulative, for dimension 0, or bin positions for dimension 1. Any change to the calculator, the
 * cumulative flag, the normal curve or the styling properties invalidates the chart. A new items
 * source first clears the calculator's cache, and the chart type is fixed at Histogram.
 */
using System.Windows;
using C1.Chart;
using C1.CodeGeneration;
using C1.WPF.Core;
using C1.WPF.Views;

namespace C1.WPF.Chart
{
    /// <summary>
    /// The <see cref="Histogram"/> class represents an FlexChart Histogram series.
    /// </summary>
    [C1Control(GenerateLifecycleApi = false)]
    public partial class Histogram : Series, ISeries, IHistogramSeries
    {
        [C1DependencyProperty(OnChangedCallback = "OnCumulativeModeChanged")]
        private bool _cumulativeMode;

        [C1DependencyProperty(OnChangedCallback = "OnNormalCurvePropertyChanged")]
        private NormalCurve _normalCurve;

        [C1DependencyProperty(OnChangedCallback = "Invalidate")]
        private ChartStyle _frequencyPolygonStyle;

        [C1DependencyProperty(OnChangedCallback = "Invalidate")]
        private HistogramAppearance _appearanceType = HistogramAppearance.Histogram;

        public Histogram()
        {
            // The normal curve is assigned before the calculator exists; this is safe only because
            // its change callback never touches _calc.
            NormalCurve = new NormalCurve();
            _calc = new HistogramCalculator();
            // Any property change raised by the calculator, such as a new bin width, redraws the
            // chart.
            _calc.PropertyChanged += (s, e) =>
            {
                Invalidate();
            };
        }

        /// <summary>
        /// Gets the values to display on the chart from this series.
        /// </summary>
        /// <param name="dim">The values dimension.</param>
        /// <returns>A series of up to two values.</returns>
        public override double[] GetValues(int dim)
        {
            // Raw data always comes from dimension 1, whatever dim is requested, and the same
            // array is passed as both the x and y input.
            var vals = base.GetValues(1);
            Calculate(vals, vals);
            if (dim == 0)
            {
                // CumulativeMode chooses running totals over per-bin counts; the calculator's own
                // flag is kept in step by OnCumulativeModeChanged.
                if (!CumulativeMode)
                    return _calc.YVals;
                return _calc.CumulativeValues;
            }
            if (dim == 1)
            {
                return _calc.XVals;
            }
            // Dimensions other than 0 and 1 have no histogram values.
            return null;
        }

        private void Calculate(double[] xs, double[] ys)
        {
            _calc.Calculate(xs, ys, ChartType.Histogram);
        }

        // recalculate histogram when ItemsSource changes
        private HistogramCalculator _calc;
        /// <summary>
        /// Ovverride so the histogram gets updated on itemssource changes
        /// </summary>
        protected override void OnItemsSourceChanged()
        {
            // The cache is cleared before the base handling runs, so bins computed from the old
            // source are not reused.
            _calc.ClearCache();
            base.OnItemsSourceChanged();
        }

        ChartType? ISeries.ChartType
        {
            get { return ChartType.Histogram; }
            // Assignments are ignored, so the reported type stays Histogram.
            set { }
        }

        INormalCurve IHistogramSeries.NormalCurve => NormalCurve;

        protected override ChartType? GetChartType()
        {
            return ChartType.Histogram;
        }

        /// <summary>
        /// Gets or sets a value indicating the width of histogram's bins.
        /// </summary>
        public double BinWidth {
            get => _calc.BinWidth;
            set => _calc.BinWidth = value;
        }

        HistogramAppearance IHistogramSeries.HistogramAppearance { get => AppearanceType; set => AppearanceType = value; }

        private void OnCumulativeModeChanged()
        {
            // The flag is copied to the calculator so that its CumulativeValues match the series
            // setting.
            _calc.CumulativeMode = CumulativeMode;
            Invalidate();
        }

        private void OnNormalCurvePropertyChanged()
        {
            if (NormalCurve == null)
                return;
            // Changes to the curve's own properties, such as Visible or LineStyle, redraw the
            // chart.
            NormalCurve.PropertyChanged += (s, o) =>
            {
                Invalidate();
            };
        }

        protected override _Style GetStyle(string name = null)
        {
            // A normal curve style is returned only when the curve is visible; otherwise null is
            // returned for that name.
            if(name == "NormalCurve" && NormalCurve != null)
            {
                var normalCurveStyle = (NormalCurve as IStyleProvider).GetStyle();
                if (normalCurveStyle != null && NormalCurve.Visible)
                {
                    return normalCurveStyle;
                }
                return null;
            }
            if (name == "FrequencyPolygon" && FrequencyPolygonStyle != null)
            {
                return FrequencyPolygonStyle.ToStyle();
            }
            return base.GetStyle(name);
        }
    }
}
