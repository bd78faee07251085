/*
 * Represents one chart series as a WPF dependency object and feeds it to the chart engine through
 * ISeries. When a series leaves its binding or items source unset, it uses the chart's values
 * instead. GetValues resolves the effective source, which may be replaced by hierarchically
 * grouped data when the category axis defines group names. It then keeps a BoundSeriesArrays cache
 * in step with the current source and member paths, and returns one numeric array per dimension.
 * Property changes invalidate the owning chart. Source or collection changes go through
 * HandleItemsSourceChanged, which also closes any open chart tooltip. Style, legend and
 * symbol-render hooks are exposed to the engine through explicit interface members.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Linq;
using C1.Chart;
using C1.CodeGeneration;
using C1.WPF.Core;
using AxisType = C1.Chart.AxisType;

namespace C1.WPF.Chart
{
    [C1Control(GenerateLifecycleApi = false)]
    public partial class Series : DependencyObject, ISeries, IStyleProvider, IDisposable, IValueProvider
    {
        string _seriesName;
        /// <summary>
        /// Created on the first GetValues call that has both paths and a source; released by
        /// Dispose.
        /// </summary>
        BoundSeriesArrays _boundSeriesArray;
        Axis _ax;
        Axis _ay;
        IChart _chart;
        /// <summary>
        /// Caches the grouped data built for the category axis, together with the inputs it was
        /// built from.
        /// </summary>
        AxisGroupInfo _groupInfo;

        /// <summary>
        /// The attribute names Invalidate as the change callback, so an X binding change only
        /// redraws. The cache notices the new paths on the next GetValues.
        /// </summary>
        [C1DependencyProperty(OnChangedCallback = "Invalidate")]
        string _bindingX = "";

        /// <summary>
        /// Binding and ItemsSource changes go through HandleItemsSourceChanged, so an emptied
        /// source also detaches the cache.
        /// </summary>
        [C1DependencyProperty(OnChangedCallback = "HandleItemsSourceChanged")]
        string _binding = "";

        [C1DependencyProperty(OnChangedCallback = "HandleItemsSourceChanged")]
        object _itemsSource;

        [C1DependencyProperty(OnChangedCallback = "Invalidate")]
        ChartStyle _style;

        [C1DependencyProperty(OnChangedCallback = "Invalidate")]
        ChartStyle _altStyle;

        [C1DependencyProperty(OnChangedCallback = "Invalidate")]
        ChartStyle _symbolStyle;

        [C1DependencyProperty(OnChangedCallback = "OnDataLabelChanged")]
        DataLabel _dataLabel;

        [C1DependencyProperty]
        bool _isHitTestVisible = true;

        [C1DependencyProperty(OnChangedCallback = "OnVisiblityChanged")]
        SeriesVisibility _visibility;

        [C1DependencyProperty(OnChangedCallback = "Invalidate")]
        SymbolMarker _symbolMarker;

        [C1DependencyProperty(OnChangedCallback = "Invalidate")]
        int _symbolSize = 10;

        /// <summary>
        /// -1 is the initial value for StackingGroup.
        /// </summary>
        [C1DependencyProperty(OnChangedCallback = "Invalidate")]
        int _stackingGroup = -1;

        [C1DependencyProperty(OnChangedCallback = "Invalidate")]
        string _legendGroup = "";

        [C1DependencyProperty]
        string _tooltip;

        internal AxisGroupInfo GroupInfo
        {
            get { return _groupInfo; }
            // Every assignment invalidates the chart so it picks up the new grouped labels.
            private set
            {
                _groupInfo = value;
                var c = Chart as FlexChartBase;
                if (c != null)
                {
                    c.Invalidate();
                }
            }
        }

        /// <summary>
        /// Bar charts and rotated charts plot categories along Y. The series' own axis is
        /// preferred; the chart's axis is the fallback when the series has none.
        /// </summary>
        internal Axis CategoryAxis
        {
            get
            {
                bool isRotated = Chart != null && Chart.IsRotated();
                Axis cat = ((ChartType == C1.Chart.ChartType.Bar) || isRotated) ? AxisY : AxisX;
                if (cat == null && Chart != null)
                {
                    cat = (((Chart.ChartType == C1.Chart.ChartType.Bar) || Chart.IsRotated()) ? Chart.AxisY : Chart.AxisX) as Axis;
                }
                return cat;
            }
        }

        /// <summary>
        /// Get bound values of specified of dim.
        /// </summary>
        /// <param name="dim">
        /// 0 specifies y-axis while 1 specifies x-axis by default.
        /// </param>
        public virtual double[] GetValues(int dim)
        {
            double[] vals = null;
            var src = ActualItemsSource;

            // Grouping applies only when the category axis defines GroupNames.
            if (CategoryAxis!=null && !string.IsNullOrEmpty(CategoryAxis.GroupNames))
            {
                // Reuses the grouped data only while the source, Y binding, group names and items
                // path all match what it was built from.
                if (GroupInfo != null && GroupInfo.OriginalSource == ActualItemsSource && GroupInfo.Binding == ActualBinding &&
                    GroupInfo.GroupNames == CategoryAxis.GroupNames && GroupInfo.ItemsPath == CategoryAxis.GroupItemsPath)
                {
                    src = GroupInfo.Data;
                }
                else
                {
                    // The callback stores the grouped source and its axis labels, and points src
                    // at the grouped data when it runs.
                    AxisGroupingUtil.PrepareHierarchicalItems(ActualItemsSource, ActualBindingX, ActualBinding, CategoryAxis.GroupNames,
                        CategoryAxis.GroupItemsPath, (source, labels) =>
                        {
                            if (GroupInfo == null)
                            {
                                GroupInfo = new AxisGroupInfo();
                            }
                            GroupInfo.OriginalSource = ActualItemsSource;
                            GroupInfo.Binding = ActualBinding;
                            GroupInfo.GroupNames = CategoryAxis.GroupNames;
                            GroupInfo.ItemsPath = CategoryAxis.GroupItemsPath;
                            src = GroupInfo.Data = source;
                            GroupInfo.AxisGroupedLabels = labels;

                            if (CategoryAxis != null)
                                CategoryAxis.AxisGroupedLabels = labels;
                        });
                }
            }

            if (MemberPaths != null && src != null)
            {
                // The cache reports collection changes back through HandleItemsSourceChanged,
                // which invalidates the chart.
                if (_boundSeriesArray == null)
                {
                    _boundSeriesArray = new BoundSeriesArrays(MemberPaths, src, () =>
                    {
                        HandleItemsSourceChanged();
                    });
                }
                else if (_boundSeriesArray.ItemsSource != src || _boundSeriesArray.IsCollectionChanged
                    || _boundSeriesArray.MemberPaths.Length != MemberPaths.Length)
                {
                    _boundSeriesArray.ResetAll();
                    _boundSeriesArray.MemberPaths = MemberPaths;
                    _boundSeriesArray.ItemsSource = src;
                }
                else
                {
                    // When the count matches, only the slots whose path text changed are dropped.
                    // Unchanged dims keep their cached arrays.
                    for (int i = 0; i < _boundSeriesArray.MemberPaths.Length; ++i)
                    {
                        if (_boundSeriesArray.MemberPaths[i] != MemberPaths[i])
                        {
                            _boundSeriesArray.ClearCache(i);
                            _boundSeriesArray.MemberPaths[i] = MemberPaths[i];
                        }
                    }
                }
                vals = _boundSeriesArray.GetValus(dim);
            }

            return vals;
        }

        /// <summary>
        /// Reports DateTime only when the cached type of that dim is DateTime; every other case,
        /// including no cache, counts as Number.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual DataType GetDataType(int dim)
        {
            if (_boundSeriesArray != null &&
                _boundSeriesArray.GetDataType(dim) == typeof(System.DateTime))
                return DataType.DateTime;
            return DataType.Number;
        }

        /// <summary>
        /// Test Series for a point
        /// </summary>
        /// <param name="point">the point to test for</param>
        /// <param name="testLines">if true, test the line</param>
        /// <returns>hit info</returns>
        public virtual HitTestInfo HitTest(Point point, bool testLines = false)
        {
            HitTestInfo hit = null;
            var c = Chart as FlexChart;
            // A hit test needs a FlexChart; series hidden from hit testing yield null.
            if (c != null && IsHitTestVisible)
            {
                // The renderer identifies series by their position in the chart's Series
                // collection.
                int si = c.Series.IndexOf(this);
                if (si >= 0)
                {
                    hit = c.Renderer.HitTest(
                        new _Point(point.X, point.Y),
                        si, testLines);
                }
            }
            return hit;
        }

        #region ** overrides

        protected void Invalidate()
        {
            if (ActualChart != null)
            {
                ActualChart.Invalidate();
            }
        }

        /// <summary>
        /// Falls back to the chart's Binding when the series has none, and to an empty string when
        /// there is no chart.
        /// </summary>
        protected string ActualBinding
        {
            get
            {
                if (string.IsNullOrEmpty(Binding))
                {
                    return ActualChart != null ? ActualChart.Binding : string.Empty;
                }
                return Binding;
            }
        }

        protected string ActualBindingX
        {
            get
            {
                if (string.IsNullOrEmpty(BindingX))
                {
                    return ActualChart != null ? ActualChart.BindingX : string.Empty;
                }
                return BindingX;
            }
        }

        protected internal object ActualItemsSource
        {
            get
            {
                object actualItemSource = GetActualItemsSource();

                return actualItemSource;
            }
        }

        protected FlexChart ActualChart
        {
            get { return (Chart as FlexChart); }
        }

        /// <summary>
        /// Produces Y paths first, then X. For example, x "Date" with y "Sales,Size" joins to
        /// "Date,Sales,Size", splits into ["Date","Sales","Size"], and the swap gives
        /// ["Sales","Date","Size"]. With no X, ",Sales" becomes ["Sales",""].
        /// </summary>
        protected virtual string[] MemberPaths
        {
            get
            {
                var y = ActualBinding;
                var x = ActualBindingX;

                // Bubble series with no Y binding reuse the X binding as Y.
                if (string.IsNullOrEmpty(y) && GetChartType() == C1.Chart.ChartType.Bubble)
                {
                    y = x;
                }

                if (string.IsNullOrEmpty(y))
                {
                    return null;
                }

                var paths = ((string.IsNullOrEmpty(x) ? string.Empty : x) + "," + 
                    (string.IsNullOrEmpty(y) ? string.Empty : y)).Split(',');

                if (paths.Length < 2)
                {
                    return null;
                }

                var px = paths[0];
                paths[0] = paths[1];
                paths[1] = px;

                return paths;
            }
        }

        /// <summary>
        /// Occurs before a symbol is rendered.
        /// </summary>
        public event EventHandler<RenderSymbolEventArgs> SymbolRendering;

        /// <summary>
        /// Occurs after a symbol has been rendered.
        /// </summary>
        public event EventHandler<RenderSymbolEventArgs> SymbolRendered;

        /// <summary>
        /// Identifies the <see cref="ChartType"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ChartTypeProperty = PropertyHelper.Register("ChartType", typeof(C1.Chart.ChartType), typeof(Series),
            default(C1.Chart.ChartType), new PropertyHelper.PropertyChangedDelegate(OnPropertyChanged));

        /// <summary>
        /// Gets or sets the chart type for the <see cref="Series"/> to display.
        /// </summary>
        public ChartType ChartType
        {
            get { return (ChartType)GetValue(ChartTypeProperty); }
            set { SetValue(ChartTypeProperty, value); }
        }

        public string SeriesName
        {
            get { return _seriesName; }
            set
            {
                if (_seriesName != value)
                {
                    _seriesName = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="Axis"/> to bind this <see cref="Series"/> to on the chart's X axis.
        /// </summary>
        [DefaultValue(null)]
        public Axis AxisX { get { return _ax; } set { if (_ax != value) { _ax = value; if (_ax != null) _ax.AxisType = AxisType.X; Invalidate(); } }}

        /// <summary>
        /// Gets or sets the <see cref="Axis"/> to bind this <see cref="Series"/> to on the chart's Y axis.
        /// </summary>
        [DefaultValue(null)]
        public Axis AxisY { get { return _ay; } set { if (_ay!= value) { _ay = value; if (_ay != null) _ay.AxisType = AxisType.Y; Invalidate(); } } }

        /// <summary>
        /// Assigning a chart also points the data label at it when the chart is a FlexChartBase.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DefaultValue(null)]
        public IChart Chart { get { return _chart; } set { if (_chart != value) { _chart = value; if (DataLabel != null) DataLabel.Chart = _chart as FlexChartBase; } } }


        /// <summary>
        /// Returns null while SeriesName is unset.
        /// </summary>
        public override string ToString()
        {
            return SeriesName;
        }

        protected static void OnPropertyChanged(DependencyObject obj, string propertyName, object oldValue, object newValue)
        {
            (obj as Series)?.Invalidate();
        }

        protected static void OnDataPropertyChanged(DependencyObject obj, object oldValue, object newValue)
        {
            (obj as Series)?.HandleItemsSourceChanged();
        }

        protected void OnDataLabelChanged()
        {
            if (DataLabel != null)
                DataLabel.Chart = Chart as FlexChartBase;
            Invalidate();
        }

        protected void OnVisiblityChanged()
        {
            if (Chart is FlexChart chart)
                chart.OnSeriesVisiblityChanged(this);
            Invalidate();
        }

        #endregion

        #region ** implicit implementation of ISeries

        IAxis ISeries.AxisX { get { return _ax; } }

        IAxis ISeries.AxisY { get { return _ay; } }

        /// <summary>
        /// Null means the series type is not set locally, so the chart-level type is used.
        /// Assigning null is ignored.
        /// </summary>
        ChartType? ISeries.ChartType
        {
            get { return GetChartType(); }
            set
            {
                if (value.HasValue)
                    ChartType = value.Value;
            }
        }

        string ISeries.Name { get { return SeriesName; } set { SeriesName = value; } }

        object ISeries.DataSource { get { return ItemsSource; } set { ItemsSource = value; } }

        /// <summary>
        /// Each series contributes exactly one legend entry.
        /// </summary>
        int ISeries.GetLegendItemLength()
        {
            return 1;
        }

        /// <summary>
        /// When the chart has a legend format handler, that handler may replace the series name
        /// shown in the legend.
        /// </summary>
        string ISeries.GetLegendItemName(int index)
        {
            string name = SeriesName;

            FlexChart c = Chart as FlexChart;
            if (c != null && c.HasLegendItemFormat)
            {
                LegendItemFormatEventArgs e = new LegendItemFormatEventArgs(this);
                e.Text = name;

                c.OnLegendItemFormat(e);

                name = e.Text;
            }

            return name;
        }

        string ISeries.GetLegendItemGroup(int index)
        {
            return LegendGroup;
        }

        /// <summary>
        /// Series legend items carry no image.
        /// </summary>
        object ISeries.GetLegendItemImageSource(int index, ref _Size imageSize)
        {
            return null;
        }

        _Style ISeries.GetLegendItemStyle(int index)
        {
            return GetStyle();
        }

        _Style IStyleProvider.GetStyle(string name)
        {
            return GetStyle(name);
        }

        void IStyleProvider.SetStyle(_Style style, string name)
        {
            SetStyle(style, name);
        }

        object ISeries.GetItem(int i)
        {
            return GetItem(i);
        }

        bool ISeries.HasCustomSymbol
        {
            get { return HasCustomSymbol; }
        }

        bool ISeries.OnSymbolRendering(IRenderEngine engine, int i, double x, double y)
        {
            return OnSymbolRendering(engine, i, x, y);
        }

        void ISeries.OnSymbolRendered(IRenderEngine engine, int i, double x, double y)
        {
            OnSymbolRendered(engine, i, x, y);
        }

        protected virtual void OnSymbolRendered(IRenderEngine engine, int i, double x, double y)
        {
            if (SymbolRendered != null)
            {
                RenderSymbolEventArgs args = new RenderSymbolEventArgs(engine, this, i, new Point(x, y));
                SymbolRendered(this, args);
            }
        }

        /// <summary>
        /// Returns the inverse of the handler's Cancel flag, and true when nobody subscribed.
        /// </summary>
        protected virtual bool OnSymbolRendering(IRenderEngine engine, int i, double x, double y)
        {
            if (SymbolRendering != null)
            {
                RenderSymbolEventArgs args = new RenderSymbolEventArgs(engine, this, i, new Point(x, y));
                SymbolRendering(this, args);
                return !args.Cancel;
            }

            return true;
        }

        protected virtual bool OnRendering(IRenderEngine engine)
        {
            return true;
        }

        protected virtual void OnRendered(IRenderEngine engine)
        {
        }

        bool ISeries.OnRendering(IRenderEngine engine)
        {
            return OnRendering(engine);
        }

        void ISeries.OnRendered(IRenderEngine engine)
        {
            OnRendered(engine);
        }

        _Rect? ISeries.GetDataRect(_Rect currentRect)
        {
            return GetDataRect(currentRect);
        }

        IDataLabel ISeries.DataLabel
        {
            get
            {
                return DataLabel;
            }
        }

        #endregion

        #region ** EFL WPF virtual implementation

        protected virtual _Rect? GetDataRect(_Rect currentRect)
        {
            return null;
        }

        protected virtual bool HasCustomSymbol
        {
            // Any subscriber to either symbol event makes the engine treat the symbols as custom.
            get { return SymbolRendering != null || SymbolRendered != null; }
        }

        /// <summary>
        /// Resolution order: the series ItemsSource, then a pending ItemsSource binding evaluated
        /// against the chart's DataContext through a proxy, then the chart's ItemsSource, then the
        /// chart's DataContext.
        /// </summary>
        object GetActualItemsSource()
        {
            if (ItemsSource != null)
                return ItemsSource;

            // A BindingExpression in the local value means the binding itself gave no value, so it
            // is evaluated again here against the chart's context.
            var bindingExpression = ReadLocalValue(Series.ItemsSourceProperty) as BindingExpression;

            if (bindingExpression != null)
            {
                var context = ((FrameworkElement)ActualChart).DataContext;
                var proxy = new DataBindingProxy() { DataContext = context };
                var result = proxy.GetValue(bindingExpression.ParentBinding);
                return result;
            }

            if (ActualChart.ItemsSource == null)
                return ((FrameworkElement)ActualChart).DataContext;
            else
                return ActualChart.ItemsSource;
        }

        /// <summary>
        /// Indexes the grouped data when grouping has produced it, so indices match the values
        /// returned by GetValues. Returns null when the source is not an IList or the index is past
        /// the end.
        /// </summary>
        protected virtual object GetItem(int index)
        {
            IList ds = (GroupInfo != null && GroupInfo.Data != null) ? GroupInfo.Data as IList : ActualItemsSource as IList;
            if (ds != null && index < ds.Count)
            {
                return ds[index];
            }
            return null;
        }

        protected virtual ChartType? GetChartType()
        {
            // Only a locally set ChartType counts; the default value is treated as unset.
            if (ReadLocalValue(Series.ChartTypeProperty) == DependencyProperty.UnsetValue)
            {
                return null;
            }
            return ChartType;
        }

        /// <summary>
        /// The name "AltStyle" selects the alternate style, "Symbol" the symbol style, and any
        /// other name the main style. A null style clears that slot.
        /// </summary>
        protected virtual void SetStyle(_Style style, string name)
        {
            ChartStyle styleValue = style != null ? new ChartStyle(style) : null;
            if (name == "AltStyle")
            {
                AltStyle = styleValue;
            }
            else if (name == "Symbol")
            {
                SymbolStyle = styleValue;
            }
            else
            {
                Style = styleValue;
            }
        }

        /// <summary>
        /// An unset AltStyle yields null, an unset symbol style falls back to the main style, and
        /// without any style the result is a default with stroke thickness 1.
        /// </summary>
        protected virtual _Style GetStyle(string name = null)
        {
            if (name == "AltStyle")
            {
                return AltStyle == null ? null : AltStyle.ToStyle();
            }

            if (name == "Symbol" && SymbolStyle != null)
            {
                return SymbolStyle.ToStyle();
            }

            if (Style != null)
            {
                return Style.ToStyle();
            }

            return new _Style { StrokeThickness = 1 };
        }

        protected virtual void OnItemsSourceChanged()
        {
            // The open tooltip may refer to old data, so it is closed before redrawing.
            if (ActualChart != null && ActualChart.ToolTip != null)
                ActualChart.ToolTip.IsOpen = false;
            Invalidate();
        }

        /// <summary>
        /// When no effective source is left, the cache is detached from the old collection before
        /// invalidating.
        /// </summary>
        internal void HandleItemsSourceChanged()
        {
            if (_boundSeriesArray != null && ActualItemsSource == null)
            {
                _boundSeriesArray.ItemsSource = null;
            }
            OnItemsSourceChanged();
        }

        public void Dispose()
        {
            if (_boundSeriesArray != null)
            {
                _boundSeriesArray.Dispose();
                _boundSeriesArray = null;
            }
        }

        /// <summary>
        /// Only IsHitTestVisible is exposed by name; any other name yields null.
        /// </summary>
        object IValueProvider.GetValue(string name)
        {
            if (name == "IsHitTestVisible")
                return IsHitTestVisible;
            return null;
        }

        #endregion             
    }

    partial class Series
    {
        /// <summary>
        /// The first four properties are the inputs grouping was built from; GetValues compares
        /// them to decide whether Data and AxisGroupedLabels can be reused.
        /// </summary>
        internal class AxisGroupInfo
        {
            public object OriginalSource
            {
                get; set;
            }
            public string Binding
            {
                get; set;
            }
            public string GroupNames
            {
                get; set;
            }
            public string ItemsPath
            {
                get; set;
            }
            public object Data
            {
                get; set;
            }
            internal List<IEnumerable<DoubleRange>> AxisGroupedLabels
            {
                get; set;
            }
        }
    }

    /// <summary>
    /// Provides data for the <b>SeriesVisibilityChanged</b> event.
    /// </summary>
    public class SeriesEventArgs : EventArgs
    {
        /// <summary>
        /// The series the event refers to, fixed at construction.
        /// </summary>
        private Series _series;

        internal SeriesEventArgs(Series series)
        {
            _series = series;
        }

        public Series Series
        {
            get { return _series; }
        }
    }
}
