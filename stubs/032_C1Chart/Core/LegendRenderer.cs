// Stand-in for the chart core's LegendRenderer: measures, draws and hit-tests a chart's legend,
// written from its callers (the WPF Legend, C1.WPF.Document's legend). It is a renderer: the
// items (series, or the labels of a pie, tree map or diagram) are drawn in one column (left or
// right legend) or one row (top or bottom), each a color swatch and its name, under the title.
using System;
using System.Collections.Generic;
using System.Linq;

namespace C1.Chart
{
    public class LegendRenderer
    {
        const double Swatch = 12, Gap = 4, Padding = 4;

        readonly IChartBase _chart;
        readonly ILegend _legend;
        readonly List<_Rect> _itemRects = new List<_Rect>();

        public LegendRenderer(IChartBase chart, ILegend legend)
        {
            _chart = chart;
            _legend = legend;
        }

        /// <summary>
        /// The area of the legend at the last drawing.
        /// </summary>
        public _Rect Rect { get; private set; }

        /// <summary>
        /// Where the legend goes in an area of the given size: its position, Right for Auto.
        /// </summary>
        public Position GetPosition(double width, double height)
        {
            var pos = _legend.Position;
            return pos == Position.Auto ? Position.Right : pos;
        }

        public _Size GetDesiredSize(IRenderEngine engine, double width, double height)
        {
            var items = GetItems();
            if (items.Count == 0 && string.IsNullOrEmpty(_legend.Title))
                return new _Size();
            ApplyStyle(engine, null);
            bool vertical = IsVertical(width, height);
            double w = 0, h = 0;
            foreach (var item in items)
            {
                var s = engine.MeasureString(item.Name ?? string.Empty);
                double iw = Swatch + Gap + s.Width;
                double ih = Math.Max(Swatch, s.Height);
                if (vertical)
                {
                    w = Math.Max(w, iw);
                    h += ih + Gap;
                }
                else
                {
                    w += iw + 2 * Gap;
                    h = Math.Max(h, ih);
                }
            }
            if (!string.IsNullOrEmpty(_legend.Title))
            {
                ApplyStyle(engine, "Title");
                var t = engine.MeasureString(_legend.Title);
                w = Math.Max(w, t.Width);
                h += t.Height + Gap;
            }
            return new _Size(w + 2 * Padding, h + 2 * Padding);
        }

        public void Render(IRenderEngine engine, Position position, _Rect rect)
        {
            Rect = rect;
            _itemRects.Clear();
            var border = _legend.GetStyle("Border");
            if (border != null)
            {
                engine.SetFill(border.Fill);
                border.SetStroke(engine);
                engine.DrawRect(rect.Left, rect.Top, rect.Width, rect.Height);
            }
            double x = rect.Left + Padding, y = rect.Top + Padding;
            if (!string.IsNullOrEmpty(_legend.Title))
            {
                ApplyStyle(engine, "Title");
                var t = engine.MeasureString(_legend.Title);
                engine.DrawString(_legend.Title, new _Point(x, y));
                y += t.Height + Gap;
            }
            bool vertical = position == Position.Left || position == Position.Right || position == Position.LeftTop
                || position == Position.LeftBottom || position == Position.RightTop || position == Position.RightBottom;
            foreach (var item in GetItems())
            {
                ApplyStyle(engine, null);
                var s = engine.MeasureString(item.Name ?? string.Empty);
                double ih = Math.Max(Swatch, s.Height);
                var itemRect = new _Rect(x, y, Swatch + Gap + s.Width, ih);
                _itemRects.Add(itemRect);
                engine.SetFill(item.Style?.Fill ?? item.Color);
                engine.SetStroke(item.Style?.Stroke ?? item.Color);
                engine.SetStrokeThickness(1);
                engine.DrawRect(x, y + 0.5 * (ih - Swatch), Swatch, Swatch);
                ApplyStyle(engine, null);
                engine.DrawString(item.Name ?? string.Empty, new _Point(x + Swatch + Gap, y + 0.5 * (ih - s.Height)));
                if (vertical)
                    y += ih + Gap;
                else
                    x += itemRect.Width + 2 * Gap;
            }
        }

        /// <summary>
        /// The index of the legend item at a point; -1 when there is none.
        /// </summary>
        public int HitTest(_Point pt)
        {
            return _itemRects.FindIndex(r => r.Contains(pt.X, pt.Y));
        }

        bool IsVertical(double width, double height)
        {
            var pos = GetPosition(width, height);
            return !(pos == Position.Top || pos == Position.Bottom || pos == Position.TopLeft || pos == Position.TopRight
                || pos == Position.BottomLeft || pos == Position.BottomRight);
        }

        void ApplyStyle(IRenderEngine engine, string name)
        {
            var style = _legend.GetStyle(name) ?? _legend.GetStyle(null);
            if (style != null)
            {
                engine.SetFill(style.Stroke);
                engine.SetFont(style.Font);
            }
        }

        sealed class Item
        {
            public string Name;
            public _Style Style;
            public object Color;
        }

        /// <summary>
        /// The items: the legend items of the series shown in the legend, or the labels of the
        /// chart.
        /// </summary>
        List<Item> GetItems()
        {
            var items = new List<Item>();
            if (_chart is IChart chart)
            {
                for (int si = 0; si < chart.Series.Count; si++)
                {
                    var s = chart.Series[si];
                    if (s.Visibility != SeriesVisibility.Visible && s.Visibility != SeriesVisibility.Legend)
                        continue;
                    int n = s.GetLegendItemLength();
                    for (int i = 0; i < n; i++)
                        items.Add(new Item { Name = s.GetLegendItemName(i), Style = s.GetLegendItemStyle(i), Color = _chart.GetColor(n > 1 ? i : si) });
                }
            }
            else
            {
                IList<string> labels = (_chart as IPieChart)?.GetLegendLabels()
                    ?? (_chart as ITreeMap)?.GetLegendLabels()
                    ?? (IList<string>)(_chart as ILegendLabelsProvider)?.GetLegendLabels();
                if (labels != null)
                {
                    for (int i = 0; i < labels.Count; i++)
                        items.Add(new Item { Name = labels[i], Color = _chart.GetColor(i) });
                }
            }
            if (_legend.Reversed)
                items.Reverse();
            return items;
        }
    }
}
