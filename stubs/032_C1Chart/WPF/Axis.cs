// Stand-in for C1.WPF.Chart's Axis: an axis of FlexChart, written from its callers (FlexChart,
// Series, ColorAxis, the behaviors and the scrollbar) and from the axis contract (IAxis) that
// AxisRenderer reads. Layout and drawing are done by AxisRenderer.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using C1.Chart;
using C1.WPF.Chart.Interaction;

namespace C1.WPF.Chart
{
    public class Axis : DependencyObject, IAxis, IStyleProvider
    {
        internal AxisRenderer _axrend;

        AxisType _axisType;
        Position _position = Position.Auto;
        double _min = double.NaN, _max = double.NaN;
        double _initMin = double.NaN, _initMax = double.NaN;
        double _origin = double.NaN;
        double _majorUnit = double.NaN, _minorUnit = double.NaN;
        double _logBase = double.NaN;
        double _labelAngle = double.NaN;
        bool _reversed, _labels = true, _axisLine = true, _majorGrid, _minorGrid;
        TickMark _majorTickMarks = TickMark.Outside, _minorTickMarks;
        AxisLabelAlignment _labelAlignment;
        OverlappingLabels _overlappingLabels;
        string _format, _title, _binding, _groupNames, _groupItemsPath, _plotAreaName;
        IEnumerable _itemsSource;
        int _groupVisibilityLevel, _tickLength = 4, _staggeredLines = 1;
        ChartStyle _style, _majorGridStyle, _minorGridStyle, _titleStyle, _groupStyle;
        C1AxisScrollbar _scrollbar;

        public Axis()
        {
            _axrend = new AxisRenderer(this);
        }

        /// <summary>
        /// The chart that the axis belongs to.
        /// </summary>
        public IChart Chart { get; set; }

        public virtual AxisType AxisType
        {
            get { return _axisType; }
            set { _axisType = value; }
        }

        public Position Position
        {
            get { return _position; }
            set { Set(ref _position, value); }
        }

        /// <summary>
        /// The smallest value shown; NaN for the smallest value of the data.
        /// </summary>
        public double Min
        {
            get { return _min; }
            set { SetLimit(ref _min, value); }
        }

        /// <summary>
        /// The largest value shown; NaN for the largest value of the data.
        /// </summary>
        public double Max
        {
            get { return _max; }
            set { SetLimit(ref _max, value); }
        }

        /// <summary>
        /// Set while a behavior or the scrollbar zooms or moves the axis: the limits set meanwhile
        /// keep the range the axis had before as its initial range.
        /// </summary>
        internal bool InnerUpdating { get; set; }

        /// <summary>
        /// The smallest value shown before the axis was zoomed or moved.
        /// </summary>
        internal double InitMin
        {
            get { return double.IsNaN(_initMin) ? ActualMin : _initMin; }
        }

        internal double InitMax
        {
            get { return double.IsNaN(_initMax) ? ActualMax : _initMax; }
        }

        /// <summary>
        /// The smallest value shown, as laid out at the last redraw.
        /// </summary>
        public double ActualMin
        {
            get { return _axrend.ActualMin; }
        }

        public double ActualMax
        {
            get { return _axrend.ActualMax; }
        }

        public double Origin
        {
            get { return _origin; }
            set { Set(ref _origin, value); }
        }

        public bool Reversed
        {
            get { return _reversed; }
            set { Set(ref _reversed, value); }
        }

        public bool Labels
        {
            get { return _labels; }
            set { Set(ref _labels, value); }
        }

        public double LabelAngle
        {
            get { return _labelAngle; }
            set { Set(ref _labelAngle, value); }
        }

        public AxisLabelAlignment LabelAlignment
        {
            get { return _labelAlignment; }
            set { Set(ref _labelAlignment, value); }
        }

        public OverlappingLabels OverlappingLabels
        {
            get { return _overlappingLabels; }
            set { Set(ref _overlappingLabels, value); }
        }

        public int StaggeredLines
        {
            get { return _staggeredLines; }
            set { Set(ref _staggeredLines, value); }
        }

        public string Format
        {
            get { return _format; }
            set { Set(ref _format, value); }
        }

        public string Title
        {
            get { return _title; }
            set { Set(ref _title, value); }
        }

        public bool AxisLine
        {
            get { return _axisLine; }
            set { Set(ref _axisLine, value); }
        }

        public bool MajorGrid
        {
            get { return _majorGrid; }
            set { Set(ref _majorGrid, value); }
        }

        public bool MinorGrid
        {
            get { return _minorGrid; }
            set { Set(ref _minorGrid, value); }
        }

        public TickMark MajorTickMarks
        {
            get { return _majorTickMarks; }
            set { Set(ref _majorTickMarks, value); }
        }

        public TickMark MinorTickMarks
        {
            get { return _minorTickMarks; }
            set { Set(ref _minorTickMarks, value); }
        }

        public double MajorUnit
        {
            get { return _majorUnit; }
            set { Set(ref _majorUnit, value); }
        }

        public double MinorUnit
        {
            get { return _minorUnit; }
            set { Set(ref _minorUnit, value); }
        }

        public double LogBase
        {
            get { return _logBase; }
            set { Set(ref _logBase, value); }
        }

        public int TickLength
        {
            get { return _tickLength; }
            set { Set(ref _tickLength, value); }
        }

        /// <summary>
        /// The items whose Binding property gives the labels of the axis values.
        /// </summary>
        public IEnumerable ItemsSource
        {
            get { return _itemsSource; }
            set { Set(ref _itemsSource, value); }
        }

        public string Binding
        {
            get { return _binding; }
            set { Set(ref _binding, value); }
        }

        /// <summary>
        /// The properties of the items (comma-separated) that group the labels, one level each.
        /// </summary>
        public string GroupNames
        {
            get { return _groupNames; }
            set { Set(ref _groupNames, value); }
        }

        public string GroupItemsPath
        {
            get { return _groupItemsPath; }
            set { Set(ref _groupItemsPath, value); }
        }

        /// <summary>
        /// The group levels shown: a positive level hides the levels below it, a negative one
        /// those beyond its magnitude.
        /// </summary>
        public int GroupVisibilityLevel
        {
            get { return _groupVisibilityLevel; }
            set { Set(ref _groupVisibilityLevel, value); }
        }

        public string PlotAreaName
        {
            get { return _plotAreaName; }
            set { Set(ref _plotAreaName, value); }
        }

        public ChartStyle Style
        {
            get { return _style; }
            set { Set(ref _style, value); }
        }

        public ChartStyle MajorGridStyle
        {
            get { return _majorGridStyle; }
            set { Set(ref _majorGridStyle, value); }
        }

        public ChartStyle MinorGridStyle
        {
            get { return _minorGridStyle; }
            set { Set(ref _minorGridStyle, value); }
        }

        public ChartStyle TitleStyle
        {
            get { return _titleStyle; }
            set { Set(ref _titleStyle, value); }
        }

        /// <summary>
        /// The scrollbar that zooms and moves the axis.
        /// </summary>
        public C1AxisScrollbar Scrollbar
        {
            get { return _scrollbar; }
            set
            {
                if (_scrollbar != value)
                {
                    var chart = Chart as FlexChart;
                    if (chart != null)
                    {
                        chart.RemoveScrollbar(_scrollbar);
                    }
                    _scrollbar = value;
                    if (_scrollbar != null)
                    {
                        _scrollbar.ParentAxis = this;
                    }
                }
            }
        }

        /// <summary>
        /// The labels of the group levels, from the grouped data of the series.
        /// </summary>
        internal List<IEnumerable<DoubleRange>> AxisGroupedLabels
        {
            get { return _axrend.AxisGroupedLabels; }
            set { _axrend.AxisGroupedLabels = value; }
        }

        /// <summary>
        /// The pixel position of a data value, as laid out at the last redraw.
        /// </summary>
        public double Convert(double value)
        {
            return _axrend.Convert(value);
        }

        public double ConvertBack(double pixel)
        {
            return _axrend.ConvertBack(pixel);
        }

        protected virtual double GetHeight(IRenderEngine engine, double maxWidth)
        {
            return _axrend.GetHeight(engine, maxWidth);
        }

        void Set<T>(ref T field, T value)
        {
            if (!EqualityComparer<T>.Default.Equals(field, value))
            {
                field = value;
                Invalidate();
            }
        }

        /// <summary>
        /// A limit set by the user starts a new initial range; one set while zooming keeps the
        /// range the axis had before the first zoom.
        /// </summary>
        void SetLimit(ref double field, double value)
        {
            if (InnerUpdating)
            {
                if (double.IsNaN(_initMin))
                {
                    _initMin = ActualMin;
                    _initMax = ActualMax;
                }
            }
            else
            {
                _initMin = _initMax = double.NaN;
            }
            Set(ref field, value);
        }

        void Invalidate()
        {
            (Chart as FlexChartBase)?.Invalidate();
        }

        #region IAxis

        double IAxis.GetMin()
        {
            return _axrend.ActualMin;
        }

        double IAxis.GetMax()
        {
            return _axrend.ActualMax;
        }

        double IAxis.GetHeight(IRenderEngine engine, double axisLength)
        {
            return GetHeight(engine, axisLength);
        }

        void IAxis.Layout(_Rect plotRect, _Rect viewRect)
        {
            _axrend.Layout(plotRect, viewRect);
        }

        void IAxis.Render(IRenderEngine engine)
        {
            var custom = this as ICustomRendering;
            if (custom == null || custom.OnRendering(engine))
            {
                _axrend.Render(engine, 0);
            }
            custom?.OnRendered(engine);
        }

        void IAxis.RenderPolar(IRenderEngine engine, IRadarChart radar)
        {
            _axrend.RenderPolar(engine, radar);
        }

        void IAxis.UpdateActualLimits(DataType? dataType, double min, double max, List<string> labels, List<double> values)
        {
            _axrend.UpdateActualLimits(dataType, min, max, labels, values);
        }

        string IAxis.FormatValue(double value)
        {
            return _axrend.FormatValue(value);
        }

        void IAxis.SetCustomConversion(Func<double, double, double, double> convert, Func<double, double, double, double> convertBack)
        {
            _axrend.SetCustomConversion(convert, convertBack);
        }

        List<double> IAxis.GetValues()
        {
            return _axrend.GetValues();
        }

        void IAxis.SetChartType(ChartType? chartType)
        {
            _axrend.ChartType = chartType;
        }

        _Style IAxis.GetGroupStyle()
        {
            return _groupStyle?.ToStyle();
        }

        void IAxis.SetGroupStyle(_Style style)
        {
            _groupStyle = style == null ? null : new ChartStyle(style);
        }

        _Size IAxis.AnnoSize
        {
            get { return _axrend.AnnoSize; }
            set { _axrend.AnnoSize = value; }
        }

        _Rect IAxis.Rect
        {
            get { return _axrend.AxisRect; }
        }

        bool IAxis.HasOrigin { get; set; }

        _Size IAxis.DesiredSize { get; set; }

        Dictionary<double, string> IAxis.CustomLabels { get; set; }

        AxisGroupSeparator IAxis.GroupSeparator { get; set; }

        IAxisGroupProvider IAxis.GroupProvider { get; set; }

        AxisLabelAlignment IAxis.GroupTitleAlignment { get; set; }

        bool IAxis.LabelMin { get; set; }

        bool IAxis.LabelMax { get; set; }

        TimeUnits IAxis.TimeUnit { get; set; }

        #endregion

        #region IStyleProvider

        /// <summary>
        /// The style of the axis (null name) or of a part of it, over the chart's style.
        /// </summary>
        _Style IStyleProvider.GetStyle(string name)
        {
            var chartStyle = (Chart as IStyleProvider)?.GetStyle(null);
            var axisStyle = _style?.ToStyle() ?? new _Style();
            ChartStyle part = null;
            switch (name)
            {
                case null:
                case "":
                    return axisStyle.Combine(chartStyle);
                case "MajorGrid":
                    part = _majorGridStyle;
                    break;
                case "MinorGrid":
                    part = _minorGridStyle;
                    break;
                case "Title":
                    part = _titleStyle;
                    break;
                default:
                    return null;
            }
            return (part?.ToStyle() ?? new _Style()).Combine(axisStyle).Combine(chartStyle);
        }

        void IStyleProvider.SetStyle(_Style style, string name)
        {
            var cs = style == null ? null : new ChartStyle(style);
            switch (name)
            {
                case "MajorGrid":
                    MajorGridStyle = cs;
                    break;
                case "MinorGrid":
                    MinorGridStyle = cs;
                    break;
                case "Title":
                    TitleStyle = cs;
                    break;
                default:
                    Style = cs;
                    break;
            }
        }

        #endregion
    }
}
