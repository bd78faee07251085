/*
 * Lays out and draws one pie, one donut, or a grid of pies, records a hit area for each drawn
 * slice, and maps points back to chart elements. Render shrinks the rectangle for header, footer,
 * legend and a label margin, then passes each group's values through RenderPieChart, which fixes
 * the start angle, center and radius. The inner RenderPie then walks the values, turning each one
 * into an angular sweep. Drawing goes through the private Render, which raises the chart's slice
 * events and appends to the hit-area list that HitTest later searches. The center, radius and
 * rectangles are kept in fields, and each rendering pass overwrites them.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Linq;
using C1.Util;

namespace C1.Chart
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    /// <summary>
    /// Represents an object that renders PieChart.
    /// </summary>
    public class PieRenderer : ChartRendererBase
    {
        /// <summary>
        /// Chart whose values, styles, selection and events drive every step; set once in the
        /// constructor.
        /// </summary>
        private IPieChart _chart;
        /// <summary>
        /// Hit areas from the last render, in drawing order, with each Tag holding the point index;
        /// cleared at the start of each pass and filled by the private Render.
        /// </summary>
        private List<IHitArea> _areas = new List<IHitArea>();
        /// <summary>
        /// Center of the most recently computed pie; in a multi-pie it ends up holding the last
        /// group's center.
        /// </summary>
        private _Point _center;
        private _Rect _plotRect;
        /// <summary>
        /// Rectangle left after header, footer and legend, before the label margin is applied.
        /// </summary>
        private _Rect _chartRect;
        private double _radius;
        private PieLabelRenderer _labelRenderer;
        /// <summary>
        /// One square cell per grid position, set only when a multi-pie has more than one group.
        /// </summary>
        private List<_Rect> _rects;

        /// <summary>
        /// Typed view of the chart for subclasses, which read selection, colors and styles through
        /// it.
        /// </summary>
        protected IPieChart Chart
        {
            get
            {
                return _chart;
            }
        }

        /// <summary>
        /// The coordinates of sub pie charts in a MultiPie.
        /// </summary>
        public List<_Rect> Rects
        {
            get
            {
                return this._rects;
            }
        }

        /// <summary>
        /// Create a new object that renders PieChart.
        /// </summary>
        public PieRenderer(IPieChart chart) : base(chart)
        {
            _chart = chart;
            _labelRenderer = new PieLabelRenderer(chart, this);
        }

        /// <summary>
        /// Render a chart element in the specified rectangle.
        /// </summary>
        /// <param name="chart">Chart using this renderer.</param>
        /// <param name="engine">Engine used for rendering.</param>
        /// <param name="x">X coordinate of the upper left corner of the rectangle.</param>
        /// <param name="y">Y coordinate of the upper left corner of the rectangle.</param>
        /// <param name="w">Width of the rectangle.</param>
        /// <param name="h">Height of the rectangle.</param>
        public override void RenderChart(IChartBase chart, IRenderEngine engine, double x, double y, double w, double h)
        {
            // The engine must also implement IRenderEngine2, and the coordinates are truncated to
            // whole pixels.
            Render((IRenderEngine2)engine, (int)x, (int)y, (int)w, (int)h);
        }

        /// <summary>
        /// Render pie chart into a rectangle.
        /// </summary>
        public void Render(IRenderEngine2 engine, int w, int h)
        {
            Render(engine, 0, 0, w, h);
        }

        /// <summary>
        /// Render pie chart into a rectangle.
        /// </summary>
        public void Render(IRenderEngine2 engine, int x, int y, int w, int h)
        {
            // A zero-sized target returns before any measuring, so the fields and hit areas from
            // the previous render stay as they were.
            if (w == 0 || h == 0)
            {
                return;
            }

            _Rect rect;
            ILegend legend;

            rect = new _Rect(0, 0, w, h);
            rect.Left += x;
            rect.Top += y;

            // Each measuring call returns the rectangle that is still free, so the order header,
            // footer, legend decides which one gives up space first.
            rect = DrawTitle(engine, rect, _chart.Header, false, true);        // MESURE HEADER
            rect = DrawTitle(engine, rect, _chart.Footer, true, true);        // MESURE FOOTER

            legend = _chart.Legend;
            rect = MeasureLegend(engine, legend, rect);                        // MESURE LEGEND

            IPieDataLabel dlbl = _chart.DataLabel;

            // Labels are drawn only when a label object exists, has non-empty content and has a
            // position other than None.
            bool drawDataLabel = dlbl != null && !String.IsNullOrEmpty(dlbl.Content) && dlbl.Position != PieLabelPosition.None;
            double margin = 20;

            if (drawDataLabel && dlbl.Offset > 0)
            {
                // Labels placed outside or on the sides need room beyond the pie, so their offset
                // is added to the 20-pixel base margin.
                if (dlbl.Position == PieLabelPosition.Outside || dlbl.Position == PieLabelPosition.Sides)
                {
                    margin += dlbl.Offset;
                }
            }

            // With Auto placement, the estimated label height is added, but the margin is capped
            // at a quarter of the smaller side: in a 400x300 area it never exceeds 75.
            if (drawDataLabel && dlbl.Position == PieLabelPosition.Auto)
            {
                margin += _labelRenderer.EstimateHeight(engine, rect);
                double maxMargin = 0.25 * Math.Min(rect.Width, rect.Height);
                margin = Math.Min(margin, maxMargin);
            }

            _Margin padding = new _Margin() { Left = margin, Top = margin, Right = margin, Bottom = margin };

            // Saved before the padding so ChartRect still includes the label margin.
            _chartRect = rect;
            rect = padding.Apply(rect);

            _chart.OnRendering(engine, w, h);

            // Cleared before any slice is drawn, so the list holds only the slices from this pass.
            _areas.Clear();

            var chart = RenderUtils.AsMultiPie(_chart);

            if (chart != null)
            {
                var nGrs = chart.NGroups;
                // More than one group is laid out as a grid; a single group is drawn like a plain
                // pie.
                if (nGrs > 1)
                {
                    _rects = this.RenderMultiPie(rect, nGrs);

                    var titleHeight = 0D;
                    _Style style3 = this.GetTitleStyle();

                    engine.SetFont(style3.Font);

                    var naTitles = new string[nGrs];

                    // The first pass only measures the group names, so that every cell gives up
                    // the same height for its title: the tallest title plus 4.
                    for (var grIdx = 0; grIdx < nGrs; grIdx++)
                    {
                        var title = chart.GetGroupName(grIdx);
                        naTitles[grIdx] = title;
                        if (!String.IsNullOrEmpty(title))
                        {
                            var sizeTitle1 = engine.MeasureString(title);

                            // height of title + top margin
                            titleHeight = Math.Max(titleHeight, sizeTitle1.Height + 4);
                        }
                    }

                    for (var grIdx = 0; grIdx < nGrs; grIdx++)
                    {
                        var a = _rects[grIdx];

                        // Each pie area is moved down and shortened by the shared title height
                        // before its pie is drawn.
                        a.Top += titleHeight;
                        a.Height -= titleHeight;

                        RenderPieChart(engine, a, chart.GetValues(grIdx), grIdx);
                    }

                    // Titles are drawn after all pies, using the title style's stroke as the text
                    // fill, cut with an ellipsis to the cell width and centered horizontally.
                    if (titleHeight > 0)
                    {
                        engine.SetFill(style3.Stroke);

                        engine.SetFont(style3.Font);

                        for (var grIdx = 0; grIdx < nGrs; grIdx++)
                        {
                            var s = naTitles[grIdx];
                            if (!String.IsNullOrEmpty(s))
                            {
                                var a = _rects[grIdx];

                                s = RenderUtils.Compact(engine, s, a.Width, EllipsisFormat.End);
                                var sizeTitle = engine.MeasureString(s);
                                engine.DrawString(s, new _Point(a.Left + 0.5 * (a.Width - sizeTitle.Width), a.Top));
                            }
                        }
                    }
                }
                else
                {
                    RenderPieChart(engine, rect, GetAllValues(), 0);
                }
            }
            else
            {
                RenderPieChart(engine, rect, GetAllValues(), 0);
            }

            // Set only after the pies are drawn; HitTest uses it to decide whether a point is in
            // the chart area.
            _plotRect = rect;

            // Labels are rendered after the slices, so they appear above them.
            if (drawDataLabel)
            {
                _labelRenderer.Render(engine);
            }

            // The legend is rendered either way; when its position is None, the call passes
            // Position.None instead of LegendPosition.
            if (legend.Position != Position.None)
            {
                legend.Render(engine, LegendPosition, LegendRect);
            }
            else
            {
                legend.Render(engine, Position.None, LegendRect);
            }

            _chart.OnRendered(engine, w, h);
        }

        private _Style GetTitleStyle()
        {
            // Builds the group-title style from the Header style, falling back to the default
            // style when there is none.
            _Style localStyle = ChartBase.GetStyle(null);
            _Style localStyle2 = ChartBase.GetStyle("Header");

            if (localStyle2 == null)
            {
                localStyle2 = localStyle;
            }
            else
            {
                // The title text is painted with the stroke, so a Header style without a stroke
                // takes its fill for it.
                if (localStyle2.Stroke == null)
                {
                    localStyle2.Stroke = localStyle2.Fill;
                }

                // The merged result is used: the Header style combined with the default style.
                localStyle2 = localStyle2.Combine(localStyle, false);
            }

            return localStyle2;
        }

        /// <summary>
        /// Returns a list of clickable areas.
        /// </summary>
        public List<IHitArea> Areas
        {
            get
            {
                return _areas;
            }
        }

        /// <summary>
        /// Radius.
        /// </summary>
        public double Radius
        {
            get
            {
                return _radius;
            }
        }

        /// <summary>
        /// Coordinates.
        /// </summary>
        public _Point Center
        {
            get
            {
                return _center;
            }
        }

        /// <summary>
        /// Area after header, footer and legend, still including the label margin.
        /// </summary>
        public _Rect ChartRect
        {
            get
            {
                return _chartRect;
            }
        }

        /// <summary>
        /// Area after the label margin; in a multi-pie it is the whole grid area, not a single
        /// cell.
        /// </summary>
        public _Rect PlotRect
        {
            get
            {
                return _plotRect;
            }
        }

        private double[] GetAllValues()
        {
            double[] vals = _chart.GetValues();

            IAnimatedPieChart animChart = _chart as IAnimatedPieChart;
            if (animChart != null)
            {
                // Animated charts can replace the raw values, for example to scale them during a
                // transition, before sums and sweeps are taken.
                vals = animChart.TransformValues(vals);
            }

            return vals;
        }

        /// <summary>
        /// Picks the number of columns that gives the largest square cell: for each column count r,
        /// it tries ceil(nGroups / r) rows and takes the smaller of width/r and height/rows.
        /// </summary>
        private List<_Rect> RenderMultiPie(_Rect rect, int nGroups)
        {
            int maxR = 0, ncols = nGroups, nrows = 1;
            var titleSize = 0;

            for (int r = 1; r <= nGroups; r++)
            {
                // Integer ceiling: with 3 groups and r = 2, floor(4 / 2) gives 2 rows.
                var ncols2 = (int)Math.Floor((1.0 * nGroups + r - 1) / r);
                int newMax = (int)Math.Floor(rect.Width / r);
                int max2 = (int)Math.Floor(rect.Height / ncols2) - titleSize;

                if (max2 < newMax)
                {
                    newMax = max2;
                }

                // Only a strictly larger cell replaces the best one so far, so ties keep the
                // smaller column count. Example with 3 groups in 300x200: r=1 gives 66, r=2 gives
                // 100, r=3 also gives 100, so the grid stays at 2x2 with 100-pixel cells.
                if (maxR < newMax)
                {
                    maxR = newMax;
                    ncols = r;
                    nrows = ncols2;
                }
            }

            var rects = new List<_Rect>();

            int minGap = 8;
            // Leftover space is split evenly, which centers the grid: in the example, a1 = 0.5 *
            // (300 - 200) = 50 and b1 = 0.
            var a1 = 0.5 * (rect.Width - maxR * ncols);
            var b1 = 0.5 * (rect.Height - (maxR + titleSize) * nrows);

            for (int i = 0; i < nrows; i++)
            {
                for (int ii = 0; ii < ncols; ii++)
                {
                    // Each cell is inset by an 8-pixel gap on every side, so a 100-pixel cell
                    // gives an 84-pixel square. The list can hold more cells than groups (4 for
                    // 3), and the caller uses only the first nGroups.
                    rects.Add(new _Rect(
                        rect.Left + maxR * ii + minGap + a1,
                        rect.Top + (maxR + titleSize) * i + minGap + b1 + titleSize,
                        maxR - 2 * minGap,
                        maxR - 2 * minGap));
                }
            }

            return rects;
        }

        private void RenderPieChart(IRenderEngine2 engine, _Rect plotRect, double[] values, int igr = 0)
        {
            if (values == null)
            {
                return; //nothing to plot!
            }
            int n = values.Length;
            double sum = GetSum(values);
            // StartAngle is in degrees, and the extra 180 moves the zero point to the left side of
            // the circle, because the engine measures angles from the positive x axis.
            double startAngle = _chart.StartAngle + 180;
            bool reversed = _chart.Reversed;

            // The inner-radius ratio is clamped to the range 0 to 1, where 0 gives a full pie.
            double donutRadRatio = _chart.InnerRadius;
            if (donutRadRatio < 0)
            {
                donutRadRatio = 0;
            }
            else if (donutRadRatio > 1)
            {
                donutRadRatio = 1;
            }

            double labelOffset = _chart.Offset;
            double selectedItemOffsetRatio = _chart.SelectedItemOffset;
            int selIdx = _chart.SelectedIndex;

            // A valid selected index, together with a SelectedItemPosition other than Auto or
            // None, overrides the start angle so that the middle of the selected slice faces that
            // side.
            if (selIdx >= 0 && selIdx < n)
            {
                var selVal = values[selIdx];
                var selPos = _chart.SelectedItemPosition;

                if(selPos != Position.Auto && selPos != Position.None && DataUtils.IsValid(selVal))
                {
                    double resultedOffset = 0;

                    // Left is 180 degrees, and Right keeps 0. Top and Bottom swap signs when
                    // reversed, because the angle is negated below.
                    if(selPos == Position.Left)
                    {
                        resultedOffset = 180;
                    }
                    else if(selPos == Position.Top)
                    {
                        resultedOffset = reversed ? 90 : -90;
                    }
                    else if(selPos == Position.Bottom)
                    {
                        resultedOffset = reversed ? -90 : 90;
                    }

                    // Subtracting the rotation to the selected slice's middle turns the pie that
                    // far back. Example: values 1,1,2 with index 2 selected and Left give rotation
                    // 360*(2+1)/4 = 270, so the start is -90 and the middle of slice 2 falls at
                    // 180.
                    resultedOffset -= GetRotation(selIdx, values);

                    if (reversed)
                    {
                        resultedOffset = -resultedOffset;
                    }

                    startAngle = resultedOffset;
                }
            }

            // A zero or negative total stops here, before the center and radius are updated, so
            // nothing is drawn for this pie.
            if (sum <= 0)
            {
                return;
            }
            double start = startAngle * Math.PI / 180;

            double x1 = plotRect.Left + 0.5 * plotRect.Width;
            double y1 = plotRect.Top + 0.5 * plotRect.Height;
            // The radius fits the smaller half-side, with a minimum of 1.
            double r = Math.Min(0.5 * plotRect.Width, 0.5 * plotRect.Height);
            if (r < 1)
            {
                r = 1;
            }

            // The center is stored before the radius is reduced for labels; the pie stays centered
            // in its area and only shrinks.
            _center = new _Point(x1, y1);

            //calculate the new value for the pie radius and for x1,y1 in order
            // to have the pie enough small to have the labels placed around
            //the pie itself without being cupped
            if (_chart.DataLabel.Position == PieLabelPosition.Outside)
            {
                _Size maxLabelSize = MeasureMaxSizeLabel(engine);
                if (r + maxLabelSize.Width > 0.5 * plotRect.Width)
                {
                    r = 0.5 * plotRect.Width - maxLabelSize.Width;
                }

                if (r + maxLabelSize.Height > 0.5 * plotRect.Height)
                {
                    r = 0.5 * plotRect.Height - maxLabelSize.Height;
                }

                r = Math.Max(50, r);
            }
            else if (_chart.DataLabel.Position == PieLabelPosition.Sides)
            {
                _Size maxLabelSize = MeasureMaxSizeLabel(engine);
                double max = Math.Max(maxLabelSize.Width, maxLabelSize.Height);
                // With side labels, a third of the largest label size plus 10% of the radius is
                // taken off when the horizontal space left is too small; otherwise only the 10% is
                // removed.
                if (plotRect.Width - 2 * r < 1.0 / 3 * max)
                {
                    r = Math.Max(50, r - (1.0 / 3 * max + 0.1 * r));
                }
                else
                    r = r - 0.1 * r;
            }

            // The larger of the two offset ratios sets the shrink factor, so an exploded slice
            // stays inside the original radius.
            var sumOffsets = Math.Max(labelOffset, selectedItemOffsetRatio);

            // we want the selected item to contain the effects of label offset
            if (sumOffsets > 0)
            {
                // Example: r = 100 and a ratio of 0.25 give r = 80, and the label offset becomes
                // 20 pixels. The selected-item ratio stays a ratio and is multiplied by r later.
                r = r / (1 + sumOffsets);
                labelOffset = labelOffset * r;
            }

            _radius = r;

            // The donut hole is taken from the final radius, so it shrinks along with the pie.
            double donutRad = donutRadRatio * r;
            RenderPie(engine, values, r, donutRad, start, labelOffset, igr);
        }

        /// <summary>
        /// Returns the total value of the chart's values collection.
        /// </summary>
        public virtual double GetSum(Double[] vals = null)
        {
            if (vals == null)
            {
                vals = this.GetAllValues();
            }
            // Magnitudes are summed and values that fail DataUtils.IsValid are skipped, so 3 and
            // -1 total 4.
            return vals.Select(v => Math.Abs(v)).Where(val => DataUtils.IsValid(val)).Sum();
        }

        /// <summary>
        /// Measures the largest width and height of the formatted label text over every label
        /// index, counting all groups of a multi-pie.
        /// </summary>
        private _Size MeasureMaxSizeLabel(IRenderEngine a)
        {
            _Style style = _chart.DataLabel.GetStyle(null);
            var maxSizeLabel = new _Size();
            a.SetFont(style.Font);
            var ch = RenderUtils.AsMultiPie(_chart);
            double[] values = _chart.GetValues();
            var numLabels = (ch != null) ? ch.NGroups * values.Length : values.Length;
            for (int index = 0; index < numLabels; index++)
            {
                // A point-less HitTestInfo is created for each index, so that the label keywords
                // resolve against that data point.
                HitTestInfo hitInfo = new HitTestInfo(_chart, new _Point(), ChartElement.None);
                hitInfo.SetData(null, index);

                if (hitInfo.PointIndex >= 0)
                {
                    Keywords keywords = new Keywords(hitInfo);
                    string label = keywords.Replace(_chart.DataLabel.Content);
                    if (!String.IsNullOrEmpty(label))
                    {
                        _Size sizeTmp = a.MeasureString(label);
                        if (sizeTmp.Width > maxSizeLabel.Width)
                        {
                            maxSizeLabel.Width = sizeTmp.Width;
                        }

                        if (sizeTmp.Height > maxSizeLabel.Height)
                        {
                            maxSizeLabel.Height = sizeTmp.Height;
                        }
                    }
                }
            }

            return maxSizeLabel;
        }

        /// <summary>
        /// Returns rotation of selected value in degrees.
        /// </summary>
        protected virtual double GetRotation(int selIdx, double[]vals = null)
        {
            if (vals == null)
            {
                vals = this.GetAllValues();
            }

            // Returns the angle in degrees from the start of the pie to the middle of the selected
            // slice, using magnitudes only.
            var absVals = vals.Select(v => Math.Abs(v)).ToArray();

            var sum = GetSum(vals);
            // Invalid values before the selected one add nothing, matching how the sweeps are laid
            // out.
            var selValsSum = absVals.Take(selIdx).Where(val => DataUtils.IsValid(val)).Sum();

            var curVal = absVals[selIdx];

            return 360.0 * (selValsSum + 0.5 * curVal) / sum;
        }

        /// <summary>
        /// Render a pie chart with the given attributes to the specified render engine.
        /// </summary>
        /// <param name="engine">Render engine to use.</param>
        /// <param name="values">Values to render.</param>
        /// <param name="r">Pie radius.</param>
        /// <param name="irad">Inner Radius.</param>
        /// <param name="startAngle">Starting angle in radians.</param>
        /// <param name="offset">Label offset.</param>
        protected virtual void RenderPie(IRenderEngine2 engine,
                                         double[] values,
                                         double r, double irad,
                                         double startAngle, double offset, int igr = 0)
        {
            double sum = GetSum(values);
            // The whole circle, 2π, is shared among the values in proportion to their magnitudes.
            RenderPie(engine, values, sum, r, irad, startAngle, 2 * Math.PI, offset, igr);
        }

        private void RenderPie(IRenderEngine2 engine,
                                         double[] values, double sum,
                                         double r, double irad,
                                         double startAngle, double sweep, double offset, int igr = 0)
        {
            int n = values.Length;
            double xc = _center.X;
            double yc = _center.Y;

            bool reversed = _chart.Reversed;

            double selItemOffsetRatio = _chart.SelectedItemOffset;

            Slice selSlice = null;

            for (int i = 0; i < n; i++)
            {
                double v = values[i];
                // Values that fail DataUtils.IsValid are skipped entirely: they are not drawn and
                // they do not advance the angle.
                if (DataUtils.IsValid(v))
                {
                    v = Math.Abs(v);
                    bool isSelected = _chart.SelectionMode == ChartSelectionMode.Point && i == _chart.SelectedIndex;
                    double xc2 = xc;
                    double yc2 = yc;
                    // The stroke is the full palette color, while the fill gets the transparency
                    // from AddTransparency.
                    object fill = _chart.GetColor(i);
                    engine.SetStroke(fill);
                    engine.SetStrokePattern(null);
                    engine.SetStrokeThickness(1);
                    fill = AddTransparency(fill);
                    engine.SetFill(fill);

                    if (_chart.SelectionMode == ChartSelectionMode.Point && i == _chart.SelectedIndex)
                    {
                        _Style selectedStyle = _chart.GetStyle("Selected");

                        if (selectedStyle != null)
                        {
                            if (selectedStyle.Fill != null)
                            {
                                engine.SetFill(selectedStyle.Fill);
                            }

                            if (selectedStyle.Stroke != null)
                            {
                                engine.SetStroke(selectedStyle.Stroke);
                            }

                            engine.SetStrokeThickness(selectedStyle.StrokeThickness);

                            if (selectedStyle.StrokePattern != null)
                            {
                                engine.SetStrokePattern(selectedStyle.StrokePattern);
                            }
                        }
                    }

                    // A value equal to the total gets exactly 2π rather than a computed fraction,
                    // so a single non-zero value closes the circle. Otherwise, 1 out of 4 gives
                    // π/2.
                    var sweep0 = Math.Abs(v - sum) < 1e-10 ? 2 * Math.PI : 2 * Math.PI * v / sum;

                    // The selected slice moves out by its ratio of the radius, and other slices
                    // use the label offset already in pixels.
                    var selOffset = isSelected ? selItemOffsetRatio * r : offset;

                    //translate center out of the given angle by half of sweep
                    var transitionAngle = reversed ? startAngle - 0.5 * sweep0 : startAngle + 0.5 * sweep0;

                    if (selOffset > 0)
                    {
                        xc2 += selOffset * Math.Cos(transitionAngle);
                        yc2 += selOffset * Math.Sin(transitionAngle);
                    }

                    // A full circle is never moved off center.
                    if (sweep0 >= 2 * Math.PI)
                    {
                        xc2 = xc;
                        yc2 = yc;
                    }

                    // The selected slice's geometry is kept, and RenderSlice skips it, so it can
                    // be drawn after every other slice and therefore on top.
                    if(isSelected)
                    {
                        selSlice = new Slice()
                        {
                            Index = i,
                            CenterX = xc2,
                            CenterY = yc2,
                            Radius2 = r,
                            InnerRadius = irad,
                            Angle = startAngle,
                            Sweep = sweep0
                        };
                    }

                    // Draw slice
                    RenderSlice(engine, xc2, yc2, transitionAngle, i, r, irad, startAngle, sweep0, isSelected, igr);

                    // In reversed mode the angle decreases, so each slice's Angle is its end edge
                    // rather than its start.
                    if (reversed)
                    {
                        startAngle -= sweep0;
                    }
                    else
                    {
                        startAngle += sweep0;
                    }
                }
            }

            // Draw selected slice
            if (selSlice != null)
            {
                object fill = _chart.GetColor(selSlice.Index);
                engine.SetFill(fill);
                engine.SetStroke(fill);

                _Style selectedStyle = _chart.GetStyle("Selected");

                if (selectedStyle != null)
                {
                    if (selectedStyle.Fill != null)
                    {
                        engine.SetFill(selectedStyle.Fill);
                    }

                    if (selectedStyle.Stroke != null)
                    {
                        engine.SetStroke(selectedStyle.Stroke);
                    }

                    engine.SetStrokeThickness(selectedStyle.StrokeThickness);

                    if (selectedStyle.StrokePattern != null)
                    {
                        engine.SetStrokePattern(selectedStyle.StrokePattern);
                    }
                }

                RenderSelectedSlice(engine, selSlice, igr);
            }
        }

        /// <summary>
        /// Slice geometry kept for drawing later: Radius2 is the outer radius, and Angle and Sweep
        /// are in radians.
        /// </summary>
        protected class Slice
        {
            public int Index;
            public double CenterX;
            public double CenterY;
            public double Radius2;
            public double InnerRadius;
            public double Angle;
            public double Sweep;
        }

        /// <summary>
        /// Render a pie chart with all attributes for the given slice.
        /// </summary>
        /// <param name="engine">Render engine to use.</param>
        /// <param name="cx">X coordinate of the pie centre.</param>
        /// <param name="cy">Y coordinate of the pie centre.</param>
        /// <param name="currentAngle">Transition Angle in radians</param>
        /// <param name="i">Index of the pie slice to draw.</param>
        /// <param name="r">Pie radius.</param>
        /// <param name="irad">Inner radius for donut pie.</param>
        /// <param name="angle">Slice start angle in radians.</param>
        /// <param name="sweep">Slice sweep angle.</param>
        /// <param name="isSelected">Is slice selected or not.</param>
        protected void RenderSlice(IRenderEngine2 engine, double cx,
                                         double cy,
                                         double currentAngle, int i, double r, double irad,
                                         double angle, double sweep, bool isSelected, int igr = 0)
        {
            // Draws only unselected slices; selected ones are drawn through RenderSelectedSlice.
            if (!isSelected)
            {
                Render(engine, i, cx, cy, r, irad, angle, sweep, igr);
            }
        }

        /// <summary>
        /// Draws a slice saved earlier, with the center and radii it had when it was laid out.
        /// </summary>
        protected void RenderSelectedSlice(IRenderEngine2 engine, Slice selSlice, int igr = 0)
        {
            Render(engine, selSlice.Index, selSlice.CenterX, selSlice.CenterY, selSlice.Radius2, selSlice.InnerRadius, selSlice.Angle, selSlice.Sweep, igr);
        }

        private void Render(IRenderEngine2 engine, int pointIndex, double cx, double cy, double r, double irad, double angle, double sweep, int igr = 0)
        {
            // If the chart's rendering event returns false, the slice is not drawn, gets no hit
            // area and does not raise OnSliceRendered.
            if (!_chart.OnSliceRendering(engine, cx, cy, pointIndex, r, irad, angle, sweep))
            {
                return;
            }

            var pieSlice = new PieSlice()
            {
                PointIndex = pointIndex,
                CenterX = cx,
                CenterY = cy,
                Radius = r,
                InnerRadius = irad,
                Angle = angle,
                Sweep = sweep
            };

            // An animated chart may change the slice geometry. Drawing and the hit area use the
            // changed values, while both events get the original arguments.
            IAnimatedPieChart animChart = _chart as IAnimatedPieChart;
            if (animChart != null)
            {
                animChart.Transform(pieSlice);
            }

            IHitArea area = null;

            // Reversed slices are stored with Angle at their end edge, so the segment is drawn
            // from Angle - Sweep, which gives the engine an increasing range.
            if (_chart.Reversed)
            {
                // A positive inner radius draws a donut segment; a zero-width sweep draws nothing
                // and adds no hit area.
                if (irad > 0)
                {
                    if (sweep != 0)
                    {
                        engine.DrawDonutSegment(pieSlice.CenterX, pieSlice.CenterY, pieSlice.Radius, pieSlice.InnerRadius, pieSlice.Angle - pieSlice.Sweep, pieSlice.Sweep);
                        area = new DonutSegmentHitArea(new _Point(pieSlice.CenterX, pieSlice.CenterY),
                                            pieSlice.Radius, pieSlice.InnerRadius, pieSlice.Angle - pieSlice.Sweep, pieSlice.Sweep);
                    }
                }
                else if (sweep != 0)
                {
                    engine.DrawPieSegment(pieSlice.CenterX, pieSlice.CenterY, pieSlice.Radius, pieSlice.Angle - pieSlice.Sweep, pieSlice.Sweep);
                    area = new PieSegmentHitArea(new _Point(pieSlice.CenterX, pieSlice.CenterY),
                                        pieSlice.Radius, pieSlice.Angle - pieSlice.Sweep, pieSlice.Sweep);
                }
            }
            else
            {
                if (irad > 0)
                {
                    if (sweep != 0)
                    {
                        engine.DrawDonutSegment(pieSlice.CenterX, pieSlice.CenterY, pieSlice.Radius, pieSlice.InnerRadius, pieSlice.Angle, pieSlice.Sweep);
                        area = new DonutSegmentHitArea(new _Point(pieSlice.CenterX, pieSlice.CenterY),
                                            pieSlice.Radius, pieSlice.InnerRadius, pieSlice.Angle, pieSlice.Sweep);
                    }
                }
                else if (sweep != 0)
                {
                    engine.DrawPieSegment(pieSlice.CenterX, pieSlice.CenterY, pieSlice.Radius, pieSlice.Angle, pieSlice.Sweep);
                    area = new PieSegmentHitArea(new _Point(pieSlice.CenterX, pieSlice.CenterY),
                                        pieSlice.Radius, pieSlice.Angle, pieSlice.Sweep);
                }
            }

            if (area != null)
            {
                var ch = RenderUtils.AsMultiPie(_chart);
                // In a multi-pie the tag is a flat index across groups, pointIndex + group *
                // group-0 length: with 4 values per group, point 1 of group 2 gets 9.
                area.Tag = (ch != null && ch.NGroups > 1) ? pointIndex + igr * ch.GetValues(0).Length :
                                pointIndex;

                _areas.Add(area);
            }

            _chart.OnSliceRendered(engine, cx, cy, pointIndex, r, irad, angle, sweep);
        }

        /// <summary>
        /// Test a location for the appropriate chart element.
        /// </summary>
        public HitTestInfo HitTest(_Point pt)
        {
            // Regions are tested in a fixed order: header, footer, legend, then the plot, so an
            // overlapping header wins.
            HitTestInfo hit = new HitTestInfo(_chart, pt, ChartElement.None);
            int index = -1;
            if (HeaderRect.Contains(pt.X, pt.Y))
            {
                hit.ChartElement = ChartElement.Header;
            }
            else if (FooterRect.Contains(pt.X, pt.Y))
            {
                hit.ChartElement = ChartElement.Footer;
            }
            else if (LegendRect.Contains(pt.X, pt.Y))
            {
                hit.ChartElement = ChartElement.Legend;
                // The legend hit is resolved to an item index, and only a non-negative index is
                // stored.
                index = _chart.Legend.HitTest(pt.X, pt.Y);
                if (index >= 0)
                {
                    hit.SetData(null, index);
                }
            }
            else if ((_plotRect.Contains(pt.X, pt.Y)) || (_radius <= 1))
            {
                int count = _areas.Count;
                double minDist = Double.NaN;
                IHitArea targetHitArea = null;

                for (int i = 0; i < count; i++)
                {
                    _Point newPt = pt;
                    IHitArea area = _areas[i];
                    // The first area that contains the point wins, and Distance becomes 0.
                    // Otherwise the nearest area by its Distance is tracked, ignoring NaN
                    // distances.
                    if (area.Contains(newPt))
                    {
                        hit.SetData(null, (int)(area.Tag));
                        hit.Distance = 0;
                        break;
                    }
                    else
                    {
                        double d = area.Distance(newPt);
                        if (!Double.IsNaN(d))
                        {
                            if (Double.IsNaN(minDist) || d < minDist)
                            {
                                minDist = d;
                                targetHitArea = area;
                            }
                        }
                    }
                }

                // The nearest area is used only when the containment pass did not set Distance to
                // zero.
                if (hit.Distance != 0 && targetHitArea != null)
                {
                    hit.SetData(null, (int)targetHitArea.Tag);
                    hit.Distance = minDist;
                }

                hit.ChartElement = ChartElement.ChartArea;
            }
            return hit;
        }

        protected object AddTransparency(object fill)
        {
            var ch = _chart as IMetricProvider;

            // A custom palette, reported by the metric value 1, keeps its colors as they are;
            // every other fill is set to 70% opacity.
            if(ch != null && ch.GetMetric("CustomPalette") == 1)
            {
                return fill;
            }

            return RenderUtils.SetOpacity(fill, 0.7);
        }
    }
}
