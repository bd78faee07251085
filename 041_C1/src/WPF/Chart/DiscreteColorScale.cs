using C1.Chart;
using C1.WPF.Core;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;

namespace C1.WPF.Chart
{
    /// <summary>
    /// Provides methods to apply a discrete color scale to FlexChart series (<see cref="Series"/> and <see cref="SeriesBase"/>) and data point measures. 
    /// In most cases, a discrete color scale is defined via the <see cref="Intervals"/> collection 
    /// and used in a heat map (color range).
    /// </summary>
    public class DiscreteColorScale : DiscreteColorScaleBase
    {
        /// <summary>
        /// Gets or sets the list of interval objects in a discrete color scale.
        /// </summary>
        public List<Interval> Intervals { get; set; }

        /// <summary>
        /// When overridden in a derived class, returns a list of interval objects.
        /// </summary>
        /// <returns>List of intervals.</returns>
        protected override IList<IInterval> GetIntervals()
        {
            // A null Intervals collection gives null, not an empty list.
            if (Intervals == null) return null;
            // Builds a new list typed as IInterval on every call. Later changes to Intervals show
            // up only on the next call.
            return Intervals.ToList<IInterval>();
        }

        /// <summary>
        /// Represents an interval with appropriate color in a discrete color scale.
        /// </summary>
        public class Interval : IInterval
        {
            /// <summary>
            /// Gets or sets the color of the interval.
            /// </summary>
            public Color Color { get; set; }
            /// <summary>
            /// Gets or sets the upper range of the interval.
            /// </summary>
            public double Max { get; set; }
            /// <summary>
            /// Gets or sets the lower range of the interval.
            /// </summary>
            public double Min { get; set; }
            /// <summary>
            /// Gets or sets the name of the interval.
            /// </summary>
            public string Name { get; set; }

            /// <summary>
            /// The color is exposed to the core as an ARGB integer. It is converted from Color on
            /// each read, so it always matches the current value.
            /// </summary>
            int IInterval.Color
            {
                get => ColorEx.ToArgb(Color);
            }

            /// <summary>
            /// Initializes a new instance of the <see cref="Interval"/> class.
            /// </summary>
            /// <param name="min">The lower range of the interval.</param>
            /// <param name="max">The upper range of the interval.</param>
            /// <param name="color">The color of the interval.</param>
            /// <param name="name">The name of the interval.</param>
            public Interval(double min, double max, Color color, string name)
            {
                // Values are stored as given. Min and max are not compared or swapped, and the
                // name may be null.
                Min = min;
                Max = max;
                Color = color;
                Name = name;
            }
        }
    }
}
