// Stand-in for the chart core's hit testing (C1.Chart HitTestInfo, IHitArea and the areas of
// drawn points, DataPoint, HitTester, Keywords), written from their callers: the plotters and pie
// renderers record the areas they draw, the renderers find the area at a point, and Keywords fills
// a tooltip or label template with the values of a hit. The obfuscated member names (p_a...) are
// those the callers use.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;

namespace C1.Chart
{
    /// <summary>
    /// What lies at a point of a chart: the element, and the series and point when there is one.
    /// </summary>
    public class HitTestInfo
    {
        readonly IChartBase _chart;
        object _item;
        bool _itemSet;

        public HitTestInfo(IChartBase chart, _Point point, ChartElement element)
        {
            _chart = chart;
            ChartElement = element;
            PointIndex = -1;
            Distance = double.NaN;
        }

        public ChartElement ChartElement { get; set; }

        /// <summary>
        /// The distance from the point to the nearest data point or slice (0 inside it).
        /// </summary>
        public double Distance { get; set; }

        public ISeries Series { get; private set; }

        public int PointIndex { get; private set; }

        /// <summary>
        /// The x value of the data point (its index when the series has no x values).
        /// </summary>
        public object X
        {
            get
            {
                if (Series == null || PointIndex < 0)
                    return null;
                var xs = Series.GetValues(1);
                if (xs == null)
                    return PointIndex;
                return PointIndex < xs.Length ? (object)xs[PointIndex] : null;
            }
        }

        /// <summary>
        /// The y value of the data point, or the value of a pie slice.
        /// </summary>
        public object Y
        {
            get
            {
                if (PointIndex < 0)
                    return null;
                double[] ys = Series != null ? Series.GetValues(0) : (_chart as IPieChart)?.GetValues();
                if (_chart is IMultiPieChart multi && Series == null && multi.NGroups > 1)
                {
                    var count = multi.GetValues(0)?.Length ?? 0;
                    ys = count > 0 ? multi.GetValues(PointIndex / count) : null;
                    return ys != null && PointIndex % count < ys.Length ? (object)ys[PointIndex % count] : null;
                }
                return ys != null && PointIndex < ys.Length ? (object)ys[PointIndex] : null;
            }
        }

        /// <summary>
        /// The group of a slice of a pie chart of several groups.
        /// </summary>
        public int GroupIndex
        {
            get
            {
                var multi = _chart as IMultiPieChart;
                var count = multi != null && multi.NGroups > 1 ? multi.GetValues(0)?.Length ?? 0 : 0;
                return count > 0 && PointIndex >= 0 ? PointIndex / count : 0;
            }
        }

        /// <summary>
        /// The data item of the point or slice.
        /// </summary>
        public object Item
        {
            get
            {
                if (_itemSet)
                    return _item;
                if (PointIndex < 0)
                    return null;
                if (Series != null)
                    return Series.GetItem(PointIndex);
                return (_chart as IPieChart)?.GetItem(PointIndex);
            }
            set
            {
                _item = value;
                _itemSet = true;
            }
        }

        /// <summary>
        /// The name of the point: the name of a slice, or the x value of a series point.
        /// </summary>
        public string Name
        {
            get
            {
                if (PointIndex < 0)
                    return null;
                if (Series == null)
                {
                    var names = (_chart as IPieChart)?.GetNames();
                    return names != null && PointIndex < names.Length ? names[PointIndex] : null;
                }
                return Convert.ToString(X, CultureInfo.CurrentCulture);
            }
        }

        public void SetData(ISeries series, int pointIndex)
        {
            Series = series;
            PointIndex = pointIndex;
        }
    }

    /// <summary>
    /// Fills a template ("{seriesName}: {y}") with the values of a hit: seriesName, x, y, value,
    /// name, pointIndex, and item properties (item.Name or just Name).
    /// </summary>
    public class Keywords
    {
        static readonly Regex Pattern = new Regex(@"\{([^{}:]+)(?::([^{}]*))?\}");
        readonly HitTestInfo _hti;

        public Keywords(HitTestInfo hti)
        {
            _hti = hti;
        }

        public string Replace(string template)
        {
            if (string.IsNullOrEmpty(template) || _hti == null)
                return template;
            return Pattern.Replace(template, m =>
            {
                var value = GetValue(m.Groups[1].Value.Trim());
                var format = m.Groups[2].Success ? m.Groups[2].Value : null;
                if (value is double d && _hti.Series != null && m.Groups[1].Value.Trim() == "x" && _hti.Series.GetDataType(1) == DataType.DateTime)
                    value = DataUtils.FromOADate(d);
                return value is IFormattable f && format != null ? f.ToString(format, CultureInfo.CurrentCulture) : Convert.ToString(value, CultureInfo.CurrentCulture);
            });
        }

        object GetValue(string key)
        {
            switch (key)
            {
                case "seriesName":
                    return _hti.Series?.Name;
                case "x":
                    return _hti.X;
                case "y":
                case "value":
                    return _hti.Y;
                case "name":
                    return _hti.Name;
                case "pointIndex":
                    return _hti.PointIndex;
                case "item":
                    return _hti.Item;
            }
            if (key.StartsWith("item.", StringComparison.Ordinal))
                key = key.Substring(5);
            return DataUtils.GetValue(_hti.Item, key);
        }
    }

    /// <summary>
    /// The series, point and data values that a hit area stands for.
    /// </summary>
    public class DataPoint
    {
        /// <summary>
        /// The data values are those the point was drawn for.
        /// </summary>
        public DataPoint(int seriesIndex, int pointIndex, double dataX, double dataY)
        {
            SeriesIndex = seriesIndex;
            PointIndex = pointIndex;
        }

        public int SeriesIndex { get; }
        public int PointIndex { get; }
    }

    /// <summary>
    /// An area of the plot where a data point was drawn.
    /// </summary>
    public interface IHitArea
    {
        object Tag { get; set; }
        bool Contains(_Point pt);
        double Distance(_Point pt);
    }

    public class RectArea : IHitArea
    {
        readonly _Rect _rect;

        public RectArea(_Rect rect)
        {
            _rect = rect;
        }

        public object Tag { get; set; }

        public bool Contains(_Point pt)
        {
            return _rect.Contains(pt.X, pt.Y);
        }

        public double Distance(_Point pt)
        {
            double dx = Math.Max(0, Math.Max(_rect.Left - pt.X, pt.X - _rect.Right));
            double dy = Math.Max(0, Math.Max(_rect.Top - pt.Y, pt.Y - _rect.Bottom));
            return Math.Sqrt(dx * dx + dy * dy);
        }
    }

    public class CircleArea : IHitArea
    {
        readonly _Point _center;
        readonly double _radius;

        public CircleArea(_Point center, double radius)
        {
            _center = center;
            _radius = radius;
        }

        public object Tag { get; set; }

        public bool Contains(_Point pt)
        {
            return Distance(pt) == 0;
        }

        public double Distance(_Point pt)
        {
            double dx = pt.X - _center.X, dy = pt.Y - _center.Y;
            return Math.Max(0, Math.Sqrt(dx * dx + dy * dy) - _radius);
        }
    }

    /// <summary>
    /// A polyline: a point is on it within 2 pixels.
    /// </summary>
    public class LinesArea : IHitArea
    {
        readonly IList<double> _xs, _ys;

        public LinesArea(IList<double> xs, IList<double> ys)
        {
            _xs = xs;
            _ys = ys;
        }

        public object Tag { get; set; }

        public bool Contains(_Point pt)
        {
            return Distance(pt) <= 2;
        }

        public double Distance(_Point pt)
        {
            double min = double.NaN;
            int n = Math.Min(_xs.Count, _ys.Count);
            for (int i = 1; i < n; i++)
            {
                double d = SegmentDistance(pt, _xs[i - 1], _ys[i - 1], _xs[i], _ys[i]);
                if (DataUtils.IsValid(d) && !(d >= min))
                    min = d;
            }
            return min;
        }

        static double SegmentDistance(_Point p, double x1, double y1, double x2, double y2)
        {
            double dx = x2 - x1, dy = y2 - y1;
            double len = dx * dx + dy * dy;
            double t = len == 0 ? 0 : Math.Max(0, Math.Min(1, ((p.X - x1) * dx + (p.Y - y1) * dy) / len));
            double cx = x1 + t * dx - p.X, cy = y1 + t * dy - p.Y;
            return Math.Sqrt(cx * cx + cy * cy);
        }
    }

    /// <summary>
    /// A trapezoid of a funnel: the top edge (width w1) starts at the point, the bottom edge
    /// (width w2) is centred under it, h1 + h2 high; upside down when reversed.
    /// </summary>
    public class ShapeHitArea : IHitArea
    {
        readonly _Point _point;
        readonly double _w1, _h1, _w2, _h2;
        readonly bool _reversed;

        public ShapeHitArea(_Point point, double w1, double h1, double w2, double h2, bool reversed)
        {
            _point = point;
            _w1 = w1;
            _h1 = h1;
            _w2 = w2;
            _h2 = h2;
            _reversed = reversed;
        }

        public object Tag { get; set; }

        _Rect Bounds
        {
            get { return new _Rect(_point.X, _point.Y, Math.Max(_w1, _w2), Math.Max(_h1, _h2)); }
        }

        public bool Contains(_Point pt)
        {
            return Bounds.Contains(pt.X, pt.Y);
        }

        public double Distance(_Point pt)
        {
            return new RectArea(Bounds).Distance(pt);
        }
    }

    /// <summary>
    /// A pie slice: centre (p_a), radius (p_b), middle angle (p_c) and half sweep (p_d), angles
    /// in degrees.
    /// </summary>
    public class PieSegmentHitArea : IHitArea
    {
        public PieSegmentHitArea(_Point center, double radius, double angle, double sweep)
        {
            p_a = center;
            p_b = radius;
            p_c = angle + 0.5 * sweep;
            p_d = 0.5 * sweep;
        }

        public _Point p_a;
        public double p_b;
        public double p_c;
        public double p_d;

        public object Tag { get; set; }

        protected virtual double InnerRadius
        {
            get { return 0; }
        }

        public bool Contains(_Point pt)
        {
            return Distance(pt) == 0;
        }

        public double Distance(_Point pt)
        {
            double dx = pt.X - p_a.X, dy = pt.Y - p_a.Y;
            double r = Math.Sqrt(dx * dx + dy * dy);
            double angle = Math.Atan2(dy, dx) * 180 / Math.PI;
            double off = Math.Abs(NormalizeDelta(angle - p_c));
            bool inAngle = off <= Math.Abs(p_d);
            if (inAngle && r <= p_b && r >= InnerRadius)
                return 0;
            if (inAngle)
                return r > p_b ? r - p_b : InnerRadius - r;
            return r * Math.Sin(Math.Min(Math.PI / 2, (off - Math.Abs(p_d)) * Math.PI / 180));
        }

        static double NormalizeDelta(double d)
        {
            d %= 360;
            if (d > 180)
                d -= 360;
            if (d < -180)
                d += 360;
            return d;
        }
    }

    /// <summary>
    /// A donut slice: a pie slice with an inner radius (p_a of the donut).
    /// </summary>
    public class DonutSegmentHitArea : PieSegmentHitArea
    {
        public DonutSegmentHitArea(_Point center, double radius, double innerRadius, double angle, double sweep)
            : base(center, radius, angle, sweep)
        {
            p_a = innerRadius;
        }

        public new double p_a;

        protected override double InnerRadius
        {
            get { return p_a; }
        }
    }

    /// <summary>
    /// The areas drawn for the series' points, by series, for hit testing.
    /// </summary>
    public class HitTester
    {
        readonly List<KeyValuePair<int, IHitArea>> _areas = new List<KeyValuePair<int, IHitArea>>();

        public void Add(IHitArea area, int seriesIndex)
        {
            if (area != null)
                _areas.Add(new KeyValuePair<int, IHitArea>(seriesIndex, area));
        }

        public void Clear()
        {
            _areas.Clear();
        }

        /// <summary>
        /// The area nearest to the point (of one series, or of any for a negative index), and its
        /// distance; null when there is none.
        /// </summary>
        public IHitArea Find(_Point pt, int seriesIndex, out int foundSeries, out double distance)
        {
            IHitArea best = null;
            foundSeries = -1;
            distance = double.NaN;
            foreach (var pair in _areas)
            {
                if (seriesIndex >= 0 && pair.Key != seriesIndex)
                    continue;
                var d = pair.Value.Distance(pt);
                if (DataUtils.IsValid(d) && (best == null || d < distance))
                {
                    best = pair.Value;
                    foundSeries = pair.Key;
                    distance = d;
                }
            }
            return best;
        }
    }
}
