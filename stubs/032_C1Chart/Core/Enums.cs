// Stand-in for the chart core's enumerations (namespace C1.Chart), with the members that the chart
// parts (032, 041, 045) and the report and document parts (013, 014, 002) name.
using System;

namespace C1.Chart
{
    /// <summary>
    /// The position of a chart element (legend, axis, label, selected slice).
    /// </summary>
    public enum Position
    {
        None,
        Left,
        Top,
        Right,
        Bottom,
        Auto,
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight,
        LeftTop,
        LeftBottom,
        RightTop,
        RightBottom,
    }

    /// <summary>
    /// The type of a chart or series.
    /// </summary>
    public enum ChartType
    {
        Column,
        Bar,
        Line,
        LineSymbols,
        Area,
        Scatter,
        Bubble,
        Funnel,
        Histogram,
        RangedHistogram,
    }

    /// <summary>
    /// The type of a series' values in one dimension; Date is the same as DateTime.
    /// </summary>
    public enum DataType
    {
        None,
        Number,
        DateTime,
        Date = DateTime,
    }

    /// <summary>
    /// The units of a date axis.
    /// </summary>
    public enum TimeUnits
    {
        None,
        Day,
        Week,
        Month,
        Quarter,
        Year,
    }

    public enum AxisType
    {
        X,
        Y,
    }

    public enum Orientation
    {
        Auto,
        Horizontal,
        Vertical,
    }

    public enum GridUnitType
    {
        Auto,
        Pixel,
        Star,
    }

    public enum Stacking
    {
        None,
        Stacked,
        Stacked100pc,
    }

    public enum SeriesVisibility
    {
        Visible,
        Legend,
        Plot,
    }

    public enum SymbolMarker
    {
        Dot,
    }

    public enum TickMark
    {
        None,
        Outside,
        Inside,
        Cross,
    }

    public enum AxisLabelAlignment
    {
        Center,
        Left,
        Right,
        Top,
        Bottom,
    }

    public enum OverlappingLabels
    {
        Auto,
        Show,
        Hide,
        Trim,
        WordWrap,
    }

    public enum ElementSizeType
    {
        Percentage,
        Pixel,
    }

    public enum FunnelChartType
    {
        Default,
        Funnel = Default,
        Rectangle,
    }

    /// <summary>
    /// How a histogram is drawn; Overlay draws both the bars and the frequency polygon, Line is the
    /// frequency polygon.
    /// </summary>
    [Flags]
    public enum HistogramAppearance
    {
        Histogram = 1,
        FrequencyPolygon = 2,
        Line = FrequencyPolygon,
        Overlay = Histogram | FrequencyPolygon,
    }

    public enum RadarChartType
    {
        Line,
        LineSymbols,
        Area,
        Scatter,
        Column,
    }

    public enum TreeMapType
    {
        Squarified,
        Horizontal,
    }

    public enum PieLabelPosition
    {
        None,
        Inside,
        Center,
        Outside,
        Radial,
        Circular,
        Auto,
        Sides,
    }

    public enum PieLabelOverlapping
    {
        Allow,
        Hide,
        Trim,
    }

    [Flags]
    public enum LabelOverlappingOptions
    {
        None = 0,
        OverlapDataPoints = 1,
        OverlapEachOther = 2,
    }

    /// <summary>
    /// The part of the chart at a point.
    /// </summary>
    public enum ChartElement
    {
        None,
        PlotArea,
        ChartArea,
        Legend,
        Header,
        Footer,
        SeriesSymbol,
    }

    public enum ChartSelectionMode
    {
        None,
        Series,
        Point,
    }

    public enum AxisGroupSeparator
    {
        None,
        Grid,
        Horizontal,
        Vertical,
    }

    public enum ErrorAmount
    {
        FixedValue,
        Percentage,
        StandardDeviation,
        StandardError,
        Custom,
    }

    public enum ErrorBarDirection
    {
        Both,
        Minus,
        Plus,
    }

    public enum ErrorBarEndStyle
    {
        Cap,
    }

    public enum FitType
    {
        Linear,
    }

    public enum QuartileCalculation
    {
        Exclusive,
    }

    public enum LegendScrollBars
    {
    }

    public enum HistogramBinning
    {
        Automatic,
        NumberOfBins,
    }

    /// <summary>
    /// Where a data label is drawn around its point.
    /// </summary>
    public enum LabelPosition
    {
        None,
        Top,
        Bottom,
        Left,
        Right,
    }

    public enum LabelOverlapping
    {
    }

    [Flags]
    public enum ContentOptions
    {
    }
}
