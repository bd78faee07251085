/*
 * Hosts a 2D chart in WPF that holds series, axes, plot areas, layers and behaviors. It hands all
 * measuring, drawing, hit testing and data-to-pixel conversion to one ChartRenderer, which reads
 * the chart back through the IChart members: axes, series, options, x items and label events. Any
 * change that matters goes through Invalidate, which either starts an update animation or marks
 * the render canvas dirty. The template must supply a RenderCanvas named "canvas" and may supply a
 * "Layers" canvas that hosts layer controls and axis scrollbars. A mouse press toggles legend
 * entries, collapses or expands axis label groups, then updates the selection.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using System.Windows.Markup;
using C1.WPF.Chart.Interaction;
using C1.WPF.Chart.Annotation;
using C1.Chart;
using C1.WPF;
using C1.WPF.Rendering;
using C1.WPF.Input;
using Orientation = System.Windows.Controls.Orientation;

namespace C1.WPF.Chart
{
    /// <summary>
    /// Represents a control that provides the full set of 2D charting functionality.
    /// </summary>
    [ContentProperty("Series")]
    [TemplatePart(Name = CanvasElementName, Type = typeof(RenderCanvas))]
    [TemplatePart(Name = LayersElementName, Type = typeof(Canvas))]
    public class FlexChart : FlexChartBase, IChart, ISupportCustomRenderEngine, IHitTester, IAnimatedChart
    {
        #region dependency properties

        /// <summary>
        /// Identifies the <see cref="FlexChart.ChartType"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ChartTypeProperty =
            PropertyHelper.Register("ChartType", typeof(ChartType), typeof(FlexChart),
            ChartType.Column, FlexChartBase.PropertyChanged);
        /// <summary>
        /// Identifies the <see cref="FlexChart.Stacking"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty StackingProperty =
            PropertyHelper.Register("Stacking", typeof(Stacking), typeof(FlexChart),
            Stacking.None, FlexChartBase.PropertyChanged);
        /// <summary>
        /// Identifies the <see cref="FlexChart.Rotated"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty RotatedProperty =
            PropertyHelper.Register("Rotated", typeof(bool), typeof(FlexChart),
            false, FlexChartBase.PropertyChanged);

        /// <summary>
        /// Identifies the <see cref="FlexChart.RenderMode"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty RenderModeProperty =
           PropertyHelper.Register("RenderMode", typeof(RenderMode), typeof(FlexChart),
           RenderMode.Default, FlexChartBase.PropertyChanged);
        /// <summary>
        /// Identifies the <see cref="FlexChart.BindingX"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty BindingXProperty =
           PropertyHelper.Register("BindingX", typeof(string), typeof(FlexChart),
           string.Empty, FlexChartBase.PropertyChanged);

        /// <summary>
        /// Identifies the <see cref="FlexChart.PlotMargin"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty PlotMarginProperty =
            PropertyHelper.Register("PlotMargin", typeof(Thickness), typeof(FlexChart),
            new Thickness(double.NaN, double.NaN, double.NaN, double.NaN), FlexChartBase.PropertyChanged);
        /// <summary>
        /// Identifies the <see cref="FlexChart.Options"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty OptionsProperty =
            PropertyHelper.Register("Options", typeof(ChartOptions), typeof(FlexChart),
            null, OptionsChanged);
        /// <summary>
        /// Identifies the <see cref="FlexChart.SelectedSeries"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty SelectedSeriesProperty =
            PropertyHelper.Register("SelectedSeries", typeof(Series), typeof(FlexChart), null, OnSelectionChanged);
        /// <summary>
        /// Identifies the <see cref="FlexChart.AxesOnTop"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty AxesOnTopProperty =
            PropertyHelper.Register("AxesOnTop", typeof(bool), typeof(FlexChart),
            false, FlexChartBase.PropertyChanged);

        #endregion

        #region ctors

        /// <summary>
        /// Overriding the default style key makes WPF look up the FlexChart style and template
        /// instead of the base class's.
        /// </summary>
        static FlexChart()
        {
            // Without this metadata the control would get the base class template, and
            // OnApplyTemplate would throw because no "canvas" part is found.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(FlexChart), new FrameworkPropertyMetadata(typeof(FlexChart)));
        }

        #endregion

        #region fields

        /// <summary>
        /// Created once in the constructor through CreateChartRenderer and handed to the render
        /// canvas in OnApplyTemplate. Hit tests, PlotRect, PointToData, tooltip text and rendering
        /// all read from this one instance.
        /// </summary>
        ChartRenderer _chartRenderer;

        /// <summary>
        /// Default X axis. Setting AxisX to null later replaces it with a plain bottom axis, not
        /// with this initializer.
        /// </summary>
        Axis _ax = new Axis
        {
            AxisType = AxisType.X,
            Position = Position.Bottom
        };
        /// <summary>
        /// Default Y axis with gridlines, no axis line and no tick marks. Setting AxisY to null
        /// creates a plain left axis without these settings.
        /// </summary>
        Axis _ay = new Axis
        {
            AxisType = AxisType.Y,
            Position = Position.Left,
            AxisLine = false,
            MajorGrid = true,
            MajorTickMarks = TickMark.None
        };
        /// <summary>
        /// Every change to this collection reassigns Chart on all series, drops the cached
        /// _seriesList and invalidates, as wired in the constructor.
        /// </summary>
        ObservableCollection<Series> _series = new ObservableCollection<Series>();
        ObservableCollection<IChartLayer> _layers = new ObservableCollection<IChartLayer>();
        ObservableCollection<PlotArea> _plotAreas = new ObservableCollection<PlotArea>();
        ObservableCollection<IBehavior> _behaviors = new ObservableCollection<IBehavior>();
        /// <summary>
        /// Records the behaviors that were actually attached. A Reset event carries no OldItems, so
        /// this list is compared with _behaviors to find which behaviors to detach.
        /// </summary>
        List<IBehavior> _attachedBehaviors = new List<IBehavior>();
        /// <summary>
        /// Plays the same role for layers: on Reset, layers in this list but no longer in _layers
        /// are detached.
        /// </summary>
        List<IChartLayer> _attachedLayers = new List<IChartLayer>();
        DataLabel _dataLabel;
        /// <summary>
        /// Cache for IChart.Series, rebuilt lazily when null. The series collection handler and
        /// nothing else sets it back to null.
        /// </summary>
        IList<ISeries> _seriesList;
        /// <summary>
        /// These names must match the TemplatePart attributes and the names of elements in the
        /// control template.
        /// </summary>
        internal const string CanvasElementName = "canvas";
        internal const string LayersElementName = "Layers";
        /// <summary>
        /// Null until a template is applied. Invalidate and ForceRedraw do nothing while it is
        /// null.
        /// </summary>
        RenderCanvas canvas;
        /// <summary>
        /// Optional template part. While it is null, layer controls and scrollbars are only
        /// recorded, and OnApplyTemplate adds them later.
        /// </summary>
        Canvas _layersCanvas;

        #endregion

        #region ctor

        /// <summary>
        /// Initializes a new instance of the <see cref="FlexChart"/> class.
        /// </summary>
        public FlexChart()
        {
            // The default axes need their chart before any rendering or GetAxes call reads them.
            _ax.Chart = _ay.Chart = this;

            // The loop covers the whole collection rather than e.NewItems, so Add, Replace, Move
            // and Reset all leave every current series pointing at this chart.
            _series.CollectionChanged += (s, e) =>
            {
                for (int i = 0, n = this.Series.Count; i < n; i++)
                {
                    this.Series[i].Chart = this;
                }
                // Forces IChart.Series to rebuild its list from _series on next access.
                _seriesList = null;
                Invalidate();
            };

            // Plot areas are read fresh by GetPlotAreas, so this handler only needs a redraw.
            _plotAreas.CollectionChanged += (s, e) =>
            {
                Invalidate();
            };
            
            _dataLabel = new DataLabel();
            _dataLabel.Chart = this;

            // The Options setter runs OptionsChanged, which calls Invalidate. That call returns at
            // the canvas null check before _animationHelper (still unassigned) is read.
            Options = new ChartOptions();
            // A virtual call from the constructor: an override in a derived class runs before that
            // class's constructor body.
            _chartRenderer = CreateChartRenderer();

            // Layers and behaviors are attached and detached through these handlers, so items must
            // be added after construction to be wired up.
            _layers.CollectionChanged += OnLayersCollectionChanged;
            _behaviors.CollectionChanged += OnBehaviorCollectionChanged;

            // Assigned last. Any Invalidate before this point returns early because canvas is
            // null, so no code reads it while it is null.
            _animationHelper = new AnimationHelper(this);
        }

        #endregion

        #region public

        /// <inheritdoc/>
        public override void OnApplyTemplate()
        {
            // A template can be applied more than once. A WPF element can have only one visual
            // parent, so layer controls and scrollbars are first released from the previous layers
            // canvas.
            if (_layersCanvas != null)
            {
                _layersCanvas.Children.Clear();
            }
            base.OnApplyTemplate();
            // The render canvas is required. Without it the chart cannot draw, so a missing part
            // throws instead of failing silently.
            canvas = GetTemplateChild(CanvasElementName) as RenderCanvas;
            if (canvas != null)
            {
                canvas.Chart = this;
                // The canvas renders with the same renderer that hit testing and coordinate
                // conversion use.
                canvas.ChartRenderer = _chartRenderer;
            }
            else
            {
                throw new Exception("Can't find render canvas");
            }
            // Layers added before the template existed were only recorded in _layers, and they are
            // placed into the canvas here.
            _layersCanvas = GetTemplateChild(LayersElementName) as Canvas;
            if (_layersCanvas != null)
            {
                foreach (var item in this.Layers)
                {
                    // Annotation layers are never put into the layers canvas, here or in
                    // OnLayersCollectionChanged.
                    if (!(item is IAnnotationLayer))
                    {
                        Control c = item as Control;
                        // The Contains check stops a layer that is already a child from being
                        // added twice.
                        if (!_layersCanvas.Children.Contains(c))
                        {
                            _layersCanvas.Children.Add(c);
                        }
                    }
                }
                // Scrollbars of the main axes and of every series-specific axis are hosted in the
                // same layers canvas. AddScrollbar ignores null and duplicates, so shared axes are
                // safe to pass again.
                AddScrollbar(_ax.Scrollbar);
                AddScrollbar(_ay.Scrollbar);
                foreach (var series in this.Series)
                {
                    if (series.AxisX != null && series.AxisX.Scrollbar != null)
                    {
                        AddScrollbar(series.AxisX.Scrollbar);
                    }
                    if (series.AxisY != null && series.AxisY.Scrollbar != null)
                    {
                        AddScrollbar(series.AxisY.Scrollbar);
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the type of chart to create.
        /// </summary>
        public ChartType ChartType
        {
            get { return (ChartType)GetValue(ChartTypeProperty); }
            set { SetValue(ChartTypeProperty, value); }
        }

        /// <summary>
        /// Gets or sets the stacking for overlapped series.
        /// </summary>
        public Stacking Stacking
        {
            get { return (Stacking)GetValue(StackingProperty); }
            set { SetValue(StackingProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the chart is destined to be drawn rotated at 90 degrees.
        /// </summary>
        public bool Rotated
        {
            get { return (bool)GetValue(RotatedProperty); }
            set { SetValue(RotatedProperty, value); }
        }
        /// <summary>
        /// Gets or sets a value indicating the render mode of <see cref="FlexChart"/>.
        /// </summary>
        public RenderMode RenderMode
        {
            get { return (RenderMode)GetValue(RenderModeProperty); }
            set { SetValue(RenderModeProperty, value); }
        }

        /// <summary>
        /// Gets or sets the property name eiter of the items in the <see cref="ItemsSource"/>
        /// collection that is used for retrieving the data x values of data points. 
        /// </summary>
        public string BindingX
        {
            get { return (string)GetValue(BindingXProperty); }
            set { SetValue(BindingXProperty, value); }
        }

        /// <summary>
        /// Gets or sets the margins surrounding the plot area.
        /// </summary>
        public Thickness PlotMargin
        {
            get { return (Thickness)GetValue(PlotMarginProperty); }
            set { SetValue(PlotMarginProperty, value); }
        }

        /// <summary>
        /// Gets or sets the X axis.
        /// </summary>
        public Axis AxisX
        {
            get { return _ax; }
            set
            {
                // Assigning the same axis does nothing. Otherwise the old axis's scrollbar is
                // removed before the swap so it does not stay on screen.
                if (_ax != value)
                {
                    RemoveScrollbar(_ax.Scrollbar);
                    _ax = value;
                    // Null is never stored. A fresh bottom axis takes its place, so the getter
                    // never returns null.
                    if (_ax == null)
                        _ax = new Axis { Position = Position.Bottom };
                    // The axis type is forced to X whatever the assigned axis had, so a Y-typed
                    // axis placed here renders as an X axis.
                    _ax.AxisType = AxisType.X;
                    _ax.Chart = this;
                    AddScrollbar(_ax.Scrollbar);
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Gets or sets the Y axis.
        /// </summary>
        public Axis AxisY
        {
            get { return _ay; }
            set
            {
                // Same pattern as AxisX. Null becomes a new left axis, and the type is forced to
                // Y.
                if (_ay != value)
                {
                    RemoveScrollbar(_ay.Scrollbar);
                    _ay = value;
                    if (_ay == null)
                        _ay = new Axis { Position = Position.Left };
                    _ay.AxisType = AxisType.Y;
                    _ay.Chart = this;
                    AddScrollbar(_ay.Scrollbar);
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Represents the advanced settings related to <see cref="FlexChart"/>.
        /// </summary>
        public ChartOptions Options
        {
            get { return (ChartOptions)GetValue(OptionsProperty); }
            set { SetValue(OptionsProperty, value); }
        }

        /// <summary>
        /// Represents a collection of <see cref="Series"/> objects to show in the chart.
        /// </summary>
        public ObservableCollection<Series> Series
        {
            get { return _series; }
        }

        /// <summary>
        /// Enumerates behaviors attached to <see cref="FlexChart"/> control.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<IBehavior> Behaviors
        {
            get { return _behaviors; }
        }

        /// <summary>
        /// Enumerates layers attached to <see cref="FlexChart"/> control.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<IChartLayer> Layers
        {
            get { return _layers; }
        }

        /// <summary>
        /// Enumerates plot areas attached to <see cref="FlexChart"/> control.
        /// </summary>
        public ObservableCollection<PlotArea> PlotAreas
        {
            get { return _plotAreas; }
        }

        /// <summary>
        /// Gets or sets the selected seriese.
        /// </summary>
        public Series SelectedSeries
        {
            get { return (Series)GetValue(SelectedSeriesProperty); }
            set { SetValue(SelectedSeriesProperty, value); }
        }

        /// <summary>
        /// Represents the DataLabel related to <see cref="FlexChart"/>. Use it to specify how to show labels at data points, series.
        /// </summary>
        public DataLabel DataLabel
        {
            get { return _dataLabel; }
            set
            {
                // Null is accepted and stored, and IChart.DataLabel then returns null to the
                // renderer.
                if (_dataLabel != value)
                {
                    _dataLabel = value;
                    if (_dataLabel != null)
                    {
                        _dataLabel.Chart = this;
                    }
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Gets a <see cref="Rect"/> value which represents the plot area.
        /// </summary>
        public Rect PlotRect
        {
            get
            {
                // Reports the plot rectangle the renderer computed during its last layout. Before
                // the first render it holds whatever the renderer starts with.
                C1.Chart._Rect r = _chartRenderer.PlotRect;
                return new Rect(r.Left, r.Top, r.Width, r.Height);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether axes are drawn on top of series or below series.
        /// </summary>
        public bool AxesOnTop
        {
            get { return (bool)GetValue(AxesOnTopProperty); }
            set { SetValue(AxesOnTopProperty, value); }
        }

        #endregion

        #region events

        /// <summary>
        /// Occurs when the visibility of the series is changed.
        /// </summary>
        public event EventHandler<SeriesEventArgs> SeriesVisibilityChanged;

        #endregion

        #region hit-testing

        /// <summary>
        /// Performs a hit testing of the chart at the specified mouse position.
        /// </summary>
        /// <param name="pt">The mouse position.</param>
        /// <returns>Returns the <see cref="HitTestInfo"/> object representing the information about the position.</returns>
        public override HitTestInfo HitTest(Point pt)
        {
            // The one-argument overload always includes line hit testing.
            return HitTest(pt, true);
        }
        /// <summary>
        /// Performs a hit testing of the chart at the specified mouse position.
        /// </summary>
        /// <param name="pt">The mouse position.</param>
        /// <param name="testLines">A value that determine whether to test for lines.</param>
        /// <returns>Returns the <see cref="HitTestInfo"/> object representing the information about the position.</returns>
        public HitTestInfo HitTest(Point pt, bool testLines)
        {
            // HitTestTooltip calls the same renderer method with both flags false. Selection in
            // Series mode passes true for lines, and Point mode passes false.
            return _chartRenderer.HitTest(new C1.Chart._Point(pt.X, pt.Y), testLines, true);
        }

        /// <summary>
        /// Tooltips skip line testing and pass false as the renderer's last flag, unlike the public
        /// HitTest overloads.
        /// </summary>
        protected override HitTestInfo HitTestTooltip(Point pt)
        {
            return _chartRenderer.HitTest(new C1.Chart._Point(pt.X, pt.Y), false, false);
        }

        #endregion

        #region coordinates

        /// <summary>
        /// Converts specified point in device units to data units.
        /// </summary>
        /// <param name="point">Point in device units.</param>
        /// <param name="usePlotArea">Indicates whether the specified point uses plotting area's coordinate.</param>
        /// <returns>Point in data units.</returns>
        public Point PointToData(Point point, bool usePlotArea = false)
        {
            // The renderer does the conversion, and usePlotArea is forwarded unchanged.
            var p = _chartRenderer.PointToData(point.X, point.Y, usePlotArea);
            return new Point(p.X, p.Y);
        }

        /// <summary>
        /// Converts specified point in data units to device units.
        /// </summary>
        /// <param name="pt">Point in data units.</param>
        /// <returns>Point in device units.</returns>
        public Point DataToPoint(Point pt)
        {
            // Only the chart's main axes are used, so for a series on its own AxisX or AxisY this
            // gives pixel positions on the main axes' scales.
            return new Point(AxisX.Convert(pt.X), AxisY.Convert(pt.Y));
        }

        #endregion
        
        #region scrollbar

        /// <summary>
        /// Does nothing when the scrollbar is null, already hosted, or the layers canvas does not
        /// exist yet. In the last case OnApplyTemplate adds it later.
        /// </summary>
        internal void AddScrollbar(Interaction.C1AxisScrollbar scrollbar)
        {
            if (scrollbar != null)
            {
                if (_layersCanvas != null && !_layersCanvas.Children.Contains(scrollbar))
                {
                    if (scrollbar.ParentAxis != null)
                    {
                        // The orientation comes from the parent axis: an X axis gets a horizontal
                        // scrollbar and any other axis type a vertical one. Without a parent axis
                        // the orientation is left as is.
                        scrollbar.Orientation = scrollbar.ParentAxis.AxisType == AxisType.X ? Orientation.Horizontal : Orientation.Vertical;
                    }
                    _layersCanvas.Children.Add(scrollbar);
                }
            }
        }

        /// <summary>
        /// Safe to call before the template is applied or for a scrollbar that was never hosted:
        /// both cases do nothing.
        /// </summary>
        internal void RemoveScrollbar(Interaction.C1AxisScrollbar scrollbar)
        {
            if (scrollbar != null)
            {
                if (_layersCanvas != null && _layersCanvas.Children.Contains(scrollbar))
                {
                    _layersCanvas.Children.Remove(scrollbar);
                }
            }
        }

        #endregion

        #region IChart

        IAxis IChart.AxisX { get { return _ax; } }
        IAxis IChart.AxisY { get { return _ay; } }
        IDataLabel IChart.DataLabel
        {
            get { return _dataLabel; }
        }

        internal ChartRenderer Renderer
        {
            get { return _chartRenderer; }
        }

        bool IChart.IsRotated()
        {
            // A Bar chart inverts Rotated. Bar with Rotated false reports true, Bar with Rotated
            // true reports false, and Column with Rotated true reports true.
            return ChartType != ChartType.Bar ? Rotated : !Rotated;
        }

        /// <summary>
        /// Builds the axis list the renderer lays out: the two main axes first, then each series'
        /// own axes in series order.
        /// </summary>
        List<IAxis> IChart.GetAxes()
        {
            List<IAxis> axes = new List<IAxis>();
            axes.Add(_ax);
            axes.Add(_ay);

            for (int i = 0, n = this.Series.Count; i < n; i++)
            {
                Series series = this.Series[i];

                var axisx = series.AxisX;
                // Reference checks make an axis shared by several series appear once. Any axis
                // found this way is bound to this chart.
                if (axisx != null && !axes.Contains(axisx))
                {
                    axes.Add(axisx);
                    axisx.Chart = this;
                }
                
                var axisy = series.AxisY;
                if (axisy != null && !axes.Contains(axisy))
                {
                    axes.Add(axisy);
                    axisy.Chart = this;
                }
                
                // Axes from an IAxesProvider series are appended as returned, without the
                // duplicate check or Chart assignment above.
                IAxesProvider axp = series as IAxesProvider;
                if (axp != null)
                {
                    List<IAxis> cax = axp.GetAxes();
                    if (cax != null)
                    {
                        axes.AddRange(cax);
                    }
                }
            }

            return axes;
        }

        C1.Chart._Rect IChart.GetPlotRect()
        {
            return _chartRenderer.PlotRect;
        }

        C1.Chart._Margin IChart.GetPlotMargin()
        {
            return new C1.Chart._Margin
            {
                Bottom = this.PlotMargin.Bottom,
                Left = this.PlotMargin.Left,
                Right = this.PlotMargin.Right,
                Top = this.PlotMargin.Top
            };
        }

        /// <summary>
        /// Picks the series whose categories define the X labels. It is the first series that
        /// either uses both main axes or has neither axis set.
        /// </summary>
        List<object> IChart.GetXItems()
        {
            Series axisSeries = null;
            foreach (var ser in this.Series)
            {
                // A series with AxisX set to the main axis but AxisY null matches neither test, so
                // it is skipped.
                if (ser.AxisX == AxisX && ser.AxisY == AxisY)
                {
                    axisSeries = ser;
                    break;
                }
                if (ser.AxisX == null && ser.AxisY == null)
                {
                    axisSeries = ser;
                    break;
                }
            }

            // Grouped data on the chosen series takes priority over the chart's ItemsSource.
            var ds = axisSeries != null && axisSeries.GroupInfo != null ? axisSeries.GroupInfo.Data : ItemsSource;

            // When the chosen series has grouped axis labels, the first level's names become the X
            // items and BindingX is ignored.
            if (axisSeries != null && axisSeries.GroupInfo != null && axisSeries.GroupInfo.AxisGroupedLabels.Any())
                return axisSeries.GroupInfo.AxisGroupedLabels[0].Select(p => (object)p.Name).ToList();
            
            string bindingX = this.BindingX;
            // The chart's BindingX wins, and the chosen series' BindingX is used only when the
            // chart's is null or empty.
            if (string.IsNullOrEmpty(bindingX) && axisSeries != null) bindingX = axisSeries.BindingX;

            // With no chart source, the first series with a non-null ActualItemsSource supplies
            // the X values.
            if (ds == null)
            {
                foreach (var ser in this.Series)
                {
                    ds = ser.ActualItemsSource;
                    if (ds != null)
                        break;
                }
            }

            return GetXItems(ds, bindingX);
        }

        /// <summary>
        /// Returns null when there is no source or no X binding. Otherwise it returns one entry per
        /// item, or an empty list when the source yields no collection.
        /// </summary>
        List<object> GetXItems(object dataSource, string bindingX)
        {
            // check that there is a datasource and XBinding
            List<object> resX = null;

            if (dataSource != null && !string.IsNullOrEmpty(bindingX))
            {
                resX = new List<object>();

                // cycle through the source
                var coll = BindingUtils.GetCollection(dataSource);
                if (coll != null)
                {
                    foreach (var o in coll)
                    {
                        // get the value from the item
                        // the item may be anything, from safe typed to expando
                        // the DataUtils.GetValue is a helper that deals with all cases
                        var x = DataUtils.GetValue(o, bindingX);
                        // int, float and decimal become double, so 3 becomes 3.0. Other types such
                        // as long, DateTime or string are kept as they are.
                        if (x is int || x is float || x is decimal)
                            x = Convert.ToDouble(x);
                        resX.Add(x);
                    }
                }

                // Only the first waterfall series is given the list. Its UpdateXItems result is
                // not assigned back.
                var waterFall = this.Series.Where(s => s is IWaterfall).FirstOrDefault() as IWaterfall;
                if (waterFall != null)
                {
                    waterFall.UpdateXItems(resX);
                }

                // normalize data of box/wisker 
                var bw = this.Series.Where(s => s is IBoxWhisker).FirstOrDefault() as IBoxWhisker;
                // Unlike the waterfall case, the box-whisker result replaces the list, so its
                // UpdateXItems can return a different list.
                if (bw != null)
                {
                    resX = bw.UpdateXItems(resX);
                }
            }

            return resX;
        }

        /// <inheritdoc />
        protected override bool CanShowTooltip
        {
            // Tooltips stay hidden while an animation runs, that is while Position is below 1.0.
            get { return base.CanShowTooltip && _animationHelper.Position == 1.0; }
        }
        /// <inheritdoc />
        protected override string GetContent(HitTestInfo hti, string template)
        {
            // A non-empty Tooltip on the hit series overrides the chart-wide template.
            var ser = hti.Series as Series;
            if (ser != null && !string.IsNullOrEmpty(ser.Tooltip))
                template = ser.Tooltip;

            // A chart type set on the series decides how the content is formatted. Otherwise the
            // chart's ChartType does.
            ChartType type = hti.Series != null && hti.Series.ChartType != null ? hti.Series.ChartType.Value : ChartType;

            return _chartRenderer.GetContent(hti, Binding, template, type);
        }

        /// <summary>
        /// Maps option names used by the renderer to values, with fixed defaults when Options is
        /// null. Unknown names return null.
        /// </summary>
        object IChart.GetOption(string name)
        {
            switch (name)
            {
                case "ClusterSize":
                    // A null Options or a null ClusterSize both give a cluster width of 70
                    // percent.
                    if (this.Options == null || this.Options.ClusterSize == null)
                        return new ElementSize
                        {
                            SizeType = ElementSizeType.Percentage,
                            Value = 70
                        };
                    return this.Options.ClusterSize;
                case "InterpolateNulls":
                    return this.Options != null ? Options.InterpolateNulls : false;
                case "BubbleMinSize":
                    return this.Options != null ? Options.BubbleMinSize : 5.0;
                case "BubbleMaxSize":
                    return this.Options != null ? Options.BubbleMaxSize : 30.0;
                case "FunnelNeckWidth":
                    return this.Options != null ? Options.FunnelNeckWidth : 0.2;
                case "FunnelNeckHeight":
                    return this.Options != null ? Options.FunnelNeckHeight : 0.0;
                case "FunnelType":
                    return this.Options != null ? Options.FunnelType : FunnelChartType.Funnel;
                case "AxesOnTop":
                    return this.AxesOnTop;
                case "HistogramCumulativeMode":
                    // Unlike the options above, the histogram options have no default here and
                    // come back as null when Options is null.
                    return this.Options?.HistogramCumulativeMode;
                case "HistogramBinWidth":
                    return this.Options?.HistogramBinWidth;
                case "HistogramNormalCurve":
                    return this.Options?.HistogramNormalCurve;
                case "HistogramAppearance":
                    return this.Options?.HistogramAppearance;
                default:
                    break;
            }
            return null;
        }

        IList<ISeries> IChart.Series
        {
            get
            {
                // The list is a snapshot of _series. It stays stale until the series collection
                // handler clears it.
                if (_seriesList == null)
                    _seriesList = _series.ToList<ISeries>();
                // In the designer an empty chart shows a four-point sample series. It is added
                // only to the cached list, never to Series.
                if (DesignerProperties.GetIsInDesignMode(this) && _seriesList.Count == 0)
                {
                    _seriesList.Add(new Series()
                    {
                        Chart = this,
                        BindingX = "X",
                        Binding = "Y",
                        SeriesName = "Sample Data",
                        ItemsSource = new Point[]
                        {
                            new Point(0, 2),
                            new Point(1, 3),
                            new Point(2, 4),
                            new Point(3, 3)
                        }
                    });
                }

                return _seriesList;
            }
            set
            {
                // Clear raises a Reset, then each Add raises its own change event, so every series
                // handler run reassigns Chart and invalidates. Items that are not Series are
                // dropped.
                _series.Clear();
                if (value != null)
                {
                    foreach (var cser in value)
                    {
                        Series ser = cser as Series;
                        if (ser != null)
                            _series.Add(ser);
                    }
                }
            }
        }

        ISeries IChart.SelectedSeries
        {
            get { return this.SelectedSeries; }
        }

        ISeries IChart.CreateSeries()
        {
            return new Series();
        }

        /// <summary>
        /// Intentionally empty: this chart does nothing before data is rendered.
        /// </summary>
        void IChart.OnRenderingData(IRenderEngine engine)
        {
        }

        IList<IPlotArea> IChart.GetPlotAreas()
        {
            // Returns a copy, so the renderer's list is not affected by later changes to
            // PlotAreas.
            return _plotAreas.ToList<IPlotArea>();
        }

        /// <summary>
        /// Called once from the constructor. An override in a derived class runs before that
        /// class's constructor body, so only its field initializers have taken effect.
        /// </summary>
        internal virtual ChartRenderer CreateChartRenderer()
        {
            return new ChartRenderer(this);
        }

        /// <inheritdoc />
        protected override Canvas RenderCanvas
        {
            get { return canvas; }
        }

        /// <summary>
        /// Points the new Options back at this chart and redraws. Null is allowed, and GetOption
        /// then uses its defaults.
        /// </summary>
        protected static void OptionsChanged(DependencyObject obj, string propertyName, object oldValue, object newValue)
        {
            FlexChart fc = (FlexChart)obj;
            if (fc.Options != null)
            {
                fc.Options.Chart = fc;
            }
            fc.Invalidate();
        }

        void HandleLegendToggle(Point pt)
        {
            // The legend hit test returns a legend entry index, which is used directly as an index
            // into Series.
            var index = _legend.HitTest(pt.X, pt.Y);
            // In Funnel charts the legend entries map to a single series, so every legend hit
            // toggles the first one. A miss (negative index) stays negative.
            index = ChartType == ChartType.Funnel && index >= 0 ? 0 : index; 
            // An index outside Series is ignored, for example legend entries produced without a
            // matching series.
            if (index >= 0 && index < this.Series.Count)
            {
                var s = this.Series[index];
                // Clicking toggles only between Visible and Legend. Any other visibility value is
                // left unchanged, so a series hidden that way cannot be brought back from the
                // legend.
                if (s.Visibility == SeriesVisibility.Visible)
                {
                    s.Visibility = SeriesVisibility.Legend;
                }
                else if (s.Visibility == SeriesVisibility.Legend)
                {
                    s.Visibility = SeriesVisibility.Visible;
                }
            }
        }

        void HandleSelection(Point pt)
        {
            // Line hits are tested only in Series mode, so clicking on a line can select a whole
            // series but not a point.
            HitTestInfo hti = this.HitTest(pt, this.SelectionMode == ChartSelectionMode.Series);
            // BeginSelection and EndSelection are called only when the hit series differs from the
            // selected one, or in Point mode when the point index differs.
            bool change = this.SelectedSeries != hti.Series as Series ||
                (this.SelectionMode == ChartSelectionMode.Point && this.SelectedIndex != hti.PointIndex);
            if (change)
                BeginSelection();

            if (this.SelectionMode == ChartSelectionMode.Series)
            {
                if (hti.Series != null)
                {
                    // Clicking a series symbol selects it regardless of distance. Other elements
                    // need to be within 2 pixels, so a distance of 1.5 selects and a distance of 3
                    // clears the selection.
                    if (hti.ChartElement == ChartElement.SeriesSymbol)
                    {
                        this.SelectedSeries = hti.Series as Series;
                        // In Series mode SelectedIndex is always reset to -1, so no single point
                        // stays selected.
                        this.SelectedIndex = -1;
                    }
                    else
                    {
                        if (hti.Distance < 2.0)
                        {
                            this.SelectedSeries = hti.Series as Series;
                            this.SelectedIndex = -1;
                        }
                        else
                        {
                            this.SelectedSeries = null;
                            this.SelectedIndex = -1;
                        }
                    }
                }
                else
                {
                    this.SelectedSeries = null;
                    this.SelectedIndex = -1;
                }
            }
            else if (this.SelectionMode == ChartSelectionMode.Point)
            {
                // A point is selected only for a real point index within 2 pixels. Any other click
                // clears both the series and the index.
                if (hti.PointIndex >= 0 && hti.Distance < 2.0)
                {
                    this.SelectedSeries = hti.Series as Series;
                    this.SelectedIndex = hti.PointIndex;
                }
                else
                {
                    this.SelectedSeries = null;
                    this.SelectedIndex = -1;
                }
            }

            if (change)
                EndSelection();
        }

        /// <inheritdoc />
        protected override void OnItemsSourceChanged(object oldValue)
        {
            // Each series refreshes its own data binding, and no redraw is requested here
            // directly.
            if (this.Series != null)
            {
                foreach (var series in this.Series)
                {
                    series.HandleItemsSourceChanged();
                }
            }
        }

        /// <inheritdoc />
        protected override void OnMouseDown(MouseButtonEventArgs e)
        {
            base.OnMouseDown(e);

            // Legend toggling runs before selection, so one click can both change a series'
            // visibility and update the selection.
            if (LegendToggle)
            {
                var pt = e.GetPosition(this);
                HandleLegendToggle(pt);
            }

            // Series axes are added once each, so a shared axis is hit-tested and toggled only
            // once per click.
            List<IAxis> axes = new List<IAxis>() { AxisX, AxisY };
            foreach (var ser in this.Series)
            {
                if (ser.AxisX != null && !axes.Contains(ser.AxisX))
                    axes.Add(ser.AxisX);
                if (ser.AxisY != null && !axes.Contains(ser.AxisY))
                    axes.Add(ser.AxisY);
            }

            bool ch = false;
            // Clicking grouped axis labels changes how many group levels are shown. The renderer
            // returns a zero-based level, or a negative value for a miss.
            foreach (var ia in axes)
            {
                Axis ax = ia as Axis;
                var p = e.GetPosition(this);
                int lvl = ax._axrend.HitTest(p.X, p.Y);
                if (lvl >= 0)
                {
                    // The level is made one-based. With gl = 2, clicking level index 3 gives lvl 4
                    // > 2, so gl becomes 4, and clicking index 1 gives lvl 2 == gl, so gl drops to
                    // 1.
                    lvl++;
                    var gl = ax.GroupVisibilityLevel;
                    if (gl > 0)
                    {
                        if (lvl > gl)
                            gl = lvl;
                        else if (lvl == gl)
                            gl = gl - 1;
                        ch = true;
                    }
                    else if (gl < 0)
                    {
                        if (lvl < -gl)
                            gl = -lvl;
                        else if (lvl == -gl)
                            gl = gl - 1;
                        ch = true;
                    }
                    if (ch)
                        ax.GroupVisibilityLevel = gl;
                }
            }

            // Selection runs last, after legend and axis clicks have been handled.
            if (this.SelectionMode != ChartSelectionMode.None)
            {
                var pt = e.GetPosition(this);
                HandleSelection(pt);
            }
        }

        /// <inheritdoc />
        public override void Invalidate()
        {
            // Redraws are skipped while updates are batched (_updating above zero) or before the
            // template has supplied the canvas.
            if (this._updating == 0 && this.canvas != null)
            {
                if (_animationHelper.Enabled || _animationHelper.AnimateAxes)
                {
                    // When animation is on and idle (Position 1.0) outside the designer, an
                    // animation starts instead of a plain redraw. StartAnimation calls Invalidate
                    // again after the helper starts.
                    if (_animationHelper.Position == 1.0 && !IsDesignMode)
                    {
                        StartAnimation();
                        return;
                    }
                }

                // Marking the canvas dirty and invalidating its arrange makes it re-render on the
                // next layout pass, and while an animation is running every change takes this
                // path.
                this.canvas.Dirty = true;
                this.canvas.InvalidateArrange();
            }
        }

        internal void OnSeriesVisiblityChanged(Series series)
        {
            // Raised without a sender check beyond the null test, with this chart as the sender.
            if (this.SeriesVisibilityChanged != null)
            {
                this.SeriesVisibilityChanged(this, new SeriesEventArgs(series));
            }
        }

        #endregion

        #region LabelRendering event and methods

        /// <summary>
        /// Occurs before labels are rendered.
        /// </summary>
        /// <remarks>
        /// <para>Use <see cref="RenderDataLabelEventArgs.Point"/> property to change the location of the label and use
        /// <see cref="RenderDataLabelEventArgs.Text"/> property to change the text of the label, use <see cref="CancelEventArgs.Cancel"/> to prevent the label to be rendered.</para> 
        /// </remarks>
        public event EventHandler<RenderDataLabelEventArgs> LabelRendering;
        /// <summary>
        /// Occurs after labels are rendered.
        /// </summary>
        public event EventHandler<RenderDataLabelEventArgs> LabelRendered;

        /// <summary>
        /// Handlers can change the label text and position, which are written back through the ref
        /// parameters. Returning false (Cancel set) tells the renderer to skip the label.
        /// </summary>
        bool IChart.OnLabelRendering(IRenderEngine engine, ref string text, ISeries series, int index, ref double x, ref double y)
        {
            if (LabelRendering != null)
            {
                RenderDataLabelEventArgs evArgs = new RenderDataLabelEventArgs(engine, text, series, index, new Point(x, y));
                LabelRendering(this, evArgs);
                text = evArgs.Text;
                x = evArgs.Point.X;
                y = evArgs.Point.Y;
                return !evArgs.Cancel;
            }
            // With no handlers the label is drawn as computed, and text, x and y are left
            // unchanged.
            return true;
        }

        /// <summary>
        /// Raised after drawing with the final text and position. Changes made by handlers are not
        /// read back.
        /// </summary>
        void IChart.OnLabelRendered(IRenderEngine engine, string text, ISeries series, int index, double x, double y)
        {
            if (LabelRendered != null)
            {
                RenderDataLabelEventArgs evArgs = new RenderDataLabelEventArgs(engine, text, series, index, new Point(x, y));
                LabelRendered(this, evArgs);
            }
        }
        
        #endregion

        #region collection change

        /// <summary>
        /// Only Add, Remove and Reset are handled, so Replace and Move neither attach nor detach.
        /// On Reset, attached behaviors no longer in the collection are detached.
        /// </summary>
        void OnBehaviorCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Chart is cleared before OnDetach runs, so a behavior's detach code sees a null
            // Chart.
            Action<IBehavior> detach = b =>
                {
                    b.Chart = null;
                    b.OnDetach();
                    _attachedBehaviors.Remove(b);
                };

            Action<IBehavior> attach = b =>
                {
                    // Chart is set before OnAttach, so a behavior can use the chart while
                    // attaching.
                    b.Chart = this;
                    b.OnAttach();
                    _attachedBehaviors.Add(b);
                };

            if (e.Action == NotifyCollectionChangedAction.Add)
            {
                if (e.NewItems != null)
                {
                    foreach (var item in e.NewItems)
                    {
                        IBehavior b = item as IBehavior;
                        if (b != null)
                        {
                            attach(b);
                        }
                    }
                }
            }
            else if (e.Action == NotifyCollectionChangedAction.Remove || e.Action == NotifyCollectionChangedAction.Reset)
            {
                // A Reset gives no OldItems, so the old items are worked out as the attached
                // behaviors that are no longer in _behaviors.
                IList oldItems = e.Action == NotifyCollectionChangedAction.Reset ? (IList)_attachedBehaviors.Where(x => !_behaviors.Contains(x)).ToList() : e.OldItems;
                if (oldItems != null)
                {
                    foreach (var item in oldItems)
                    {
                        IBehavior b = item as IBehavior;
                        if (b != null)
                        {
                            detach(b);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Keeps layer registration and the layers canvas in step with Layers, using the same Add
        /// and Remove or Reset rules as behaviors but without attach callbacks.
        /// </summary>
        void OnLayersCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Add)
            {
                if (e.NewItems != null)
                {
                    foreach (var item in e.NewItems)
                    {
                        IChartLayer l = item as IChartLayer;
                        if (l != null)
                        {
                            l.Chart = this;
                            _attachedLayers.Add(l);
                            // Before the template is applied a layer is only recorded, and
                            // OnApplyTemplate adds it to the canvas later. Annotation layers are
                            // never hosted here.
                            if (_layersCanvas != null && !(l is IAnnotationLayer))
                            {
                                _layersCanvas.Children.Add((item as Control));
                            }
                        }
                    }
                }
            }
            else if (e.Action == NotifyCollectionChangedAction.Remove || e.Action == NotifyCollectionChangedAction.Reset)
            {
                // As with behaviors, a Reset detaches recorded layers that are missing from
                // _layers, and their Chart is set to null.
                IList oldItems = e.Action == NotifyCollectionChangedAction.Reset ? (IList)_attachedLayers.Where(x => !_layers.Contains(x)).ToList() : e.OldItems;
                if (oldItems != null)
                {
                    foreach (var item in oldItems)
                    {
                        var l = item as IChartLayer;
                        if (l != null)
                        {
                            l.Chart = null;
                            _attachedLayers.Remove(l);
                            if (_layersCanvas != null && !(l is IAnnotationLayer))
                            {
                                _layersCanvas.Children.Remove((item as Control));
                            }
                        }
                    }
                }
            }

        }

        #endregion

        #region custom rendering

        /// <summary>
        /// Empty: attaching a custom engine needs no setup on this chart.
        /// </summary>
        void ISupportCustomRenderEngine.Attach(ICustomRenderEngine engine)
        {
        }

        void ISupportCustomRenderEngine.Render(IRenderEngine engine, int w, int h)
        {
            // The engine's drawing surface size is passed through, and the renderer draws the
            // whole chart into it.
            this._chartRenderer.RenderChart(this, engine, w, h);
        }

        void ISupportCustomRenderEngine.Detach()
        {
        }

        void IHitTester.Add(_Rect rect, int si, int pi, double datax, double datay)
        {
            // Registers a clickable rectangle under series index si. Its DataPoint tag carries the
            // series and point indices and the data coordinates for later hit tests.
            _chartRenderer.HitTester.Add(new RectArea(rect) { Tag = new DataPoint(si, pi, datax, datay)}, si);
        }
        
        #endregion
        
        #region WPF specific

        /// <summary>Gets a <see cref="C1.Chart.ChartRendererBase"/> object which responsible for rendering this chart.</summary>
        /// <returns><see cref="C1.Chart.ChartRendererBase"/></returns>
        protected internal override ChartRendererBase GetRenderer()
        {
            // Hands the base class the same renderer instance that was created in the constructor.
            return _chartRenderer;
        }
        #endregion

        #region Animation

        /// <summary>
        /// Holds animation progress: Position 1.0 means idle or finished, and lower values mean in
        /// progress.
        /// </summary>
        private AnimationHelper _animationHelper;
        /// <summary>
        /// Created on the first animation and reused afterwards, with its Tick handler attached
        /// only once.
        /// </summary>
        private DispatcherTimer _animationTimer;

        /// <summary>
        /// Gets an object that represents animation effects when the chart is loaded.
        /// </summary>
        public AnimationLoadOptions AnimationLoad { get { return _animationHelper.LoadOptions; } }
        /// <summary>
        /// Gets an object that represents animation effects when data or any properties related to the data are changed.
        /// </summary>
        public AnimationOptions AnimationUpdate { get { return _animationHelper.UpdateOptions; } }

        /// <summary>Gets or sets the settings that configs animation effects if any.</summary>
        [DefaultValue(AnimationSettings.None)]
        public AnimationSettings AnimationSettings
        {
            get { return _animationHelper.Settings; }
            set { _animationHelper.Settings = value; }
        }

        /// <summary>
        /// Occurs when a transformation of animation happens.
        /// </summary>
        public event EventHandler<AnimationTransformEventArgs> AnimationTransform
        {
            add { _animationHelper.AnimationTransform += value; }
            remove { _animationHelper.AnimationTransform -= value; }
        }


        /// <summary>
        /// Any Position other than 1.0 counts as animating, which also hides tooltips through
        /// CanShowTooltip.
        /// </summary>
        bool IAnimatedChart.IsAnimating { get { return _animationHelper.Position != 1.0; } }
        double IAnimatedChart.T { get { return _animationHelper.Position; } }

        double[] IAnimatedChart.TransformValues(double[] values, AxisType atype, ISeries ser)
        {
            return _animationHelper.TransformValues(values, atype, ser);
        }

        ISeries[] IAnimatedChart.GetSeries()
        {
            return _animationHelper.GetSeries();
        }

        bool IAnimatedChart.IsVisible(ISeries ser)
        {
            return _animationHelper.IsVisible(ser);
        }

        object IAnimatedChart.DataSource
        {
            get { return this.ItemsSource; }
        }

        bool IAnimatedChart.AnimateAxes
        {
            get { return _animationHelper.AnimateAxes; }
        }

        /// <summary>
        /// Closes an open tooltip, since tooltips are disabled while the chart animates.
        /// </summary>
        private void StartAnimation()
        {
            if (this.ToolTip != null)
            {
                this.ToolTip.IsOpen = false;
            }

            if (_animationTimer == null)
            {
                _animationTimer = new DispatcherTimer();
                _animationTimer.Tick += new EventHandler(_animationTimer_Tick);
            }
            // The helper starts first, then Invalidate marks the canvas dirty, so the first frame
            // is drawn before the timer begins ticking.
            _animationHelper.StartAnimation();
            Invalidate();
            // The interval is read again on every start, so a change to AnimationOptions.Interval
            // applies to the next animation.
            _animationTimer.Interval = TimeSpan.FromMilliseconds(AnimationOptions.Interval);
            _animationTimer.Start();
        }

        private void StopAnimation()
        {
            _animationHelper.StopAnimation();
        }

        private void _animationTimer_Tick(object sender, EventArgs e)
        {
            // Tick returns false when the animation is done. The timer is stopped, the helper is
            // stopped, and one last frame is still drawn.
            if (!_animationHelper.Tick())
            {
                _animationTimer.Stop();
                StopAnimation();
            }
            ForceRedraw();
        }

        /// <summary>
        /// Redraws without going through Invalidate. Invalidate would start a new animation
        /// whenever Position is back at 1.0, so ticks must not call it.
        /// </summary>
        private void ForceRedraw()
        {
            if (this.canvas != null)
            {
                this.canvas.Dirty = true;
                this.canvas.InvalidateArrange();
            }
        }

        #endregion
    }
}
