// Stand-in for smaller types of the chart core (namespace C1.Chart) that the renderers, plotters
// and chart objects use: optional contracts of charts and axes, element sizes, grid lengths, the
// pie label layout item, and the watcher of data source changes. Written from their callers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;

namespace C1.Chart
{
    /// <summary>
    /// An axis that is scrolled: the range of values of its scroll window.
    /// </summary>
    public interface IScrollableAxis
    {
        double ScrollMin { get; }
        double ScrollMax { get; }
    }

    /// <summary>
    /// A chart that adjusts the style of a part of an axis before it is drawn.
    /// </summary>
    public interface IStyleConverter
    {
        void Convert(IAxis axis, _Style style, string part);
    }

    /// <summary>
    /// Formats the axis values (an axis's items source may be one).
    /// </summary>
    public interface IFormatValue
    {
        string Format(double value);
    }

    /// <summary>
    /// A chart that keeps named figures of its last drawing.
    /// </summary>
    public interface IMetricProvider
    {
        double GetMetric(string name);
        void SetMetric(string name, double value);
    }

    /// <summary>
    /// A size given in pixels or as a percentage.
    /// </summary>
    public class ElementSize
    {
        public ElementSizeType SizeType { get; set; }
        public double Value { get; set; }
    }

    /// <summary>
    /// The height or width of a row or column of plot areas.
    /// </summary>
    public struct GridLength
    {
        public GridLength(double value, GridUnitType gridUnitType)
        {
            Value = value;
            GridUnitType = gridUnitType;
        }

        public double Value { get; }
        public GridUnitType GridUnitType { get; }
    }

    /// <summary>
    /// A pie label being laid out: the slice edge point (p_a), the label point (p_b), its bounds
    /// (p_c, none when hidden), its text (p_d) and its slice (p_f).
    /// </summary>
    internal class LabelItem
    {
        public _Point p_a;
        public _Point p_b;
        public _Rect? p_c;
        public string p_d;
        public IHitArea p_f;
    }

    /// <summary>
    /// Watches a data source: raises CollectionChanged when the collection changes or when a
    /// watched item changes a property.
    /// </summary>
    internal class CollectionHelper : IDisposable
    {
        object _itemsSource;
        readonly List<INotifyPropertyChanged> _items = new List<INotifyPropertyChanged>();

        public CollectionHelper(object itemsSource)
        {
            ItemsSource = itemsSource;
        }

        public event EventHandler CollectionChanged;

        public object ItemsSource
        {
            get { return _itemsSource; }
            set
            {
                if (_itemsSource is INotifyCollectionChanged oldCollection)
                    oldCollection.CollectionChanged -= OnCollectionChanged;
                _itemsSource = value;
                if (_itemsSource is INotifyCollectionChanged newCollection)
                    newCollection.CollectionChanged += OnCollectionChanged;
            }
        }

        /// <summary>
        /// Watches an item for property changes.
        /// </summary>
        public void AttachPropertyChangedEvent(INotifyPropertyChanged item)
        {
            if (item != null && !_items.Contains(item))
            {
                item.PropertyChanged += OnItemPropertyChanged;
                _items.Add(item);
            }
        }

        /// <summary>
        /// Stops watching the source and the items; a source set afterwards is watched again.
        /// </summary>
        public void Dispose()
        {
            if (_itemsSource is INotifyCollectionChanged collection)
                collection.CollectionChanged -= OnCollectionChanged;
            foreach (var item in _items)
                item.PropertyChanged -= OnItemPropertyChanged;
            _items.Clear();
        }

        void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (var item in e.NewItems)
                    AttachPropertyChangedEvent(item as INotifyPropertyChanged);
            }
            CollectionChanged?.Invoke(this, EventArgs.Empty);
        }

        void OnItemPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            CollectionChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    static partial class CoreExtensions
    {
        /// <summary>
        /// Whether the axis draws headers for its group levels.
        /// </summary>
        public static bool GetHasHeader(IAxis axis)
        {
            return axis != null && axis.GroupProvider is IAxisGroupHeaderProvider;
        }

        /// <summary>
        /// The area of the plot between the limits of two axes.
        /// </summary>
        public static _Rect GetClipRect(IChart chart, IAxis ax, IAxis ay)
        {
            ax = ax ?? chart.AxisX;
            ay = ay ?? chart.AxisY;
            double x1 = ax.Convert(ax.GetMin()), x2 = ax.Convert(ax.GetMax());
            double y1 = ay.Convert(ay.GetMin()), y2 = ay.Convert(ay.GetMax());
            if (!DataUtils.IsValid(x1, x2) || !DataUtils.IsValid(y1, y2))
                return chart.GetPlotRect();
            return new _Rect(Math.Min(x1, x2), Math.Min(y1, y2), Math.Abs(x2 - x1), Math.Abs(y2 - y1));
        }
    }
}
