using System;
using System.ComponentModel;
using System.Linq;
using C1.Document.Serialization;
#if ASPNETCORE
using C1.Chart;
#else
using C1.Chart;
#endif
using C1.Document;
using C1.Report.Serialization;

namespace C1.Report.FlexChart
{
	/// <summary><see cref="ChartOptions"/> specifies options for the <see cref="FlexChartField"/> and <see cref="Axis"/>.</summary>
	public class ChartOptions : ChartObject
	{
		const bool DefaultInterpolateNulls = false;
		const ElementSizeType DefaultClusterSizeType = ElementSizeType.Pixel;
		const double DefaultClusterSize = 70;
		const double DefaultBubbleMinSize = 5;
		const double DefaultBubbleMaxSize = 30;
		const bool DefaultHistogramNormalCurve = false;
		const double DefaultHistogramBinWidth = double.NaN;
		const HistogramAppearance DefaultHistogramAppearance = HistogramAppearance.Overlay;
		const bool DefaultHistogramCumulativeMode = false;

		#region Serialization
		internal virtual bool ShouldSerialize()
		{
			return IsClusterSizeCustomized() || m_interpolateNulls != DefaultInterpolateNulls || m_bubbleMinSize != DefaultBubbleMinSize || m_bubbleMaxSize != DefaultBubbleMaxSize ||
				m_histogramNormalCurve != DefaultHistogramNormalCurve || !double.IsNaN(m_histogramBinWidth) || m_histogramAppearance != DefaultHistogramAppearance || m_histogramCumulativeMode != DefaultHistogramCumulativeMode;
		}
		internal virtual void ResetToDefaults()
		{
			ResetClusterSize();
			m_interpolateNulls = DefaultInterpolateNulls;
			m_bubbleMinSize = DefaultBubbleMinSize;
			m_bubbleMaxSize = DefaultBubbleMaxSize;
			m_histogramNormalCurve = DefaultHistogramNormalCurve;
			m_histogramBinWidth = DefaultHistogramBinWidth;
			m_histogramAppearance = DefaultHistogramAppearance;
			m_histogramCumulativeMode = DefaultHistogramCumulativeMode;
		}

		private static readonly OptionsPropsTable n = new OptionsPropsTable();

		private class OptionsPropsTable : C1PropsTable<ChartOptions>
		{
			const string InterpolateNullsName = "InterpolateNulls";
			const string ClusterSizeName = "ClusterSize";
			const string BubbleMinSizeName = "BubbleMinSize";
			const string BubbleMaxSizeName = "BubbleMaxSize";
			const string HistogramNormalCurveName = "HistogramNormalCurve";
			const string HistogramBinWidthName = "HistogramBinWidth";
			const string HistogramAppearanceName = "HistogramAppearance";
			const string HistogramCumulativeModeName = "HistogramCumulativeMode";
			public OptionsPropsTable()
			{
				RegisterProp(InterpolateNullsName, (w, o) => w.WriteBool(InterpolateNullsName, o.m_interpolateNulls, DefaultInterpolateNulls), (r, o) => o.m_interpolateNulls = r.ReadBool());
				RegisterProp(BubbleMinSizeName, (w, o) => w.WriteDouble(BubbleMinSizeName, o.m_bubbleMinSize, DefaultBubbleMinSize), (r, o) => o.m_bubbleMinSize = r.ReadDouble());
				RegisterProp(BubbleMaxSizeName, (w, o) => w.WriteDouble(BubbleMaxSizeName, o.m_bubbleMaxSize, DefaultBubbleMaxSize), (r, o) => o.m_bubbleMaxSize = r.ReadDouble());
				RegisterProp(ClusterSizeName, (w, o) => { if (o.IsClusterSizeCustomized()) w.WriteElementSize(ClusterSizeName, o.m_clusterSize); }
				, (r, o) => r.ReadElementSize(ref o.m_clusterSize));
				RegisterProp(HistogramNormalCurveName, (w, o) => w.WriteBool(HistogramNormalCurveName, o.m_histogramNormalCurve, DefaultHistogramNormalCurve), (r, o) => o.m_histogramNormalCurve = r.ReadBool());
				RegisterProp(HistogramBinWidthName, (w, o) => w.WriteDouble(HistogramBinWidthName, o.m_histogramBinWidth, DefaultHistogramBinWidth), (r, o) => o.m_histogramBinWidth = r.ReadDouble());
				RegisterProp(HistogramAppearanceName, (w, o) => w.WriteEnum(HistogramAppearanceName, o.m_histogramAppearance, DefaultHistogramAppearance), (r, o) => o.m_histogramAppearance = r.ReadEnum<HistogramAppearance>());
				RegisterProp(HistogramCumulativeModeName, (w, o) => w.WriteBool(HistogramCumulativeModeName, o.m_histogramCumulativeMode, DefaultHistogramCumulativeMode), (r, o) => o.m_histogramCumulativeMode = r.ReadBool());
			}
		}
		#endregion

		ElementSize m_clusterSize = new ElementSize { SizeType = DefaultClusterSizeType, Value = DefaultClusterSize };
		double m_bubbleMinSize = DefaultBubbleMinSize;
		double m_bubbleMaxSize = DefaultBubbleMaxSize;
		bool m_interpolateNulls;
		bool m_histogramNormalCurve;
		double m_histogramBinWidth = DefaultHistogramBinWidth;
		HistogramAppearance m_histogramAppearance = DefaultHistogramAppearance;
		bool m_histogramCumulativeMode = DefaultHistogramCumulativeMode;

		internal ChartOptions(FlexChartFieldBase field)
		{
			Owner = field;
		}
		internal bool IsClusterSizeCustomized() => m_clusterSize != null && (m_clusterSize.SizeType != DefaultClusterSizeType || m_clusterSize.Value != DefaultClusterSize);
		internal void ResetClusterSize()
		{
			m_clusterSize = new ElementSize { SizeType = DefaultClusterSizeType, Value = DefaultClusterSize };
		}

		internal override IC1PropsTable GetPropsTable()
		{
			return n;
		}

		/// <summary>Copies properties own a source object to this instance of the class.</summary>
		/// <param name="source">
		/// Object that is the source of the copy operation.
		/// </param>
		public override void AssignFrom(object source)
		{
			var src = (ChartOptions)source;

			m_bubbleMinSize = src.m_bubbleMinSize;
			m_bubbleMaxSize = src.m_bubbleMaxSize;
			m_interpolateNulls = src.m_interpolateNulls;
			m_clusterSize = src.m_clusterSize;
			m_histogramNormalCurve = src.m_histogramNormalCurve;
			m_histogramBinWidth = src.m_histogramBinWidth;
			m_histogramAppearance = src.m_histogramAppearance;
			m_histogramCumulativeMode = src.m_histogramCumulativeMode;
		}

		/// <summary>Copies all values to a new instance of the same class.</summary>
		public override object CreateSame() => new ChartOptions(null);

		/// <summary>Copies all values to a  ChartOptions object from Field class.</summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void CopyTo(C1.Document.FlexChart.ChartOptions dst)
		{
			dst.BubbleMaxSize = m_bubbleMaxSize;
			dst.BubbleMinSize = m_bubbleMinSize;

			if (m_clusterSize == null)
			{
				dst.ClusterSize.SizeType = DefaultClusterSizeType;
				dst.ClusterSize.Value = DefaultClusterSize;
			}
			else
			{
				dst.ClusterSize.SizeType = m_clusterSize.SizeType;
				dst.ClusterSize.Value = m_clusterSize.Value;
			}

			dst.InterpolateNulls = m_interpolateNulls;
			dst.HistogramNormalCurve = m_histogramNormalCurve;
			dst.HistogramBinWidth = m_histogramBinWidth;
			dst.HistogramAppearance = m_histogramAppearance;
			dst.HistogramCumulativeMode = m_histogramCumulativeMode;
		}

		/// <summary>Field property.</summary>
		public override FlexChartFieldBase Field => (FlexChartFieldBase)Owner;

		/// <summary>Decide if gaps should be plotted in place of null values or whether null values should be interpolated.</summary>
		/// <remarks>This property appiles to Line and Area type fields only.
		/// If true, the missing values in the data series are interpolated
		/// and the series is drawn as a continuous line.
		/// If False, the series is drawn with gaps where the missing data points are.</remarks>
		[DefaultValue(false)]
		public bool InterpolateNulls
		{
			get { return m_interpolateNulls; }
			set
			{
				if (m_interpolateNulls == value)
				{
					return;
				}
				m_interpolateNulls = value;
				OnPropertyChanged();
			}
		}

		/// <summary>
		/// Gets or sets width of clusters on the barchart.
		/// </summary>
		/// <remarks>
		/// Setting you can specify exact width value
		/// or indicate in how many different categories barchart will be separated.
		/// This works only for clustered barcharts, not stacked.
		/// </remarks>
		public ElementSize ClusterSize
		{
			get { return m_clusterSize; }
			set
			{
				if (m_clusterSize == value)
				{
					return;
				}
				m_clusterSize = value;
				OnPropertyChanged();
			}
		}

		/// <summary>
		/// Gets or sets minimum sizes value of bubble of bubblecharts.
		/// </summary>
		/// <remarks>
		/// This value is always considered "Pixel".
		/// Since bubble can be of different forms - circles, rectangles, etc -
		/// size is taken as the length of the smaller side of the rectangle
		/// inscribed into each bubble, scaled to its area. The size of
		/// the bubble with the smallest value is BubbleMinSize.
		/// </remarks>
		[DefaultValue(5d)]
		public double BubbleMinSize
		{
			get { return m_bubbleMinSize; }
			set
			{
				if (m_bubbleMinSize == value)
				{
					return;
				}
				m_bubbleMinSize = value;
				OnPropertyChanged();
			}
		}

		/// <summary>
		/// Gets or sets maximum sizes value of bubble of bubblecharts.
		/// </summary>
		/// <remarks>
		/// This value is always considered "Pixel".
		/// Since bubble can be of different forms - circles, rectangles, etc -
		/// size is taken as the length of the smaller side of the rectangle
		/// inscribed into each bubble, scaled to its area. The size of
		/// the bubble with the largest value is BubbleMaxSize.
		/// </remarks>
		[DefaultValue(30d)]
		public double BubbleMaxSize
		{
			get { return m_bubbleMaxSize; }
			set
			{
				if (m_bubbleMaxSize == value)
				{
					return;
				}
				m_bubbleMaxSize = value;
				OnPropertyChanged();
			}
		}

		/// <summary>
		/// Normal distribution curve.
		/// </summary>
		/// <remarks>
		/// If False normal distribution curve is not shown, if true it is shown.
		/// </remarks>
		[DefaultValue(false)]
		public bool HistogramNormalCurve
		{
			get { return m_histogramNormalCurve; }
			set
			{
				if (m_histogramNormalCurve == value)
				{
					return;
				}
				m_histogramNormalCurve = value;
				OnPropertyChanged();
			}
		}

		/// <summary>
		/// Gets or sets a width of histogram bins.
		/// </summary>
		[DefaultValue(double.NaN)]
		public double HistogramBinWidth
		{
			get { return m_histogramBinWidth; }
			set
			{
				if (m_histogramBinWidth == value)
				{
					return;
				}
				m_histogramBinWidth = value;
				OnPropertyChanged();
			}
		}

		/// <summary>
		/// Gets or sets the appearance of the histogram.
		/// </summary>
		/// <remarks>
		/// If Overlay then histogram overlays the data.
		/// If Side the histogram is to the right of the data.
		/// </remarks>
		[DefaultValue(HistogramAppearance.Overlay)]
		public HistogramAppearance HistogramAppearance
		{
			get { return m_histogramAppearance; }
			set
			{
				if (m_histogramAppearance == value)
				{
					return;
				}
				m_histogramAppearance = value;
				OnPropertyChanged();
			}
		}

		/// <summary>
		/// Gets or sets whether histogram should be cumulative.
		/// </summary>
		[DefaultValue(false)]
		public bool HistogramCumulativeMode
		{
			get { return m_histogramCumulativeMode; }
			set
			{
				if (m_histogramCumulativeMode == value)
				{
					return;
				}
				m_histogramCumulativeMode = value;
				OnPropertyChanged();
			}
		}
	}
}
