using System.Collections.Generic;
#if !SILVERLIGHT
#endif
using System.Windows;
using Media = System.Windows.Media;
using C1.Chart;
using C1.WPF.Chart;
using C1.WPF;
using C1.WPF.Core;

namespace C1.WPF.Chart
{
    /// <summary>
    /// Represents heatmap series.
    /// </summary>
    public class Heatmap : Series, ISeries, IHeatmap, IAxesProvider
    {
        /// <summary>
        /// Identifies the <see cref="StartX"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty StartXProperty = 
            PropertyHelper.Register("StartX", typeof(double), typeof(Heatmap), -0.5, null);

        /// <summary>
        /// Identifies the <see cref="StartY"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty StartYProperty = 
            PropertyHelper.Register("StartY", typeof(double), typeof(Heatmap), -0.5, null);

        /// <summary>
        /// Identifies the <see cref="StepX"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty StepXProperty = 
            PropertyHelper.Register("StepX", typeof(double), typeof(Heatmap), 1.0, null);

        /// <summary>
        /// Identifies the <see cref="StepY"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty StepYProperty =
            PropertyHelper.Register("StepY", typeof(double), typeof(Heatmap), 1.0, null);

        /// <summary>
        /// Identifies the <see cref="ColorScale"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ColorScaleProperty =
            PropertyHelper.Register("ColorScale", typeof(IColorScale), typeof(Heatmap), null, null);

        private HeatmapHelper _helper;

        /// <summary>
        /// Creates an instance of the <see cref="Heatmap" /> class.
        /// </summary>
        public Heatmap()
        {
            _helper = new HeatmapHelper(this);
            Tooltip = "{item}";
        }

        /// <summary>
        /// Gets or sets the initial value on axisX.
        /// </summary>
        public virtual double StartX
        {
            get { return (double)GetValue(StartXProperty); }
            set { SetValue(StartXProperty, value);  }
        }

        /// <summary>
        /// Gets or sets the initial value on axisY.
        /// </summary>
        public virtual double StartY
        {
            get { return (double)GetValue(StartYProperty); }
            set { SetValue(StartYProperty, value); }
        }

        /// <summary>
        /// Gets or sets the offset between two data items on axisX.
        /// </summary>
        /// <remarks>Offset set for single or all data values on axis.</remarks>
        public double StepX
        {
            get { return (double)GetValue(StepXProperty); }
            set { SetValue(StepXProperty, value); }
        }

        /// <summary>
        /// Gets or sets the offset between two data items on axisY.
        /// </summary>
        /// <remarks>Offset set for single or all data values on axis.</remarks>
        public double StepY
        {
            get { return (double)GetValue(StepYProperty); }
            set { SetValue(StepYProperty, value); }
        }

        /// <summary>
        /// Gets or sets the <see cref="IColorScale"/> to be used for colorful heapmap
        /// </summary>
        public IColorScale ColorScale
        {
            get { return (IColorScale)GetValue(ColorScaleProperty); }
            set { SetValue(ColorScaleProperty, value); }
        }

        List<IAxis> IAxesProvider.GetAxes()
        {
            return _helper.GetAxes();
        }

        #region ForceOverrides

        /// <summary>
        /// Occurs when the layout of the series changes.
        /// </summary>
        /// <param name="engine">The render engine.</param>
        /// <returns>Return true if drawing was handled; otherwise, return false.</returns>
        protected override bool OnRendering(IRenderEngine engine)
        {
            _helper.RenderData(engine);
            return false;
        }

        /// <summary>
        /// Gets the values of the specified dimension.
        /// </summary>
        /// <param name="dim">The dimension.</param>
        /// <returns>The values.</returns>
        public override double[] GetValues(int dim)
        {
            return _helper.GetValues(dim);
        }

        #endregion

        #region ILegendItem

        /// <summary>
        /// Gets the number of legend items provided by this series.
        /// </summary>
        /// <returns>The number of legend items.</returns>
        int ISeries.GetLegendItemLength()
        {
            return _helper.GetLegendItemLength();
        }

        /// <summary>
        /// Gets the name of the legend item at the specified index.
        /// </summary>
        /// <param name="index">The zero-based index of the legend item.</param>
        /// <returns>The name of the legend item.</returns>
        string ISeries.GetLegendItemName(int index)
        {
            var result = _helper.GetLegendItemName(index);
            var chart = Chart as FlexChart;
            if (chart != null && chart.HasLegendItemFormat)
            {
                var e = new LegendItemFormatEventArgs(this.GetItem(index)) { Text = result };
                chart.OnLegendItemFormat(e);
                result = e.Text;
            }
            return result;
        }

        /// <summary>
        /// Gets the style of the show symbol of the legend item at the specified index. The Legendstyle is Series style.
        /// </summary>
        /// <param name="index">The zero-based index of the legend item.</param>
        /// <returns>The style of the legend item.</returns>
        _Style ISeries.GetLegendItemStyle(int index)
        {
            return _helper.GetLegendItemStyle(index);
        }

        #endregion

        #region ISeries

        /// <summary>
        /// Gets the chart type.
        /// </summary>
        /// <returns>The type of the chart.</returns>
        protected override ChartType? GetChartType()
        {
            return C1.Chart.ChartType.Scatter;
        }

        /// <summary>
        /// Gets the item by its index.
        /// </summary>
        /// <param name="i">The index of the item.</param>
        /// <returns>The item object by its index.</returns>
        protected override object GetItem(int i)
        {
            return _helper.GetItem(i);
        }

        #endregion
    }
}
