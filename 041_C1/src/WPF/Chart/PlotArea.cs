using System.Windows;
using C1.Chart;
using GridLength = System.Windows.GridLength;
using GridUnitType = System.Windows.GridUnitType;

namespace C1.WPF.Chart
{
    /// <summary>
    /// Represents an area of the chart where the data is drawn.
    /// </summary>
    public class PlotArea : DependencyObject, IPlotArea
    {
        /// <summary>
        /// The DependencyProperty used as the backing store for Row. This enables animation, styling, binding, etc.
        /// </summary>
        public static readonly DependencyProperty RowProperty =
            PropertyHelper.Register("Row", typeof(int), typeof(PlotArea), 0, null);

        /// <summary>
        /// The DependencyProperty used as the backing store for Column. This enables animation, styling, binding, etc.
        /// </summary>
        public static readonly DependencyProperty ColumnProperty =
            PropertyHelper.Register("Column", typeof(int), typeof(PlotArea), 0, null);

        /// <summary>
        /// The DependencyProperty used as the backing store for PlotAreaName. This enables animation, styling, binding, etc.
        /// </summary>
        public static readonly DependencyProperty PlotAreaNameProperty =
            PropertyHelper.Register("PlotAreaName", typeof(string), typeof(PlotArea), null, null);

        /// <summary>
        /// The DependencyProperty used as the backing store for Width. This enables animation, styling, binding, etc.
        /// </summary>
        public static readonly DependencyProperty WidthProperty =
            PropertyHelper.Register("Width", typeof(GridLength), typeof(PlotArea), GridLength.Auto, null);

        /// <summary>
        /// The DependencyProperty used as the backing store for Height. This enables animation, styling, binding, etc.
        /// </summary>
        public static readonly DependencyProperty HeightProperty =
            PropertyHelper.Register("Height", typeof(GridLength), typeof(PlotArea), GridLength.Auto, null);

        /// <summary>
        /// Gets or sets the row index of the plot area cell in the chart grid.
        /// </summary>
        public int Row
        {
            get
            {
                // Defaults to 0, the first row.
                return (int)GetValue(RowProperty);
            }
            set
            {
                SetValue(RowProperty, value);
            }
        }
        /// <summary>
        /// Gets or sets the column index of the plot area cell in the chart grid.
        /// </summary>
        public int Column
        {
            get
            {
                // Defaults to 0, the first column.
                return (int)GetValue(ColumnProperty);
            }
            set
            {
                SetValue(ColumnProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the name of the plot area. This property refers to the <see cref="Series"/>.
        /// </summary>
        public string PlotAreaName
        {
            get
            {
                // Defaults to null.
                return (string)GetValue(PlotAreaNameProperty);
            }
            set
            {
                SetValue(PlotAreaNameProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets the width of the <see cref="PlotArea"/>.
        /// </summary>
        public GridLength Width
        {
            get
            {
                return (GridLength)GetValue(WidthProperty);
            }
            set
            {
                SetValue(WidthProperty, value);
            }
        }
        /// <summary>
        /// Gets or sets the height of the <see cref="PlotArea"/>.
        /// </summary>
        public GridLength Height
        {
            get
            {
                return (GridLength)GetValue(HeightProperty);
            }
            set
            {
                SetValue(HeightProperty, value);
            }
        }

        /// <summary>
        /// Maps WPF grid units to the chart's own. Any unit other than Auto or Star maps to Pixel.
        /// </summary>
        private C1.Chart.GridUnitType GetUnit(GridUnitType type)
        {
            if (type == GridUnitType.Auto)
                return C1.Chart.GridUnitType.Auto;
            if (type == GridUnitType.Star)
                return C1.Chart.GridUnitType.Star;
            return C1.Chart.GridUnitType.Pixel;
        }

        C1.Chart.GridLength IPlotArea.Width
        {
            get
            {
                // The WPF value and unit map directly. For example, 2* becomes (2, Star), and the
                // default Auto becomes (1, Auto), since GridLength.Auto has value 1.
                return new C1.Chart.GridLength(Width.Value, GetUnit(Width.GridUnitType));
            }
        }

        C1.Chart.GridLength IPlotArea.Height
        {
            get
            {
                return new C1.Chart.GridLength(Height.Value, GetUnit(Height.GridUnitType));
            }
        }

        /// <summary>
        /// Plain storage with no change notification. It is not a dependency property.
        /// </summary>
        _Rect IPlotArea.Rect 
        {
            get; set;
        }

        string IPlotArea.Name 
        {
            // The core sees PlotAreaName as the name, which is null by default.
            get { return this.PlotAreaName; }
        }
    }
}
