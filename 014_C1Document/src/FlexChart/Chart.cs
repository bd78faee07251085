/*
 * The document-side chart implements the engine's IChart. It owns two axes, a data label, the
 * options and the series collection, and hands rendering and hit testing to a renderer. The
 * constructor makes the chart the Owner of each part, which Axis relies on to cast its owner and
 * to tell X from Y. The IChart members mostly expose stored settings, translating a few of them.
 * Zero plot margins become NaN, Bar charts invert the rotation flag, and named options map to
 * ChartOptions values or fixed funnel settings. Subclasses can override Renderer and re-implement
 * IChart members.
 */
using System;
using System.Collections.Generic;
using C1.Chart;
using C1.Interop;

namespace C1.Document.FlexChart
{
    /// <summary>
    /// FlexChartCore is the base class for chart controls based on ChartEngine.
    /// </summary>
    public partial class Chart : ChartBase, IChart
    {
        // backing fields
        Axis _axisX;
        Axis _axisY;
        DataLabel _dataLabel = new DataLabel();
        ChartOptions _options = new ChartOptions();

        // constructor
        public Chart()
        {
            // Each axis must know its owner before the engine asks for its AxisType or style.
            _axisX = new Axis();
            _axisX.Owner = this;
            _axisY = new Axis();
            _axisY.Owner = this;
            _series = new SeriesCollection() { Owner = this };
            _dataLabel = new DataLabel() { Owner = this };
        }

        // non-serializable
        internal virtual ChartRenderer Renderer
        {
            // Lazily creates the default renderer. Because this property is virtual, HitTest and
            // _Render use whichever renderer a subclass supplies.
            get
            {
                if (_renderer == null)
                {
                    _renderer = new ChartRenderer(this);
                }
                return _renderer;
            }
        }

        // HitTest support.
        internal override HitTestInfo HitTest(double x, double y)
        {
            return Renderer.HitTest(new _Point(x, y));
        }

        // Rendering support.
        internal override void _Render(GraphicsRenderEngine engine, double x, double y)
        {
            // The chart passes itself and the drawing offset; the renderer does the layout and
            // painting.
            Renderer.RenderChart(this, engine, x, y);
        }

        /// <summary>
        /// Gets the X axis of the chart.
        /// </summary>
        public Axis AxisX
        {
            get { return _axisX; }
        }

        /// <summary>
        /// Gets the Y axis of the chart.
        /// </summary>
        public Axis AxisY
        {
            get { return _axisY; }
        }

        /// <summary>
        /// Gets the data label settings of the chart.
        /// </summary>
        public DataLabel DataLabel
        {
            get { return _dataLabel; }
        }

        /// <summary>
        /// Gets the additional options of the chart.
        /// </summary>
        public ChartOptions Options
        {
            get { return _options; }
        }

        /// <summary>
        /// Gets or sets the margin of the plot area.
        /// </summary>
        public Thickness PlotMargin
        {
            get { return _plotMargin; }
            set { _plotMargin = value; }
        }

        /// <summary>
        /// Gets or sets whether the X and Y axes are swapped.
        /// </summary>
        public bool Rotated
        {
            get { return _rotated; }
            set { _rotated = value; }
        }

        /// <summary>
        /// Gets or sets how the series are stacked.
        /// </summary>
        public Stacking Stacking
        {
            get { return _stacking; }
            set { _stacking = value; }
        }

        /// <summary>
        /// Gets or sets the type of the chart.
        /// </summary>
        public ChartType ChartType
        {
            get { return _chartType; }
            set { _chartType = value; }
        }

        /// <summary>
        /// Gets the collection of series of the chart.
        /// </summary>
        public SeriesCollection Series
        {
            get { return _series; }
        }

        #region IChart support
        System.Collections.Generic.List<IAxis> IChart.GetAxes()
        {
            // A new list is built on each call, always holding X first and then Y.
            return new List<IAxis>() { _axisX, _axisY };
        }

        _Rect IChart.GetPlotRect()
        {
            return Renderer.PlotRect;
        }

        _Margin IChart.GetPlotMargin()
        {
            // A side set to 0 is reported as NaN, and any other side goes through DoubleValue. For
            // example, Left 0 and Top 10 give Left NaN and Top DoubleValue(10).
            return new _Margin()
            {
                Left = PlotMargin.Left == 0 ? double.NaN : DoubleValue(PlotMargin.Left),
                Top = PlotMargin.Top == 0 ? double.NaN : DoubleValue(PlotMargin.Top),
                Right = PlotMargin.Right == 0 ? double.NaN : DoubleValue(PlotMargin.Right),
                Bottom = PlotMargin.Bottom == 0 ? double.NaN : DoubleValue(PlotMargin.Bottom),
            };
        }

        bool IChart.IsRotated()
        {
            // For Bar charts the engine sees the opposite of Rotated: Bar with Rotated false
            // reports true. Other chart types pass Rotated through unchanged.
            return ChartType == C1.Chart.ChartType.Bar ? !Rotated : Rotated;
        }

        System.Collections.Generic.List<object> IChart.GetXItems()
        {
            // Returns the XItems list itself, which stays null until assigned.
            return _xitems;
        }

        object IChart.GetOption(string optionName)
        {
            // Option names are matched exactly. The funnel settings are fixed (0.2, 0.2, Default)
            // and ignore Options. An unknown name returns null.
            switch (optionName)
            {
                case "ClusterSize":
                    return Options.ClusterSize;
                case "InterpolateNulls":
                    return Options.InterpolateNulls;
                case "BubbleMinSize":
                    return Options.BubbleMinSize;
                case "BubbleMaxSize":
                    return Options.BubbleMaxSize;
                case "FunnelNeckWidth":
                    return 0.2;
                case "FunnelNeckHeight":
                    return 0.2;
                case "FunnelType":
                    return FunnelChartType.Default;
                case "HistogramNormalCurve":
                    return Options.HistogramNormalCurve;
                case "HistogramBinWidth":
                    return Options.HistogramBinWidth;
                case "HistogramAppearance":
                    return Options.HistogramAppearance;
                case "HistogramCumulativeMode":
                    return Options.HistogramCumulativeMode;
                default:
                    return null;
            }
        }

        void IChart.OnRenderingData(IRenderEngine engine)
        {
        }
        #endregion

        /// <summary>
        /// The base chart cannot create series for the engine; FlexRadar re-implements this member.
        /// </summary>
        ISeries IChart.CreateSeries()
        {
            throw new NotSupportedException();
        }

        // IChart methods
        ChartType IChart.ChartType
        {
            // Shares the backing field with the public ChartType, so both views always agree.
            get { return _chartType; }
            set { _chartType = value; }
        }

        Stacking IChart.Stacking
        {
            get { return _stacking; }
            set { _stacking = value; }
        }

        void IChart.OnLabelRendered(IRenderEngine engine, string labelText, ISeries series, int pi, double x, double y)
        {

        }

        /// <summary>
        /// Returning true with the text and position untouched lets every label draw as computed.
        /// </summary>
        bool IChart.OnLabelRendering(IRenderEngine engine, ref string labelText, ISeries series, int pi, ref double x, ref double y)
        {
            return true;
        }

        IAxis IChart.AxisX
        {
            get { return _axisX; }
        }

        IAxis IChart.AxisY
        {
            get { return _axisY; }
        }

        IDataLabel IChart.DataLabel
        {
            get { return _dataLabel; }
        }

        System.Collections.Generic.IList<ISeries> IChart.Series
        {
            get
            {
                return _series;
            }
            // The collection is created once in the constructor and cannot be replaced through
            // IChart.
            set
            {
                throw new NotSupportedException();
            }
        }

        ISeries IChart.SelectedSeries
        {
            get { return null; }
        }

        System.Collections.Generic.IList<IPlotArea> IChart.GetPlotAreas()
        {
            // The same list instance is returned on every call; it starts empty.
            return _plotAreas;
        }
    }
}
