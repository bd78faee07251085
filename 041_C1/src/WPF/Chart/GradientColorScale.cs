using C1.Chart;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using C1.WPF.Core;

namespace C1.WPF.Chart
{
    /// <summary>
    /// Provides methods to apply a gradient color scale to FlexChart series (<see cref="Series"/> and <see cref="SeriesBase"/>) and data point measures. 
    /// In most cases, a gradient color scale is defined via <see cref="Colors"/> (list of three colors: minimum, middle, and maximum) 
    /// and used in a heat map (color range). 
    /// </summary>
    public class GradientColorScale : GradientColorScaleBase, IColorScale
    {
        private List<Color> colors;
        private List<int> iclrs;

        /// <summary>
        /// Gets or sets the list of three colors (minimum, middle, and maximum colors) used to draw chart points in a heat map.
        /// </summary>
        public List<Color> Colors
        {
            get => colors;
            set
            {
                if (colors != value)
                {
                    colors = value;
                    // Caches the colors as ARGB integers so GetColors does no conversion per call.
                    // A null list gives null. The check is by reference, so the cache refreshes
                    // only when a different list is assigned; editing the current list in place
                    // does not update it.
                    iclrs = colors != null ? colors.Select(c => ColorEx.ToArgb(c)).ToList() : null;
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the axis on which the series is displayed.
        /// </summary>
        public ColorAxis Axis { get; set; }

        /// <summary>
        /// The explicit interface getter has a side effect. Each read binds the axis back to this
        /// scale and refreshes its limits from Min and Max, so the axis follows the scale's current
        /// range.
        /// </summary>
        IColorAxis IColorScale.Axis
        {
            get
            {
                if (this.Axis != null)
                {
                    this.Axis.Scale = this;
                    ((IAxis)this.Axis).UpdateActualLimits(default(DataType), Min, Max, null, null);
                }
                return this.Axis;
            }
        }

        /// <summary>
        /// When overridden in a derived class, returns the list of colors.
        /// </summary>
        /// <returns>List of colors.</returns>
        protected internal override IList<int> GetColors()
        {
            return iclrs;
        } 
    }
}
