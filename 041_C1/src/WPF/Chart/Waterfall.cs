using C1.Chart;
using C1.CodeGeneration;
using C1.WPF.Chart.Interaction;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using Tuple = System.Tuple;

namespace C1.WPF.Chart
{
    /// <summary>
    /// Represents a series that is displayed as waterfall graph.
    /// </summary>
    [C1Control(GenerateLifecycleApi = false)]
    public partial class Waterfall : Series, IWaterfall, IStyleProvider, ISeries
    {
        /// <summary>
        /// All waterfall-specific value computation, legend items and intermediate-total lookups
        /// are delegated to this helper, which is created once per series and holds a reference
        /// back to it.
        /// </summary>
        private WaterfallHelper _helper;

        #region ctor
        /// <summary>
        /// Initializes a new instance of the <see cref="Waterfall"/> class.
        /// </summary>
        public Waterfall()
        {
            _helper = new WaterfallHelper(this);
        }
       #endregion ctor

        /// <summary>
        /// Each style property hooks its value's PropertyChanged in OnStyleChanged, so editing a
        /// style in place redraws the series as well as replacing it.
        /// </summary>
        [C1DependencyProperty(OnChangedNeedsValues = true, OnChangedCallback = "OnStyleChanged")]
        private ChartStyle _startStyle;

        [C1DependencyProperty(OnChangedNeedsValues = true, OnChangedCallback = "OnStyleChanged")]
        private ChartStyle _totalStyle;

        [C1DependencyProperty(OnChangedNeedsValues = true, OnChangedCallback = "OnStyleChanged")]
        private ChartStyle _fallingStyle;

        [C1DependencyProperty(OnChangedNeedsValues = true, OnChangedCallback = "OnStyleChanged")]
        private ChartStyle _risingStyle;

        [C1DependencyProperty(OnChangedNeedsValues = true, OnChangedCallback = "OnStyleChanged")]
        private ChartStyle _intermediateTotalStyle;

        [C1DependencyProperty(OnChangedNeedsValues = true, OnChangedCallback = "OnStyleChanged")]
        private ChartStyle _connectorLineStyle;

        /// <summary>
        /// Plain data and label settings need no event wiring; any change simply invalidates the
        /// series so the helper recomputes on the next render.
        /// </summary>
        [C1DependencyProperty(OnChangedCallback = "Invalidate")]
        private bool _connectorLines;

        [C1DependencyProperty(OnChangedCallback = "Invalidate")]
        private object _intermediateTotalLabels;

        [C1DependencyProperty(OnChangedCallback = "Invalidate")]
        private IList<int> _intermediateTotalPositions;

        /// <summary>
        /// Defaults to true, so values are treated as increments unless the caller opts into
        /// absolute values.
        /// </summary>
        [C1DependencyProperty(OnChangedCallback = "Invalidate")]
        private bool _relativeData = true;

        [C1DependencyProperty(OnChangedCallback = "Invalidate")]
        private bool _showIntermediateTotal;

        [C1DependencyProperty(OnChangedCallback = "Invalidate")]
        private bool _showTotal;

        [C1DependencyProperty(OnChangedCallback = "Invalidate")]
        private double? _start;

        [C1DependencyProperty(OnChangedCallback = "Invalidate")]
        private string _startLabel = "Start";

        [C1DependencyProperty(OnChangedCallback = "Invalidate")]
        private string _totalLabel = "Total";

        #region Public Properties

        /// <summary>
        /// Gets or sets a value that determines whether to connect the columns in a Waterfall chart with the connector lines.
        /// </summary>
        /// <remarks>
        /// The connector lines are always drawn only between two consecutive columns. In case of positive Waterfall series,
        /// the connector lines connect the top boundaries of those columns and the connector lines are drawn horizontally. In
        /// case of negative series, the connector lines connect the bottom boundaries and the connector lines are drawn vertically
        /// down.
        /// Connector lines are not drawn between the starting column and the column at the same level on completion of its immediate
        /// following series of +ve or -ve data points.
        /// </remarks>
        public bool ConnectorLines
        {
            get { return (bool)GetValue(ConnectorLinesProperty); }
            set { SetValue(ConnectorLinesProperty, value); }
        }

        /// <summary>
        /// Gets or sets Y-value of the data points that represent the Intermediate Totals.
        /// </summary>
        public object IntermediateTotalLabels
        {
            get { return GetValue(IntermediateTotalLabelsProperty); }
            set { SetValue(IntermediateTotalLabelsProperty, value); }
        }

        /// <summary>
        /// Gets or sets the position of data points that need to be displayed as intermediate totals.
        /// </summary>
        public IList<int> IntermediateTotalPositions
        {
            get { return (IList<int>)GetValue(IntermediateTotalPositionsProperty); }
            set { SetValue(IntermediateTotalPositionsProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value determining whether the Waterfall series data points are plotted in relative terms or
        /// in absolute terms.
        /// </summary>
        /// <remarks>
        /// Setting <b>RelativeData</b> to true plots the data points in relative terms while setting it to false
        /// plots the data points in absolute terms.
        /// </remarks>
        public bool RelativeData
        {
            get { return (bool)GetValue(RelativeDataProperty); }
            set { SetValue(RelativeDataProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value that determines whether to display column representing Intermediate total value.
        /// </summary>
        public bool ShowIntermediateTotal
        {
            get { return (bool)GetValue(ShowIntermediateTotalProperty); }
            set { SetValue(ShowIntermediateTotalProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value that determines whether to display column representing total value.
        /// </summary>
        public bool ShowTotal
        {
            get { return (bool)GetValue(ShowTotalProperty); }
            set { SetValue(ShowTotalProperty, value); }
        }

        /// <summary>
        /// Gets or sets a starting Y-value used to generate the Waterfall description.
        /// </summary>
        /// <remarks>
        /// For example: if this property is set to 10 then the chart will start with the column representing Y as 10.
        /// </remarks>
        public double? Start
        {
            get { return (double?)GetValue(StartProperty); }
            set { SetValue(StartProperty, value); }
        }

        /// <summary>
        /// Gets or sets the label to display for the column that represents starting value.
        /// </summary>
        public string StartLabel
        {
            get { return (string)GetValue(StartLabelProperty); }
            set { SetValue(StartLabelProperty, value); }
        }

        /// <summary>
        /// Gets or sets the name of the series to display for the column that represents Total.
        /// </summary>
        public string TotalLabel
        {
            get { return (string)GetValue(TotalLabelProperty); }
            set { SetValue(TotalLabelProperty, value); }
        }

        /// <summary>
        /// Gets or sets the style that applies to starting data points or columns in the chart.
        /// </summary>
        public ChartStyle StartStyle
        {
            get { return (ChartStyle)GetValue(StartStyleProperty); }
            set { SetValue(StartStyleProperty, value); }
        }

        /// <summary>
        /// Gets or sets the style that applies to data points or columns that represent Total in the chart.
        /// </summary>
        public ChartStyle TotalStyle
        {
            get { return (ChartStyle)GetValue(TotalStyleProperty); }
            set { SetValue(TotalStyleProperty, value); }
        }

        /// <summary>
        /// Gets or sets the style that applies to columns representing negative values in the chart.
        /// </summary>
        public ChartStyle FallingStyle
        {
            get { return (ChartStyle)GetValue(FallingStyleProperty); }
            set { SetValue(FallingStyleProperty, value); }
        }

        /// <summary>
        /// Gets or sets the style that applies to columns representing positive values in the chart.
        /// </summary>
        public ChartStyle RisingStyle
        {
            get { return (ChartStyle)GetValue(RisingStyleProperty); }
            set { SetValue(RisingStyleProperty, value); }
        }

        /// <summary>
        /// Gets or sets the style that applies to data points representing intermediate total value.
        /// </summary>
        public ChartStyle IntermediateTotalStyle
        {
            get { return (ChartStyle)GetValue(IntermediateTotalStyleProperty); }
            set { SetValue(IntermediateTotalStyleProperty, value); }
        }

        /// <summary>
        /// Gets or sets the style that applies to connector lines.
        /// </summary>
        /// <remarks>
        /// The style applies only when <see cref="ConnectorLines"/> is set to true.
        /// </remarks>
        public ChartStyle ConnectorLineStyle
        {
            get { return (ChartStyle)GetValue(ConnectorLineStyleProperty); }
            set { SetValue(ConnectorLineStyleProperty, value); }
        }
        #endregion

        /// <summary>
        /// Unhooks the old style before hooking the new one so that a replaced style no longer
        /// triggers redraws of this series. Either value may be null or may not implement
        /// INotifyPropertyChanged, in which case only the redraw happens.
        /// </summary>
        private void OnStyleChanged(object oldValue, object newValue)
        {
            var old = oldValue as INotifyPropertyChanged;
            if(old != null)
            {
                old.PropertyChanged -= OnStylePropertyChanged;
            }
            var @new = newValue as INotifyPropertyChanged;
            if (@new != null)
            {
                @new.PropertyChanged += OnStylePropertyChanged;
            }
            Invalidate();
        }

        /// <summary>
        /// Any property change inside a hooked style redraws the series, regardless of which
        /// property changed.
        /// </summary>
        private void OnStylePropertyChanged(object sender, PropertyChangedEventArgs args)
        {
            Invalidate();
        }

        #region ISeries interface implementation

        /// <summary>
        /// The series always reports itself as a column chart and ignores assignment, because the
        /// waterfall is drawn as columns whatever the chart type is set to.
        /// </summary>
        ChartType? ISeries.ChartType
        {
            get { return ChartType.Column; }
            set { }
        }

        /// <summary>
        /// The legend shows one entry per waterfall item kind produced by the helper rather than a
        /// single entry for the series.
        /// </summary>
        int ISeries.GetLegendItemLength()
        {
            return _helper.GetLegendItemsCount();
        }

        string ISeries.GetLegendItemName(int index)
        {
            return _helper.GetLegendItemName(index);
        }

        _Style ISeries.GetLegendItemStyle(int index)
        {
            return _helper.GetLegendStyles(index);
        }
        #endregion ISeries

        #region IWaterfall

        /// <summary>
        /// The X items are handed to the helper so it can add the start, total and
        /// intermediate-total categories alongside the data categories.
        /// </summary>
        void IWaterfall.UpdateXItems(List<object> items)
        {
            _helper.UpdateXItems(items);
        }

        double[] IWaterfall.GetYValues()
        {
            return _helper.GetYValues();
        }

        bool IWaterfall.IsIntermediateTotal(int index)
        {
            return _helper.IsIntermediateTotal(index);
        }

        #endregion IWaterfall

        #region IStyleProvider

        /// <summary>
        /// Maps the style names used by the chart core to the matching typed properties. A null
        /// property yields a null style, so the core falls back to its default. Unknown names go to
        /// the base series.
        /// </summary>
        protected override _Style GetStyle(string name = null)
        {
            switch (name)
            {
                case "Start":
                    return StartStyle == null ? null : StartStyle.ToStyle();
                case "Total":
                    return TotalStyle == null ? null : TotalStyle.ToStyle();
                case "IntermediateTotal":
                    return IntermediateTotalStyle == null ? null : IntermediateTotalStyle.ToStyle();
                case "Rising":
                    return RisingStyle == null ? null : RisingStyle.ToStyle();
                case "Falling":
                    return FallingStyle == null ? null : FallingStyle.ToStyle();
                case "ConnectorLine":
                    return ConnectorLineStyle == null ? null : ConnectorLineStyle.ToStyle();
                default:
                    return base.GetStyle(name);
            }
        }

        /// <summary>
        /// Mirrors GetStyle: the incoming style is wrapped in a new ChartStyle, or null, and
        /// assigned through the property, which rewires change notifications. Only unrecognised
        /// names reach the base call, because each known name returns early.
        /// </summary>
        protected override void SetStyle(_Style style, string name)
        {
            var chartStyle = style != null ? new ChartStyle(style) : null;
            switch (name)
            {
                case "Start":
                    StartStyle = chartStyle; return;
                case "Total":
                    TotalStyle = chartStyle; return;
                case "IntermediateTotal":
                    IntermediateTotalStyle = chartStyle; return;
                case "Rising":
                    RisingStyle = chartStyle; return;
                case "Falling":
                    FallingStyle = chartStyle; return;
                case "ConnectorLine":
                    ConnectorLineStyle = chartStyle; return;
            }
            base.SetStyle(style, name);
        }
        #endregion IStyleProvider

        /// <summary>
        /// Returns values associated with a given dimension.
        /// </summary>
        /// <param name="dim">Specific dimension index.</param>
        /// <returns>Values associated with a given dimension.</returns>
        public override double[] GetValues(int dim)
        {
            // The raw values from the base series are transformed by the helper according to the
            // waterfall settings for the requested dimension.
            var rawValues = base.GetValues(dim);
            return _helper.GetValues(rawValues, dim);
        }

    }
}
