/*
 * Two abstract color scales that map a data value to a packed 32-bit ARGB color and also serve as
 * legend sources. The gradient scale spreads the colors from GetColors evenly from Min to Max and
 * blends linearly between neighbours. The discrete scale returns the color of the first interval
 * from GetIntervals that contains the value. Both return 0 for values they cannot map and report
 * no color axis. Subclasses supply only the color or interval list, which is fetched again on
 * every call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Media;
using C1.Chart.Extended;

namespace C1.Chart
{
    /// <summary>
    /// Specifies color scale base class for gradient.
    /// </summary>
    public abstract class GradientColorScaleBase : IColorScale, ILegendProvider
    {
        /// <summary>
        /// Gets or sets minimum value of colors range.
        /// </summary>
        public double Min { get; set; }

        /// <summary>
        /// Gets or sets maximum value of colors range.
        /// </summary>
        public double Max { get; set; }

        protected internal abstract IList<int> GetColors();

        #region IColorScale

        int IColorScale.Convert(double value)
        {
            var colors = GetColors();
            var count = colors != null ? colors.Count : 0;
            if (count == 0)
                return 0;

            // The value becomes a fractional index into the colors. With 5 colors, Min 0 and Max
            // 100, the value 30 gives d = 1.2, a blend 20% of the way from colors[1] to colors[2].
            // An index outside the list returns 0.
            double d = (colors.Count - 1) * (value - Min) / (Max - Min);
            int i = (int)d;
            if (i < 0 || i > colors.Count - 1)
                return 0;
            // The value Max lands exactly on the last index, which has no next color to blend
            // with, so the last color is returned directly.
            if (i == count - 1)
                return colors[count - 1];
            return Interpolate(colors[i], colors[i + 1], d - i);
        }

        /// <summary>
        /// Blends the alpha, red, green and blue bytes separately: pos 0 gives color1, pos 1 gives
        /// color2, and pos 0.5 turns reds of 0 and 200 into 100. The cast to byte drops fractions.
        /// </summary>
        int Interpolate(int color1, int color2, double pos)
        {
            int a1 = (color1 >> 24) & 0xff;
            int a2 = (color2 >> 24) & 0xff;
            int r1 = (color1 >> 16) & 0xff;
            int r2 = (color2 >> 16) & 0xff;
            int g1 = (color1 >> 8) & 0xff;
            int g2 = (color2 >> 8) & 0xff;
            int b1 = color1 & 0xff;
            int b2 = color2 & 0xff;

            byte a = (byte)(a1 + (a2 - a1) * pos);
            byte r = (byte)(r1 + (r2 - r1) * pos);
            byte g = (byte)(g1 + (g2 - g1) * pos);
            byte b = (byte)(b1 + (b2 - b1) * pos);

            return (a << 24) | (r << 16) | (g << 8) | (b << 0);
        }

        IColorAxis IColorScale.Axis
        {
            get { return null; }
        }

        #endregion

        #region IProvideLegendData

        int ILegendProvider.GetLegendItemLength()
        {
            var data = GetColors();
            if (data == null)
                return 0;
            return data.Count;
        }

        string ILegendProvider.GetLegendItemName(int index)
        {
            var data = GetColors();
            if (data == null || index < 0 || index >= data.Count)
                return null;
            // Label k is the value where color k sits exactly: with Min 0, Max 100 and 5 colors,
            // the labels are 0, 25, 50, 75 and 100.
            return (Min + index * (Max - Min) / (data.Count - 1)).ToString();
        }

        _Style ILegendProvider.GetLegendItemStyle(int index)
        {
            var data = GetColors();
            if (data == null || index < 0 || index >= data.Count)
                return null;
            return new _Style { Fill = data[index] };
        }

        #endregion

    }

    /// <summary>
    /// Specifies color scale base class for discrete.
    /// </summary>
    public abstract class DiscreteColorScaleBase : IColorScale, ILegendProvider
    {
        /// <summary>
        /// Specifies an interval in scale.
        /// </summary>
        protected interface IInterval
        {
            /// <summary>
            /// Gets the minimum value of an interval.
            /// </summary>
            double Min { get; }

            /// <summary>
            /// Gets the maximum value of an interval.
            /// </summary>
            double Max { get; }

            /// <summary>
            /// Gets the color of an interval.
            /// </summary>
            int Color { get; }

            /// <summary>
            /// Gets the name of an interval.
            /// </summary>
            string Name { get; }
        }

        protected abstract IList<IInterval> GetIntervals();

        #region IColorScale

        /// <summary>
        /// Intervals are checked in list order with both ends inclusive, so a value on a shared
        /// boundary takes the earlier interval's color; an unmatched value gives 0.
        /// </summary>
        int IColorScale.Convert(double value)
        {
            var intervals = GetIntervals();
            if (intervals != null)
            {
                for (int i = 0; i < intervals.Count; i++)
                {
                    if (value >= intervals[i].Min && value <= intervals[i].Max)
                        return intervals[i].Color;
                }
            }
            return 0;
        }

        IColorAxis IColorScale.Axis
        {
            get { return null; }
        }

        #endregion

        #region IProvideLegendData

        int ILegendProvider.GetLegendItemLength()
        {
            var data = GetIntervals();
            if (data == null)
                return 0;
            return data.Count;
        }

        string ILegendProvider.GetLegendItemName(int index)
        {
            var data = GetIntervals();
            if (data == null || index >= data.Count)
                return null;
            return data[index].Name;
        }

        _Style ILegendProvider.GetLegendItemStyle(int index)
        {
            var data = GetIntervals();
            if (data == null || index >= data.Count)
                return null;
            // Discrete legend entries get an opaque black stroke in the same ARGB packing, while
            // gradient entries have only a fill.
            return new _Style { Fill = data[index].Color, Stroke = unchecked((int)0xFF000000) };
        }

        #endregion

    }
}
