// Stand-in for the chart core's AxisGroupingUtil and LabelArranger, written from their callers:
// the series group their items for a grouped category axis (Series.GetValues), and the pie label
// renderer moves its labels apart.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace C1.Chart
{
    internal static class AxisGroupingUtil
    {
        /// <summary>
        /// Orders the items by their group values (groupNames: comma-separated properties, outer
        /// first; with itemsPath, the items are the children of the source's items, grouped by the
        /// parent's value) and hands on the ordered items and the axis labels: level 0 one range per
        /// item (its bindingX value), then one level per group property, innermost first, each
        /// range spanning the items of a group.
        /// </summary>
        public static void PrepareHierarchicalItems(object source, string bindingX, string binding, string groupNames, string itemsPath,
            Action<object, List<IEnumerable<DoubleRange>>> callback)
        {
            var collection = BindingUtils.GetCollection(source);
            if (collection == null || string.IsNullOrEmpty(groupNames))
                return;
            var names = DataUtils.SplitBindings(groupNames);
            var rows = new List<KeyValuePair<object, object[]>>();
            foreach (var item in collection)
            {
                if (string.IsNullOrEmpty(itemsPath))
                {
                    rows.Add(new KeyValuePair<object, object[]>(item, names.Select(n => DataUtils.GetValue(item, n)).ToArray()));
                    continue;
                }
                var children = BindingUtils.GetCollection(DataUtils.GetValue(item, itemsPath));
                if (children == null)
                    continue;
                var parentKey = DataUtils.GetValue(item, names[0]);
                foreach (var child in children)
                {
                    var keys = names.Select((n, i) => i == 0 ? parentKey : DataUtils.GetValue(child, n)).ToArray();
                    rows.Add(new KeyValuePair<object, object[]>(child, keys));
                }
            }

            // stable order by the group values, outer first, each in the order first seen
            var ordered = rows.AsEnumerable();
            for (int level = names.Length - 1; level >= 0; level--)
            {
                int l = level;
                var firstSeen = new List<object>();
                foreach (var row in rows)
                {
                    if (!firstSeen.Any(k => Equals(k, row.Value[l])))
                        firstSeen.Add(row.Value[l]);
                }
                ordered = ordered.OrderBy(r => firstSeen.FindIndex(k => Equals(k, r.Value[l])));
            }
            var list = ordered.ToList();

            var labels = new List<IEnumerable<DoubleRange>>();
            labels.Add(list.Select((r, i) => new DoubleRange(Convert.ToString(DataUtils.GetValue(r.Key, bindingX) ?? i), i - 0.5, i + 0.5)).ToList());
            for (int level = names.Length - 1; level >= 0; level--)
            {
                var ranges = new List<DoubleRange>();
                int start = 0;
                for (int i = 1; i <= list.Count; i++)
                {
                    if (i == list.Count || !SameGroup(list[i].Value, list[start].Value, level))
                    {
                        var key = list[start].Value[level];
                        ranges.Add(new DoubleRange(Convert.ToString(key), start - 0.5, i - 0.5));
                        start = i;
                    }
                }
                labels.Add(ranges);
            }
            callback(list.Select(r => r.Key).ToList(), labels);
        }

        static bool SameGroup(object[] a, object[] b, int level)
        {
            for (int i = 0; i <= level; i++)
            {
                if (!Equals(a[i], b[i]))
                    return false;
            }
            return true;
        }
    }

    /// <summary>
    /// Moves pie labels apart: a label that overlaps one placed before it is pushed out from the
    /// centre of its pie, step by step, at most limit steps, within the bounds.
    /// </summary>
    internal class LabelArranger
    {
        const double Step = 2;
        readonly double _radius;

        public LabelArranger(double radius)
        {
            _radius = radius;
        }

        public void m_a(IRenderEngine engine, List<LabelItem> items, _Rect bounds, int limit)
        {
            var placed = new List<_Rect>();
            foreach (var item in items)
            {
                if (!item.p_c.HasValue)
                    continue;
                var rect = item.p_c.Value;
                var area = item.p_f as PieSegmentHitArea;
                var center = area != null ? area.p_a : bounds.Center;
                var c = rect.Center;
                double dx = c.X - center.X, dy = c.Y - center.Y;
                double len = Math.Sqrt(dx * dx + dy * dy);
                if (len > 0)
                {
                    dx /= len;
                    dy /= len;
                }
                for (int n = 0; n < limit && placed.Any(p => p.Intersect(rect)); n++)
                {
                    var moved = new _Rect(rect.Left + dx * Step, rect.Top + dy * Step, rect.Width, rect.Height);
                    if (moved.Left < bounds.Left || moved.Top < bounds.Top || moved.Right > bounds.Right || moved.Bottom > bounds.Bottom)
                        break;
                    rect = moved;
                }
                item.p_c = rect;
                item.p_b = rect.Center;
                placed.Add(rect);
            }
        }
    }
}
