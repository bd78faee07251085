/*
 * Adapts the document-model axis to the chart engine's IAxis and IStyleProvider interfaces. Axis
 * settings are exposed read-only to the engine. Layout, value conversion, formatting and drawing
 * are forwarded to one lazily created AxisRenderer. Features the document model lacks report fixed
 * values (null binding, one staggered line, tick length 4, group level 0) or are plain
 * auto-properties the engine can write and read back. GetStyle layers part, axis and owner-chart
 * styles into the style the engine draws with.
 */
using System;
using C1.Chart;
using C1.Interop;

namespace C1.Document.FlexChart
{
    public partial class Axis : OwnedObject, IAxis, IStyleProvider
    {
        /// <summary>
        /// Created on first use and then reused, so every IAxis call below shares one renderer,
        /// along with the limits, layout and annotation size it stores.
        /// </summary>
        internal AxisRenderer axisRenderer
        {
            get
            {
                if (_renderer == null)
                {
                    _renderer = new AxisRenderer(this);
                }
                return _renderer;
            }
        }

        #region IAxis

        /// <summary>
        /// The axis has no data binding of its own, so Binding and ItemsSource are both null.
        /// </summary>
        string IAxis.Binding
        {
            get { return null; }
        }

        System.Collections.IEnumerable IAxis.ItemsSource
        {
            get { return null; }
        }

        double IAxis.Convert(double value)
        {
            return axisRenderer.Convert(value);
        }

        double IAxis.ConvertBack(double pixel)
        {
            return axisRenderer.ConvertBack(pixel);
        }

        double IAxis.GetMin()
        {
            return axisRenderer.ActualMin;
        }

        double IAxis.GetMax()
        {
            return axisRenderer.ActualMax;
        }

        double IAxis.GetHeight(IRenderEngine re, double axisLength)
        {
            return axisRenderer.GetHeight(re, axisLength);
        }

        void IAxis.Layout(_Rect plotRect, _Rect viewRect)
        {
            axisRenderer.Layout(plotRect, viewRect);
        }

        void IAxis.Render(IRenderEngine re)
        {
            axisRenderer.Render(re, 0);
        }

        void IAxis.RenderPolar(IRenderEngine re, IRadarChart radar)
        {
            axisRenderer.RenderPolar(re, radar);
        }

        /// <summary>
        /// The engine pushes the computed data range and category labels or values here; the
        /// renderer keeps them for later Convert, GetMin/GetMax and FormatValue calls.
        /// </summary>
        void IAxis.UpdateActualLimits(DataType? dataType, double min, double max, System.Collections.Generic.List<string> labels, System.Collections.Generic.List<double> values)
        {
            axisRenderer.UpdateActualLimits(dataType, min, max, labels, values);
        }

        string IAxis.FormatValue(double value)
        {
            return axisRenderer.FormatValue(value);
        }

        void IAxis.SetCustomConversion(Func<double, double, double, double> convert, Func<double, double, double, double> convertBack)
        {
            axisRenderer.SetCustomConversion(convert, convertBack);
        }

        System.Collections.Generic.List<double> IAxis.GetValues()
        {
            return axisRenderer.GetValues();
        }

        // Properties

        Position IAxis.Position
        {
            get { return Position; }
        }

        AxisType IAxis.AxisType
        {
            // The cast to object forces a reference comparison. The chart's own AxisX reports X
            // and any other axis reports Y. Owner must be set, or this throws.
            get { return (object)Owner.AxisX == this ? AxisType.X : AxisType.Y; }
        }

        double IAxis.Origin
        {
            get { return Origin; }
        }

        bool IAxis.Reversed
        {
            get { return Reversed; }
        }

        bool IAxis.Labels
        {
            get { return Labels; }
        }

        TickMark IAxis.MajorTickMarks
        {
            get { return MajorTickMarks; }
        }

        bool IAxis.MajorGrid
        {
            get { return MajorGrid; }
        }

        double IAxis.MajorUnit
        {
            get { return MajorUnit; }
        }

        TickMark IAxis.MinorTickMarks
        {
            get { return MinorTickMarks; }
        }

        bool IAxis.MinorGrid
        {
            get { return MinorGrid; }
        }

        double IAxis.MinorUnit
        {
            get { return MinorUnit; }
        }

        double IAxis.LogBase
        {
            get { return LogBase; }
        }

        bool IAxis.AxisLine
        {
            get { return AxisLine; }
        }

        AxisLabelAlignment IAxis.LabelAlignment
        {
            get { return LabelAlignment; }
        }

        double IAxis.LabelAngle
        {
            get { return LabelAngle; }
        }

        double IAxis.Min
        {
            get { return Min; }
        }

        double IAxis.Max
        {
            get { return Max; }
        }

        string IAxis.Format
        {
            get { return Format; }
        }

        string IAxis.Title
        {
            get { return Title; }
        }

        int IAxis.StaggeredLines
        {
            // The engine is always told to use a single label line.
            get { return 1; }
        }

        OverlappingLabels IAxis.OverlappingLabels
        {
            get { return OverlappingLabels; }
        }

        /// <summary>
        /// Stored on the renderer rather than the axis, so a value the engine writes is the one the
        /// renderer later sees.
        /// </summary>
        _Size IAxis.AnnoSize
        {
            get
            {
                return axisRenderer.AnnoSize;
            }
            set
            {
                axisRenderer.AnnoSize = value;
            }
        }

        /// <summary>
        /// Plain storage the engine can set and read back; nothing in this file uses these values.
        /// </summary>
        bool IAxis.HasOrigin { get; set; }

        _Size IAxis.DesiredSize { get; set; }

        /// <summary>
        /// The owner is assigned only through Axis.Owner, so the engine cannot replace it here.
        /// </summary>
        IChart IAxis.Chart
        {
            get
            {
                return Owner;
            }
            set
            {
                throw new NotSupportedException();
            }
        }

        _Rect IAxis.Rect
        {
            get
            {
                return axisRenderer.AxisRect;
            }
        }

        System.Collections.Generic.Dictionary<double, string> IAxis.CustomLabels { get; set; }

        string IAxis.PlotAreaName
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Axis grouping and per-chart-type handling are not supported: the setters do nothing and
        /// the group style is null.
        /// </summary>
        void IAxis.SetChartType(ChartType? ct)
        {
        }

        _Style IAxis.GetGroupStyle()
        {
            return null;
        }

        void IAxis.SetGroupStyle(_Style style)
        {

        }

        string IAxis.GroupNames { get; set; }

        string IAxis.GroupItemsPath { get; set; }

        AxisGroupSeparator IAxis.GroupSeparator { get; set; }

        IAxisGroupProvider IAxis.GroupProvider { get; set; }

        AxisLabelAlignment IAxis.GroupTitleAlignment { get; set; }

        /// <summary>
        /// The level reads as 0 whatever is written.
        /// </summary>
        int IAxis.GroupVisibilityLevel
        {
            get
            {
                return 0;
            }
            set
            {
                // nop
            }
        }

        /// <summary>
        /// The tick length is fixed at 4 and writes are discarded.
        /// </summary>
        int IAxis.TickLength
        {
            get { return 4; }
            set { }
        }

        bool IAxis.LabelMin { get; set; }

        bool IAxis.LabelMax { get; set; }

        TimeUnits IAxis.TimeUnit
        {
            get; set;
        }
        #endregion

        #region IStyleProvider
        /// <summary>
        /// The part style is combined with the axis style and then with the owner chart's style, in
        /// that order of precedence.
        /// </summary>
        _Style IStyleProvider.GetStyle(string part)
        {
            var pStyle = (Owner as IStyleProvider).GetStyle(null);
            var iStyle = Style._ToStyle();

            switch (part)
            {
                case ChartPart.MajorGrid:
                    var ret = MajorGridStyle._ToStyle().Combine(iStyle);

                    // A major grid with no stroke of its own takes the chart's ARGB stroke colour
                    // with alpha 64 of 255. For example, an opaque black 0xFF000000 becomes
                    // 0x40000000, a faint grid line.
                    if (ret.Stroke == null && pStyle.Stroke is int)
                    {
                        var c = C1Colors.FromArgb((pStyle.Stroke as int?).Value);
                        ret.Stroke = C1Colors.ToArgb((byte)64, c.R, c.G, c.B);
                    }
                    return ret.Combine(pStyle);
                case ChartPart.MinorGrid:
                    return MinorGridStyle._ToStyle().Combine(iStyle).Combine(pStyle);
                case ChartPart.Title:
                    return TitleStyle._ToStyle().Combine(iStyle).Combine(pStyle);
                default:
                    // A null or empty part returns the axis style over the chart style; any other
                    // unknown part name returns null.
                    if (string.IsNullOrEmpty(part))
                    {
                        return iStyle.Combine(pStyle);
                    }
                break;
            }

            return null;
        }

        /// <summary>
        /// Styles are read-only through this interface.
        /// </summary>
        void IStyleProvider.SetStyle(_Style style, string part)
        {
            throw new NotSupportedException();
        }
        #endregion
    }
}
