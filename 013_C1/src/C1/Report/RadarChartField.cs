/*
 * Turns a FlexChartField into a radar chart. BuildFlexChart gives the base a new FlexRadar, and
 * BuildChartVisualProps applies the base visual properties before copying chart type, start angle
 * and reversed onto it. Setters raise OnPropertyChanged only when a value changes.
 */
using System.ComponentModel;

namespace C1.Report
{
	public partial class RadarChartField : FlexChartField
	{
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void BuildChartVisualProps(C1.Document.FlexChart.ChartBase dst)
		{
			base.BuildChartVisualProps(dst);
			// The cast throws InvalidCastException for any chart that is not a FlexRadar.
			var radar = (C1.Document.FlexChart.FlexRadar)dst;
			radar.ChartType = _radarType;
			radar.StartAngle = StartAngle;
			radar.Reversed = Reversed;
		}


		protected override C1.Document.FlexChart.IDrawAndHitTest BuildFlexChart(C1.Document.FlexChart.Chart res)
		{
			// The res argument is ignored; each build starts from a new FlexRadar.
			return base.BuildFlexChart(new C1.Document.FlexChart.FlexRadar());
		}

		protected internal override ReportObject CreateSame()
		{
			return new RadarChartField();
		}

		protected override C1.Document.Serialization.IC1PropsTable GetPropsTable()
		{
			return _docPropsTable;
		}

		// chart type in radar
		const C1.Chart.RadarChartType _DefaultChartType = C1.Chart.RadarChartType.Column;
		/// <summary>
		/// The same constant serves as the ChartType default attribute and as the serializer's
		/// default, keeping them in agreement.
		/// </summary>
		C1.Chart.RadarChartType _radarType = _DefaultChartType;

		double _startAngle = 0;
		bool _reversed = false;

		/// <summary>
		/// Gets or sets the type of the radar chart.
		/// </summary>
		[DefaultValue(_DefaultChartType)]
		[C1Category("Chart")]
		[C1Description("RadarChartField.ChartType", "Specifies the radar chart type.")]
		public C1.Chart.RadarChartType ChartType
		{
			get
			{
				return _radarType;
			}
			set 
			{
				if (_radarType != value)
				{
					_radarType = value;
					OnPropertyChanged();
				}
			}
		}

		[DefaultValue(0d)]
		public double StartAngle
		{
			get
			{
				return _startAngle;
			}
			set 
			{
				// An exact comparison: any differing double, however small the difference, counts
				// as a change.
				if (_startAngle != value)
				{
					_startAngle = value;
					OnPropertyChanged();
				}
			}
		}

		[DefaultValue(false)]
		public bool Reversed
		{
			get
			{
				return _reversed;
			}
			set 
			{
				if (_reversed != value)
				{
					_reversed = value;
					OnPropertyChanged();
				}
			}
		}
	}
}
