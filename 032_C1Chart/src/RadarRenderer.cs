using System;
using System.Collections.Generic;
using System.Linq;
using C1.Chart.Plotters;
using System.ComponentModel;

namespace C1.Chart
{
	/// <summary>
	/// Overrides chart rendering to implement radar chart layout and rendering.
	/// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class RadarRenderer : ChartRenderer
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RadarRenderer"/> class.
        /// </summary>
        /// <param name="chart">The owner chart.</param>
        public RadarRenderer(IChart chart) : base(chart)
        {
        }

        private _Point _center;
        /// <summary>
        /// Gets the center of the radar.
        /// </summary>
        public _Point Center
        {
            get { return _center; }
        }

		private double _radius;
        /// <summary>
        /// Gets the relative size of the radar chart.
        /// </summary>
		public double Radius
		{
			get { return _radius; }
		}

        private bool _isPolar;
        /// <summary>
        /// Gets whether we are in polar coordinate system (false by default).
        /// </summary>
        public bool IsPolar
        {
            get { return _isPolar; }
        }

        /// <summary>
        /// Layout the radar chart.
        /// </summary>
        /// <param name="engine">The engine to use for measurement</param>
        /// <param name="rect">The available rect</param>
        /// <param name="size">The available size</param>
        public override void Layout(IRenderEngine engine, _Rect rect, _Size size)
        {
            IList<object> xitems = Chart.GetXItems();
            // Polar mode is chosen only when the first X item is a double; an empty or null list,
            // or non-double items, keep category (radar) angles.
            _isPolar = xitems != null && xitems.Count > 0 && xitems[0] is double;

            // measure legend
            if(Chart.Legend.Position != Position.None)
            {
                // The legend is measured first so the plot circle is fitted into whatever
                // rectangle is left beside it.
                rect = MeasureLegend(engine, Chart.Legend, rect);
            }

            // calculate center
            _center = new _Point(rect.Left + rect.Width * 0.5, rect.Top + rect.Height * 0.5);

            // calculate radius
            _radius = (Math.Min(rect.Width, rect.Height) / 2);

            // measure y axis
            double axisYHeight = Chart.AxisY.GetHeight(engine, _radius);
            
            // measure AxisX
            Chart.AxisX.GetHeight(engine, _radius);

            // The padding is the larger of the two axis annotation heights plus 8, so labels fit
            // outside the circle. With a radius of 150 and annotation heights of 12 and 14, the
            // radius becomes 150 - 22 = 128.
            double padding = Math.Max(Chart.AxisX.AnnoSize.Height, Chart.AxisY.AnnoSize.Height) + 8;
            // When the radius is no larger than the padding it is left as is, so the radius never
            // goes to zero or below.
            if (_radius > padding)
                _radius -= padding;

            // final target rect
            SetPlotRect();

            // layout axes
            Chart.AxisY.Layout(new _Rect(
                _center.X - axisYHeight, _center.Y - _radius, _radius, axisYHeight), // axis rect
                new _Rect(_center.X, _center.Y - _radius, _radius, _radius)); // "chart rect"

        }

        internal override void RenderPolarAxes(IRenderEngine engine, IList<IAxis> axes)
        {
            Chart.AxisX.RenderPolar(engine, RadarChart);
            Chart.AxisY.RenderPolar(engine, RadarChart);
        }

        /// <summary>
        /// Converts the specified position to screen coordinates.
        /// </summary>
        /// <param name="pt">The position to convert.</param>
        /// <param name="ax">The x-axis.</param>
        /// <param name="ay">The y-axis.</param>
        /// <returns>
        /// The converted position.
        /// </returns>
        public override _Point Convert(_Point pt, IAxis ax, IAxis ay)
        {
            var chart = RadarChart;

            // The radius scales linearly from the Y minimum at the center to the Y maximum at the
            // rim. Equal Y minimum and maximum divide by zero.
            double radius = Radius * (pt.Y - ay.GetMin()) / (ay.GetMax() - ay.GetMin());
            double angle = ConvertAngle(pt.X);
            return new _Point(
                Center.X + radius * Math.Cos(angle),
                Center.Y + radius * Math.Sin(angle));
        }
        
        /// <summary>
        /// Converts angle.
        /// </summary>
        /// <param name="value">The data value of X.</param>
        /// <returns>
        /// The converted angle.
        /// </returns>
        public double ConvertAngle(double value)
        {
            var chart = RadarChart;
            var ax = chart.AxisX;
            // Polar X values are read as degrees. Category X is spread over max - min + 1 slots,
            // so the last item stops one step short of the first. With min 0 and max 4, value 2
            // gives 2π·2/5.
            double angle = IsPolar ? value * Math.PI / 180 : 2 * Math.PI * (value - ax.GetMin()) / (ax.GetMax() - ax.GetMin() + 1);
            if (chart.Reversed)
            {
                // Negating the angle makes the chart run counterclockwise.
                angle = -angle;
            }

            // This shifts zero to the top (-π/2) and then turns it by StartAngle degrees. The
            // result is in radians, ready for Cos and Sin in Convert.
            angle -= (Math.PI / 2 - chart.StartAngle * Math.PI / 180);
            return angle;
        }

        /// <summary>
        /// Gets the associated <see cref="IPlotter"/> with the given series or the default <see cref="IPlotter"/>.
        /// </summary>
        /// <param name="series">The associated series.</param>
        /// <returns></returns>
        protected override IPlotter GetPlotter(ISeries series = null)
        {
            ChartType? type;
            if (series != null)
            {
                type = series.ChartType;
            }
            else
            {
                type = null;
            }
            // A series without its own chart type falls back to the chart-level type, so
            // type.Value is only null if the chart type is null too.
            if (type == null)
            {
                type = RadarChart.ChartType;
            }
            return GetPlotter(type.Value);
        }

        /// <summary>
        /// Gets the Radar Chart from the underlying chart property.
        /// </summary>
        protected IRadarChart RadarChart
        {
            get { return Chart as IRadarChart; }
        }
    }
}
