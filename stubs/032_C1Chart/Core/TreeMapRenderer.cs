// Stand-in for the chart core's TreeMapRenderer: lays out and draws a tree map (C1TreeMap),
// written from its callers. It is a renderer: the items read by HierarchicalUtils are laid out as
// nested slices (across, then down at each level) with sizes in proportion to their values, drawn
// by TreeMapItem, a level's top items in the chart's colors; hit testing finds the item at a point.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace C1.Chart
{
    public class TreeMapRenderer : ChartRendererBase, IRenderer
    {
        readonly ITreeMap _treeMap;
        List<TreeItem> _processedItems = new List<TreeItem>();
        readonly List<TreeMapItem> _items = new List<TreeMapItem>();

        public TreeMapRenderer(ITreeMap treeMap) : base(treeMap)
        {
            _treeMap = treeMap;
        }

        /// <summary>
        /// The drawn items, in drawing order.
        /// </summary>
        public List<TreeMapItem> Items
        {
            get { return _items; }
        }

        /// <summary>
        /// The items read from the data at the last drawing.
        /// </summary>
        internal List<TreeItem> ProcessedItems
        {
            get { return _processedItems; }
        }

        /// <summary>
        /// The level of items shown (after a drill down); null for the top level.
        /// </summary>
        internal List<TreeItem> CurrentItems { get; set; }

        public void Render(IRenderEngine engine, int w, int h)
        {
            RenderChart(_treeMap, engine, 0, 0, w, h);
        }

        public override void RenderChart(IChartBase chart, IRenderEngine engine, double x, double y, double w, double h)
        {
            _items.Clear();
            if (w <= 0 || h <= 0)
                return;
            _treeMap.OnRendering(engine, w, h);
            var rect = new _Rect(x, y, w, h);
            rect = DrawTitle(engine, rect, _treeMap.Header, false);
            rect = DrawTitle(engine, rect, _treeMap.Footer, true);

            _processedItems = HierarchicalUtils.ParseDataToHierarchical(_treeMap.Items, _treeMap.Binding, _treeMap.BindingName, _treeMap.ChildItemsPath)
                ?? new List<TreeItem>();
            var shown = CurrentItems ?? _processedItems;
            for (int i = 0; i < shown.Count; i++)
                shown[i].RootIndex = i;

            if (_treeMap.Legend.Position != Position.None)
                rect = MeasureLegend(engine, _treeMap.Legend, rect);
            Layout(shown, rect, 1, true);

            var style = _treeMap.GetStyle(null);
            var label = _treeMap.DataLabel;
            foreach (var item in _items)
            {
                item.Draw(engine);
                if (label != null && !string.IsNullOrEmpty(label.Content) && item.Rect.Width > 0)
                {
                    var text = label.Content.Replace("{name}", item.Label).Replace("{value}", item.Value.ToString(CultureInfo.CurrentCulture));
                    var pt = item.Rect.Center;
                    if (_treeMap.OnLabelRendering(engine, ref text, item.Item, pt))
                    {
                        engine.SetFill(style?.Stroke);
                        engine.SetFont(style?.Font);
                        RenderUtils.RenderText(engine, RenderUtils.Compact(engine, text, item.Rect.Width, EllipsisFormat.End), pt, 1, 1);
                        _treeMap.OnLabelRendered(engine, text, item.Item, pt);
                    }
                }
            }
            if (_treeMap.Legend.Position != Position.None && LegendRect.Width > 0)
                _treeMap.Legend.Render(engine, LegendPosition, LegendRect);
            _treeMap.OnRendered(engine, w, h);
        }

        /// <summary>
        /// Slices the rectangle among the items in proportion to their values, across or down,
        /// then each item's rectangle among its children, down to MaxDepth levels (all for 0).
        /// </summary>
        void Layout(List<TreeItem> items, _Rect rect, int depth, bool across)
        {
            double sum = items.Sum(i => Math.Max(0, i.Value));
            if (sum <= 0)
                return;
            int maxDepth = _treeMap.MaxDepth;
            double offset = 0;
            foreach (var item in items)
            {
                double share = Math.Max(0, item.Value) / sum;
                var r = across
                    ? new _Rect(rect.Left + offset * rect.Width, rect.Top, share * rect.Width, rect.Height)
                    : new _Rect(rect.Left, rect.Top + offset * rect.Height, rect.Width, share * rect.Height);
                offset += share;
                bool nested = item.HasItems && (maxDepth <= 0 || depth < maxDepth);
                var color = _treeMap.GetColor(item.RootIndex);
                var tmi = new TreeMapItem(_treeMap)
                {
                    Label = item.Name,
                    Value = item.Value,
                    Depth = depth,
                    Item = item.OriginalItem,
                    Type = _treeMap.ChartType,
                    Fill = color,
                    Stroke = color,
                    TitleFill = color,
                    TitleStroke = color,
                    IsTitle = nested,
                    Rect = r,
                };
                _items.Add(tmi);
                if (nested)
                    Layout(item.Items, tmi.ItemsRect, depth + 1, !across);
            }
        }

        /// <summary>
        /// The item at a point (the innermost one); Distance 0 on an item.
        /// </summary>
        public HitTestInfo HitTest(_Point pt)
        {
            var hit = new HitTestInfo(_treeMap, pt, ChartElement.None);
            if (LegendRect.Contains(pt.X, pt.Y))
            {
                hit.ChartElement = ChartElement.Legend;
                return hit;
            }
            var item = _items.LastOrDefault(i => i.Rect.Contains(pt.X, pt.Y));
            if (item != null)
            {
                hit.ChartElement = ChartElement.SeriesSymbol;
                hit.SetData(null, _items.IndexOf(item));
                hit.Item = item.Item;
                hit.Distance = 0;
            }
            return hit;
        }

        /// <summary>
        /// The tooltip text of an item: {name} and {value} of the item, and its data's properties.
        /// </summary>
        public string GetContent(HitTestInfo hti, string template)
        {
            if (hti == null || string.IsNullOrEmpty(template) || hti.PointIndex < 0 || hti.PointIndex >= _items.Count)
                return null;
            var item = _items[hti.PointIndex];
            template = template.Replace("{name}", item.Label).Replace("{value}", item.Value.ToString(CultureInfo.CurrentCulture));
            return new Keywords(hti).Replace(template);
        }

        /// <summary>
        /// The names of the top items shown, for the legend.
        /// </summary>
        public string[] GetLegendLabels()
        {
            return (CurrentItems ?? _processedItems).Select(i => i.Name).ToArray();
        }
    }
}
