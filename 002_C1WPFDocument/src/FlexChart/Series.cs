using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using C1.Chart;
using C1.WPF.Document.Util;
using GrapeCity.Documents.Text;
using DGColor = GrapeCity.Documents.Drawing.Color;
using DGFontStyle = GrapeCity.Documents.Text.FontStyle;

namespace C1.WPF.Document.FlexChart
{
#pragma warning disable 1591
	/// <summary>
	/// Determines the needed columns for the internal <see cref="Series"/>.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class SeriesColumn
	{
		DataType type;
		double[] values;

		public DataType DataType
		{
			get { return type; }
			set { type = value; }
		}

		public double[] Values
		{
			get { return values; }
			set { values = value; }
		}
	}

    /// <summary>
    /// Represents the information about a series object.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class Series : OwnedObject, ISeries, IStyleProvider
	{
        #region Components
        const C1.Chart.SeriesVisibility DefaultVisibility = C1.Chart.SeriesVisibility.Visible;
        /// <summary>
        /// Symbol size is held in document units; ISeries.SymbolSize converts it to and from chart
        /// units.
        /// </summary>
        const double DefaultSymbolSize = 150;
		const C1.Chart.SymbolMarker defMarker = SymbolMarker.Dot;
		static readonly ChartType? defChartType = null;

		private string name;

		private C1.Chart.SeriesVisibility visibility = SeriesVisibility.Visible;

		private System.Collections.Generic.List<SeriesColumn> seriesColumns = new System.Collections.Generic.List<SeriesColumn>();
		private double symbolSize = DefaultSymbolSize;

		private ChartType? chartType;
		private SymbolMarker symbolMarker;

		private C1Hyperlink hyperlink;

		private C1.Chart.TrendLineCalculator trendLineCalculator;

		private ChartStyle style = new ChartStyle();
		private ChartStyle altStyle = new ChartStyle();
		private ChartStyle symbolStyle = new ChartStyle();

		/// <summary>
		/// Constructor.
		/// </summary>
		public Series()
		{
			// Null means no per-series chart type is set.
			chartType = defChartType;
		}

		/// <summary>
		/// Creates a new instance of the current type.
		/// </summary>
		public override object CreateSame()
		{
			return new Series();
		}

        public override void AssignFrom(object source)
        {
            // Columns and the trend line calculator are not copied, and the hyperlink reference is
            // shared with the source rather than duplicated.
            Series s = source as Series;
            if(s == null) { return; }
            name = s.name;
            chartType = s.chartType;
            visibility = s.visibility;
            symbolSize = s.symbolSize;
            symbolMarker = s.symbolMarker;
            style.AssignFrom(s.style);
            altStyle.AssignFrom(s.altStyle);
            symbolStyle.AssignFrom(s.symbolStyle);
            hyperlink = s.hyperlink;
        }
        #endregion

        #region Object Model
        /// <summary>
        /// Gets or sets the collection object to which this series object belongs.
        /// </summary>
        public new SeriesCollection Owner
		{
			get { return (SeriesCollection)base.Owner; }
			internal set { base.Owner = value; }
		}

		/// <summary>
		/// Gets the owner chart object.
		/// </summary>
		public Chart Chart
		{
			get
			{
				// A series outside a collection has no chart. The explicit cast throws
				// InvalidCastException if the collection's owner is not a Chart.
				if (Owner == null)
					return null;
				return (Chart)Owner.Owner;
			}
		}

		/// <summary>
		/// Gets or sets a value that determines the text shown in the element that the series is represented in the legend.
		/// </summary>
		public string Text
		{
			get { return name; }
			set { name = value; }
		}

		/// <summary>
		/// Gets or sets a value that represents the chart type of the series that enables per-series chart type.
		/// </summary>
		public System.Nullable<ChartType> ChartType
		{
			get { return chartType; }
			set { chartType = value; }
		}

		/// <summary>
		/// Gets or sets a value that determines the way the series appears on the chart canvas.
		/// </summary>
		public SeriesVisibility Visibility
		{
			get { return visibility; }
			set { visibility = value; }
		}

		/// <summary>
		/// Gets or sets a value that determines the size of the symbols used to represent the chart points in this series.
		/// </summary>
		public double SymbolSize
		{
			get { return symbolSize; }
			set { symbolSize = value; }
		}

		/// <summary>
		/// Gets or sets a value determines the symbol that is used to represent the chart data points in this series.
		/// </summary>
		public SymbolMarker SymbolMarker
		{
			get { return symbolMarker; }
			set { symbolMarker = value; }
		}

		/// <summary>
		/// Gets a <see cref="ChartStyle"/> that determines the appearance of the series.
		/// </summary>
		public ChartStyle Style
		{
			get { return style; }
		}

		/// <summary>
		/// Gets a <see cref="ChartStyle"/> that determines the appearance of the series in the chart plot area
		/// when one or more data points are selected.
		/// </summary>
		public ChartStyle AltStyle
		{
			get { return altStyle; }
		}

		/// <summary>
		/// Gets a <see cref="ChartStyle"/> that determines the appearance of the symbols used to represent the
		/// chart data points in this series.
		/// </summary>
		public ChartStyle SymbolStyle
		{
			get { return symbolStyle; }
		}

		/// <summary>
		/// The Hyperlink applied to the series and shown on the legend.
		/// </summary>
		public C1Hyperlink Hyperlink
		{
			get { return hyperlink; }
			set { hyperlink = value; }
        }

        /// <summary>
        /// Gets the internal columns that the series needs. Customize the <see cref="SeriesColumn.DataType"/> and <see cref="SeriesColumn.Values"/> to customize the series.
        /// </summary>
        public List<SeriesColumn> Columns
        {
            get
            {
                return this.seriesColumns;
            }
        }

        #endregion

        #region ISeries
        /// <summary>
        /// Features this series does not support report fixed values: stacking group 0, an empty
        /// legend group, no data label and no own axes. Setters here discard their input.
        /// </summary>
        int ISeries.StackingGroup
        {
            get { return 0; }
            set { }
        }

        System.Nullable<C1.Chart.ChartType> C1.Chart.ISeries.ChartType
        {
            get { return chartType; }
            set { chartType = value; }
        }

        C1.Chart.SeriesVisibility C1.Chart.ISeries.Visibility
        {
            get { return visibility; }
            set { visibility = value; }
        }

        string C1.Chart.ISeries.Name
        {
            get { return name; }
            set { name = value; }
        }

        string C1.Chart.ISeries.LegendGroup
        {
            get { return string.Empty; }
            set { }
        }

        IDataLabel C1.Chart.ISeries.DataLabel
        {
            get { return null; }
        }

        IAxis ISeries.AxisX
        {
            get { return null; }
        }

        IAxis ISeries.AxisY
        {
            get { return null; }
        }

        /// <summary>
        /// The chart always comes from the owning collection; the engine cannot assign it.
        /// </summary>
        IChart ISeries.Chart
        {
            get { return Chart; }
            set
            {
                throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Converted to integer chart units and rounded half to even, so a fractional symbol size
        /// is lost on a round trip.
        /// </summary>
        int ISeries.SymbolSize
        {
            get { return (int)Math.Round(ChartBase.ToChartUnits(symbolSize)); }
            set { symbolSize = ChartBase.FromChartUnits(value); }
        }

        C1.Chart.SymbolMarker C1.Chart.ISeries.SymbolMarker
        {
            get { return symbolMarker; }
            set { symbolMarker = value; }
        }

        bool ISeries.HasCustomSymbol
        {
            get { return false; }
        }

        /// <summary>
        /// Binding members always throw, so data reaches the engine only through Columns, via
        /// GetValues and GetDataType.
        /// </summary>
        object C1.Chart.ISeries.DataSource
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        string C1.Chart.ISeries.Binding
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        string C1.Chart.ISeries.BindingX
        {
            get { throw new NotImplementedException(); }
            set { throw new NotImplementedException(); }
        }

        /// <summary>
        /// With a trend line calculator, column 0 is taken as Y and column 1 as X, and a missing
        /// column is passed as null. The trend is recalculated on every call. Sub-index 0 returns
        /// its Y values, 1 its X values, and any other index returns null.
        /// </summary>
        double[] C1.Chart.ISeries.GetValues(int subIndex)
        {
            // Trendline Code
            if (trendLineCalculator != null)
            {
                double[] x = this.seriesColumns.Count >= 0 && 1 < this.seriesColumns.Count ? this.seriesColumns[1].Values : null;
                double[] y = this.seriesColumns.Count >= 0 && 0 < this.seriesColumns.Count ? this.seriesColumns[0].Values : null;
                trendLineCalculator.Calculate(x, y);
                if (subIndex == 0) return trendLineCalculator.YVals;
                if (subIndex == 1) return trendLineCalculator.XVals;
                return null;
            }
            else
            {
                // Without a calculator, columns are returned by position. An index past the last
                // column gives null, while a negative index makes the list indexer throw
                // ArgumentOutOfRangeException.
                if (this.seriesColumns.Count < 0 || subIndex >= this.seriesColumns.Count)
                    return null;
                return this.seriesColumns[subIndex].Values;
            }
        }

        C1.Chart.DataType C1.Chart.ISeries.GetDataType(int subIndex)
        {
            // Same bounds rule as GetValues: an index past the last column reports DataType.None.
            if (this.seriesColumns.Count < 0 || subIndex >= this.seriesColumns.Count)
                return DataType.None;
            return this.seriesColumns[subIndex].DataType;
        }

        object C1.Chart.ISeries.GetItem(int i)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// No per-symbol or per-series customization is applied in these rendering hooks.
        /// </summary>
        bool C1.Chart.ISeries.OnSymbolRendering(C1.Chart.IRenderEngine engine, int index, double x, double y)
        {
            return true;
        }

        void C1.Chart.ISeries.OnSymbolRendered(C1.Chart.IRenderEngine engine, int index, double x, double y)
        {
        }

        bool C1.Chart.ISeries.OnRendering(C1.Chart.IRenderEngine engine)
        {
            return true;
        }

        void C1.Chart.ISeries.OnRendered(C1.Chart.IRenderEngine engine)
        {
        }

        /// <summary>
        /// Each series contributes exactly one legend entry, named by Text, drawn with the series
        /// style and without an image.
        /// </summary>
        string C1.Chart.ISeries.GetLegendItemName(int i)
        {
            return name;
        }

        string C1.Chart.ISeries.GetLegendItemGroup(int i)
        {
            return string.Empty;
        }

        object C1.Chart.ISeries.GetLegendItemImageSource(int i, ref C1.Chart._Size size)
        {
            return null;
        }

        C1.Chart._Style C1.Chart.ISeries.GetLegendItemStyle(int i)
        {
            return ((IStyleProvider)this).GetStyle(null);
        }

        int C1.Chart.ISeries.GetLegendItemLength()
        {
            return 1;
        }

        _Rect? C1.Chart.ISeries.GetDataRect(C1.Chart._Rect defaultRectangle)
        {
            return null;
        }

        /// <summary>
        /// "AltStyle" yields null, "Symbol" yields the symbol style, and any other name, including
        /// null, yields the series style. Unlike the data label and legend styles, none of these is
        /// combined with the chart style.
        /// </summary>
        _Style IStyleProvider.GetStyle(string name)
        {
            if (name == "AltStyle")
            {
                return null;
            }
            else if (name == "Symbol")
            {
                return symbolStyle._getCore();
            }
            return Style._getCore();
        }

        /// <summary>
        /// This always throws; styles change only through Style, AltStyle and SymbolStyle.
        /// </summary>
        void IStyleProvider.SetStyle(_Style s, string name)
        {
            throw new NotImplementedException();
        }
        #endregion

        #region Utilities

        internal C1.Chart.TrendLineCalculator TrendLineCalculator
		{
			get { return trendLineCalculator; }
			set { trendLineCalculator = value; }
		}
		#endregion
    }
    #pragma warning restore 1591
}
