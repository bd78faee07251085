/*
 * Measures, lays out and draws one chart axis through an abstract render engine, covering
 * Cartesian axes and the angular and radial axes of radar charts. UpdateActualLimits stores the
 * data type, the limits and the label lists. GetHeight then measures how thick the axis band must
 * be, counting labels, ticks, group levels and the title. Layout receives the final rectangles and
 * builds the value-to-pixel conversion, and Render or RenderPolar computes tick values and draws
 * grid lines, ticks, labels, group headers and the title. The measuring pass leaves _annoSize,
 * _labelAngle, _axisGroupedWidth and _headerSize behind for drawing, and drawing fills the toggle
 * and label rectangles that HitTest and HitTestLabels read.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using System.Linq.Expressions;
using System.Text;
using System.ComponentModel;



namespace C1.Chart
{
/// <summary>
/// One renderer wraps one IAxis. Optional features such as the custom formatter, TitleAngle and
/// RoundLimits are read only when the axis also implements IAxis2.
/// </summary>
[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
public class AxisRenderer
{
    private IAxis _axis;
    /// <summary>
    /// Null when the axis does not implement IAxis2; every read of this field goes through a null
    /// check or the null-conditional operator.
    /// </summary>
    private IAxis2 _axis2;
    /// <summary>
    /// _annoSize is the bounding size of the widest and tallest label after rotation.
    /// _GetAxisHeight writes it, and the margins, the stagger offsets in Render and _GetMaxTicks
    /// read it.
    /// </summary>
    private _Size _annoSize, _titleSize;
	/// <summary>
	/// Parallel lists filled by UpdateActualLimits. When _values is empty, label i is placed at
	/// value i, a rule shared by Render, RenderPolar, GetValues and _ShouldTiltLabels.
	/// </summary>
	private List<string> _labels = new List<string>();
    private List<double> _values = new List<double>();
    /// <summary>
    /// Rectangles of the labels drawn in the current pass. _CheckHeader tests new labels against
    /// them when OverlappingLabels is Hide, and Render clears the list before computing ticks.
    /// </summary>
    private List<_Rect> _labelRects = new List<_Rect>();
    /// <summary>
    /// One entry per rendered group level, null where no toggle was drawn, so the index HitTest
    /// returns lines up with the level order of the last header render.
    /// </summary>
    private List<_Rect?> _toggleRects = new List<_Rect?>();
    /// <summary>
    /// _plotRect bounds the grid lines. For vertical axes Layout stores _axisRect with the width
    /// and height of the passed rectangle swapped.
    /// </summary>
    private _Rect _plotRect, _axisRect;
    private const double ZERO_ANGLE_TOLERANCE = 0.25;
    private const double LABEL_PADDING = 1;
    private const double TICK_PADDING = 1;
    private const double GROUP_PADDING = 1;
    /// <summary>
    /// Gap in pixels between the outer end of a tick and a label on vertical axes; it is also
    /// subtracted from the wrap width of vertical index-based labels.
    /// </summary>
    private const double TITLE_AXIS_MARGIN = 4;
    /// <summary>
    /// Caps the number of minor tick positions that the linear walk in _RenderMinorLinear collects
    /// in each direction.
    /// </summary>
    private const double MAX_MINOR_TICKS = 1000;
    /// <summary>
    /// Pixel slack added to the measured band thickness. Vertical axes add it twice, once before
    /// and once after the label width.
    /// </summary>
    private const int COLLISION_BUFFER = 2;

    /// <summary>
    /// Set only by UpdateActualLimits. Both stay false for other data types, which turns off
    /// animated limits and leaves groupRange null.
    /// </summary>
    private bool _isDateTime;
    private bool _isNumber;
    /// <summary>
    /// _actualMin and _actualMax are the computed limits. _defaultMin and _defaultMax hold the
    /// axis's GetMin and GetMax taken just before recomputing, and they are the start points of
    /// limit animation; while they are NaN, before the first UpdateActualLimits, no interpolation
    /// happens.
    /// </summary>
    private double _actualMin, _actualMax;
	private double _defaultMin = double.NaN, _defaultMax = double.NaN;
    /// <summary>
    /// Effective label angle decided while measuring, including the automatic -45 tilt; Render and
    /// RenderPolar read this instead of the axis setting.
    /// </summary>
    private double _labelAngle;
    /// <summary>
    /// Date format picked by TimeTicks from the current range and used only when the axis has no
    /// Format of its own.
    /// </summary>
    private string _dateFormat;
    /// <summary>
    /// Set by _AddMinMaxLabels when it inserts an extra limit entry at the front of the value list;
    /// _RenderMinorLinear skips that many leading entries.
    /// </summary>
    private bool _labelsDoesMinLabel, _labelsDoesMaxLabel;
    /// <summary>
    /// _customLabels is an explicit override. _boundLabels caches labels built from an items
    /// source, and _bindingPath and _itemsSource are the keys that decide when the cache is
    /// rebuilt.
    /// </summary>
    private Dictionary<double, string> _customLabels;
    private Dictionary<double, string> _boundLabels;
    private string _bindingPath;
    private IEnumerable _itemsSource;
    /// <summary>
    /// Pixel width each label may take under Trim or WordWrap. Zero turns off trimming and wrapping
    /// in the numeric _RenderXValue overload.
    /// </summary>
    private double _axisWrapWidth;
    /// <summary>
    /// Increment chosen during the last Render or RenderPolar. It is NaN before that and whenever
    /// the span is NaN, and it is the fallback for ActualMajorUnit and ActualMinorUnit.
    /// </summary>
    private double _defaultMajorUnit = double.NaN;
    /// <summary>
    /// Largest group header text size. It stays zero without an IAxisGroupHeaderProvider, which
    /// keeps HasHeader false and the margins unaffected.
    /// </summary>
    private _Size _headerSize;
    /// <summary>
    /// One list of ranges per group level, innermost first. Render takes the names of the first
    /// list as its ordinary labels.
    /// </summary>
    private List<IEnumerable<DoubleRange>> _axisGroupedLabels;
    /// <summary>
    /// Pixel thickness of each group level, computed in GetHeight, with 0 for levels hidden by
    /// GroupVisibilityLevel. Header rendering stacks levels by adding these widths.
    /// </summary>
    private int[] _axisGroupedWidth;
    /// <summary>
    /// Overall data range handed to the group provider, a DoubleRange for numbers or a TimeRange
    /// for dates. It stays null when no bound series has values or the type is neither, and then
    /// every level above 0 is skipped.
    /// </summary>
    internal IRange groupRange;
    /// <summary>
    /// Coefficients of the linear and log conversions, pixel = _offset + _scale * v or * ln(v).
    /// _convert is the delegate chosen by _UpdateConversion.
    /// </summary>
    private double _offset, _scale;
    private Func<double, double> _convert;
    private IEnumerable<DoubleRange> _groupRanges;
    /// <summary>
    /// Custom converters receive the value plus the start and end pixel of the axis rectangle; the
    /// back converter gets the pixel in place of the value.
    /// </summary>
    private Func<double, double, double, double> _customConvert;
    private Func<double, double, double, double> _customConvertBack;
    private bool _labelsVerticalText;
    /// <summary>
    /// Hit entries for labels drawn shortened, pairing the full text with the drawn rectangle.
    /// Render clears them at the start of every pass.
    /// </summary>
    private List<AxisLabel> _axisLabels = new List<AxisLabel>();

	/// <summary>
	/// Starts with linear conversion while offset and scale are still 0, so Convert returns 0 for
	/// every value until Layout runs.
	/// </summary>
	public AxisRenderer(IAxis axis)
    {
        _axis = axis;
        _axis2 = axis as IAxis2;
        _convert = new Func<double, double>(_ConvertLinear);
    }

    private bool IsNumericOrDateTime
    {
        get
        {
            return _isNumber || _isDateTime;
        }
    }

    /// <summary>
    /// During an axis animation on a numeric or date axis this returns a point between the previous
    /// and the new minimum, interpolated by the chart's T. For example, a previous minimum of 0, a
    /// new minimum of 100 and T of 0.25 give 25. It needs a real previous minimum and distinct
    /// previous limits; otherwise the computed minimum is returned.
    /// </summary>
    public double ActualMin
    {
        get
        {
            IAnimatedChart iap = _axis.Chart as IAnimatedChart;
            if (iap != null && iap.IsAnimating && IsNumericOrDateTime && iap.AnimateAxes && !double.IsNaN(_defaultMin) && _defaultMin != _defaultMax)
            {
                return _defaultMin + iap.T * (_actualMin - _defaultMin);
            }
            return _actualMin;
        }
    }
    /// <summary>
    /// Mirrors ActualMin for the maximum and checks the same distinct-previous-limits condition, so
    /// both ends animate together or not at all.
    /// </summary>
    public double ActualMax
    {
        get
        {
            IAnimatedChart iap = _axis.Chart as IAnimatedChart;
            if (iap != null && iap.IsAnimating && IsNumericOrDateTime && iap.AnimateAxes && !double.IsNaN(_defaultMax) && _defaultMin != _defaultMax)
            {
                return _defaultMax + iap.T * (_actualMax - _defaultMax);
            }
            return _actualMax;
        }
    }

	/// <summary>
	/// For vertical axes this rectangle has width and height swapped relative to the one passed to
	/// Layout.
	/// </summary>
	public _Rect AxisRect { get { return _axisRect; } }
    /// <summary>
    /// Public setter, but every _GetAxisHeight call overwrites the value, so a size set from
    /// outside lasts only until the next measure.
    /// </summary>
    public _Size AnnoSize
    {
        get
        {
            return _annoSize;
        }
        set
        {
            _annoSize = value;
        }
    }
    public _Size TitleSize
    {
        get
        {
            return _titleSize;
        }
    }

    /// <summary>
    /// An explicit MajorUnit wins; otherwise the increment picked by the last render is returned,
    /// which is NaN before any render.
    /// </summary>
    public double ActualMajorUnit
    {
        get
        {
            if (!double.IsNaN(_axis.MajorUnit)) return _axis.MajorUnit;
            return _defaultMajorUnit;
        }
    }
    /// <summary>
    /// An explicit MinorUnit wins, then half of the computed major unit; for example, a computed
    /// major unit of 20 gives 10.
    /// </summary>
    public double ActualMinorUnit
    {
        get
        {
            if (!double.IsNaN(_axis.MinorUnit)) return _axis.MinorUnit;
            if (!double.IsNaN(_defaultMajorUnit)) return 0.5 * _defaultMajorUnit;
            return double.NaN;
        }
    }

    /// <summary>
    /// Half the label width leaves room for a label centred on the axis start; a wider group header
    /// takes precedence.
    /// </summary>
    public double MarginLeft
    {
        get
        {
            return Math.Max(AnnoSize.Width * 0.5, _headerSize.Width);
        }
    }
    /// <summary>
    /// The end side has no header, so only half a label width is reserved.
    /// </summary>
    public double MarginRight
    {
        get
        {
            return AnnoSize.Width * 0.5;
        }
    }
    public double MarginTop
    {
        get
        {
            return Math.Max(AnnoSize.Height * 0.5, _headerSize.Height);
        }
    }
    public double MarginBottom
    {
        get
        {
            return AnnoSize.Height * 0.5;
        }
    }

    /// <summary>
    /// Both dimensions must be positive. Only the group-provider branch of GetHeight measures a
    /// header, so other layouts never report one.
    /// </summary>
    public bool HasHeader
    {
        get
        {
            return _headerSize.Width > 0 && _headerSize.Height > 0;
        }
    }

    /// <summary>
    /// Assigning a list does not re-measure; GetHeight must run again for _axisGroupedWidth to
    /// match it.
    /// </summary>
    public List<IEnumerable<DoubleRange>> AxisGroupedLabels
    {
        get
        {
            return _axisGroupedLabels;
        }
        set
        {
            if (_axisGroupedLabels != value)
            {
                _axisGroupedLabels = value;
            }
        }
    }

    /// <summary>
    /// When this is Bar, header rendering treats the axis as rotated and resolves an Auto position
    /// to Left.
    /// </summary>
    public ChartType? ChartType { get; set; }

    // call after setting data. calculates limits, major unit, actual labels
    public double GetHeight(IRenderEngine engine,
        double maxw
        )
    {
        // Returns the band thickness across the axis in pixels, using one of three branches:
        // grouped label lists, a group provider, or plain labels. Each branch sets _annoSize, and
        // the grouped branches also set _axisGroupedWidth; the title thickness is added at the
        // end.
        var axis = _axis;
        double width = 2;
        // A positive level hides levels numbered below it, and a negative level hides levels above
        // its absolute value. For example, 2 hides level 1 and -2 hides levels 3 and up.
        int level = axis.GroupVisibilityLevel;

        var gs = axis.GetGroupStyle();
        // Separator stroke thickness, or 0 without a group style. It is added to level thicknesses
        // so the separator lines do not overlap text.
        double thickness = gs == null ? 0 : gs.StrokeThickness;
        if (AxisGroupedLabels != null && AxisGroupedLabels.Any())
        {
            Queue<int> twidth = new Queue<int>();

            int gcount = 0;
            foreach(var ll in AxisGroupedLabels)
            {
                gcount++;
                // gcount counts from 1. Hidden levels get width 0 but still take a slot, so
                // indexes in _axisGroupedWidth match indexes in AxisGroupedLabels.
                if (level > 0 && gcount < level || level < 0 && gcount > -level)
                {
                    twidth.Enqueue(0);
                }
                else
                {
                    // Only the first list is measured with collayout false, so the label rotation
                    // applies to it alone. The queue is non-empty from the second level on, even
                    // if the earlier entries are zero, so the first level adds half the separator
                    // thickness and later ones add all of it.
                    int gw = (int)Math.Round(_GetAxisHeight(engine, axis, maxw, ll.Select(p => (p.Name)).ToList(), ll != AxisGroupedLabels.FirstOrDefault()) + (twidth.Any()? thickness : thickness/2));
                    twidth.Enqueue(gw);
                }
            }
            _axisGroupedWidth = twidth.ToArray();

            // Total band thickness is the sum of all levels plus half a separator, rounded to
            // whole pixels.
            width = twidth.Sum() + (int)Math.Round(thickness / 2);
        }
        else if (axis.GroupProvider != null)
        {
            // Fixed 5-pixel padding added to every provider level.
            int groupHeight = 5;

            // header size calculation
            var cw = _GetAxisHeight(engine, axis, maxw);
            groupRange = null;
            Queue<_Point> range = new Queue<_Point>();
            // Gathers the value extent of each series drawn on this axis, either assigned to it
            // directly or using the chart's default axis when unassigned.
            foreach(var series in axis.Chart.Series)
            {
                var ax = axis.AxisType == AxisType.X ? series.AxisX : series.AxisY;
                var chartAxis = axis.AxisType == AxisType.X ? axis.Chart.AxisX : axis.Chart.AxisY;
                var chartType = series.ChartType ?? series.Chart.ChartType;
                var rotated = series.Chart.IsRotated();

                if (ax == axis || ax == null && chartAxis == axis)
                {
                    // The X axis of an unrotated non-bar chart and the Y axis of a bar or rotated
                    // chart read series.GetValues(1); the other axis reads GetValues(0).
                    var v = (chartType == C1.Chart.ChartType.Bar || rotated) && axis.AxisType == AxisType.Y || chartType != C1.Chart.ChartType.Bar && !rotated && axis.AxisType == AxisType.X ?
                        series.GetValues(1) : series.GetValues(0);
                    if (v != null && v.Any())
                    {
                        // Each entry stores one series' minimum as X and maximum as Y, so the
                        // overall range below is the smallest X and the largest Y.
                        range.Enqueue(new _Point(v.Min(), v.Max()));
                    }
                }
            }

            if (range != null && range.Any())
            {
                if(_isNumber)
                {
                    groupRange = new DoubleRange(null, System.Convert.ToDouble(range.Min(p => p.X)), System.Convert.ToDouble(range.Max(p => p.Y)));
                }
                else if(_isDateTime)
                {
                    groupRange = new TimeRange(null, DataUtils.FromOADate(range.Min(p => p.X)), DataUtils.FromOADate(range.Max(p => p.Y)));
                }
            }

            // The array has 1 + count entries, with slot 0 for the ordinary labels and slots
            // 1..count for provider levels.
            var count = axis.GroupProvider.GetLevels(groupRange);
            _axisGroupedWidth = new int[1 + count];
            _axisGroupedWidth[0] = (int)Math.Round(cw + groupHeight + thickness / 2);
            // With a null groupRange the loop does not run, so every provider level keeps width 0.
            for (int i = 1; i < _axisGroupedWidth.Length && groupRange != null; i++)
            {
                var groups = axis.GroupProvider.GetRanges(groupRange, i);
                if (level > 0 && i < level)
                {
                    _axisGroupedWidth[i] = 0;
                    continue;
                }
                else if (level < 0 && i > -level)
                {
                    _axisGroupedWidth[i] = 0;
                    continue;
                }
                var groupl = groups == null ? null : groups.Select(p => p.Name).ToList();
                // A provider level adds the padding and a full separator. A level for which the
                // provider returns null ranges gets 0, so it takes no space.
                int counth = (int) Math.Round(_GetAxisHeight(engine, axis, maxw, groupl, true) + groupHeight + thickness);
                if (groupl == null) counth = 0;

                _axisGroupedWidth[i] = counth;
            }
            width = _axisGroupedWidth.Sum() + (int) Math.Round(thickness);

            // The header must be measured after _axisGroupedWidth is built, since
            // _MeasureHeaderOrTitleSize reads its length.
            _headerSize = _MeasureHeaderOrTitleSize(engine);

            // The label size grows to at least twice the header, so the half-label margins on both
            // ends also cover the header.
            _annoSize.Width = Math.Max(_annoSize.Width, _headerSize.Width * 2);
            _annoSize.Height = Math.Max(_annoSize.Height, _headerSize.Height * 2);
        }
        else
        {
            width = _GetAxisHeight(engine, axis, maxw);
        }


        var title = _axis.Title;
        if (!string.IsNullOrEmpty(title))
        {
            // measure the text
            var t = _axis.Title;
            var ts = ((IStyleProvider)_axis).GetStyle("Title");
            var angle = TitleAngle;
            engine.SetFont(ts.Font);

            // Without an angle, or with vertical text, the title is measured as is; otherwise the
            // rotated bounding box is used.
            if (double.IsNaN(angle) || ts.VerticalText)
            {
                _titleSize = RenderUtils.MeasureString(engine, t, ts.VerticalText);
            }
            else
            {
                _titleSize = RenderUtils.MeasureString(engine, t, false);

                angle *= Math.PI / 180;
                var width1 = _titleSize.Width;
                var height1 = _titleSize.Height;
                var cos = Math.Abs(Math.Cos(angle));
                var sin = Math.Abs(Math.Sin(angle));


                // Bounding box of a rotated rectangle. For example, 100 by 20 at 90 degrees
                // becomes 20 by 100, and at 45 degrees about 85 by 85.
                _titleSize.Width = width1 * cos + height1 * sin;
                _titleSize.Height = width1 * sin + height1 * cos;

                // On vertical axes the title's thickness runs along the measured width, so the two
                // are swapped to keep Height as the thickness.
                if (_IsVertical())
                {
                    var w = _titleSize.Width;
                    _titleSize.Width = _titleSize.Height;
                    _titleSize.Height = w;
                }
            }

            // The title adds only its thickness; Height always holds the extent across the axis at
            // this point.
            width += _titleSize.Height;
        }
        return width;
    }

    /// <summary>
    /// One tenth of the span, used to pad the formatted extremes when estimating label width. For
    /// example, 0..50 gives 5.
    /// </summary>
    private double _ComputeIncrement(double actualamin, double actualamax)
    {
        return 0.1 * (actualamax - actualamin);
    }

    // compute number of decimals to show
    private int _ComputeDelta(double increment)
    {
        // The exponent doubles as a count of decimals for Math.Round, which accepts only 0 through
        // 15, so any other result falls back to 0.
        int max = (int)_GetExponent(increment);
        if (max < 0 || max > 15) // extreme values
        {
            max = 0;
        }
        return max;
    }

    /// <summary>
    /// Measures the ordinary label row and returns the band thickness. It also sets _annoSize,
    /// _labelAngle, LabelsVerticalText and, for WordWrap, _axisWrapWidth, all of which rendering
    /// reads later.
    /// </summary>
    private double _GetAxisHeight(IRenderEngine engine, IAxis axis, double maxw)
    {
        var amin = axis.GetMin();
        var amax = axis.GetMax();
        // The default labels are those stored by UpdateActualLimits; custom labels replace them
        // below.
        var labels = _labels;

        var angle = axis.LabelAngle;
        // Starts at 0 for an unset angle, so measuring without tilt uses unrotated sizes; the
        // automatic tilt may change this below.
        _labelAngle = double.IsNaN(angle) ? 0 : angle;

        if (_axis.Labels)
        {
            var ls = ((IStyleProvider)_axis).GetStyle(null);
            engine.SetFont(ls.Font);
            LabelsVerticalText = ls.VerticalText;

            // Only custom labels whose key lies inside the current limits are measured, matching
            // those Render draws.
            if (CustomLabels?.Count > 0)
            {
                labels = new List<string>();
                for(int i = 0; i < CustomLabels.Count; i++)
                {
                    var cur = CustomLabels.ElementAt(i);
                    if (cur.Key >= amin && cur.Key <= amax)
                    {
                        labels.Add(cur.Value);
                    }
                }
            }

            // compute text size for y axis
            if (labels != null && labels.Count > 0)
            {
                if (_axis.OverlappingLabels == OverlappingLabels.WordWrap)
                {
                    // Wrap width is the number of stagger lines times the pixel length of one
                    // value unit. It relies on the conversion from the latest Layout, and before
                    // any Layout both conversions return 0, so the width is 0.
                    _axisWrapWidth = _axis.StaggeredLines * (Convert(amin + 1) - Convert(amin));
                }

                // Reset before taking maxima, so a label that has since gone away does not keep
                // the band wide. Null labels are skipped.
                _annoSize = new _Size();
                for (var i = 0; i < labels.Count; i++)
                {
                    if (labels[i] == null) continue;
                    var custom = labels[i];
                    if (_axis.OverlappingLabels == OverlappingLabels.WordWrap)
                    {
                        custom = RenderUtils.Wrap(engine, custom, _axisWrapWidth, 0);
                    }
                    var s = RenderUtils.MeasureString(engine, custom, LabelsVerticalText);
                    if (s.Width > _annoSize.Width) _annoSize.Width = s.Width;
                    if (s.Height > _annoSize.Height) _annoSize.Height = s.Height;

                }
                // Automatic tilt applies only to X axes with no explicit angle; -45 is chosen when
                // _ShouldTiltLabels finds neighbouring labels too close.
                if (double.IsNaN(angle) && axis.AxisType == AxisType.X)
                {
                    // tilt automatically
                    if (_ShouldTiltLabels(engine, maxw))
                    {
                        _labelAngle = angle = -45;
                    }
                    else
                    {
                        _labelAngle = 0;
                    }
                }
            }
            else
            {
                // Without label lists, the width is estimated from the formatted extremes padded
                // by a tenth of the range. For example, 0..1000 gives delta 0 and increment 100,
                // so "-100" and "1100" are measured.
                var smins = "";
                var smaxs = "";
                var delta = _ComputeDelta(amax - amin);
                var increment = _ComputeIncrement(amin, amax);
                // A natural-log axis rounds the logarithm of each limit to delta places before
                // exponentiating, and FormatValue shows it in e-power form.
                if (_axis.LogBase == Math.E)
                {
                    var amin2 = Math.Exp(Math.Round(Math.Log(amin), delta));
                    var amax2 = Math.Exp(Math.Round(Math.Log(amax), delta));
                    smins = FormatValue(amin2);
                    smaxs = FormatValue(amax2);
                }
                else
                {
                    bool useScroll = false;
                    // A scrollable axis measures its scroll window instead of the full limits, so
                    // the padding and rounding follow the visible span.
                    var iscrollax = _axis as IScrollableAxis;
                    if (iscrollax != null)
                    {
                        amin = iscrollax.ScrollMin;
                        amax = iscrollax.ScrollMax;
                        increment = _ComputeIncrement(amin, amax);
                        delta = _ComputeDelta(amax - amin);
                        useScroll = true;
                    }

                    // find widest string
                    if (!double.IsNaN(amin) && !double.IsNaN(amax) && !double.IsNaN(increment))
                    {
                        smins = FormatValue(Math.Round(amin - increment, delta));
                        smaxs = FormatValue(Math.Round(amax + increment, delta));
                        if (useScroll)
                        {
                            // Two extra characters widen the measured minimum string, reserving
                            // room for longer labels while scrolling.
                            smins += "0";
                            smins += "1";
                        }
                    }

                }
                _annoSize = engine.MeasureString(smins);
                _annoSize = _annoSize.Max(engine.MeasureString(smaxs));

                // Labels forced at the limits are formatted by the axis itself and can be wider
                // than the padded estimate, so they are included.
                if (_axis.LabelMin || _axis.LabelMax)
                {
                    _annoSize = _annoSize.Max(_LabelMinMaxSize(engine));
                }
            }

            // Converts the label box to its rotated bounding box, with the angle clamped to plus
            // or minus 90. Radar charts skip this because their labels are placed radially.
            if (!double.IsNaN(angle) && angle != 0 && !(axis.Chart is IRadarChart))
            {
                if (angle > 90)
                {
                    angle = 90;
                }
                else if (angle < -90)
                {
                    angle = -90;
                }
                angle = angle * Math.PI / 180.0;
                var w = _annoSize.Width;
                var h = _annoSize.Height;
                _annoSize.Width = w * Math.Abs(Math.Cos(angle)) + h * Math.Abs(Math.Sin(angle));
                _annoSize.Height = w * Math.Abs(Math.Sin(angle)) + h * Math.Abs(Math.Cos(angle));
            }
        }
        else
        {
            _annoSize = new _Size();
        }

        // X axes add label height per stagger line. Y axes add label width per stagger line, 4
        // pixels and a second collision buffer.
        double width = COLLISION_BUFFER;
        if (axis.AxisType == AxisType.X)
        {
            width += _annoSize.Height * axis.StaggeredLines;
        }
        else
        {
            width += _annoSize.Width * axis.StaggeredLines + 4 + COLLISION_BUFFER;
        }

        // ticks
        var tickOutside = 0.0;
        var tickLength = _axis.TickLength;
        var factor = 1.0;
        var et = _axis.MajorTickMarks;
        // The factor maps tick style to its outward share: Outside 1 gives the full tick length,
        // Cross 0 gives half, Inside -1 gives none. For example, length 5 crossed adds 2.5.
        if (et == TickMark.Outside) { factor = 1; }
        else if (et == TickMark.Inside) { factor = -1; }
        else if (et == TickMark.Cross) { factor = 0; }
        if (et != TickMark.None)
        {
            tickOutside = 0.5 * (1 + factor) * tickLength;
        }
        et = _axis.MinorTickMarks;
        if (et == TickMark.Outside) { factor = 1; }
        else if (et == TickMark.Inside) { factor = -1; }
        else if (et == TickMark.Cross) { factor = 0; }
        if (et != TickMark.None)
        {
            // The band keeps whichever of the major and minor ticks reaches further outward.
            tickOutside = Math.Max(tickOutside, 0.5 * (1 + factor) * tickLength);
        }

        width += tickOutside;

        return width;
    }

    /// <summary>
    /// Size of the limit labels as formatted by the axis's own FormatValue, taking the larger width
    /// and height of the two.
    /// </summary>
    private _Size _LabelMinMaxSize(IRenderEngine engine)
    {
        var min = new _Size();
        if (_axis.LabelMin)
        {
            min = engine.MeasureString(_axis.FormatValue(_axis.GetMin()));
        }

        var max = new _Size();
        if (_axis.LabelMax)
        {
            max = engine.MeasureString(_axis.FormatValue(_axis.GetMax()));
        }

        return new _Size(Math.Max(min.Width, max.Width), Math.Max(min.Height, max.Height));
    }

    // labels: precalculated custom labels. all labels must be single line
    private double _GetAxisHeight(IRenderEngine engine, IAxis axis, double maxw, List<string> customlabels, bool collayout = true)
    {
        // Measures one group level from a precomputed list. Unlike the three-argument overload it
        // filters no custom labels, does not wrap or stagger, applies rotation only when collayout
        // is false and without clamping, and counts the outward tick reach twice.
        var amin = axis.GetMin();
        var amax = axis.GetMax();

        var delta = _ComputeDelta(amax - amin);
        var increment = _ComputeIncrement(amin, amax);

        var angle = axis.LabelAngle;
        // Sets the shared label angle as a side effect. When several levels are measured, the last
        // call decides the angle Render uses.
        _labelAngle = double.IsNaN(angle) ? 0 : angle;

        if (_axis.Labels)
        {
            var ls = ((IStyleProvider)_axis).GetStyle(null);
            engine.SetFont(ls.Font);
            
            // Names are measured with engine.MeasureString directly, so vertical-text styling is
            // not considered here.
            if (customlabels != null && customlabels.Count > 0)
            {
                _annoSize = new _Size();
                for (var i = 0; i < customlabels.Count; i++)
                {
                    if (customlabels[i] == null) continue;
                    var s = engine.MeasureString(customlabels[i]);
                    if (s.Width > _annoSize.Width) _annoSize.Width = s.Width;
                    if (s.Height > _annoSize.Height) _annoSize.Height = s.Height;

                }
                // The tilt decision checks _labels and _values, not the list passed in.
                if (double.IsNaN(angle) && axis.AxisType == AxisType.X)
                {
                    // tilt automatically
                    if (_ShouldTiltLabels(engine, maxw))
                    {
                        _labelAngle = angle = -45;
                    }
                    else
                    {
                        _labelAngle = 0;
                    }
                }
            }
            else
            {
                var smins = "";
                var smaxs = "";
                if (_axis.LogBase == Math.E)
                {
                    var amin2 = Math.Exp(Math.Round(Math.Log(amin), delta));
                    var amax2 = Math.Exp(Math.Round(Math.Log(amax), delta));
                    smins = FormatValue(amin2);
                    smaxs = FormatValue(amax2);
                }
                else
                {
                    if (!double.IsNaN(amin) && !double.IsNaN(amax) && !double.IsNaN(increment))
                    {
                        smins = FormatValue(Math.Round(amin - increment, delta));
                        smaxs = FormatValue(Math.Round(amax + increment, delta));
                    }

                }
                _annoSize = engine.MeasureString(smins);
                var w2 = engine.MeasureString(smaxs);
                if (w2.Width > _annoSize.Width)
                {
                    _annoSize.Width = w2.Width;
                }
                if (w2.Height > _annoSize.Height)
                {
                    _annoSize.Height = w2.Height;
                }
            }

            // Only the level measured with collayout false is rotated; other levels keep upright
            // text sizes.
            if (!collayout && !double.IsNaN(angle) && angle != 0 && !(axis.Chart is IRadarChart))
            {
                angle = angle * Math.PI / 180.0;
                var w = _annoSize.Width;
                var h = _annoSize.Height;
                _annoSize.Width = w * Math.Abs(Math.Cos(angle)) + h * Math.Abs(Math.Sin(angle));
                _annoSize.Height = w * Math.Abs(Math.Sin(angle)) + h * Math.Abs(Math.Cos(angle));
            }
        }
        else
        {
            _annoSize = new _Size();
        }

        double width = COLLISION_BUFFER;
        if (axis.AxisType == AxisType.X)
        {
            width += _annoSize.Height;
        }
        else
        {
            width += _annoSize.Width + 4 + COLLISION_BUFFER;
        }

        // ticks
        var tickOutside = 0.0;
        var tickLength = _axis.TickLength;
        var factor = 1.0;
        var et = _axis.MajorTickMarks;
        if (et == TickMark.Outside) { factor = 1.0; }
        else if (et == TickMark.Inside) { factor = -1.0; }
        else if (et == TickMark.Cross) { factor = 0.0; }
        if (et != TickMark.None)
        {
            tickOutside = 0.5 * (1 + factor) * tickLength;
        }
        et = _axis.MinorTickMarks;
        if (et == TickMark.Outside) { factor = 1.0; }
        else if (et == TickMark.Inside) { factor = -1.0; }
        else if (et == TickMark.Cross) { factor = 0.0; }
        if (et != TickMark.None)
        {
            tickOutside = Math.Max(tickOutside, 0.5 * (1 + factor) * tickLength);
        }

        // The outward tick reach is counted twice for group levels.
        width += tickOutside * 2;

        return width;
    }

	/// <summary>
	/// Must run before Convert, ConvertBack or any rendering, because it sets the rectangles and
	/// rebuilds the conversion from them.
	/// </summary>
	public void Layout(_Rect axisRect, _Rect plotRect)
    {
        var isVertical = _IsVertical();
        var isLeft = _IsLeft();

        _plotRect = plotRect;
		if (isVertical)
		{
            // Vertical axes store the rectangle with width and height exchanged. Code that reads
            // _axisRect.Height and Width for Y axes sees the swapped values.
            _axisRect = new _Rect(axisRect.Left, axisRect.Top, axisRect.Height, axisRect.Width);
		}
		else
		{
			_axisRect = axisRect;
		}

        _UpdateConversion();
    } 

    /// <summary>
    /// Only Y axes count as vertical; the polar test treats X separately.
    /// </summary>
    private bool _IsVertical()
    {
        return _axis.AxisType == AxisType.Y;
    }
    /// <summary>
    /// True for every position except Top and Right. For horizontal axes true means the band sits
    /// below the plot, so labels grow downward from the rectangle's top.
    /// </summary>
    private bool _IsLeft()
    {
        if (_axis.Position == Position.Top || _axis.Position == Position.Right)
            return false;
        return true;
    }

    /// <summary>
    /// Draws ticks, labels, grid lines, minor marks, group headers and the title, in that order. A
    /// chart can veto the whole pass through ICustomRendering.OnRendering returning false and is
    /// told afterwards through OnRendered. The offset argument moves labels, ticks and the axis
    /// line outward.
    /// </summary>
    public void Render(IRenderEngine engine, double offset = 0)
    {
        // Label hit entries are cleared even when the method exits early, so stale hits never
        // survive a skipped render.
        _ClearHitTest();

        // exit if rendering is disabled for an enabled axis
        if (_axis.Position == Position.None || _axis.Rect == _Rect.Empty) return;

        // allow custom rendering
        ICustomRendering icustom = _axis as ICustomRendering;

        if(icustom != null && !icustom.OnRendering(engine)) return;

        // Angles outside plus or minus 90 are drawn as 90 or -90.
        var angle = _labelAngle;
        if (angle > 90) angle = 90;
        else if (angle < -90) angle = -90;
        var vert = _IsVertical();
        var left = _IsLeft();
        var amin = _axis.GetMin();
        var amax = _axis.GetMax();

        // With a NaN span no ticks or labels are drawn, but the title and axis line still render.
        var increment = amax - amin;

        var style = ((IStyleProvider)_axis).GetStyle(null);
        LabelsVerticalText = style.VerticalText;

        // Reset so ActualMajorUnit reports NaN if this pass computes no increment.
        _defaultMajorUnit = double.NaN;

        // compute label list
        if (!double.IsNaN(increment))
        {
            // calculate major ticks
            var defincrement = _GetIncrement();
            // A zero increment falls back to a tenth of a nice number above the span. For example,
            // span 37 gives nice 50, so the step is 5.
            if (defincrement == 0)
            {
                defincrement = _ComputeIncrement(increment) * 0.1;
            }
            _defaultMajorUnit = defincrement;

            // Number of whole steps plus one. For example, 0..100 by 20 gives 6 positions; the
            // linear generator stops once past the maximum.
            var count = (int)(Math.Floor(increment / defincrement) + 1);

            List<double> values = new List<double>();
            List<string> labels = new List<string>();
            _labelRects.Clear();

            double vmin;
            // On the category-direction axis, the X axis unrotated or the Y axis rotated,
            // histograms start ticks exactly at the minimum so they line up with bin edges.
            if ((_axis.AxisType == AxisType.X ^ _axis.Chart.IsRotated()) && _axis.Chart.Series.Any(s => RenderUtils.IsHistogram(s.ChartType)))
            {
                vmin = amin;
            }
            else
            {
                // Otherwise the first tick is the smallest multiple of the step not below the
                // minimum. For example, minimum 3 and step 5 give 5.
                vmin = Math.Floor(amin / defincrement) * defincrement;
                if (vmin < amin) vmin += defincrement;
            }

            var hasCustomStep = false;

            // manually set custom labels
            if (CustomLabels != null && CustomLabels.Count > 0)
            {
                for (int i = 0; i < CustomLabels.Count; i++)
                {
                    var cur = CustomLabels.ElementAt(i);
                    if (cur.Key >= amin && cur.Key <= amax)
                    {
                        values.Add(cur.Key);
                        labels.Add(cur.Value);
                    }
                }
            }
            else if (_labels != null && _labels.Count > 0)
            {
                labels = _labels;
                // Without stored values, label i sits at position i. hasCustomStep then enables
                // MajorUnit thinning and the trim or wrap width.
                if (_values.Count == 0)
                {
                    hasCustomStep = true;
                    for (int i = 0; i < labels.Count; i++)
                    {
                        values.Add(i);
                    }
                }
                else
                {
                    values = _values;
                }
            }
            else if (AxisGroupedLabels != null && AxisGroupedLabels.Any())
            {
                labels = AxisGroupedLabels.FirstOrDefault().Select(p => p.Name).ToList();
                if (_values.Count == 0)
                {
                    hasCustomStep = true;
                    for (int i = 0; i < labels.Count; i++)
                    {
                        values.Add(i);
                    }
                }
                else
                {
                    values = _values;
                }
            }
            else if(_isDateTime)
            {
                _CalculateDateValues(vmin, count, values, labels);
            }
            else if (double.IsNaN(_axis.LogBase))
            {
                _CalculateLinearValues(vmin, count, defincrement, values, labels);
            }
            else // log axis
            {
                // Log ticks use the stored limits rather than the animated ones, and the axis's
                // own MajorUnit.
                _CalculateLogarithmicValues(_actualMin, _actualMax, _axis.MajorUnit, values, labels, true);
            }

            // Uses the shorter list so labels and values of different lengths never index past
            // either.
            count = Math.Min(values.Count, labels.Count);

            // compute tick marks
            var tickLength = _axis.TickLength;
            var factor = 1.0;
            var et = _axis.MajorTickMarks;
            if (et == TickMark.Outside) { factor = 1.0; }
            else if (et == TickMark.Inside) { factor = -1.0; }
            else if (et == TickMark.Cross) { factor = 0.0; }
            // The tick runs from tickOutside to tickInside, measured from the axis edge away from
            // the plot. That is 0..L for Outside, -L..0 for Inside and -L/2..L/2 for Cross. With
            // no major ticks the factor stays 1, so labels still sit a full tick length out.
            var tickOutside = 0.5 * (factor - 1) * tickLength;
            var tickInside = 0.5 * (1 + factor) * tickLength;

            // unit alignment
            var unitAlignment = _GetUnitAlignment(vert);

            // render
            var grid = ((IStyleProvider)_axis).GetStyle("MajorGrid");
            var cs = _axis.Chart as IStyleConverter;
            // A chart implementing IStyleConverter may adjust the major grid style before it is
            // used.
            if (cs != null) cs.Convert(_axis, grid, "MajorGrid");

            // The axis style is kept to restore stroke settings after each grid line, because grid
            // and tick strokes share the engine state.
            var gridstyle = style;

            engine.SetFill(style.Stroke);
            engine.SetFont(style.Font);

            // A zero or negative stagger count is treated as one line.
            var staggerLines = _axis.StaggeredLines > 0 ? _axis.StaggeredLines : 1;

            // Only index-based labels get a trim or wrap width. Vertical axes use the rectangle
            // width less the title, the margin and 4 pixels; horizontal axes use one unit's pixel
            // length times the stagger lines, for example 40 pixels by 2 lines gives 80.
            if (hasCustomStep && (_axis.OverlappingLabels == OverlappingLabels.Trim || _axis.OverlappingLabels == OverlappingLabels.WordWrap))
            {
                if (vert)
                {
                    _axisWrapWidth = _axisRect.Width - TitleSize.Height - TITLE_AXIS_MARGIN - 4;
                }
                else
                {
                    _axisWrapWidth = Math.Abs(staggerLines * (Convert(amin + 1) - Convert(amin)));
                }
            }
            else
            {
                _axisWrapWidth = 0;
            }
            // With grouped labels and a visibility level above 1, the ordinary label row is
            // hidden, since level 1 itself is hidden.
            var hasHeader = AxisGroupedLabels != null && AxisGroupedLabels.Count > 0 && _axis.GroupVisibilityLevel > 1;
            for (var i = 0; i < count; i++)
            {
                // Stagger row of this label. For example, with 3 lines label 4 goes on row 1 and
                // is pushed out by one label size.
                var line = i % staggerLines;
                var val = values[i];

                var label = labels[i];

                var renderLabel = _axis.Labels && label != null && !hasHeader;
                // With index-based labels and a positive MajorUnit, only every MajorUnit-th index
                // is labelled. For example, MajorUnit 2 labels indexes 0, 2 and 4.
                if (renderLabel && hasCustomStep && _axis.MajorUnit > 0 && i % _axis.MajorUnit != 0)
                {
                    renderLabel = false;
                }
                // Values outside the limits get no grid line, tick or label.
                if (val < amin) continue;
                if (val > amax) continue;

                // When the items source implements IFormatValue, its text becomes the full name
                // recorded for hit testing.
                var axislabel = _axis.ItemsSource as IFormatValue;

                var vstring = axislabel != null ? axislabel.Format(val) : "";

                var rendgrid = _axis.MajorGrid;
                if (vert)
                {
                    // find yvalue of tick
                    var y = Convert(val);

                    // A label exactly at the bottom end is dropped when the horizontal axis below
                    // carries a group header, since both would sit in the same corner.
                    if (y == _axisRect.Bottom && _CheckOverlappingLabels(vert, left)) renderLabel = false;
                    // A non-finite pixel, such as the NaN a log axis gives for non-positive
                    // values, suppresses both grid line and label.
                    if (!DataUtils.IsValid(y))
                    {
                        rendgrid = renderLabel = false;
                    }
                    if (rendgrid)
                    {
                        engine.SetStroke(grid.Stroke);
                        engine.SetStrokeThickness(grid.StrokeThickness);
                        engine.SetStrokePattern(grid.StrokePattern);
                        engine.DrawLine(_plotRect.Left, y, _plotRect.Right, y);
                    }
                    // Restore axis stroke settings after the grid so ticks use the axis style.
                    engine.SetStrokePattern(null);
                    engine.SetStroke(gridstyle.Stroke);
                    engine.SetStrokeThickness(gridstyle.StrokeThickness);
                    if (left)
                    {
                        if (et != TickMark.None)
                        {
                            engine.DrawLine(_axisRect.Right - tickOutside, y, _axisRect.Right - tickInside, y);
                        }
                        if (renderLabel)
                        {
                            engine.SetFill(style.Stroke);
                            // The label anchor is the tick's outer end, less the margin, less one
                            // label width per stagger row and less the caller's offset.
                            var pos = new _Point(_axisRect.Right - tickInside - TITLE_AXIS_MARGIN - line * AnnoSize.Width - offset, y);
                            // Rotated labels on vertical axes go straight to RenderUtils with
                            // anchor pairs that depend on sign and whether the angle is exactly
                            // 90; they bypass overlap handling and are not added to _labelRects.
                            if (angle > 0)
                            {
                                if (angle == 90)
                                {
                                    RenderUtils.RenderRotatedText(engine, label, pos, 1, 2, pos, angle, null, null);
                                }
                                else
                                {
                                    RenderUtils.RenderRotatedText(engine, label, pos, 2, 1, pos, angle, null, null);
                                }
                            }
                            else if (angle < 0)
                            {
                                if (angle == -90)
                                {
                                    RenderUtils.RenderRotatedText(engine, label, pos, 1, 0, pos, angle, null, null);
                                }
                                else
                                {
                                    RenderUtils.RenderRotatedText(engine, label, pos, 2, 1, pos, angle, null, null);
                                }
                            }
                            else
                            {
                                // Unrotated labels go through _RenderXValue, which applies Trim,
                                // WordWrap and Hide and records hit rectangles.
                                _RenderXValue(engine, val, label, pos, 2, unitAlignment, vstring);
                            }

                        }
                    }
                    else
                    {
                        if (et != TickMark.None)
                        {
                            engine.DrawLine(_axisRect.Left + tickOutside, y, _axisRect.Left + tickInside, y);
                        }
                        if (renderLabel)
                        {
                            engine.SetFill(style.Stroke);
                            // Mirror of the left-side anchor: the label starts past the tick and
                            // margin and moves right by one label width per stagger row.
                            var pos = new _Point(_axisRect.Left + tickInside + TITLE_AXIS_MARGIN + line * AnnoSize.Width + offset, y);
                            if (angle > 0)
                            {
                                if (angle == 90)
                                {
                                    RenderUtils.RenderRotatedText(engine, label, pos, 1, 0, pos, angle, null, null);
                                }
                                else
                                {
                                    RenderUtils.RenderRotatedText(engine, label, pos, 0, 1, pos, angle, null, null);
                                }
                            }
                            else if (angle < 0)
                            {
                                if (angle == -90)
                                {
                                    RenderUtils.RenderRotatedText(engine, label, pos, 1, 2, pos, angle, null, null);
                                }
                                else
                                {
                                    RenderUtils.RenderRotatedText(engine, label, pos, 0, 1, pos, angle, null, null);
                                }
                            }
                            else
                            {
                                _RenderXValue(engine, val, label, pos, 0, unitAlignment, vstring);
                            }
                        }
                    }
                }
                else
                {
                    // Horizontal axes: grid lines are vertical, and labels stack by label height
                    // per stagger row.
                    var x = Convert(val);
                    if (!DataUtils.IsValid(x))
                    {
                        rendgrid = renderLabel = false;
                    }
                    // The label at the left end is dropped on a top axis when a left Y axis
                    // carries a group header.
                    if (x == _axisRect.Left && _CheckOverlappingLabels(vert, left)) renderLabel = false;

                    if (rendgrid)
                    {
                        engine.SetStroke(grid.Stroke);
                        engine.SetStrokeThickness(grid.StrokeThickness);
                        engine.SetStrokePattern(grid.StrokePattern);
                        engine.DrawLine(x, _plotRect.Top, x, _plotRect.Bottom);
                    }
                    engine.SetStrokePattern(null);
                    engine.SetStroke(gridstyle.Stroke);
                    engine.SetStrokeThickness(gridstyle.StrokeThickness);
                    if (left)
                    {
                        if (renderLabel)
                        {
                            engine.SetFill(style.Stroke);
                            var pos = new _Point(x, _axisRect.Top + tickInside + line * AnnoSize.Height + offset);
                            if (angle != 0)
                            {
                                // Rotated horizontal labels use the string overload, which
                                // positions by angle and applies its own overlap test; unrotated
                                // ones use unit alignment horizontally.
                                _RenderXValue(engine, label, pos, angle, left);
                            }
                            else
                            {
                                _RenderXValue(engine, val, label, pos, unitAlignment, 0, vstring);
                            }
                        }
                        // With grouped labels the major ticks are left out, because the group
                        // separators draw boundaries instead.
                        if ((AxisGroupedLabels == null || !AxisGroupedLabels.Any()) && et != TickMark.None)
                        {
                            x = Convert(val);
                            engine.DrawLine(x, _axisRect.Top + tickOutside + offset, x,
                                _axisRect.Top + tickInside + offset);
                        }

                    }
                    else
                    {
                        if (renderLabel)
                        {
                            engine.SetFill(style.Stroke);
                            var pos = new _Point(x, _axisRect.Bottom - tickInside - line * AnnoSize.Height - offset);
                            if (angle != 0)
                            {
                                _RenderXValue(engine, label, pos, angle, left);
                            }
                            else
                            {
                                _RenderXValue(engine, val, label, pos, unitAlignment, 2, vstring);
                            }
                        }
                        if (AxisGroupedLabels == null || !AxisGroupedLabels.Any())
                        {
                            if (et != TickMark.None)
                            {
                                x = Convert(val);
                                engine.DrawLine(x, _axisRect.Bottom - tickOutside - offset, x,
                                    _axisRect.Bottom - tickInside - offset);
                            }
                        }
                    }
                }
            }
            // Minor marks are derived from the major value list just built, so they must come
            // after it.
            _RenderMinorGridLines(engine, values, vert, left);

            // Grouped label lists take priority over a group provider; only one kind of header is
            // drawn.
            if(AxisGroupedLabels != null && AxisGroupedLabels.Any())
            {
                _RenderHeaders(engine);
            }
            else if(_axis.GroupProvider != null)
            {
                _RenderAxisHeaders(engine);
            }
        }
        // render title
        _Title_Render(engine, style, vert, left, offset);

        if(icustom != null) icustom.OnRendered(engine);
    }

    /// <summary>
    /// Linear axes delegate to _RenderMinorLinear. Log axes need a positive MinorUnit and draw only
    /// log steps that are not already major values and lie above the minimum.
    /// </summary>
    private void _RenderMinorGridLines(IRenderEngine engine, List<double> values, bool vert, bool left)
    {
        if (_axis.MinorGrid || _axis.MinorTickMarks != TickMark.None)
        {
            if (double.IsNaN(_axis.LogBase))
            {
                _RenderMinorLinear(engine, values, vert, left, false);
            }
            else
            {
                if (_axis.MinorUnit > 0)
                {
                    var coll = new List<double>();
                    _CalculateLogarithmicValues(_actualMin, _actualMax, _axis.MinorUnit, coll, null, false);

                    var toAdd = new List<double>();
                    for (int i = 0; i < coll.Count; i++)
                    {
                        var cur = coll[i];
                        if (values.IndexOf(cur) == -1 && cur > _actualMin)
                        {
                            toAdd.Add(cur);
                        }
                    }
                    _RenderMinorValues(engine, toAdd, vert, left);
                }
            }
        }
    }

    /// <summary>
    /// Draws the axis line and then the title on the side away from the plot. Vertical titles
    /// default to 90 degrees on the left and -90 on the right; horizontal titles are upright unless
    /// TitleAngle is set. Vertical-text titles take an early return, which is safe only because
    /// nothing follows.
    /// </summary>
    private void _Title_Render(IRenderEngine engine, _Style style, bool vert, bool left, double offset = 0)
    {
        engine.SetStroke(style.Stroke);
        engine.SetStrokeThickness(style.StrokeThickness);
        engine.SetStrokePattern(style.StrokePattern);
        if (vert)
        {
            if (left)
            {
                if (_axis.AxisLine)
                {
                    engine.DrawLine(_axisRect.Right - offset, _axisRect.Top, _axisRect.Right - offset, _axisRect.Bottom);
                }
                if (!string.IsNullOrEmpty(_axis.Title))
                {
                    // Centred in the title strip, half the title thickness in from the outer edge
                    // and halfway along the axis.
                    var pos = new _Point(_axisRect.Left + _titleSize.Height * 0.5, _axisRect.Top + 0.5 * _axisRect.Height);
                    var ts = ((IStyleProvider)_axis).GetStyle("Title");
                    var angle = TitleAngle;
                    angle = double.IsNaN(angle) ? 90 : angle;
                    engine.SetFill(ts.Stroke);
                    engine.SetFont(ts.Font);
                    if (ts.VerticalText)
                    {
                        RenderUtils.RenderText(engine, _axis.Title, pos, 1, 1, true);
                        return;
                    }
                    RenderUtils.RenderRotatedText(engine, _axis.Title, pos, 1, 1, pos, angle, null, null);
                }
            }
            else
            {
                if (_axis.AxisLine)
                {
                    engine.DrawLine(_axisRect.Left + offset, _axisRect.Top, _axisRect.Left + offset, _axisRect.Bottom);
                }
                if (!string.IsNullOrEmpty(_axis.Title))
                {
                    var pos = new _Point(_axisRect.Right - _titleSize.Height * 0.5, _axisRect.Top + 0.5 * _axisRect.Height);
                    var ts = ((IStyleProvider)_axis).GetStyle("Title");
                    var angle = TitleAngle;
                    angle = double.IsNaN(angle) ? -90 : angle;
                    engine.SetFill(ts.Stroke);
                    engine.SetFont(ts.Font);
                    if (ts.VerticalText)
                    {
                        RenderUtils.RenderText(engine, _axis.Title, pos, 1, 1, true);
                        return;
                    }
                    RenderUtils.RenderRotatedText(engine, _axis.Title, pos, 1, 1, pos, angle, null, null);
                }
            }
        }
        else if (left)
        {
            if (_axis.AxisLine)
            {
                engine.DrawLine(_axisRect.Left, _axisRect.Top + offset, _axisRect.Right, _axisRect.Top + offset);
            }
            if (!string.IsNullOrEmpty(_axis.Title))
            {
                var ts = ((IStyleProvider)_axis).GetStyle("Title");
                var angle = TitleAngle;
                engine.SetFill(ts.Stroke);
                engine.SetFont(ts.Font);
                if (double.IsNaN(angle) || ts.VerticalText)
                {
                    // With no angle the title is anchored at the outer edge and centred along the
                    // axis, so no rotation math is needed.
                    RenderUtils.RenderText(engine, _axis.Title, new _Point(_axisRect.Left + 0.5 * _axisRect.Width, _axisRect.Bottom), 1, 2, ts.VerticalText);
                    return;
                }
                var pos = new _Point(_axisRect.Left + _axisRect.Width * 0.5, _axisRect.Bottom - 0.5 * _titleSize.Height);
                RenderUtils.RenderRotatedText(engine, _axis.Title, pos, 1, 1, pos, angle, null, null);
            }
        }
        else
        {
            if (_axis.AxisLine)
            {
                engine.DrawLine(_axisRect.Left, _axisRect.Bottom - offset, _axisRect.Right, _axisRect.Bottom - offset);
            }
            if (!string.IsNullOrEmpty(_axis.Title))
            {
                var ts = ((IStyleProvider)_axis).GetStyle("Title");
                var angle = TitleAngle;
                engine.SetFill(ts.Stroke);
                engine.SetFont(ts.Font);
                if (double.IsNaN(angle) || ts.VerticalText)
                {
                    RenderUtils.RenderText(engine, _axis.Title, new _Point(_axisRect.Left + 0.5 * _axisRect.Width, _axisRect.Top), 1, 0, ts.VerticalText);
                    return;
                }
                var pos = new _Point(_axisRect.Left + _axisRect.Width * 0.5, _axisRect.Top + 0.5 * _titleSize.Height);
                RenderUtils.RenderRotatedText(engine, _axis.Title, pos, 1, 1, pos, angle, null, null);
            }
        }
    }

    /// <summary>
    /// Draws the grouped label levels outward from the axis, along with their separators and
    /// collapse toggles. Engine fill, stroke and font come from the group style combined with the
    /// axis style, and the stroke colour is kept for the toggles.
    /// </summary>
    private void _RenderHeaders(IRenderEngine engine)
    {
        var axis = _axis;

        // draw background header if supported
        object bcolor = null;
        _toggleRects.Clear();

        if (axis != null)
        {
            var gs = axis.GetGroupStyle();
            var style = ((IStyleProvider)_axis).GetStyle(null);
            if (gs != null)
            {
                gs = gs.Combine(style, false);
                engine.SetFill(gs.Stroke);
                engine.SetStroke(gs.Stroke);
                engine.SetFont(gs.Font);
                engine.SetStrokeThickness(gs.StrokeThickness);
                engine.SetStrokePattern(gs.StrokePattern);

                bcolor = gs.Stroke;
            }
        }

        if(AxisGroupedLabels == null || !AxisGroupedLabels.Any())
        {
            return;
        }

        var testd = axis.Chart.IsRotated();
        var isBar = ChartType.GetValueOrDefault() == C1.Chart.ChartType.Bar;
        // Level 0, the ordinary labels Render already drew, is included only with Grid separators,
        // with Vertical on an unrotated non-bar chart, or with Horizontal on a rotated or bar
        // chart. Otherwise it is skipped and stacking starts past its width.
        var skipFirst = (testd || isBar || axis.GroupSeparator != AxisGroupSeparator.Grid && axis.GroupSeparator != AxisGroupSeparator.Vertical)
            && (!testd && !isBar || axis.GroupSeparator != AxisGroupSeparator.Grid && axis.GroupSeparator != AxisGroupSeparator.Horizontal);
        int index = skipFirst ? 1 : 0;

        var groups = AxisGroupedLabels.Skip(index);
        // prev is the running pixel distance from the axis edge to the level being drawn.
        int prev = skipFirst ? _axisGroupedWidth[0] : 0;

        var level = axis.GroupVisibilityLevel;
        int gcount = 0;
        foreach (var ll in groups)
        {
            var current = _axisGroupedWidth[index];
            gcount++;

            // A toggle appears from the visibility boundary onward, with "+" exactly at the
            // boundary. For example, level 3 gives nothing for groups 1 and 2, "+" for 3 and "-"
            // for 4.
            bool? shift = null;
            if (level > 0)
            {
                if (gcount > 1 && gcount >= level)
                {
                     shift = gcount == level;
                }
            }
            else if (level < 0)
            {
                int gccount = groups.Count();
                if (gcount < gccount && gcount <= -level)
                {
                     shift = gcount == -level;
                }
            }

            if (!shift.HasValue)
            {
                _toggleRects.Add(null);
            }
            else
            {
                _RenderGroupToggle(engine, axis, prev, current, shift.Value, bcolor);
            }

            // Hidden levels move the index on without adding to prev, matching their zero width
            // from GetHeight.
            if (level > 0 && gcount < level || level < 0 && -gcount < level)
            {
                // go to next header no change
                index++;
            }
            else
            {
                // Unless the separator runs along this orientation, ranges extend half a unit each
                // way, so boundaries fall between integer positions. For example, 2..4 becomes
                // 1.5..4.5.
                var halfShift = (testd || isBar || axis.GroupSeparator != AxisGroupSeparator.Horizontal)
                    && (!testd && !isBar || axis.GroupSeparator != AxisGroupSeparator.Vertical);
                foreach (var x in ll)
                {
                    double min, max;
                    if (halfShift)
                    {
                        min = x.Min - 0.5;
                    }
                    else
                    {
                        min = x.Min;
                    }
                    if (halfShift)
                    {
                        max = x.Max + 0.5;
                    }
                    else
                    {
                        max = x.Max;
                    }

                    // The start boundary is drawn only if it is visible. The end boundary is drawn
                    // only for the last range, and only if it is inside the limits, so shared
                    // boundaries are not drawn twice.
                    var h1 = min >= ActualMin;
                    var h2 = x == ll.LastOrDefault() && max <= ActualMax;

                    // Vertical and Horizontal swap their drawing routines on rotated or bar
                    // charts. Labels of level 0 are suppressed for line separators because Render
                    // already drew them.
                    switch (axis.GroupSeparator)
                    {
                        case AxisGroupSeparator.None:
                            _RenderRange_Standard(engine, axis, prev, current, min, max, x, axis.Labels);
                            break;
                        case AxisGroupSeparator.Vertical:
                            if (testd || isBar)
                            {
                                _RenderRange_Vertical(engine, axis, prev, current, min, max, x, axis.Labels);
                            }
                            else
                            {
                                _RenderRange_Horizontal(engine, axis, prev, current, min, max, x, h1, h2, axis.Labels && index != 0);
                            }
                            break;
                        case AxisGroupSeparator.Horizontal:
                            if (testd || isBar)
                            {
                                _RenderRange_Horizontal(engine, axis, prev, current, min, max, x, h1, h2, axis.Labels && index != 0);
                            }
                            else
                            {
                                _RenderRange_Vertical(engine, axis, prev, current, min, max, x, axis.Labels);
                            }
                            break;
                        case AxisGroupSeparator.Grid:
                            _RenderRange_Grid(engine, axis, prev, current, min, max, x, h1, h2, axis.Labels && index != 0);
                            break;
                    }
                }
                prev += _axisGroupedWidth[index];
                index++;
            }

        }
    }

    /// <summary>
    /// Draws a circular "+" or "-" toggle beside the axis start, centred across the level band, and
    /// records its rectangle for HitTest. The square side is 0.9 times the larger extent of the
    /// symbol. The bars are inset 3 pixels, and the circle is filled at 10% opacity before the
    /// brush is restored.
    /// </summary>
    private void _RenderGroupToggle(IRenderEngine engine, IAxis axis, int prev, int width, bool add, object brush)
    {
        var symbol = add ? "+" : "-";
        var size = engine.MeasureString(symbol);
        size.Height = size.Width = 0.9 * Math.Max(size.Height, size.Width);

        _Rect rect = new _Rect();
        if (axis.AxisType == AxisType.X)
        {
            // X axes place the toggle 4 pixels left of the axis; a Top axis counts the band offset
            // up from the bottom edge.
            var top = axis.Position == Position.Top ? _axisRect.Bottom - prev - (width + size.Height) / 2 :
               _axisRect.Top + prev + (width - size.Height) / 2;
            rect = new _Rect(axis.Rect.Left - size.Width - 4, top, size.Width, size.Height);
        }
        else
        {
            var left = axis.Position == Position.Right ? _axisRect.Right - prev - (width + size.Width) / 2 :
                _axisRect.Left + prev + (width - size.Width) / 2;
            // Y axes place the toggle 3 pixels above the axis; a Right axis counts the band offset
            // in from the right edge.
            rect = new _Rect(left, axis.Rect.Top - size.Height - 3, size.Width, size.Height);
        }

        var z = 3;
        if (add)
        {
            engine.DrawLine(rect.Left + rect.Width / 2, rect.Top + z, rect.Left + rect.Width / 2, rect.Bottom - z);
        }
        engine.DrawLine(rect.Left + z, rect.Top + rect.Height / 2, rect.Right - z, rect.Top + rect.Height / 2);

        engine.SetFill(engine.SetOpacity(brush, 0.1));
        engine.DrawEllipse(rect.Left + rect.Width/2, rect.Top + rect.Height / 2, rect.Width / 2, rect.Height / 2);
        engine.SetFill(brush);

        _toggleRects.Add(rect);
    }
   
    /// <summary>
    /// Draws group-provider levels: level headers, toggles and each range's label and separators,
    /// stacked outward from the width of level 0. The clip is cleared before and after so labels
    /// outside the plot remain visible.
    /// </summary>
    private void _RenderAxisHeaders(IRenderEngine engine)
    {
        IAxis axis = _axis;
        engine.SetClipRect(null);
        // Stacking starts past the ordinary label row measured as slot 0.
        var prev = _axisGroupedWidth[0];

        object bcolor = null;
        object fontcolor = null;
        axis.GroupProvider.GetLevels(groupRange);
        _toggleRects.Clear();

        // draw background header if supported
        if (axis != null)
        {
            var gs = axis.GetGroupStyle();
            var style = ((IStyleProvider)_axis).GetStyle(null);
            if (gs != null)
            {
                gs = gs.Combine(style, false);
                engine.SetFill(gs.Stroke);
                engine.SetStroke(gs.Stroke);
                engine.SetFont(gs.Font);
                engine.SetStrokeThickness(gs.StrokeThickness);
                engine.SetStrokePattern(gs.StrokePattern);
                
                bcolor = gs.Stroke;
                fontcolor = gs.Font;
            }
        }

        var group = axis.GroupProvider as IAxisGroupHeaderProvider;
        if (group != null)
        {
            // Level 0's header is drawn in the title style, and the group fill and font are
            // restored right after for the ranges.
            _RenderRange_Header(engine, group.GetHeader(0), 0, _axisGroupedWidth[0]);

            // revert back to regular colors/fonts for labels
            engine.SetFill(bcolor);
            engine.SetFont(fontcolor);
        }

        var level = axis.GroupVisibilityLevel;
        for (int i = 1; i < _axisGroupedWidth.Length && groupRange != null; i++)
        {
            var current = _axisGroupedWidth[i];
            var groups = axis.GroupProvider.GetRanges(groupRange, i);
            // Empty levels still add a null toggle entry, keeping toggle indexes aligned with
            // level numbers.
            if (groups == null || !groups.Any())
            {
                _toggleRects.Add(null);
            }
            else
            {
                if (group != null)
                {
                    _RenderRange_Header(engine, group.GetHeader(i), prev, _axisGroupedWidth[i]);

                    engine.SetFill(bcolor);
                    engine.SetFont(fontcolor);
                }

                // Same toggle rule as _RenderHeaders, with the level number i in place of the
                // running group count.
                bool? shift = null;
                if (level > 0)
                {
                    if (i > 1 && i >= level)
                    {
                        shift = i == level;
                    }
                }
                else if (level < 0)
                {
                    int gccount = axis.GroupProvider.GetLevels(groupRange);
                    if (i < gccount && i <= -level)
                    {
                        shift = i == -level;
                    }
                }

                if (!shift.HasValue)
                {
                    _toggleRects.Add(null);
                }
                else
                {
                    _RenderGroupToggle(engine, axis, prev, current, shift.Value, bcolor);
                }
                
                // Together these two checks skip levels hidden by the visibility level. Skipped
                // levels also leave prev unchanged, matching their zero width.
                if (level <= 0 || i >= level)
                {
                    if (level >= 0 || -i >= level)
                    {
                        foreach (var range in groups)
                        {
                            var min = 0.0;
                            var max = 0.0;

                            min = range.Min;
                            max = range.Max;

                            // A copy is made so the name can be shortened without changing the
                            // provider's range object.
                            var dr = new DoubleRange(range.Name, min, max);
                            dr.FullName = (range as DoubleRange)?.FullName;
                            
                            // Range ends are clipped to the visible limits before conversion, so
                            // separators stop at the axis ends.
                            var min2 = Math.Max(ActualMin, dr.Min);
                            var max2 = Math.Min(ActualMax, dr.Max);

                            var h1 = true;
                            var h2 = range.Equals(groups.LastOrDefault());
                            var v1 = Convert(min2);
                            var v2 = Convert(max2);
                            var height = Math.Abs(v1 - v2);
                            var heightCheck = engine.MeasureString(dr.Name);
                            // When the name is taller than the pixel span, only its first line is
                            // kept. For example, "A\nB" in a narrow band becomes "A".
                            if (heightCheck.Height > height)
                            {
                                var split = dr.Name.Split(new char[] { '\r', '\n' });
                                if (split != null && split.Length > 1)
                                {
                                    dr.Name = split[0];
                                    heightCheck = engine.MeasureString(dr.Name);
                                }
                            }
        
                            switch (axis.GroupSeparator)
                            {
                                case AxisGroupSeparator.None:
                                    _RenderRange_Standard(engine, axis, prev, current, min2, max2, dr, axis.Labels);
                                    break;
                                case AxisGroupSeparator.Vertical:
                                    if (axis.AxisType == AxisType.Y)
                                    {
                                        _RenderRange_Vertical_r(engine, axis, prev, current, min2, max2, dr, h1, h2, axis.Labels);
                                    }
                                    else
                                    {
                                        // Labels are shown only when the pixel span can hold the
                                        // text, checking width along horizontal axes and height
                                        // along vertical ones.
                                        _RenderRange_Horizontal(engine, axis, prev, current, min2, max2, dr, h1, h2, axis.Labels && Math.Abs(v2 - v1) >= heightCheck.Width);
                                    }
                                    break;
                                case AxisGroupSeparator.Horizontal:
                                    if (axis.AxisType == AxisType.Y)
                                    {
                                        _RenderRange_Horizontal(engine, axis, prev, current, min2, max2, dr, h1, h2, axis.Labels && Math.Abs(v2 - v1) >= heightCheck.Height);
                                    }
                                    else
                                    {
                                        _RenderRange_Vertical_r(engine, axis, prev, current, min2, max2, dr, h1, h2, axis.Labels);
                                    }
                                    break;
                                case AxisGroupSeparator.Grid:
                                    // Grid separators add a line along the level's inner edge
                                    // between the two clipped ends before the range itself is
                                    // drawn.
                                    var placement = axis.Position;
                                    if (placement == Position.Auto)
                                    {
                                        placement = axis.AxisType == AxisType.Y || ChartType.GetValueOrDefault() == C1.Chart.ChartType.Bar ? Position.Left : Position.Bottom;
                                    }

                                    switch (placement)
                                    {
                                        case Position.Left:
                                            engine.DrawLine(_axisRect.Right - prev, v1,
                                             _axisRect.Right - prev, v2);
                                            break;
                                        case Position.Right:
                                            engine.DrawLine(_axisRect.Left + prev, v1,
                                             _axisRect.Left + prev, v2);
                                            break;
                                        case Position.Top:
                                            engine.DrawLine(v1, _axisRect.Bottom - prev,
                                             v2, _axisRect.Bottom - prev);
                                            break;
                                        case Position.Bottom:
                                            engine.DrawLine(v1, _axisRect.Top + prev,
                                             v2, _axisRect.Top + prev);
                                            break;
                                    }

                                    if (axis.AxisType == AxisType.Y)
                                    {
                                        _RenderRange_Grid(engine, axis, prev, current, min2, max2, dr, h1, h2, axis.Labels &&  Math.Abs(v2-v1) >= heightCheck.Height);
                                    }
                                    else
                                    {
                                        _RenderRange_Grid(engine, axis, prev, current, min2, max2, dr, h1, h2, axis.Labels && Math.Abs(v2 - v1) >= heightCheck.Width);
                                    }
                                    break;
                            }
                        }
                        prev += current;
                    }
                }
            }

        }
        engine.SetClipRect(null);
    }

    // Measure Header text size if needed.
    private _Size _MeasureHeaderOrTitleSize(IRenderEngine engine)
    {
        // Largest header text over all levels in the title font, and zero when the provider
        // supplies no headers. It reads _axisGroupedWidth's length, so that array must be built
        // first.
        var size = new _Size();
        var group = _axis.GroupProvider as IAxisGroupHeaderProvider;
        if (group != null)
        {
            var ts = ((IStyleProvider)_axis).GetStyle("Title");
            engine.SetFont(ts.Font);

            for (int i = 0; i < _axisGroupedWidth.Length; i++)
            {
                // measure the text
                _Size s = engine.MeasureString(group.GetHeader(i));
                size.Width = Math.Max(size.Width, s.Width);
                size.Height = Math.Max(size.Height, s.Height);
            }
        }

        return size;
    }

    /// <summary>
    /// Draws one level's header in the corner beyond the axis start, proportion pixels out. Left
    /// and Right shorten the name with an ellipsis to the level width, and Top and Bottom centre it
    /// across the band. When the name was shortened, the full text is registered as a label hit.
    /// </summary>
    private void _RenderRange_Header(IRenderEngine engine, string name, double proportion, double current)
    {
        var rect = AxisRect;
        _Rect? r = null;
        var pos = _GetAxisPosition();
        var x = 0.0;
        var y = 0.0;
        var n = name;
        bool grid = _axis.GroupSeparator == AxisGroupSeparator.Grid;

        var ts = ((IStyleProvider)_axis).GetStyle("Title");
        engine.SetFill(ts.Stroke);
        engine.SetFont(ts.Font);
       
        switch (pos)
        {
            case Position.Left:
                if(engine.MeasureString(name).Width > current)
                {
                    name = RenderUtils.Compact(engine, name, current, EllipsisFormat.End);
                }
                x = rect.Right - proportion;
                y = rect.Top;
                // Anchored at the top edge so the text sits above the axis start; with Grid a box
                // of the header height frames it.
                r = RenderUtils.RenderText(engine, name, new _Point(x, y), 2, 2, (_Style)null, (_Style)null, (Func<_Rect, bool>)null, false);
                if (grid)
                {
                    engine.SetFill(null);
                    engine.DrawRect(x - current, y - _headerSize.Height, current, _headerSize.Height);
                }
                break;
            case Position.Right:
                if (engine.MeasureString(name).Width > current)
                {
                    name = RenderUtils.Compact(engine, name, current, EllipsisFormat.End);
                }
                x = rect.Left + proportion;
                y = rect.Top;
                r = RenderUtils.RenderText(engine, name, new _Point(x, y), 0, 2, (_Style)null, (_Style)null, (Func<_Rect, bool>)null, false);
                if (grid)
                {
                    engine.SetFill(null);
                    engine.DrawRect(x, y - _headerSize.Height, current, _headerSize.Height);
                }
                break;
            case Position.Bottom:
                x = rect.Left;
                y = rect.Top + proportion;
                // Horizontal axes put the header left of the axis start, centred across the level
                // band.
                r = RenderUtils.RenderText(engine, name, new _Point(x, y + 0.5 * current), 2, 1, (_Style)null, (_Style)null, (Func<_Rect, bool>)null, false);
                if (grid)
                {
                    engine.SetFill(null);
                    engine.DrawRect(x - _headerSize.Width, y, _headerSize.Width, current);
                }
                break;
            case Position.Top:
                x = rect.Left;
                y = rect.Bottom - proportion;
                r = RenderUtils.RenderText(engine, name, new _Point(x, y - 0.5 * current), 2, 1, (_Style)null, (_Style)null, (Func<_Rect, bool>)null, false);
                if (grid)
                {
                    engine.SetFill(null);
                    engine.DrawRect(x - _headerSize.Width, y - current, _headerSize.Width, current);
                }
                break;
        }

        if (!string.IsNullOrEmpty(n) && n != name && r.HasValue)
        {
            _AddHit(n, r.Value);
        }
    }

    /// <summary>
    /// Resolves Auto to Bottom for X and Left for Y. The range renderers resolve Auto differently,
    /// mapping Bar charts to Left.
    /// </summary>
    private Position _GetAxisPosition()
    {
        var pos = _axis.Position;
        if (pos == Position.Auto)
        {
            if (_axis.AxisType == AxisType.X)
            {
                pos = Position.Bottom;
            }
            else
            {
                pos = Position.Left;
            }
        }
        return pos;
    }

    /// <summary>
    /// Draws only a range's label, without separator lines. The routine computes the clipped pixel
    /// ends, moves the label by half its size when the range runs past the limit on its aligned
    /// side, and picks start, middle or end alignment. For example, an X range from 100 to 200
    /// pixels with a 40-pixel centred label starts at 130.
    /// </summary>
    private void _RenderRange_Standard(IRenderEngine engine, IAxis ax, int prev, int current, double min, double max, DoubleRange x, bool labels = true)
    {
        Convert(min);
        Convert(max);
        var x1 = Convert(Math.Max(ActualMin, min));
        var x2 = Convert(Math.Min(ActualMax, max));

        var nsize = engine.MeasureString(x.Name);

        bool shifted = false;
        if(min < ActualMin && (ax.AxisType == AxisType.X && ax.GroupTitleAlignment == AxisLabelAlignment.Left || ax.AxisType == AxisType.Y && ax.GroupTitleAlignment == AxisLabelAlignment.Bottom) || 
            max > ActualMax && (ax.AxisType == AxisType.X && ax.GroupTitleAlignment == AxisLabelAlignment.Right || ax.AxisType == AxisType.Y && ax.GroupTitleAlignment == AxisLabelAlignment.Top))
        {
            shifted = true;
        }

        // The shift is +half the text size for X-Right or Y-Bottom alignment and -half otherwise,
        // and zero unless the range was cut off on the aligned side.
        var add = ax.AxisType == AxisType.X && ax.GroupTitleAlignment == AxisLabelAlignment.Right || ax.AxisType == AxisType.Y && ax.GroupTitleAlignment == AxisLabelAlignment.Bottom ? shifted ? (ax.AxisType == AxisType.X ? nsize.Width : nsize.Height) /2 : 0 : 0 - (shifted ? (ax.AxisType == AxisType.X ? nsize.Width : nsize.Height) / 2 : 0);
        var amin = x1 + add;
        var amax = x2 + add;
        var style = ax.GetGroupStyle();
        var range = new double[] { amin, (amin + amax) / 2, amax };
        // Per-alignment offsets keep text inside the range. At the start it moves in by half a
        // stroke, in the middle it moves back by half the text, and at the end it moves back by
        // half a stroke plus the text. Y offsets run the other way because pixel Y grows downward.
        var adjust = ax.AxisType == AxisType.X ? new double[] { style.StrokeThickness / 2, -nsize.Width / 2, -style.StrokeThickness / 2 - nsize.Width } : 
            new double[] { -style.StrokeThickness / 2 - nsize.Height, -nsize.Height / 2, style.StrokeThickness / 2 };
        var alignIndex = 1;
        if (ax.AxisType == AxisType.X && ax.GroupTitleAlignment == AxisLabelAlignment.Left)
        {
            alignIndex = 0;
        }
        else if (ax.AxisType == AxisType.X && ax.GroupTitleAlignment == AxisLabelAlignment.Right)
        {
            alignIndex = 2;
        }

        if (ax.AxisType == AxisType.Y && ax.GroupTitleAlignment == AxisLabelAlignment.Bottom)
        {
            alignIndex = 0;
        }
        else if (ax.AxisType == AxisType.Y && ax.GroupTitleAlignment == AxisLabelAlignment.Top)
        {
            alignIndex = 2;
        }

        var position = range[alignIndex] + adjust[alignIndex];

        var placement = ax.Position;
        if (placement == Position.Auto)
        {
            // Auto placement is Left for Y axes or Bar charts and Bottom otherwise.
            placement = ax.AxisType == AxisType.Y || ChartType.GetValueOrDefault() == C1.Chart.ChartType.Bar ? Position.Left : Position.Bottom;
        }

        switch (placement)
        {
            case Position.Left:
                if (!labels) break;
                // Centred across the level band. For example, prev 20, band 30 and text width 10
                // give Right - 40.
                _RenderXValue(engine, position, x.Name, new _Point(_axisRect.Right - prev - current + (current - nsize.Width) / 2, position), 0, 0, x.FullName);
                break;
            case Position.Right:
                if (!labels) break;
                _RenderXValue(engine, position, x.Name, new _Point(_axisRect.Left + prev + (current - nsize.Width) / 2, position), 0, 0, x.FullName);
                break;
            case Position.Top:
                if (!labels) break;
                _RenderXValue(engine, position, x.Name, new _Point(position, _axisRect.Bottom - prev - current + (current - nsize.Height) / 2), 0, 0, x.FullName);
                break;
            case Position.Bottom:
                if (!labels) break;
                _RenderXValue(engine, position, x.Name, new _Point(position, _axisRect.Top + prev + (current - nsize.Height) / 2), 0, 0, x.FullName);
                break;
        }
    }

    /// <summary>
    /// Like _RenderRange_Standard but also draws boundary lines across the level band at both range
    /// ends, using unclipped positions gated by h1 and h2. Labels are inset 2 more pixels from the
    /// ends.
    /// </summary>
    private void _RenderRange_Horizontal(IRenderEngine engine, IAxis ax, int prev, int current, double min, double max, DoubleRange x, bool h1 = true, bool h2 = true, bool showLabel = true)
    {
        var v1 = Convert(min);
        var v2 = Convert(max);
        var x1 = Convert(Math.Max(ActualMin, min));
        var x2 = Convert(Math.Min(ActualMax, max));

        var nsize = engine.MeasureString(x.Name);

        bool shifted = false;
        if (min < ActualMin && (ax.AxisType == AxisType.X && ax.GroupTitleAlignment == AxisLabelAlignment.Left || ax.AxisType == AxisType.Y && ax.GroupTitleAlignment == AxisLabelAlignment.Bottom) ||
            max > ActualMax && (ax.AxisType == AxisType.X && ax.GroupTitleAlignment == AxisLabelAlignment.Right || ax.AxisType == AxisType.Y && ax.GroupTitleAlignment == AxisLabelAlignment.Top))
        {
            shifted = true;
        }

        var add = ax.AxisType == AxisType.X && ax.GroupTitleAlignment == AxisLabelAlignment.Right || ax.AxisType == AxisType.Y && ax.GroupTitleAlignment == AxisLabelAlignment.Bottom ? shifted ? (ax.AxisType == AxisType.X ? nsize.Width : nsize.Height) / 2 : 0 : 0 - (shifted ? (ax.AxisType == AxisType.X ? nsize.Width : nsize.Height) / 2 : 0);
        var amin = x1 + add;
        var amax = x2 + add;

        var style = ax.GetGroupStyle();
        var range = new double[] { amin, (amin + amax) / 2, amax };
        var adjust = ax.AxisType == AxisType.X ? new double[] { style.StrokeThickness / 2 + 2 , -nsize.Width / 2, -style.StrokeThickness / 2 - nsize.Width - 2 } : 
            new double[] { -style.StrokeThickness / 2 - nsize.Height - 2, -nsize.Height / 2, style.StrokeThickness / 2 + 2  };
        var alignIndex = 1;
        if (ax.AxisType == AxisType.X && ax.GroupTitleAlignment == AxisLabelAlignment.Left)
        {
            alignIndex = 0;
        }
        else if (ax.AxisType == AxisType.X && ax.GroupTitleAlignment == AxisLabelAlignment.Right)
        {
            alignIndex = 2;
        }

        if (ax.AxisType == AxisType.Y && ax.GroupTitleAlignment == AxisLabelAlignment.Bottom)
        {
            alignIndex = 0;
        }
        else if (ax.AxisType == AxisType.Y && ax.GroupTitleAlignment == AxisLabelAlignment.Top)
        {
            alignIndex = 2;
        }

        var position = range[alignIndex] + adjust[alignIndex];

        var placement = ax.Position;
        if (placement == Position.Auto)
        {
            placement = ax.AxisType == AxisType.Y || ChartType.GetValueOrDefault() == C1.Chart.ChartType.Bar ? Position.Left : Position.Bottom;
        }

        switch (placement)
        {
            case Position.Left:
                if (h1) engine.DrawLine(_axisRect.Right - prev, v1, _axisRect.Right - prev - current, v1);
                if (h2) engine.DrawLine(_axisRect.Right - prev, v2, _axisRect.Right - prev - current, v2);
                if (!showLabel) break;
                _RenderXValue(engine, position, x.Name, new _Point(_axisRect.Right - prev - current + (current - nsize.Width) / 2, position), 0, 0, x.FullName);
                break;
            case Position.Right:
                if (h1) engine.DrawLine(_axisRect.Left + prev, v1, _axisRect.Left + prev + current, v1);
                if (h2) engine.DrawLine(_axisRect.Left + prev, v2, _axisRect.Left + prev + current, v2);
                if (!showLabel) break;
                _RenderXValue(engine, position, x.Name, new _Point(_axisRect.Left + prev + (current - nsize.Width) / 2, position), 0, 0, x.FullName);
                break;
            case Position.Top:
                if (h1) engine.DrawLine(v1, _axisRect.Bottom - prev, v1, _axisRect.Bottom - prev - current);
                if (h2) engine.DrawLine(v2, _axisRect.Bottom - prev, v2, _axisRect.Bottom - prev - current);
                if (!showLabel) break;
                _RenderXValue(engine, position, x.Name, new _Point(position, _axisRect.Bottom - prev - current + (current - nsize.Height) / 2), 0, 0, x.FullName);
                break;
            case Position.Bottom:
                if (h1) engine.DrawLine(v1, _axisRect.Top + prev, v1, _axisRect.Top + prev + current);
                if (h2) engine.DrawLine(v2, _axisRect.Top + prev, v2, _axisRect.Top + prev + current);
                if (!showLabel) break;
                _RenderXValue(engine, position, x.Name, new _Point(position, _axisRect.Top + prev + (current - nsize.Height) / 2), 0, 0, x.FullName);
                break;
        }

    }

    /// <summary>
    /// Draws a line along the level's inner edge covering the range's unclipped extent, then the
    /// label.
    /// </summary>
    private void _RenderRange_Vertical(IRenderEngine engine, IAxis ax, int prev, int current, double min, double max, DoubleRange x, bool showLabel = true)
    {
        var v1 = Convert(min);
        var v2 = Convert(max);
        var x1 = Convert(Math.Max(ActualMin, min));
        var x2 = Convert(Math.Min(ActualMax, max));

        var nsize = engine.MeasureString(x.Name);

        bool shifted = false;
        if (min < ActualMin && (ax.AxisType == AxisType.X && ax.GroupTitleAlignment == AxisLabelAlignment.Left || ax.AxisType == AxisType.Y && ax.GroupTitleAlignment == AxisLabelAlignment.Bottom) ||
            max > ActualMax && (ax.AxisType == AxisType.X && ax.GroupTitleAlignment == AxisLabelAlignment.Right || ax.AxisType == AxisType.Y && ax.GroupTitleAlignment == AxisLabelAlignment.Top))
        {
            shifted = true;
        }

        var add = ax.AxisType == AxisType.X && ax.GroupTitleAlignment == AxisLabelAlignment.Right || ax.AxisType == AxisType.Y && ax.GroupTitleAlignment == AxisLabelAlignment.Bottom ? shifted ? (ax.AxisType == AxisType.X ? nsize.Width : nsize.Height) / 2 : 0 : 0 - (shifted ? (ax.AxisType == AxisType.X ? nsize.Width : nsize.Height) / 2 : 0);
        var amin = x1 + add;
        var amax = x2 + add;

        var style = ax.GetGroupStyle();
        var range = new double[] { amin, (amin + amax) / 2, amax };
        var adjust = ax.AxisType == AxisType.X ? new double[] { style.StrokeThickness / 2, -nsize.Width / 2, -style.StrokeThickness / 2 - nsize.Width } : 
            new double[] { -style.StrokeThickness / 2 - nsize.Height , -nsize.Height / 2, style.StrokeThickness / 2  };
        var alignIndex = 1;
        if (ax.AxisType == AxisType.X && ax.GroupTitleAlignment == AxisLabelAlignment.Left)
        {
            alignIndex = 0;
        }
        else if (ax.AxisType == AxisType.X && ax.GroupTitleAlignment == AxisLabelAlignment.Right)
        {
            alignIndex = 2;
        }

        if (ax.AxisType == AxisType.Y && ax.GroupTitleAlignment == AxisLabelAlignment.Bottom)
        {
            alignIndex = 0;
        }
        else if (ax.AxisType == AxisType.Y && ax.GroupTitleAlignment == AxisLabelAlignment.Top)
        {
            alignIndex = 2;
        }

        var position = range[alignIndex] + adjust[alignIndex];

        var placement = ax.Position;
        if (placement == Position.Auto)
        {
            placement = ax.AxisType == AxisType.Y || ChartType.GetValueOrDefault() == C1.Chart.ChartType.Bar ? Position.Left : Position.Bottom;
        }

        switch (placement)
        {
            case Position.Left:
                engine.DrawLine(_axisRect.Right - prev, v1, _axisRect.Right - prev, v2);
                if (!showLabel) break;
                _RenderXValue(engine, position, x.Name, new _Point(_axisRect.Right - prev - current + (current - nsize.Width) / 2, position), 0, 0, x.FullName);
                break;
            case Position.Right:
                engine.DrawLine(_axisRect.Left + prev, v1, _axisRect.Left + prev, v2);
                if (!showLabel) break;
                _RenderXValue(engine, position, x.Name, new _Point(_axisRect.Left + prev + (current - nsize.Width) / 2, position), 0, 0, x.FullName);
                break;
            case Position.Top:
                engine.DrawLine(v1, _axisRect.Bottom - prev, v2, _axisRect.Bottom - prev);
                if (!showLabel) break;
                _RenderXValue(engine, position, x.Name, new _Point(position, _axisRect.Bottom - prev - current + (current - nsize.Height) / 2), 0, 0, x.FullName);
                break;
            case Position.Bottom:
                engine.DrawLine(v1, _axisRect.Top + prev, v2, _axisRect.Top + prev);
                if (!showLabel) break;
                _RenderXValue(engine, position, x.Name, new _Point(position, _axisRect.Top + prev + (current - nsize.Height) / 2), 0, 0, x.FullName);
                break;
        }

    }

    /// <summary>
    /// Draws a line along the level's outer edge between the clipped ends, stretched by half a
    /// stroke so corners join, plus boundary lines across the band.
    /// </summary>
    private void _RenderRange_Grid(IRenderEngine engine, IAxis ax, int prev, int current, double min, double max, DoubleRange x, bool h1 = true, bool h2 = true, bool showLabel = true)
    {
        var v1 = Convert(min);
        var v2 = Convert(max);
        var x1 = Convert(Math.Max(ActualMin, min));
        var x2 = Convert(Math.Min(ActualMax, max));

        var nsize = engine.MeasureString(x.Name);

        bool shifted = false;
        if (min < ActualMin && (ax.AxisType == AxisType.X && ax.GroupTitleAlignment == AxisLabelAlignment.Left || ax.AxisType == AxisType.Y && ax.GroupTitleAlignment == AxisLabelAlignment.Bottom) ||
            max > ActualMax && (ax.AxisType == AxisType.X && ax.GroupTitleAlignment == AxisLabelAlignment.Right || ax.AxisType == AxisType.Y && ax.GroupTitleAlignment == AxisLabelAlignment.Top))
        {
            shifted = true;
        }

        var add = ax.AxisType == AxisType.X && ax.GroupTitleAlignment == AxisLabelAlignment.Right || ax.AxisType == AxisType.Y && ax.GroupTitleAlignment == AxisLabelAlignment.Bottom ? shifted ? (ax.AxisType == AxisType.X ? nsize.Width : nsize.Height) / 2 : 0 : 0 - (shifted ? (ax.AxisType == AxisType.X ? nsize.Width : nsize.Height) / 2 : 0);
        var amin = x1 + add;
        var amax = x2 + add;

        var style = ax.GetGroupStyle();
        var range = new double[] { amin, (amin + amax) / 2, amax };
        var adjust = ax.AxisType == AxisType.X ? new double[] { style.StrokeThickness / 2 + 2 , -nsize.Width / 2, -style.StrokeThickness / 2 - nsize.Width - 2 } :
            new double[] { -style.StrokeThickness / 2 - nsize.Height - 2, -nsize.Height / 2, style.StrokeThickness / 2  + 2 };
        var alignIndex = 1;
        if (ax.AxisType == AxisType.X && ax.GroupTitleAlignment == AxisLabelAlignment.Left)
        {
            alignIndex = 0;
        }
        else if (ax.AxisType == AxisType.X && ax.GroupTitleAlignment == AxisLabelAlignment.Right)
        {
            alignIndex = 2;
        }

        if (ax.AxisType == AxisType.Y && ax.GroupTitleAlignment == AxisLabelAlignment.Bottom)
        {
            alignIndex = 0;
        }
        else if (ax.AxisType == AxisType.Y && ax.GroupTitleAlignment == AxisLabelAlignment.Top)
        {
            alignIndex = 2;
        }

        var position = range[alignIndex] + adjust[alignIndex];

        var placement = ax.Position;
        if (placement == Position.Auto)
        {
            placement = ax.AxisType == AxisType.Y || ChartType.GetValueOrDefault() == C1.Chart.ChartType.Bar ? Position.Left : Position.Bottom;
        }

        switch (placement)
        {
            case Position.Left:
                engine.DrawLine(_axisRect.Right - prev - current, x1 - style.StrokeThickness / 2, _axisRect.Right - prev - current, x2 + style.StrokeThickness / 2);
                if (h1) engine.DrawLine(_axisRect.Right - prev, v1, _axisRect.Right - prev - current, v1);
                if (h2) engine.DrawLine(_axisRect.Right - prev, v2, _axisRect.Right - prev - current, v2);
                if (!showLabel) break;
                _RenderXValue(engine, position, x.Name, new _Point(_axisRect.Right - prev - current + (current - nsize.Width) / 2, position), 0, 0, x.FullName);
                break;
            case Position.Right:
                engine.DrawLine(_axisRect.Left + prev + current, x1 - style.StrokeThickness / 2, _axisRect.Left + prev + current, x2 + style.StrokeThickness / 2);
                if (h1) engine.DrawLine(_axisRect.Left + prev, v1, _axisRect.Left + prev + current, v1);
                if (h2) engine.DrawLine(_axisRect.Left + prev, v2, _axisRect.Left + prev + current, v2);
                if (!showLabel) break;
                _RenderXValue(engine, position, x.Name, new _Point(_axisRect.Left + prev + (current - nsize.Width) / 2, position), 0, 0, x.FullName);
                break;
            case Position.Top:
                engine.DrawLine(x1 - style.StrokeThickness / 2, _axisRect.Bottom - prev - current, x2 + style.StrokeThickness / 2, _axisRect.Bottom - prev - current);
                if (h1) engine.DrawLine(v1, _axisRect.Bottom - prev, v1, _axisRect.Bottom - prev - current);
                if (h2) engine.DrawLine(v2, _axisRect.Bottom - prev, v2, _axisRect.Bottom - prev - current);
                if (!showLabel) break;
                _RenderXValue(engine, position, x.Name, new _Point(position, _axisRect.Bottom - prev - current + (current - nsize.Height) / 2), 0, 0, x.FullName);
                break;
            case Position.Bottom:
                engine.DrawLine(x1 - style.StrokeThickness / 2, _axisRect.Top + prev + current, x2 + style.StrokeThickness / 2, _axisRect.Top + prev + current);
                if (h1) engine.DrawLine(v1, _axisRect.Top + prev, v1, _axisRect.Top + prev + current);
                if (h2) engine.DrawLine(v2, _axisRect.Top + prev, v2, _axisRect.Top + prev + current);
                if (!showLabel) break;
                _RenderXValue(engine, position, x.Name, new _Point(position, _axisRect.Top + prev + (current - nsize.Height) / 2), 0, 0, x.FullName);
                break;
        }

    }

    /// <summary>
    /// Draws a line along the inner edge with tick-length marks at the ends. It passes no full
    /// name, so shortened labels get no hit entry.
    /// </summary>
    private void _RenderRange_Vertical_r(IRenderEngine engine, IAxis ax, int prev, int current, double min, double max, DoubleRange x, bool h1 = true, bool h2 = true, bool showLabel = true)
    {
        var v1 = Convert(min);
        var v2 = Convert(max);
        var x1 = Convert(Math.Max(ActualMin, min));
        var x2 = Convert(Math.Min(ActualMax, max));

        var nsize = engine.MeasureString(x.Name);

        bool shifted = false;
        if (min < ActualMin && (ax.AxisType == AxisType.X && ax.GroupTitleAlignment == AxisLabelAlignment.Left || ax.AxisType == AxisType.Y && ax.GroupTitleAlignment == AxisLabelAlignment.Bottom) ||
            max > ActualMax && (ax.AxisType == AxisType.X && ax.GroupTitleAlignment == AxisLabelAlignment.Right || ax.AxisType == AxisType.Y && ax.GroupTitleAlignment == AxisLabelAlignment.Top))
        {
            shifted = true;
        }

        var add = ax.AxisType == AxisType.X && ax.GroupTitleAlignment == AxisLabelAlignment.Right || ax.AxisType == AxisType.Y && ax.GroupTitleAlignment == AxisLabelAlignment.Bottom ? shifted ? (ax.AxisType == AxisType.X ? nsize.Width : nsize.Height) / 2 : 0 : 0 - (shifted ? (ax.AxisType == AxisType.X ? nsize.Width : nsize.Height) / 2 : 0);
        var amin = x1 + add;
        var amax = x2 + add;

        var style = ax.GetGroupStyle();
        var range = new double[] { amin, (amin + amax) / 2, amax };
        var adjust = ax.AxisType == AxisType.X ? new double[] { style.StrokeThickness / 2 + 2, -nsize.Width / 2, -style.StrokeThickness / 2 - nsize.Width - 2 } : 
            new double[] { -style.StrokeThickness / 2 - nsize.Height - 2, -nsize.Height / 2, style.StrokeThickness / 2 + 2 };
        var alignIndex = 1;
        if (ax.AxisType == AxisType.X && ax.GroupTitleAlignment == AxisLabelAlignment.Left)
        {
            alignIndex = 0;
        }
        else if (ax.AxisType == AxisType.X && ax.GroupTitleAlignment == AxisLabelAlignment.Right)
        {
            alignIndex = 2;
        }

        if (ax.AxisType == AxisType.Y && ax.GroupTitleAlignment == AxisLabelAlignment.Bottom)
        {
            alignIndex = 0;
        }
        else if (ax.AxisType == AxisType.Y && ax.GroupTitleAlignment == AxisLabelAlignment.Top)
        {
            alignIndex = 2;
        }

        var position = range[alignIndex] + adjust[alignIndex];
        var tick = _axis.TickLength;

        var placement = ax.Position;
        if (placement == Position.Auto)
        {
            placement = ax.AxisType == AxisType.Y || ChartType.GetValueOrDefault() == C1.Chart.ChartType.Bar ? Position.Left : Position.Bottom;
        }

        switch (placement)
        {
            case Position.Left:
                engine.DrawLine(_axisRect.Right - prev, v1, _axisRect.Right - prev, v2);
                if (h1) engine.DrawLine(_axisRect.Right - prev, v1, _axisRect.Right - prev - tick, v1);
                if (h2) engine.DrawLine(_axisRect.Right - prev, v2, _axisRect.Right - prev - tick, v2);
                if (!showLabel) break;
                _RenderXValue(engine, position, x.Name, new _Point(_axisRect.Right - prev - current + (current - nsize.Width) / 2, position), 0, 0, null);
                break;
            case Position.Right:
                engine.DrawLine(_axisRect.Left + prev, v1, _axisRect.Left + prev, v2);
                if (h1) engine.DrawLine(_axisRect.Left + prev, v1, _axisRect.Left + prev + tick, v1);
                if (h2) engine.DrawLine(_axisRect.Left + prev, v2, _axisRect.Left + prev + tick, v2);
                if (!showLabel) break;
                _RenderXValue(engine, position, x.Name, new _Point(_axisRect.Left + prev + (current - nsize.Width) / 2, position), 0, 0, null);
                break;
            case Position.Top:
                engine.DrawLine(v1, _axisRect.Bottom - prev, v2, _axisRect.Bottom - prev);
                if (h1) engine.DrawLine(v1, _axisRect.Bottom - prev, v1, _axisRect.Bottom - prev - tick);
                if (h2) engine.DrawLine(v2, _axisRect.Bottom - prev, v2, _axisRect.Bottom - prev - tick);
                if (!showLabel) break;
                _RenderXValue(engine, position, x.Name, new _Point(position, _axisRect.Bottom - prev - current + (current - nsize.Height) / 2), 0, 0, null);
                break;
            case Position.Bottom:
                engine.DrawLine(v1, _axisRect.Top + prev, v2, _axisRect.Top + prev);
                if (h1) engine.DrawLine(v1, _axisRect.Top + prev, v1, _axisRect.Top + prev + tick);
                if (h2) engine.DrawLine(v2, _axisRect.Top + prev, v2, _axisRect.Top + prev + tick);
                if (!showLabel) break;
                _RenderXValue(engine, position, x.Name, new _Point(position, _axisRect.Top + prev + (current - nsize.Height) / 2), 0, 0, null);
                break;
        }

    }

    /// <summary>
    /// Draws an axis of a radar or polar chart. The Y axis gives rings, polygons or circles, with
    /// ticks and labels along the start spoke; the X axis gives spokes from the centre with labels
    /// just outside the radius. Custom labels, group headers and the title are not handled here.
    /// </summary>
    public void RenderPolar(IRenderEngine engine, IRadarChart radarChart)
    {
        if (_axis.Position == Position.None) return;

        var angle = _labelAngle;
        if (angle > 90) angle = 90;
        else if (angle < -90) angle = -90;
        var vert = _IsVertical();
        var left = _IsLeft();
        var amin = _axis.GetMin();
        var amax = _axis.GetMax();
        var increment = amax - amin;

        var style = ((IStyleProvider)_axis).GetStyle(null);
        var radius = radarChart.Radius;
        var center = radarChart.Center;
        var isPolar = radarChart.IsPolar;
        var xrange = radarChart.AxisX.GetMax() - radarChart.AxisX.GetMin();

        _defaultMajorUnit = double.NaN;

        if (!double.IsNaN(increment) && !double.IsNaN(xrange))
        {
            var defincrement = _GetIncrement();
            if (defincrement == 0)
            {
                defincrement = _ComputeIncrement(increment) * 0.1;
            }
            _defaultMajorUnit = defincrement;

            var count = (int)(Math.Floor(increment / defincrement) + 1);

            List<double> values = new List<double>();
            List<string> labels = new List<string>();
            _labelRects.Clear();

            // No histogram case here: the first tick is always the smallest step multiple not
            // below the minimum.
            var vmin = Math.Floor(amin / defincrement) * defincrement;
            if (vmin < amin) vmin += defincrement;

            var hasCustomStep = false;

            if (_labels != null && _labels.Count > 0)
            {
                labels = _labels;
                if (_values.Count == 0)
                {
                    hasCustomStep = true;
                    for (int i = 0; i < labels.Count; i++)
                    {
                        values.Add(i);
                    }
                }
                else
                {
                    values = _values;
                }
            }
            else if (_isDateTime)
            {
                _CalculateDateValues(vmin, count, values, labels);
            }
            else if (double.IsNaN(_axis.LogBase))
            {
                _CalculateLinearValues(vmin, count, defincrement, values, labels);
            }
            else // log axis
            {
                _CalculateLogarithmicValues(_actualMin, _actualMax, _axis.MajorUnit, values, labels, true);
            }

            count = Math.Min(values.Count, labels.Count);

            // compute tick marks
            var tickLength = _axis.TickLength;
            var factor = 1.0;
            var et = _axis.MajorTickMarks;
            if (et == TickMark.Outside) { factor = 1.0; }
            else if (et == TickMark.Inside) { factor = -1.0; }
            else if (et == TickMark.Cross) { factor = 0.0; }
            var tickOutside = 0.5 * (factor - 1) * tickLength;
            var tickInside = 0.5 * (1 + factor) * tickLength;

            var unitAlignment = _GetUnitAlignment(vert);

            var grid = ((IStyleProvider)_axis).GetStyle("MajorGrid");
            var gridstyle = style;

            engine.SetFill(style.Stroke);
            engine.SetFont(style.Font);

            for (var i = 0; i < count; i++)
            {
                var val = values[i];
                var label = labels[i];

                var renderLabel = _axis.Labels && label != null;
                if (renderLabel && hasCustomStep && _axis.MajorUnit > 0 && i % _axis.MajorUnit != 0)
                {
                    renderLabel = false;
                }
                if (val < amin || val > amax) continue;

                var rendgrid = _axis.MajorGrid;
                if (vert)
                {
                    var y = Convert(val);
                    // The radius is how far the converted pixel lies above the centre, so the Y
                    // axis is laid out from the centre upward.
                    var r = radarChart.Center.Y - y;
                    if (rendgrid)
                    {
                        engine.SetStroke(grid.Stroke);
                        engine.SetStrokeThickness(grid.StrokeThickness);
                        engine.SetStrokePattern(grid.StrokePattern);
                        engine.SetFill(null);
                        if (isPolar)
                        {
                            // Polar charts draw a circle per tick and skip a zero or negative
                            // radius.
                            if (r > 0)
                            {
                                engine.DrawEllipse(radarChart.Center.X, radarChart.Center.Y, r, r);
                            }
                        }
                        else
                        {
                            var xvalues = radarChart.AxisX.GetValues();
                            if (xvalues != null && xvalues.Count > 1)
                            {
                                for (int j = 0; j < xvalues.Count; j++)
                                {
                                    // Radar charts draw a polygon whose corners follow the X
                                    // values' angles, closing the loop by pairing the first value
                                    // with the last.
                                    var a1 = _ConvertAngle(radarChart, xvalues[j == 0 ? xvalues.Count - 1 : j - 1]);
                                    var a2 = _ConvertAngle(radarChart, xvalues[j]);
                                    engine.DrawLine(r * Math.Cos(a1) + center.X, r * Math.Sin(a1) + center.Y, r * Math.Cos(a2) + center.X, r * Math.Sin(a2) + center.Y);
                                }
                            }
                        }
                    }
                    engine.SetStrokePattern(null);
                    engine.SetStroke(gridstyle.Stroke);
                    engine.SetStrokeThickness(gridstyle.StrokeThickness);

                    // Rotating by -90 degrees makes a start angle of 0 point straight up in screen
                    // coordinates.
                    var startAngle = radarChart.StartAngle * Math.PI / 180 - Math.PI / 2;
                    var px = r * Math.Cos(startAngle) + center.X;
                    var py = r * Math.Sin(startAngle) + center.Y;
                    if (left)
                    {
                        if (et != TickMark.None)
                        {
                            // The tick is perpendicular to the start spoke, offset along (-sin,
                            // cos) by the same outside and inside amounts as Cartesian ticks.
                            engine.DrawLine(px - tickOutside * Math.Sin(startAngle), py + tickOutside * Math.Cos(startAngle), px - tickInside * Math.Sin(startAngle), py + tickInside * Math.Cos(startAngle));
                        }
                        if (renderLabel)
                        {
                            engine.SetFill(style.Stroke);
                            // Label x follows the spoke point, while y comes from the linear
                            // conversion.
                            var pos = new _Point(px - tickInside - 4, y);
                            if (angle > 0)
                            {
                                if (angle == 90)
                                {
                                    // Exactly vertical labels are moved back 4 pixels toward the
                                    // spoke.
                                    pos.X += 4;
                                    RenderUtils.RenderRotatedText(engine, label, pos, 1, 2, pos, angle, null, null);
                                }
                                else
                                {
                                    RenderUtils.RenderRotatedText(engine, label, pos, 2, 1, pos, angle, null, null);
                                }
                            }
                            else if (angle < 0)
                            {
                                if (angle == -90)
                                {
                                    pos.X += 4;
                                    RenderUtils.RenderRotatedText(engine, label, pos, 1, 0, pos, angle, null, null);
                                }
                                else
                                {
                                    RenderUtils.RenderRotatedText(engine, label, pos, 2, 1, pos, angle, null, null);
                                }
                            }
                            else
                            {
                                _RenderXValue(engine, val, label, pos, 2, unitAlignment, null);
                            }
                        }
                    }
                    else
                    {
                        if (et != TickMark.None)
                        {
                            engine.DrawLine(_axisRect.Left + tickOutside, y, _axisRect.Left + tickInside, y);
                        }
                        if (renderLabel)
                        {
                            engine.SetFill(style.Stroke);
                            var pos = new _Point(_axisRect.Left + tickInside + 4, y);
                            if (angle > 0)
                            {
                                if (angle == 90)
                                {
                                    RenderUtils.RenderRotatedText(engine, label, pos, 1, 0, pos, angle, null, null);
                                }
                                else
                                {
                                    RenderUtils.RenderRotatedText(engine, label, pos, 0, 1, pos, angle, null, null);
                                }
                            }
                            else if (angle < 0)
                            {
                                if (angle == -90)
                                {
                                    RenderUtils.RenderRotatedText(engine, label, pos, 1, 2, pos, angle, null, null);
                                }
                                else
                                {
                                    RenderUtils.RenderRotatedText(engine, label, pos, 0, 1, pos, angle, null, null);
                                }
                            }
                            else
                            {
                                _RenderXValue(engine, val, label, pos, 0, unitAlignment, null);
                            }
                        }
                    }
                }
                else
                {
                    var a = _ConvertAngle(radarChart, val);
                    // Angular labels sit 4 pixels outside the radius along their spoke direction.
                    var labelRadius = radius + 4;
                    var cos = Math.Cos(a);
                    var sin = Math.Sin(a);
                    var lx = labelRadius * cos + center.X;
                    var ly = labelRadius * sin + center.Y;
                    var x = Convert(val);
                    if (double.IsNaN(x) || double.IsInfinity(x))
                    {
                        renderLabel = false;
                    }
                    if (rendgrid)
                    {
                        var ex = radius * cos + center.X;
                        var ey = radius * sin + center.Y;
                        engine.SetStroke(grid.Stroke);
                        engine.SetStrokeThickness(grid.StrokeThickness);
                        engine.SetStrokePattern(grid.StrokePattern);
                        engine.DrawLine(center.X, center.Y, ex, ey);
                    }
                    engine.SetStrokePattern(null);
                    engine.SetStroke(gridstyle.Stroke);
                    engine.SetStrokeThickness(gridstyle.StrokeThickness);
                    if (et != TickMark.None)
                    {
                        var r1 = radius + tickOutside;
                        var r2 = radius + tickInside;
                        engine.DrawLine(r1 * cos + center.X, r1 * sin + center.Y, r2 * cos + center.X, r2 * sin + center.Y);
                    }
                    if (renderLabel)
                    {
                        engine.SetFill(style.Stroke);
                        var pos = new _Point(lx, ly);
                        // The alignment depends on which side of the circle the spoke points.
                        var align = _GetPolarLabelAlignment(a * 180 / Math.PI);
                        _RenderXValue(engine, val, label, pos, (int)align.X, (int)align.Y, null);
                    }
                }
            }
        }

        if (_axis.AxisLine)
        {
            engine.SetStroke(style.Stroke);
            engine.SetStrokeThickness(style.StrokeThickness);
            engine.SetStrokePattern(style.StrokePattern);
            engine.SetFill(null);
            if (vert)
            {
                var startAngle = radarChart.StartAngle * Math.PI / 180 - Math.PI / 2;
                var ex = radius * Math.Cos(startAngle) + center.X;
                var ey = radius * Math.Sin(startAngle) + center.Y;
                engine.DrawLine(center.X, center.Y, ex, ey);
                return;
            }
            if (isPolar)
            {
                engine.DrawEllipse(center.X, center.Y, radius, radius);
                return;
            }
            var xvalues = radarChart.AxisX.GetValues();
            if (xvalues != null && xvalues.Count > 1)
            {
                for (int j = 0; j < xvalues.Count; j++)
                {
                    var a1 = _ConvertAngle(radarChart, xvalues[j == 0 ? xvalues.Count - 1 : j - 1]);
                    var a2 = _ConvertAngle(radarChart, xvalues[j]);
                    if (!double.IsNaN(a1) && !double.IsNaN(a2))
                    {
                        engine.DrawLine(radius * Math.Cos(a1) + center.X, radius * Math.Sin(a1) + center.Y, radius * Math.Cos(a2) + center.X, radius * Math.Sin(a2) + center.Y);
                    }
                }
            }
        }
    }

    private double _ConvertAngle(IRadarChart radarChart, double value)
    {
        return radarChart.ConvertAngle(value);
    }

    /// <summary>
    /// Folds the angle into -180..180 with one correction. Y alignment is 2 at -90 (top), 0 at 90
    /// (bottom) and 1 otherwise. X alignment is 0 for the right half, 2 for the left half and 1 at
    /// exactly plus or minus 90. For example, 30 degrees gives (0, 1).
    /// </summary>
    private _Point _GetPolarLabelAlignment(double angle)
    {
        if (angle < -180)
        {
            angle += 360;
        }
        else if (angle > 180)
        {
            angle -= 360;
        }
        var align = new _Point();
        if (angle == -90)
        {
            align.Y = 2;
        }
        else if (angle == 90)
        {
            align.Y = 0;
        }
        else
        {
            align.Y = 1;
        }
        if (Math.Abs(angle) < 90)
        {
            align.X = -1;
        }
        else if (Math.Abs(angle) > 90)
        {
            align.X = 1;
        }
        align.X++;
        return align;
    }

    /// <summary>
    /// Draws a rotated horizontal-axis label. The label is shortened or wrapped to the larger of
    /// the cos-scaled wrap width and the axis height less the title. Under Hide it is skipped if
    /// its rough box overlaps an earlier label. The anchor moves by half the text height times the
    /// sine, and the method returns whether the label was kept.
    /// </summary>
    private bool _RenderXValue(IRenderEngine engine, string label, _Point pos, double angle, bool left)
    {
        var maxWidth = Math.Max(_axisWrapWidth * Math.Cos(angle * Math.PI / 180), _axisRect.Height - TitleSize.Height);
        if (_axis.OverlappingLabels == OverlappingLabels.Trim)
        {
            label = RenderUtils.Compact(engine, label, maxWidth, EllipsisFormat.End);
        }
        else if (_axis.OverlappingLabels == OverlappingLabels.WordWrap)
        {
            label = RenderUtils.Wrap(engine, label, maxWidth, 0);
        }
        var size = engine.MeasureString(label);
        // Rough footprint of the tilted text, the height plus 2 across and the width along, used
        // only for Hide overlap tests.
        var rect = new _Rect(pos.X, pos.Y, size.Height + 2, size.Width);
        bool render = _axis.OverlappingLabels == OverlappingLabels.Show || _axis.OverlappingLabels == OverlappingLabels.Trim || _axis.OverlappingLabels == OverlappingLabels.WordWrap || _axis.OverlappingLabels == OverlappingLabels.Hide && _CheckHeader(rect);
        if (render)
        {
            _labelRects.Add(rect);
            if (angle != 90 && angle != -90)
            {
                if (left)
                {
                    pos.Y += 0.5 * size.Height * Math.Abs(Math.Sin(angle * Math.PI / 180));
                }
                else
                {
                    pos.Y -= 0.5 * size.Height * Math.Abs(Math.Sin(angle * Math.PI / 180));
                }
            }
            // Positive angles anchor by alignment 2 on bottom axes and 0 on top axes, and negative
            // angles use the opposite.
            int alignh = left ? 2 : 0;
            if (angle > 0)
            {
                RenderUtils.RenderRotatedText(engine, label, pos, alignh, 1, pos, angle, null, null);
                return render;
            }
            if (angle < 0)
            {
                RenderUtils.RenderRotatedText(engine, label, pos, 2 - alignh, 1, pos, angle, null, null);
            }
        }
        return render;
    }

    /// <summary>
    /// Center maps to 1. Vertical axes map Top to 0 and Bottom to 2, horizontal axes map Left to 0
    /// and Right to 2, and any other mix stays 1.
    /// </summary>
    private int _GetUnitAlignment(bool vert)
    {
        int alignment = 1;
        var la = _axis.LabelAlignment;
        if (la != AxisLabelAlignment.Center)
        {
            if (vert)
            {
                if (la == AxisLabelAlignment.Top)
                {
                    alignment = 0;
                }
                else if (la == AxisLabelAlignment.Bottom)
                {
                    alignment = 2;
                }
            }
            else if (la == AxisLabelAlignment.Left)
            {
                alignment = 0;
            }
            else if (la == AxisLabelAlignment.Right)
            {
                alignment = 2;
            }
        }
        return alignment;
    }

    private string _ToSuperscript(double value)
    {
        return _ToSuperscript(value.ToString());
    }

    /// <summary>
    /// Replaces each ASCII digit with its superscript form and '.' with a middle dot, leaving other
    /// characters unchanged. For example, "12" becomes "¹²" and "-3" becomes "-³".
    /// </summary>
    private string _ToSuperscript(string text)
    {
        var sb = new StringBuilder(text);
        char[] digits = new char[] { '⁰', '¹', '²', '³', '⁴', '⁵', '⁶', '⁷', '⁸', '⁹' };
        for (int i = 0; i < sb.Length; i++)
        {
            sb[i] = char.IsDigit(sb[i]) ? digits[sb[i] - '0'] : sb[i] == '.' ? '·' : sb[i];
        }
        return sb.ToString();
    }

    /// <summary>
    /// Formats a positive value as a power of the log base. Non-integer bases, bases up to 2 or an
    /// unset MajorUnit give "base exponent" with a rounded exponent, for example 8 in base 2 gives
    /// "2 ³". Otherwise whole powers are factored out, for example 3000 in base 10 gives " 3 * 10
    /// ³". The caller only passes positive values, which keeps the division loop finite.
    /// </summary>
    private string _FormatLogValue(double value)
    {
        double logBase = _axis.LogBase;
        if (double.IsNaN(logBase) || logBase < 1)
        {
            return "";
        }
        if (_axis.LogBase != Math.Truncate(_axis.LogBase) || _axis.LogBase <= 2 || double.IsNaN(_axis.MajorUnit))
        {
            return string.Format("{0} {1}", _axis.LogBase, _ToSuperscript(Math.Round(Math.Log(value, _axis.LogBase))));
        }
        int exp = 0;
        while (value % logBase == 0)
        {
            value /= logBase;
            exp++;
        }
        return string.Format(" {0} * {1} {2}", value, logBase, _ToSuperscript(exp));
    }

    /// <summary>
    /// Turns an axis value into label text. Dates use the axis Format or the computed date format.
    /// Numbers go through the IAxis2 formatter when present, and otherwise e-power form, exp form
    /// or .NET numeric format strings. Any exception falls back to the default ToString.
    /// </summary>
    public string FormatValue(double value)
    {
        string result;
        try
        {
            var formatter = _axis2?.Formatter;
            if (_isDateTime)
            {
                var format = string.IsNullOrEmpty(_axis.Format) ? _dateFormat : _axis.Format;
                if (formatter != null)
                {
                    result = formatter.Format(format, DataUtils.FromOADate(value), null);
                }
                else
                {
                    result = DataUtils.FromOADate(value).ToString(format);
                }
            }
            else
            {
                var format = _axis.Format;
                if (formatter != null)
                {
                    result = formatter.Format(format, value, null);
                }
                else if (string.IsNullOrEmpty(format) || _axis.LogBase == Math.E)
                {
                    // Natural-log axes show e with a rounded superscript exponent. For example,
                    // about 7.39 gives "e ²", and non-positive values give an empty label.
                    if (_axis.LogBase == Math.E)
                    {
                        result = value > 0 ? "e " + _ToSuperscript(Math.Round(Math.Log(value))) : "";
                    }
                    else
                    {
                        result = value.ToString();
                    }
                }
                else if (_axis.LogBase > 1 && format == "exp")
                {
                    result = value > 0 ? _FormatLogValue(value) : "";
                }
                else
                {
                    var trimmed = format.Trim();
                    // Hex and decimal format specifiers only accept integers, so the value is
                    // rounded first. For example, 1234.6 with "X" gives "4D3".
                    if (trimmed.StartsWith("X") || trimmed.StartsWith("x") || trimmed.StartsWith("D"))
                    {
                        result = ((int)Math.Round(value)).ToString(format);
                    }
                    else
                    {
                        result = value.ToString(format);
                    }
                }
            }
        }
        catch (Exception)
        {
            result = value.ToString();
        }
        return result;
    }

    /// <summary>
    /// Picks the value-to-pixel function for the current rectangle and axis limits. A custom
    /// converter always wins. Equal limits give scale 0, mapping every value to 0. A NaN or
    /// non-positive log base selects linear; otherwise natural logs are used, which is valid
    /// because the base cancels in the ratio.
    /// </summary>
    private void _UpdateConversion()
    {
        if (_customConvert != null)
        {
            _convert = new Func<double, double>(_ConvertCustom);
            return;
        }
        double min = _axis.GetMin();
        double max = _axis.GetMax();
        if (min == max)
        {
            _offset = 0;
            _scale = 0;
            _convert = new Func<double, double>(_ConvertLinear);
            return;
        }
        double left = _axisRect.Left;
        double width = _axisRect.Width;
        double top = _axisRect.Top;
        double height = _axisRect.Height;
        var axisType = _axis.AxisType;
        double logBase = _axis.LogBase;
        if (double.IsNaN(logBase) || logBase <= 0)
        {
            if (_axis.Reversed)
            {
                if (axisType == AxisType.Y)
                {
                    _scale = height / (max - min);
                    _offset = top - min * height / (max - min);
                }
                else
                {
                    _scale = -width / (max - min);
                    _offset = left + width + min * width / (max - min);
                }
            }
            else if (axisType == AxisType.Y)
            {
                // Y is inverted so min lands at the bottom edge and max at the top.
                _scale = -height / (max - min);
                _offset = top + height + min * height / (max - min);
            }
            else
            {
                // Linear X maps min to left and max to right. For example, 0..100 on a 200-pixel
                // rectangle starting at 50 gives scale 2 and offset 50, so 25 maps to 100.
                _scale = width / (max - min);
                _offset = left - min * width / (max - min);
            }
            _convert = new Func<double, double>(_ConvertLinear);
            return;
        }
        // Log mapping is proportional to ln(v / min). For example, 1..100 over 200 pixels puts 10
        // at 100.
        double logRange = Math.Log(max / min);
        if (_axis.Reversed)
        {
            if (axisType == AxisType.Y)
            {
                _scale = height / logRange;
                _offset = top - _scale * Math.Log(min);
            }
            else
            {
                _scale = -width / logRange;
                _offset = left + width - _scale * Math.Log(min);
            }
        }
        else if (axisType == AxisType.Y)
        {
            _scale = -height / logRange;
            _offset = top + height - _scale * Math.Log(min);
        }
        else
        {
            _scale = width / logRange;
            _offset = left - _scale * Math.Log(min);
        }
        _convert = new Func<double, double>(_ConvertLog);
    }

    private double _ConvertLinear(double val)
    {
        return _offset + _scale * val;
    }

    /// <summary>
    /// Non-positive values have no logarithm and map to NaN, which callers detect through
    /// DataUtils.IsValid or IsNaN checks.
    /// </summary>
    private double _ConvertLog(double val)
    {
        if (val <= 0)
        {
            return double.NaN;
        }
        return _offset + _scale * Math.Log(val);
    }

    /// <summary>
    /// Uses the delegate set by the latest Layout, or the constructor's zero mapping before that.
    /// </summary>
    public double Convert(double val)
    {
        return _convert(val);
    }

    /// <summary>
    /// Inverts the conversion using the stored limits. Equal limits return 0. A custom back
    /// converter gets the pixel mirrored first when reversed. Linear Y runs from max at the top
    /// down to min at the bottom.
    /// </summary>
    public double ConvertBack(double val)
    {
        if (_actualMax == _actualMin)
        {
            return 0;
        }
        double left = _axisRect.Left;
        double width = _axisRect.Width;
        double top = _axisRect.Top;
        double height = _axisRect.Height;
        double range = _actualMax - _actualMin;
        double logBase = _axis.LogBase;
        var axisType = _axis.AxisType;
        if (_customConvertBack != null)
        {
            var start = axisType == AxisType.X ? _axisRect.Left : _axisRect.Top;
            var end = start + (axisType == AxisType.X ? _axisRect.Width : _axisRect.Height);
            if (_axis.Reversed)
            {
                val = end - (val - start);
            }
            return _customConvertBack(val, start, end);
        }
        if (double.IsNaN(logBase))
        {
            if (_axis.Reversed)
            {
                if (axisType == AxisType.Y)
                {
                    return _actualMin + (val - top) * range / height;
                }
                return _actualMin + (left + width - val) * range / width;
            }
            if (axisType == AxisType.Y)
            {
                return _actualMax - (val - top) * range / height;
            }
            return _actualMin + (val - left) * range / width;
        }
        double ratio = 0;
        if (_axis.Reversed)
        {
            if (axisType == AxisType.Y)
            {
                ratio = (val - top) / height;
            }
            else
            {
                ratio = 1 - (val - left) / width;
            }
        }
        else if (axisType == AxisType.Y)
        {
            ratio = 1 - (val - top) / height;
        }
        else
        {
            ratio = (val - left) / width;
        }
        // Log inverse is min times (max/min) to the power of the pixel ratio. For example, 1..100
        // at ratio 0.5 gives 10.
        return Math.Pow(logBase, (Math.Log(_actualMin) + (Math.Log(_actualMax) - Math.Log(_actualMin)) * ratio) / Math.Log(logBase));
    }

    /// <summary>
    /// Rounds a limit outward to a multiple of the increment, only when IAxis2.RoundLimits is on.
    /// For example, 37 with step 10 becomes 40 for the maximum and 30 for the minimum. The step
    /// comes from _GetIncrement, which reads the limits currently stored.
    /// </summary>
    private double _RoundLimit(double value, double range, bool up)
    {
        var axis2 = _axis as IAxis2;
        if (axis2 != null && axis2.RoundLimits)
        {
            double increment = _GetIncrement();
            if (increment == 0)
            {
                increment = _ComputeIncrement(range) * 0.1;
            }
            if (increment > 0)
            {
                value = up ? Math.Ceiling(value / increment) * increment : Math.Floor(value / increment) * increment;
            }
        }
        return value;
    }

    /// <summary>
    /// Recomputes the limits and label lists from data. It must run before GetHeight and Render,
    /// since both read the data type, the limits and _labels.
    /// </summary>
    public void UpdateActualLimits(DataType? dataType, double dataMin, double dataMax, List<string> labels = null, List<double> values = null)
    {
        // The limits in effect before this update become the start points for animated limits.
        _defaultMin = _axis.GetMin();
        _defaultMax = _axis.GetMax();
        _isDateTime = dataType.GetValueOrDefault() == DataType.Date;
        _isNumber = dataType == DataType.Number;
        double min = _axis.Min;
        double max = _axis.Max;
        if (_IsPolar())
        {
            // Polar X axes default to a full 0..360 circle rather than the data range.
            _actualMin = DataUtils.IsValid(min) ? min : 0;
            _actualMax = DataUtils.IsValid(max) ? max : 360;
        }
        else
        {
            // Explicit axis Min and Max win over the data extremes.
            double amin = DataUtils.IsValid(min) ? min : dataMin;
            double amax = DataUtils.IsValid(max) ? max : dataMax;
            _actualMin = _RoundLimit(amin, amax - amin, false);
            _actualMax = _RoundLimit(amax, amax - amin, true);
        }
        // Equal limits are widened by 0.5 on each side that is not fixed. For example, data 5..5
        // gives 4.5..5.5, and fixed 5 and 5 gives 5..5.5.
        if (_actualMin == _actualMax)
        {
            if (!DataUtils.IsValid(min))
            {
                _actualMin -= 0.5;
            }
            if (!DataUtils.IsValid(max))
            {
                _actualMax += 0.5;
            }
            if (_actualMin == _actualMax)
            {
                _actualMax += 0.5;
            }
        }
        double logBase = _axis.LogBase;
        if (logBase > 0)
        {
            // Log axes need a positive range, so a non-positive minimum becomes 1 and a maximum
            // below it becomes minimum plus 1.
            if (_actualMin <= 0)
            {
                _actualMin = 1;
            }
            if (_actualMax < _actualMin)
            {
                _actualMax = _actualMin + 1;
            }
        }
        if (_isDateTime)
        {
            _dateFormat = TimeTicks.GetDateFormat(_actualMax, _actualMin);
        }
        // The axis's CustomLabels replace the labels passed in, with each key as the label's
        // value.
        var customLabels = _axis.CustomLabels;
        if (customLabels != null)
        {
            _labels.Clear();
            _values.Clear();
            foreach (var pair in customLabels)
            {
                _labels.Add(pair.Value);
                _values.Add(pair.Key);
            }
        }
        else
        {
            _labels.Clear();
            if (labels != null)
            {
                _labels.AddRange(labels);
            }
            _values.Clear();
            if (values != null)
            {
                _values.AddRange(values);
            }
        }
    }

    internal IEnumerable<DoubleRange> GroupRanges
    {
        get
        {
            return _groupRanges;
        }
        set
        {
            _groupRanges = value;
        }
    }

    /// <summary>
    /// Adds the limits as extra labels when LabelMin or LabelMax is set and they are not already at
    /// the list ends. Both are inserted at index 0, so the minimum ends up first, and the flags
    /// record how many entries were prepended. With a null labels list it returns before touching
    /// the flags.
    /// </summary>
    private void _AddMinMaxLabels(List<double> values, List<string> labels)
    {
        if (labels == null)
        {
            return;
        }
        _labelsDoesMinLabel = _labelsDoesMaxLabel = false;
        int last = values.Count - 1;
        if (_axis.LabelMax)
        {
            if (values.Count == 0 || _actualMax != values[last])
            {
                values.Insert(0, _actualMax);
                labels.Insert(0, FormatValue(_actualMax));
                _labelsDoesMaxLabel = true;
            }
        }
        if (_axis.LabelMin)
        {
            if (values.Count == 0 || _actualMin != values[0])
            {
                values.Insert(0, _actualMin);
                labels.Insert(0, FormatValue(_actualMin));
                _labelsDoesMinLabel = true;
            }
        }
    }

    /// <summary>
    /// Produces count+1 candidate ticks but stops past the maximum. Rounding to 14 decimals removes
    /// float noise, so 0.1*3 becomes 0.3 and not 0.30000000000000004.
    /// </summary>
    private void _CalculateLinearValues(double vmin, int count, double increment, List<double> values, List<string> labels)
    {
        for (int i = 0; i <= count; i++)
        {
            double val = Math.Round(vmin + increment * i, 14);
            if (val > _actualMax)
            {
                break;
            }
            string label = FormatValue(val);
            values.Add(val);
            labels.Add(label);
        }
        _AddMinMaxLabels(values, labels);
    }

    /// <summary>
    /// Returns the start of the unit containing the date, moved by offset units, with the time of
    /// day dropped. Quarters start at January plus 3*(quarter-1+offset) months. Weeks count from
    /// the first day of the year, not calendar weeks, so day of year 10 is week 2 starting on day
    /// 8. number receives the unit's ordinal.
    /// </summary>
    private DateTime _GetTimeUnitStart(TimeUnits unit, DateTime date, int offset, ref int number)
    {
        var result = new DateTime(date.Year, date.Month, date.Day);
        number = 0;
        switch (unit)
        {
            case TimeUnits.Day:
                result = result.AddDays(offset);
                number = date.Day;
                break;
            case TimeUnits.Month:
                result = result.AddDays(1 - result.Day).AddMonths(offset);
                number = date.Month;
                break;
            case TimeUnits.Quarter:
                number = (result.Month + 2) / 3;
                result = result.AddDays(1 - result.DayOfYear).AddMonths((number - 1 + offset) * 3);
                break;
            case TimeUnits.Week:
                number = (result.DayOfYear + 6) / 7;
                result = result.AddDays(1 - result.DayOfYear).AddDays((number - 1 + offset) * 7);
                break;
            case TimeUnits.Year:
                result = result.AddDays(1 - result.DayOfYear).AddYears(offset);
                number = date.Year;
                break;
        }
        return result;
    }

    /// <summary>
    /// Collects unit starts from the first one on or after the start day through the end day. The
    /// end is extended to 23:59:59 so the last day is included.
    /// </summary>
    private void _CalculateTimeRange(TimeUnits unit, DateTime start, DateTime end, double step, List<DateTime> dates)
    {
        int number = 0;
        start = new DateTime(start.Year, start.Month, start.Day);
        end = new DateTime(end.Year, end.Month, end.Day, 23, 59, 59);
        var cur = _GetTimeUnitStart(unit, start, 0, ref number);
        if (cur < start)
        {
            cur = _GetTimeUnitStart(unit, cur, 1, ref number);
        }
        while (cur <= end)
        {
            dates.Add(cur);
            // The step is rounded to whole units, with at least one unit so the loop always
            // advances.
            cur = _GetTimeUnitStart(unit, cur, Math.Max(1, (int)Math.Round(step)), ref number);
        }
    }

    /// <summary>
    /// Generates date tick values. An explicit MajorUnit with a TimeUnit steps in calendar units.
    /// Otherwise a nice span, or MajorUnit days, decides the step: yearly ticks on the first of
    /// January, monthly ticks on the first of the month, or fixed steps from the rounded minimum.
    /// </summary>
    private void _CalculateDateValues(double vmin, int count, List<double> values, List<string> labels)
    {
        double min = _actualMin;
        double max = _actualMax;
        var start = DataUtils.FromOADate(_actualMin);
        var end = DataUtils.FromOADate(_actualMax);
        string format = _axis.Format;
        // At most 12 date ticks; the automatic span is the range divided by that count.
        double maxTicks = _GetMaxTicks(_axis.AxisType == AxisType.Y, true);
        if (maxTicks > 12)
        {
            maxTicks = 12;
        }
        var span = TimeSpan.FromDays((_actualMax - _actualMin) / maxTicks);
        bool autoUnit = double.IsNaN(_axis.MajorUnit) || _axis.MajorUnit <= 0;
        if (!autoUnit && _axis.TimeUnit != TimeUnits.None)
        {
            var dates = new List<DateTime>();
            _CalculateTimeRange(_axis.TimeUnit, start, end, _axis.MajorUnit, dates);
            foreach (var date in dates)
            {
                double val = DataUtils.ToOADate(date);
                values.Add(val);
                labels.Add(FormatValue(val));
            }
            _AddMinMaxLabels(values, labels);
            return;
        }
        var step = autoUnit ? TimeTicks.GetNiceSpan(span, format) : TimeSpan.FromDays(_axis.MajorUnit);
        long ticks = step.Ticks;
        double roundedMin = TimeTicks.RoundDate(min, step.TotalDays, false);
        if (!double.IsNaN(roundedMin))
        {
            min = roundedMin;
        }
        double roundedMax = TimeTicks.RoundDate(max, step.TotalDays, true);
        if (!double.IsNaN(roundedMax))
        {
            max = roundedMax;
        }
        var first = DataUtils.FromOADate(min);
        // Yearly ticks advance by the whole number of years in the step, at least 1 since the step
        // is at least 365 days.
        if (step.TotalDays >= 365 & autoUnit)
        {
            first = new DateTime(start.Year, 1, 1);
            if (first < start)
            {
                first = first.AddYears(1);
            }
            int years = (int)(step.TotalDays / 365);
            for (var cur = first; cur <= end; cur = cur.AddYears(years))
            {
                double val = DataUtils.ToOADate(cur);
                values.Add(val);
                labels.Add(FormatValue(val));
            }
        }
        else if (step.TotalDays >= 30 & autoUnit)
        {
            first = new DateTime(start.Year, start.Month, 1);
            if (first < start)
            {
                first = first.AddMonths(1);
            }
            int months = (int)(step.TotalDays / 30);
            for (var cur = first; cur <= end; cur = cur.AddMonths(months))
            {
                double val = DataUtils.ToOADate(cur);
                values.Add(val);
                labels.Add(FormatValue(val));
            }
        }
        else
        {
            var cur = first;
            long diff = (start - cur).Ticks;
            // When the rounded start lies more than one step before the range start, it jumps
            // ahead by whole steps. For example, a 1-day step and a start 3.5 days early jump 3
            // days, and only values at or after the start are kept.
            if (diff > ticks)
            {
                cur = cur.AddTicks((long)Math.Floor((double)(diff / ticks)) * ticks);
            }
            while (cur <= end)
            {
                if (cur >= start)
                {
                    double val = DataUtils.ToOADate(cur);
                    values.Add(val);
                    labels.Add(FormatValue(val));
                }
                cur = cur.AddTicks(ticks);
            }
        }
        _AddMinMaxLabels(values, labels);
    }

    /// <summary>
    /// Builds log-axis values. For each power of the base from floor to ceiling of the log range,
    /// it emits pow*(1 + k*step) while k*step &lt; base-1. The automatic major step equals the
    /// base, giving only powers, so base 10 over 1..1000 gives 1, 10, 100 and 1000; a unit of 2
    /// gives 1, 3, 5, 7 and 9 per decade.
    /// </summary>
    private void _CalculateLogarithmicValues(double min, double max, double unit, List<double> values, List<string> labels, bool major)
    {
        double logBase = _axis.LogBase;
        double logOfBase = Math.Log(logBase);
        double first = Math.Floor(Math.Log(min) / logOfBase);
        double last = Math.Ceiling(Math.Log(max) / logOfBase);
        double step = logBase;
        bool auto = true;
        if (unit > 0)
        {
            auto = false;
            step = unit;
        }
        // Estimated tick count, taken before the step is clamped. When it exceeds the limit, k
        // advances by skip. For example, 40 estimated against 10 allowed gives skip 5.
        double count = (last - first + 1) * logBase / step;
        if (step > logBase)
        {
            step = logBase;
        }
        if (Math.Truncate(logBase) != logBase)
        {
            auto = false;
            step = logBase;
        }
        int skip = 1;
        if (major)
        {
            double maxTicks = _GetMaxTicks(_IsVertical(), false);
            if (count > maxTicks)
            {
                skip = (int)Math.Floor(count / maxTicks + 1);
            }
        }
        else if (auto)
        {
            // Automatic minor ticks step by 1, so base 10 gives 2 through 9 inside each decade. An
            // explicit unit above 1 becomes its reciprocal.
            step = 1;
        }
        else if (Math.Truncate(logBase) == logBase)
        {
            if (unit > 1)
            {
                step = 1 / unit;
            }
            else
            {
                step = unit;
            }
        }
        bool isFirst = true;
        for (double exp = first; exp <= last; exp++)
        {
            double pow = Math.Pow(logBase, exp);
            for (int k = 0; k * step < logBase - 1; k += skip)
            {
                double val = pow * (1 + k * step);
                if (val >= min && val <= max)
                {
                    if (isFirst)
                    {
                        isFirst = false;
                        values.Insert(0, val);
                        if (labels != null)
                        {
                            labels.Insert(0, FormatValue(val));
                        }
                    }
                    else
                    {
                        values.Add(val);
                        if (labels != null)
                        {
                            labels.Add(FormatValue(val));
                        }
                    }
                }
            }
        }
        _AddMinMaxLabels(values, labels);
    }

    // draws tick marks only
    private void _RenderMinorLinear(IRenderEngine engine, List<double> values, bool vert, bool left, bool crossBetween)
    {
        // Counts the limit entries _AddMinMaxLabels prepended; the regular major values start
        // after them, and at least one must exist.
        var headersize = 0;
        headersize += _labelsDoesMinLabel ? 1 : 0;
        headersize += _labelsDoesMaxLabel ? 1 : 0;
        if (values != null && values.Count > headersize)
        {
            var major = _axis.MajorUnit;

            // compute minor unit value if we didnt do this ourselves
            var endval = 0.0;
            // Without MajorUnit the major spacing is taken from the first two regular values. The
            // minor step defaults to half of it, so majors 0, 20, 40 give minor 10.
            if (double.IsNaN(major) || major <= 0)
            {
                if (values.Count > headersize && headersize + 1 < values.Count)
                {
                    var v1 = values[headersize + 0];
                    var v2 = values[headersize + 1];
                    endval = (v2 - v1);
                }
            }
            else if (!double.IsNaN(major))
            {
                endval = major;
            }

            var minor = double.IsNaN(_axis.MinorUnit) || _axis.MinorUnit <= 0 ? endval * 0.5 : _axis.MinorUnit;
            if (minor == 0) return;

            var v = new List<double>();

            // Date axes with an explicit MajorUnit and TimeUnit place minor marks at midpoints
            // between majors, or at calendar steps when MinorUnit is a whole number smaller than
            // MajorUnit.
            if (_isDateTime && !double.IsNaN(_axis.MajorUnit) && _axis.MajorUnit > 0 && _axis.TimeUnit != TimeUnits.None)
            {
                if ((double.IsNaN(_axis.MinorUnit) || _axis.MinorUnit <= 0) && headersize + 1 < values.Count)
                {
                    var val2 = (values[headersize + 1] - values[headersize]) / 2;
                    if (values[headersize] - val2 > _actualMin)
                    {
                        v.Add(values[headersize] - val2);
                    }
                    headersize++;
                    for (; headersize < values.Count; headersize++)
                    {
                        val2 = (values[headersize] + values[headersize - 1]) / 2;
                        v.Add(val2);
                    }
                    // Extends one midpoint past the last major. For example, majors 10, 20, 30
                    // give 5 if above the minimum, then 15 and 25, and 35 if below the maximum.
                    val2 = (values[headersize - 1] - val2) + values[headersize - 1];
                    if (val2 < _actualMax)
                    {
                        v.Add(val2);
                    }
                }
                else if (_axis.MinorUnit < _axis.MajorUnit && _axis.MinorUnit == (int)_axis.MinorUnit)
                {
                    var avmin = DataUtils.FromOADate(_actualMin);
                    var avmax = DataUtils.FromOADate(_actualMax);

                    var temp = new List<DateTime>();
                    _CalculateTimeRange(_axis.TimeUnit, avmin, avmax, _axis.MinorUnit, temp);
                    foreach (var t in temp)
                    {
                        var val = DataUtils.ToOADate(t);
                        if (!values.Contains(val))
                        {
                            v.Add(val);
                        }
                    }
                }
                _RenderMinorValues(engine, v, vert, left);
                return;
            }

            var min = double.NaN;
            if (values.Count > headersize)
            {
                min = values[headersize];
            }
            else if (double.IsNaN(major))
            {
                min = Math.Floor(_actualMin / minor) * minor;
            }
            else
            {
                min = Math.Floor(_actualMin / major) * major;
            }

            // Walks down from the first major value and then up, skipping exact major values and
            // stopping at the limits or the tick cap. Only the upward walk rounds to 14 decimals.
            for (var cur = min; cur > _actualMin && v.Count < MAX_MINOR_TICKS; cur -= minor)
            {
                if (values.IndexOf(cur) == -1)
                {
                    v.Add(cur);
                }
            }
            for (var cur = min + minor; cur < _actualMax && v.Count < MAX_MINOR_TICKS; cur += minor)
            {
                cur = Math.Round(cur, 14);
                if (values.IndexOf(cur) == -1)
                {
                    v.Add(cur);
                }
                else if (crossBetween && !double.IsNaN(major) && (cur % major != 0))
                {
                    v.Add(cur);
                }
            }

            _RenderMinorValues(engine, v, vert, left);
        }
    }

    /// <summary>
    /// Draws minor ticks with the minor tick style and the same outside and inside offsets as major
    /// ticks. With MinorTickMarks None no ticks are drawn, but minor grid lines still are, in the
    /// MinorGrid style.
    /// </summary>
    private void _RenderMinorValues(IRenderEngine engine, List<double> values, bool vert, bool left)
    {
        var tickLength = _axis.TickLength;
        var factor = 1.0;
        var et = _axis.MinorTickMarks;
        bool render = true;
        if (et == TickMark.Outside) { factor = 1.0; }
        else if (et == TickMark.Inside) { factor = -1.0; }
        else if (et == TickMark.Cross) { factor = 0.0; } else { render = false; }

        var outside = 0.5 * (factor - 1) * tickLength;
        var inside = 0.5 * (1 + factor) * tickLength;

        var count = values != null ? values.Count : 0;
        bool grid = _axis.MinorGrid;
        var _print = _plotRect;
        var style = ((IStyleProvider)_axis).GetStyle(null);
        var style2 = ((IStyleProvider)_axis).GetStyle("MinorGrid");
        for (int i = 0; i < count; i++)
        {
            if (vert)
            {
                var y = Convert(values[i]);
                if (render)
                {
                    engine.SetStrokePattern(null);
                    engine.SetStroke(style.Stroke);
                    engine.SetStrokeThickness(style.StrokeThickness);

                    if (left)
                    {
                        engine.DrawLine(_axisRect.Right - outside, y, _axisRect.Right - inside, y);
                    }
                    else
                    {
                        engine.DrawLine(_axisRect.Left + outside, y, _axisRect.Left + inside, y);
                    }
                }
                if(grid)
                {
                    engine.SetStroke(style2.Stroke);
                    engine.SetStrokeThickness(style2.StrokeThickness);
                    engine.SetStrokePattern(style2.StrokePattern);
                    engine.DrawLine(_print.Left, y, _print.Right, y);
                }
            }
            else
            {
                var x = Convert(values[i]);
                if (render)
                {
                    engine.SetStrokePattern(null);
                    engine.SetStroke(style.Stroke);
                    engine.SetStrokeThickness(style.StrokeThickness);
                    if (left)
                    {
                        engine.DrawLine(x, _axisRect.Top + outside, x, _axisRect.Top + inside);
                    }
                    else
                    {
                        engine.DrawLine(x, _axisRect.Bottom - outside, x, _axisRect.Bottom - inside);
                    }
                }
                if(grid)
                {
                    engine.SetStroke(style2.Stroke);
                    engine.SetStrokeThickness(style2.StrokeThickness);
                    engine.SetStrokePattern(style2.StrokePattern);
                    engine.DrawLine(x, _print.Top, x, _print.Bottom);
                }
            }
        }
    }

    /// <summary>
    /// Draws an upright label at pos. Trim shortens to the wrap width and keeps the original as the
    /// full name, WordWrap wraps, and Hide passes _CheckHeader to RenderText. The drawn rectangle
    /// is widened 2 pixels per side before it is recorded, and a hit is added when the shown text
    /// differs from the full name. It returns whether anything was drawn.
    /// </summary>
    private bool _RenderXValue(IRenderEngine engine, double x, string label, _Point pos, int alignh, int alignv, string fullName = null)
    {
        bool relevant = false;
        if (!string.IsNullOrEmpty(label))
        {
            _Rect s;
            if (_axis.OverlappingLabels == OverlappingLabels.Trim && _axisWrapWidth > 0)
            {
                if (string.IsNullOrEmpty(fullName))
                {
                    fullName = label;
                }
                label = RenderUtils.Compact(engine, label, _axisWrapWidth, EllipsisFormat.End);
                s = RenderUtils.RenderText(engine, label, pos, alignh, alignv, LabelsVerticalText);
            }
            else if (_axis.OverlappingLabels == OverlappingLabels.WordWrap && _axisWrapWidth > 0)
            {
                label = RenderUtils.Wrap(engine, label, _axisWrapWidth, 0);
                s = RenderUtils.RenderText(engine, label, pos, alignh, alignv, LabelsVerticalText);
            }
            else
            {
                s = _axis.OverlappingLabels == OverlappingLabels.Hide ? RenderUtils.RenderText(engine, label, pos, alignh, alignv, (_Style)null, (_Style)null, new Func<_Rect, bool>(_CheckHeader), LabelsVerticalText) :
                    RenderUtils.RenderText(engine, label, pos, alignh, alignv, LabelsVerticalText);
            }

            // A zero-width result means nothing was drawn, so nothing is recorded.
            if (s.Width > 0)
            {
                s.Left -= 2;
                s.Width += 4;
                _labelRects.Add(s);
                relevant = true;

                if (!string.IsNullOrEmpty(fullName) && fullName != label)
                {
                    _AddHit(fullName, s);
                }
            }
        }

        return relevant;
    }

    /// <summary>
    /// A vertical axis on the left checks whether the X axis at Bottom or Auto has a group header.
    /// A horizontal axis on top checks the Y axis at Left or Auto. Every other combination returns
    /// false.
    /// </summary>
    private bool _CheckOverlappingLabels(bool vert, bool left)
    {
        bool headerline = false;
        if (vert)
        {
            var sec = _axis.Chart.AxisX;
            if (left && (sec.Position == Position.Bottom || sec.Position == Position.Auto))
            {
                headerline = CoreExtensions.GetHasHeader(sec);
            }
        }
        else
        {
            var pr = _axis.Chart.AxisY;
            if (!left)
            {
                if (pr.Position == Position.Left || pr.Position == Position.Auto)
                    headerline = CoreExtensions.GetHasHeader(pr);
            }
        }
        return headerline;
    }

    /// <summary>
    /// True when the rectangle overlaps none of the labels already drawn in this pass.
    /// </summary>
    private bool _CheckHeader(_Rect rect)
    {
        for (int i = _labelRects.Count, j = 0; j < i; j++)
        {
            if (_labelRects[j].Intersect(rect))
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Spreads in-range labels across maxw in proportion to their values and reports a tilt when
    /// two neighbours are closer than the label width plus 12. For example, width 600 over 0..10
    /// puts labels 60 pixels apart, so a 55-pixel label needs a tilt. Stored values are used only
    /// when their count matches the labels.
    /// </summary>
    private bool _ShouldTiltLabels(IRenderEngine engine, double maxw)
    {
        if (_labels != null && _labels.Count > 0)
        {
            var count = _labels.Count;
            var vals = _values != null && _values.Count == count ? _values : null;
            var prev = 0.0;

            for (int i = 0; i < count; i++)
            {
                var val = vals != null ? vals[i] : (double)i;
                if (val < _actualMin || val > _actualMax) continue;
                var x = maxw * (val - _actualMin) / (_actualMax - _actualMin);
                var size = engine.MeasureString(_labels[i]);
                if (i > 0 && Math.Abs(x - prev) < size.Width + 12)
                {
                    return true;
                }
                prev = x;
            }
        }
        return false;
    }

    /// <summary>
    /// Major step: a positive MajorUnit, then a histogram bin width, then a computed nice number.
    /// For example, range 100 with room for 10 ticks gives maxinc 10, exponent -1 and _GetNice(20,
    /// 1, true) = 20. Two fallbacks guarantee a result at least maxinc.
    /// </summary>
    private double _GetIncrement()
    {
        // get major unit
        var increment = _axis.MajorUnit;

        if (double.IsNaN(increment) || increment <= 0)
        {
            var incrementOverride = _GetDefault_Increment();
            if (!double.IsNaN(incrementOverride))
            {
                increment = incrementOverride;
            }
            else
            {
                var range = ActualMax - ActualMin;
                var exponent = _GetExponent(range);
                var maxinc = range / _GetMaxTicks(_axis.AxisType == AxisType.Y);

                // compute first nice increment which is greater than or equal to maxinc
                increment = _GetNice(2 * maxinc, -exponent, true);
                if (increment < maxinc)
                {
                    increment = _GetNice(maxinc, -exponent + 1, false);
                }
                if (increment < maxinc)
                {
                    increment = _ComputeIncrement(maxinc);
                }
            }
        }

        return increment;
    }

    private IHistogramSeries _GetHistogramSeries()
    {
        var display = _axis.Chart.Series.FirstOrDefault(s => RenderUtils.IsHistogram(s.ChartType));
        if (display != null) return display as IHistogramSeries;
        return null;
    }

    /// <summary>
    /// Only the category-direction axis gets a default, the X axis unrotated or the Y axis rotated.
    /// It takes the first histogram series' bin width, or the chart's HistogramBinWidth option for
    /// histogram charts, and is NaN otherwise.
    /// </summary>
    private double _GetDefault_Increment()
    {
        double increment = double.NaN;
        // Should return a value for histogram x axis.
        if (_axis.AxisType == AxisType.X ^ _axis.Chart.IsRotated())
        {
            IHistogramSeries series = _axis.Chart.Series.FirstOrDefault(s => RenderUtils.IsHistogram(s.ChartType)) as IHistogramSeries;
            if (series != null)
            {
                increment = series.BinWidth;
            }
            else if(_axis.Chart.ChartType == C1.Chart.ChartType.Histogram)
            {
                increment = CoreExtensions.GetOption(_axis.Chart, "HistogramBinWidth", double.NaN);
            }
        }
        return increment;
    }

	// compute nice increment from a range value
    private double _ComputeIncrement(double a)
	{
		// Rounds the magnitude up to 1, 2, 5 or 10 times a power of ten. For example, 37 gives 50
		// and 0.13 gives 0.2. Zero returns 0, and negatives are treated by their magnitude.
		if (a == 0)
		{
			return a;
		}

		if (a < 0)
		{
			a = -a;
		}

		var exp = Math.Floor(Math.Log10(a));
		var f = a / Math.Pow(10, exp);
		var nf = 10.0;
		if (f <= 1)
		{
			nf = 1;
		}
		else if (f <= 2)
		{
			nf = 2;
		}
		else if (f <= 5)
		{
			nf = 5;
		}
		return nf * Math.Pow(10, exp);
	}

	// maximum number of ticks to have on axis
    private double _GetMaxTicks(bool height, bool showmin = true)
	{
		// How many labels fit along the axis, at least 1 and, when showmin is set, at most 10. For
		// example, 300 pixels with 20-pixel labels gives 15, reported as 10. Before sizes are
		// known it returns 10.
		var labelsize = height ? _annoSize.Height : _annoSize.Width;
		var axissize = height ? _axisRect.Height : _axisRect.Width;
		if (labelsize > 0 && axissize > 0)
		{
			var nums = Math.Floor(axissize / labelsize);
			if (nums <= 0) nums = 1;
            if (!showmin) return nums;
			return Math.Min(nums, 10);
		}
		return 10;
	}

    // find exponent for given increment
    private double _GetExponent(double a)
    {
        // Traced results: 0.5 gives 2, 1000 gives -2 and 5000 gives 3. Non-positive or NaN input
        // gives 0.
        if (a <= 0 || double.IsNaN(a))
        {
            return 0;
        }
        var exp = Math.Log10(a);
        double result;
        if (exp >= 0)
        {
            result = Math.Floor(exp);
        }
        else
        {
            result = Math.Ceiling(exp);
        }
        if ((a / Math.Pow(10, result)) < 3)
        {
            result = -result + 1;
            if (a / Math.Pow(10, result) < 3)
            {
                result++;
            }
        }
        return result;
    }

	// compute nice number (user supplied exponent + 1 digit)
	private double _GetNice(double a, double exp, bool round)
	{
		// Scales by 10^exp and picks a nice leading value. Rounding mode uses cut points 1.5, 3,
		// 4.5 and 7 for 1, 2, 4, 5 or 10, while ceiling mode uses 1, 2, 5 or 10. For example, 20
		// at exp 1 rounds to 20, and 0.7 at exp -1 rises to 1.
		if (a == 0)
		{
			return a;
		}

		if (a < 0)
		{
			a = -a;
		}

		var f = a / Math.Pow(10, exp);
		var nice = 10.0;
		if (round)
		{
			if (f < 1.5)
			{
				nice = 1;
			}
			else if (f < 3)
			{
				nice = 2;
			}
			else if (f < 4.5)
			{
				nice = 4;
			}
			else if (f < 7)
			{
				nice = 5;
			}
		}
		else
		{
			if (f <= 1)
			{
				nice = 1;
			}
			else if (f <= 2)
			{
				nice = 2;
			}
			else if (f <= 5)
			{
				nice = 5;
			}
		}
		return nice * Math.Pow(10, exp);
	}

    // can't be polar axis if vertical
	private bool _IsPolar()
	{
        // Only the X axis of a radar chart set to polar counts.
        return _axis.AxisType == AxisType.X && _axis.Chart is IRadarChart && ((IRadarChart)_axis.Chart).IsPolar;
	}

    /// <summary>
    /// The converters take effect at the next Layout, which calls _UpdateConversion.
    /// </summary>
    public void SetCustomConversion(Func<double, double, double, double> convert, Func<double, double, double, double> convertBack)
    {
        _customConvert = convert;
        _customConvertBack = convertBack;
    }

    /// <summary>
    /// With only labels stored, a fresh list of indexes is returned. Otherwise the internal list
    /// itself is returned, so changes made by the caller reach this renderer.
    /// </summary>
    public List<double> GetValues()
    {
        if (_values.Count == 0 && _labels.Count > 0)
        {
            var values = new List<double>();
            for (int i = 0; i < _labels.Count; i++)
            {
                values.Add(i);
            }
            return values;
        }
        return _values;
    }

    /// <summary>
    /// The custom converter maps into the rectangle's pixel span. Reversed output is mirrored, so
    /// with left 0 and right 100 a result of 30 becomes 70.
    /// </summary>
    private double _ConvertCustom(double val)
    {
        if (_axis.AxisType == AxisType.X)
        {
            if (_axis.Reversed)
            {
                return _axisRect.Right - (_customConvert(val, _axisRect.Left, _axisRect.Right) - _axisRect.Left);
            }
            return _customConvert(val, _axisRect.Left, _axisRect.Right);
        }
        if (_axis.Reversed)
        {
            return _axisRect.Bottom - (_customConvert(val, _axisRect.Top, _axisRect.Bottom) - _axisRect.Top);
        }
        return _customConvert(val, _axisRect.Top, _axisRect.Bottom);
    }

    /// <summary>
    /// Builds labels from an items source and caches them by source reference and binding string;
    /// changes inside the same source are not seen until those keys change. A binding "value,label"
    /// maps numeric or date values to string labels, keeping the first label per value. Without a
    /// binding, or for string lists, each item's text is keyed by its index. An empty result is
    /// returned as null.
    /// </summary>
    private Dictionary<double, string> _GetBoundLabels(IEnumerable itemsSource, string binding)
    {
        if (_itemsSource != itemsSource || _bindingPath != binding)
        {
            _bindingPath = binding;
            _itemsSource = itemsSource;
            _boundLabels = null;
            if (itemsSource != null)
            {
                bool isStringList = itemsSource is IList<string>;
                if (!string.IsNullOrEmpty(binding) && !isStringList)
                {
                    var parts = binding.Split(new char[] { ',' });
                    if (parts.Length >= 2)
                    {
                        if (_boundLabels == null)
                        {
                            _boundLabels = new Dictionary<double, string>();
                        }
                        var valuePath = parts[0];
                        var labelPath = parts[1];
                        foreach (object item in itemsSource)
                        {
                            object value = DataUtils.GetValue(item, valuePath);
                            if (value is DateTime)
                            {
                                value = DataUtils.ToOADate((DateTime)value);
                            }
                            if (value is double || value is float || value is int || value is long || value is short)
                            {
                                var label = DataUtils.GetValue(item, labelPath) as string;
                                if (label != null)
                                {
                                    double key = System.Convert.ToDouble(value);
                                    if (!_boundLabels.ContainsKey(key))
                                    {
                                        _boundLabels.Add(key, label);
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    if (_boundLabels == null)
                    {
                        _boundLabels = new Dictionary<double, string>();
                    }
                    int index = 0;
                    foreach (object item in itemsSource)
                    {
                        _boundLabels.Add(index++, item.ToString());
                    }
                }
            }
        }
        if (_boundLabels != null && _boundLabels.Count > 0)
        {
            return _boundLabels;
        }
        return null;
    }

    /// <summary>
    /// An explicitly set dictionary overrides labels bound from ItemsSource.
    /// </summary>
    public Dictionary<double, string> CustomLabels
    {
        get
        {
            if (_customLabels != null)
            {
                return _customLabels;
            }
            return _GetBoundLabels(_axis.ItemsSource, _axis.Binding);
        }
        set
        {
            _customLabels = value;
        }
    }

    /// <summary>
    /// Resetting the cache keys forces the next CustomLabels read to rebuild bound labels.
    /// </summary>
    public void ClearBindings()
    {
        _itemsSource = null;
        _bindingPath = null;
    }

    /// <summary>
    /// Returns the level index of the toggle under the point, or -1. Indexes follow the level order
    /// of the last header render.
    /// </summary>
    public int HitTest(double x, double y)
    {
        if (_toggleRects != null || _toggleRects.Count > 0)
        {
            for (int i = 0; i < _toggleRects.Count; i++)
            {
                if (_toggleRects[i].HasValue)
                {
                    if (_toggleRects[i].Value.Contains(x, y))
                    {
                        return i;
                    }
                }
            }
        }
        return -1;
    }

    private bool LabelsVerticalText
    {
        get
        {
            return _labelsVerticalText;
        }
        set
        {
            _labelsVerticalText = value;
        }
    }

    /// <summary>
    /// NaN without IAxis2, which makes the title use its default orientation.
    /// </summary>
    private double TitleAngle
    {
        get
        {
            if (_axis2 == null)
            {
                return double.NaN;
            }
            return _axis2.TitleAngle;
        }
    }

    /// <summary>
    /// Only labels recorded with a differing full name can be hit; the first rectangle containing
    /// the point wins.
    /// </summary>
    public AxisLabel HitTestLabels(double x, double y)
    {
        AxisLabel result = null;
        foreach (var label in _axisLabels)
        {
            if (label.Rect.Contains(x, y))
            {
                result = label;
                break;
            }
        }
        return result;
    }

    private void _ClearHitTest()
    {
        _axisLabels.Clear();
    }

    private void _AddHit(string text, _Rect rect)
    {
        _axisLabels.Add(new AxisLabel() { Label = text, Rect = rect });
    }
}
}
