using System.Windows;
using C1.WPF.Core;
using C1.Chart;
using C1.CodeGeneration;
using System.Runtime.CompilerServices;

namespace C1.WPF.Chart
{
    /// <summary>
    /// Specifies a set of options related to the behavior of <see cref="FlexChart"/> and <see cref="FlexPie"/> controls.
    /// </summary>
    [C1ControlAttribute(GenerateLifecycleApi = false)]
    public class ChartOptions : DependencyObject
    {
        /// <summary>
        /// Gets the <see cref="FlexChart"/> which this option belongs to.
        /// </summary>
        internal FlexChart Chart { get; set; }

        /// <summary>
        /// Each option only asks the owning chart to redraw; none of them holds any layout state of
        /// its own.
        /// </summary>
        [C1DependencyProperty(OnChangedCallback = nameof(OnPropertyChanged))]
        bool _interpolateNulls;

        [C1DependencyProperty(OnChangedCallback = nameof(OnPropertyChanged))]
        ElementSize _clusterSize;

        /// <summary>
        /// The minimum and maximum are not checked against each other; a minimum larger than the
        /// maximum is accepted as it is.
        /// </summary>
        [C1DependencyProperty(OnChangedCallback = nameof(OnPropertyChanged))]
        double _bubbleMinSize = 5;

        [C1DependencyProperty(OnChangedCallback = nameof(OnPropertyChanged))]
        double _bubbleMaxSize = 30;

        [C1DependencyProperty(OnChangedCallback = nameof(OnPropertyChanged))]
        double _funnelNeckWidth = 0.2;

        [C1DependencyProperty(OnChangedCallback = nameof(OnPropertyChanged))]
        double _funnelNeckHeight = 0;

        [C1DependencyProperty(OnChangedCallback = nameof(OnPropertyChanged))]
        FunnelChartType _funnelType;

        [C1DependencyProperty(OnChangedCallback = nameof(OnPropertyChanged))]
        bool _histogramCumulativeMode;

        /// <summary>
        /// NaN is the default, marking that no bin width has been set.
        /// </summary>
        [C1DependencyProperty(OnChangedCallback = nameof(OnPropertyChanged))]
        double _histogramBinWidth = double.NaN;

        [C1DependencyProperty(OnChangedCallback = nameof(OnPropertyChanged))]
        bool _histogramNormalCurve;

        [C1DependencyProperty(OnChangedCallback = nameof(OnPropertyChanged))]
        HistogramAppearance _histogramAppearance = HistogramAppearance.Line;

        /// <summary>
        /// Does nothing until an owning chart has been assigned, so options changed before then
        /// take effect only at the chart's next redraw.
        /// </summary>
        protected void OnPropertyChanged()
        {
            Chart?.Invalidate();
        }

        public bool InterpolateNulls { get => (bool)GetValue(InterpolateNullsProperty); set => SetValue(InterpolateNullsProperty, value); }
        public ElementSize ClusterSize { get => (ElementSize)GetValue(ClusterSizeProperty); set => SetValue(ClusterSizeProperty, value); }
        public double BubbleMinSize { get => (double)GetValue(BubbleMinSizeProperty); set => SetValue(BubbleMinSizeProperty, value); }
        public double BubbleMaxSize { get => (double)GetValue(BubbleMaxSizeProperty); set => SetValue(BubbleMaxSizeProperty, value); }
        public double FunnelNeckWidth { get => (double)GetValue(FunnelNeckWidthProperty); set => SetValue(FunnelNeckWidthProperty, value); }
        public double FunnelNeckHeight { get => (double)GetValue(FunnelNeckHeightProperty); set => SetValue(FunnelNeckHeightProperty, value); }
        public FunnelChartType FunnelType { get => (FunnelChartType)GetValue(FunnelTypeProperty); set => SetValue(FunnelTypeProperty, value); }

        /// <summary>
        /// Gets or sets a value that determines whether histogram is in cumulative mode.
        /// </summary>
        public bool HistogramCumulativeMode { get => (bool)GetValue(HistogramCumulativeModeProperty); set => SetValue(HistogramCumulativeModeProperty, value); }

        /// <summary>
        /// Gets or sets the bin width of histogram.
        /// </summary>
        public double HistogramBinWidth { get => (double)GetValue(HistogramBinWidthProperty); set => SetValue(HistogramBinWidthProperty, value); }

        /// <summary>
        /// Gets or sets a value that determines whether to show normal curve on the histogram.
        /// </summary>
        public bool HistogramNormalCurve { get => (bool)GetValue(HistogramNormalCurveProperty); set => SetValue(HistogramNormalCurveProperty, value); }

        /// <summary>
        /// Gets or sets a value that determines whether the appearance of histogram is Line or Column.
        /// </summary>
        public HistogramAppearance HistogramAppearance { get => (HistogramAppearance)GetValue(HistogramAppearanceProperty); set => SetValue(HistogramAppearanceProperty, value); }

        /// <summary>
        /// Identifies the <see cref="InterpolateNulls"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty InterpolateNullsProperty =
            DependencyPropertyEx.Register<ChartOptions, bool>(nameof(InterpolateNulls), false, onChanged: (c, o, n) => { c.OnPropertyChanged(); });

        /// <summary>
        /// Identifies the <see cref="ClusterSize"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ClusterSizeProperty =
            DependencyPropertyEx.Register<ChartOptions, ElementSize>(nameof(ClusterSize), null, onChanged: (c, o, n) => { c.OnPropertyChanged(); });

        /// <summary>
        /// Identifies the <see cref="BubbleMinSize"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty BubbleMinSizeProperty =
            DependencyPropertyEx.Register<ChartOptions, double>(nameof(BubbleMinSize), 5, onChanged: (c, o, n) => { c.OnPropertyChanged(); });

        /// <summary>
        /// Identifies the <see cref="BubbleMaxSize"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty BubbleMaxSizeProperty =
            DependencyPropertyEx.Register<ChartOptions, double>(nameof(BubbleMaxSize), 30, onChanged: (c, o, n) => { c.OnPropertyChanged(); });

        /// <summary>
        /// Identifies the <see cref="FunnelNeckWidth"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty FunnelNeckWidthProperty =
            DependencyPropertyEx.Register<ChartOptions, double>(nameof(FunnelNeckWidth), 0.2, onChanged: (c, o, n) => { c.OnPropertyChanged(); });

        /// <summary>
        /// Identifies the <see cref="FunnelNeckHeight"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty FunnelNeckHeightProperty =
            DependencyPropertyEx.Register<ChartOptions, double>(nameof(FunnelNeckHeight), 0, onChanged: (c, o, n) => { c.OnPropertyChanged(); });

        /// <summary>
        /// Identifies the <see cref="FunnelType"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty FunnelTypeProperty =
            DependencyPropertyEx.Register<ChartOptions, FunnelChartType>(nameof(FunnelType), FunnelChartType.Funnel, onChanged: (c, o, n) => { c.OnPropertyChanged(); });

        /// <summary>
        /// Identifies the <see cref="HistogramCumulativeMode"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty HistogramCumulativeModeProperty =
            DependencyPropertyEx.Register<ChartOptions, bool>(nameof(HistogramCumulativeMode), false, onChanged: (c, o, n) => { c.OnPropertyChanged(); });

        /// <summary>
        /// Identifies the <see cref="HistogramBinWidth"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty HistogramBinWidthProperty =
            DependencyPropertyEx.Register<ChartOptions, double>(nameof(HistogramBinWidth), double.NaN, onChanged: (c, o, n) => { c.OnPropertyChanged(); });

        /// <summary>
        /// Identifies the <see cref="HistogramNormalCurve"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty HistogramNormalCurveProperty =
            DependencyPropertyEx.Register<ChartOptions, bool>(nameof(HistogramNormalCurve), false, onChanged: (c, o, n) => { c.OnPropertyChanged(); });

        /// <summary>
        /// Identifies the <see cref="HistogramAppearance"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty HistogramAppearanceProperty =
            DependencyPropertyEx.Register<ChartOptions, HistogramAppearance>(nameof(HistogramAppearance), HistogramAppearance.Line, onChanged: (c, o, n) => { c.OnPropertyChanged(); });
    }
}
