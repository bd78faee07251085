using System;
using System.Collections.Generic;
using C1.Chart;
using C1.Interop;

namespace C1.Document.FlexChart
{
    public partial class Axis
    {
        // fields
        double _origin = Double.NaN;
        /// <summary>
        /// NaN means automatic: the renderer works out the limit from the data.
        /// </summary>
        double _min = Double.NaN;
        double _max = Double.NaN;
        double _majorUnit = Double.NaN;
        double _minorUnit = Double.NaN;
        double _logBase = Double.NaN;
        double _labelAngle;
        bool _reversed;
        bool _axisLine;
        /// <summary>
        /// Labels are on by default; the other flags start off.
        /// </summary>
        bool _labels = true;
        bool _majorGrid;
        bool _minorGrid;
        string _format;
        string _title;
        AxisLabelAlignment _labelAlignment;
        TickMark _majorTickMarks;
        TickMark _minorTickMarks;
        OverlappingLabels _overlappingLabels;
        /// <summary>
        /// Auto lets the engine choose the side; FlexRadar overrides this in its constructor.
        /// </summary>
        Position _position = Position.Auto;
        /// <summary>
        /// Styles are created once and only changed in place, so references held elsewhere stay
        /// valid.
        /// </summary>
        ChartStyle _style = new ChartStyle();
        ChartStyle _majorGridStyle = new ChartStyle();
        ChartStyle _minorGridStyle = new ChartStyle();
        ChartStyle _titleStyle = new ChartStyle();
        /// <summary>
        /// Not copied by AssignFrom; every axis builds its own renderer.
        /// </summary>
        AxisRenderer _renderer;

        /// <summary>
        /// Copies the settings of another axis to this axis.
        /// </summary>
        public override void AssignFrom(object source)
        {
            Axis axis = source as Axis;
            if (axis == null)
            {
                // Anything other than an Axis is ignored and no exception is thrown.
                return;
            }
            _origin = axis._origin;
            _min = axis._min;
            _max = axis._max;
            _majorUnit = axis._majorUnit;
            _minorUnit = axis._minorUnit;
            _logBase = axis._logBase;
            _labelAngle = axis._labelAngle;
            _reversed = axis._reversed;
            _axisLine = axis._axisLine;
            _labels = axis._labels;
            _majorGrid = axis._majorGrid;
            _minorGrid = axis._minorGrid;
            _format = axis._format;
            _title = axis._title;
            _labelAlignment = axis._labelAlignment;
            _majorTickMarks = axis._majorTickMarks;
            _minorTickMarks = axis._minorTickMarks;
            _position = axis._position;
            _overlappingLabels = axis._overlappingLabels;
            // Styles are copied into the existing objects, so the two axes never share a style
            // instance.
            _style.AssignFrom(axis._style);
            _majorGridStyle.AssignFrom(axis._majorGridStyle);
            _minorGridStyle.AssignFrom(axis._minorGridStyle);
            _titleStyle.AssignFrom(axis._titleStyle);
        }

        /// <summary>
        /// Creates a new axis of the same type.
        /// </summary>
        public override object CreateSame()
        {
            return new Axis();
        }

        /// <summary>
        /// Gets the chart that owns the axis.
        /// </summary>
        public new Chart Owner
        {
            // The cast throws if the base owner is set to something other than a Chart.
            get { return (Chart)base.Owner; }
            internal set { base.Owner = value; }
        }

        /// <summary>
        /// Gets or sets the position of the axis.
        /// </summary>
        public Position Position
        {
            get { return _position; }
            set { _position = value; }
        }

        /// <summary>
        /// Gets or sets the value at which the axis crosses the perpendicular axis.
        /// </summary>
        public double Origin
        {
            get { return _origin; }
            set { _origin = value; }
        }

        /// <summary>
        /// Gets or sets whether the axis is reversed.
        /// </summary>
        public bool Reversed
        {
            get { return _reversed; }
            set { _reversed = value; }
        }

        /// <summary>
        /// Gets or sets whether the axis labels are visible.
        /// </summary>
        public bool Labels
        {
            get { return _labels; }
            set { _labels = value; }
        }

        /// <summary>
        /// Gets or sets the rotation angle of the axis labels.
        /// </summary>
        public double LabelAngle
        {
            get { return _labelAngle; }
            set { _labelAngle = value; }
        }

        /// <summary>
        /// Gets or sets the format string used for the axis labels.
        /// </summary>
        public string Format
        {
            get { return _format; }
            set { _format = value; }
        }

        /// <summary>
        /// Gets or sets the title of the axis.
        /// </summary>
        public string Title
        {
            get { return _title; }
            set { _title = value; }
        }

        /// <summary>
        /// Gets the style of the axis title.
        /// </summary>
        public ChartStyle TitleStyle
        {
            get { return _titleStyle; }
        }

        /// <summary>
        /// Gets or sets the location of the major tick marks.
        /// </summary>
        public TickMark MajorTickMarks
        {
            get { return _majorTickMarks; }
            set { _majorTickMarks = value; }
        }

        /// <summary>
        /// Gets or sets whether the major grid lines are visible.
        /// </summary>
        public bool MajorGrid
        {
            get { return _majorGrid; }
            set { _majorGrid = value; }
        }

        /// <summary>
        /// Gets the style of the major grid lines.
        /// </summary>
        public ChartStyle MajorGridStyle
        {
            get { return _majorGridStyle; }
        }

        /// <summary>
        /// Gets or sets the number of units between major tick marks.
        /// </summary>
        public double MajorUnit
        {
            get { return _majorUnit; }
            set { _majorUnit = value; }
        }

        /// <summary>
        /// Gets or sets the location of the minor tick marks.
        /// </summary>
        public TickMark MinorTickMarks
        {
            get { return _minorTickMarks; }
            set { _minorTickMarks = value; }
        }

        /// <summary>
        /// Gets or sets whether the minor grid lines are visible.
        /// </summary>
        public bool MinorGrid
        {
            get { return _minorGrid; }
            set { _minorGrid = value; }
        }

        /// <summary>
        /// Gets the style of the minor grid lines.
        /// </summary>
        public ChartStyle MinorGridStyle
        {
            get { return _minorGridStyle; }
        }

        /// <summary>
        /// Gets or sets the number of units between minor tick marks.
        /// </summary>
        public double MinorUnit
        {
            get { return _minorUnit; }
            set { _minorUnit = value; }
        }

        /// <summary>
        /// Gets or sets the logarithmic base of the axis.
        /// </summary>
        public double LogBase
        {
            get { return _logBase; }
            set { _logBase = value; }
        }

        /// <summary>
        /// Gets or sets whether the axis line is visible.
        /// </summary>
        public bool AxisLine
        {
            get { return _axisLine; }
            set { _axisLine = value; }
        }

        /// <summary>
        /// Gets or sets the alignment of the axis labels.
        /// </summary>
        public AxisLabelAlignment LabelAlignment
        {
            get { return _labelAlignment; }
            set { _labelAlignment = value; }
        }

        /// <summary>
        /// Gets or sets the minimum value of the axis.
        /// </summary>
        public double Min
        {
            get { return _min; }
            set { _min = value; }
        }

        /// <summary>
        /// Gets or sets the maximum value of the axis.
        /// </summary>
        public double Max
        {
            get { return _max; }
            set { _max = value; }
        }

        /// <summary>
        /// Gets the style of the axis.
        /// </summary>
        public ChartStyle Style
        {
            get { return _style; }
        }

        /// <summary>
        /// Gets or sets how overlapping labels are handled.
        /// </summary>
        public OverlappingLabels OverlappingLabels
        {
            get { return _overlappingLabels; }
            set { _overlappingLabels = value; }
        }
    }

    /// <summary>
    /// FlexChartCore is the base class for chart controls based on ChartEngine.
    /// </summary>
    public partial class Chart
    {
        // fields
        bool _rotated = false;
        Thickness _plotMargin;
        Stacking _stacking = Stacking.None;
        /// <summary>
        /// A new chart draws columns until a type is set.
        /// </summary>
        ChartType _chartType = ChartType.Column;
        SeriesCollection _series;
        /// <summary>
        /// Null until XItems is assigned.
        /// </summary>
        List<object> _xitems;
        ChartRenderer _renderer;
        List<IPlotArea> _plotAreas = new List<IPlotArea>();
    }
}
