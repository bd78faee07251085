#if !SILVERLIGHT
#endif
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;
using C1.Chart;
using C1.WPF;
using System.Windows.Input;
using Point = System.Windows.Point;
using Size = System.Windows.Size;
using C1.WPF.Core;

namespace C1.WPF.Chart
{
    /// <summary>
    /// The FlexPie control visualizes data in a Pie chart and allows grouping the data in a single serie.
    /// </summary>
    [TemplatePart(Name = CanvasElementName, Type = typeof(PieCanvas))]
    public class FlexPie : FlexChartBase, IPieChart, IMultiPieChart, IAnimatedPieChart
    {
        /// <summary>
        /// Identifies the <see cref="BindingName"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty BindingNameProperty = PropertyHelper.Register("BindingName", typeof(string), typeof(FlexPie), "", FlexChart.DataPropertyChanged);
        /// <summary>
        /// Identifies the <see cref="Reversed"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ReversedProperty = PropertyHelper.Register("Reversed", typeof(bool), typeof(FlexPie), false, FlexChart.PropertyChanged);
        /// <summary>
        /// Identifies the <see cref="Offset"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty OffsetProperty = PropertyHelper.Register("Offset", typeof(double), typeof(FlexPie), 0.0, FlexChart.PropertyChanged);
        /// <summary>
        /// Identifies the <see cref="InnerRadius"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty InnerRadiusProperty = PropertyHelper.Register("InnerRadius", typeof(double), typeof(FlexPie), 0.0, FlexChart.PropertyChanged);
        /// <summary>
        /// Identifies the <see cref="StartAngle"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty StartAngleProperty = PropertyHelper.Register("StartAngle", typeof(double), typeof(FlexPie), 0.0, FlexChart.PropertyChanged);
        /// <summary>
        /// Identifies the <see cref="SelectedItemOffset"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty SelectedItemOffsetProperty = PropertyHelper.Register("SelectedItemOffset", typeof(double), typeof(FlexPie), 0.0, FlexChart.PropertyChanged);
        /// <summary>
        /// Identifies the <see cref="SelectedItemPosition"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty SelectedItemPositionProperty = PropertyHelper.Register("SelectedItemPosition", typeof(C1.Chart.Position), typeof(FlexPie), C1.Chart.Position.None, FlexChart.PropertyChanged);

        private PieRenderer _renderer;
        private PieDataLabel _dataLabel;
        private CollectionHelper _collectionHelper;
        private double[] _values;
        private string[] _names;
        private string[] _titles;
        private PieCanvas _canvas;
        private int ngr;
        static double[] designTimeValues;
        static string[] designTimeNames;

        internal const string CanvasElementName = "canvas";

        /// <summary>
        /// Gets the RenerCanvas control that draws the chart.
        /// </summary>
        protected override Canvas RenderCanvas
        {
            get { return _canvas; }
        }

        static FlexPie()
        {
            var dp = FrameworkElement.DefaultStyleKeyProperty;
            dp.OverrideMetadata(typeof(FlexPie), new FrameworkPropertyMetadata(typeof(FlexPie)));

            designTimeValues = new double[] { 1, 2, 3 };
            designTimeNames = new string[] { "item 1", "item 2", "item 3" };
        }

        /// <summary>
        /// Called when the System.Windows.Controls.Control.Template property changes.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            _canvas = GetTemplateChild(CanvasElementName) as PieCanvas;
            if (_canvas != null)
            {
                _canvas.Chart = this;
                _canvas.PieRenderer = _renderer;
                Invalidate();
            }
            else throw new Exception("Can't find render canvas");
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FlexPie"/> class.
        /// </summary>
        public FlexPie()
        {
            _dataLabel = new PieDataLabel();
            _dataLabel.Chart = this;
            _renderer = CreateChartRenderer();

            _animationHelper = new PieAnimationHelper(this);
        }

        /// <summary>
        /// Gets or sets a value that specifies the column name of <see cref="FlexChartBase.ItemsSource"/> to create the Pie slices.
        /// </summary>
        public string BindingName
        {
            get { return (string)GetValue(BindingNameProperty); }
            set { SetValue(BindingNameProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value that specifies whether the pie slices are drawn clockwise or counter clockwise.
        /// </summary>
        public bool Reversed
        {
            get { return (bool)GetValue(ReversedProperty); }
            set { SetValue(ReversedProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value to set offset for all pie slices.
        /// </summary>
        public double Offset
        {
            get { return (double)GetValue(OffsetProperty); }
            set { SetValue(OffsetProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value to set inner radius of the pie chart.
        /// </summary>
        public double InnerRadius
        {
            get { return (double)GetValue(InnerRadiusProperty); }
            set { SetValue(InnerRadiusProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value that indicates the starting angle of the Pie, specified in degrees in the clockwise direction.
        /// </summary>
        public double StartAngle
        {
            get { return (double)GetValue(StartAngleProperty); }
            set { SetValue(StartAngleProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value that specifies the offset of the selected pie slice.
        /// </summary>
        /// <remarks>
        /// The <see cref="SelectedItemOffset"/> property will have an effect only if the <see cref="FlexChartBase.SelectionMode"/> property is set to <b>ChartSelectionMode.Point</b>.
        /// </remarks>
        public double SelectedItemOffset
        {
            get { return (double)GetValue(SelectedItemOffsetProperty); }
            set { SetValue(SelectedItemOffsetProperty, value); }
        }

        /// <summary>
        /// Gets or sets a value that specifies the position of the selected pie slice.
        /// </summary>
        public Position SelectedItemPosition
        {
            get { return (Position)GetValue(SelectedItemPositionProperty); }
            set { SetValue(SelectedItemPositionProperty, value); }
        }

        /// <summary>
        /// Gets or sets the data label.
        /// </summary>
        public PieDataLabel DataLabel
        {
            get { return _dataLabel; }
            set
            {
                if (_dataLabel != value)
                {
                    _dataLabel = value;
                    if (_dataLabel != null) _dataLabel.Chart = this;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Gets or sets an array of titles for <see cref="Position"/>.<see cref="C1.Chart.Position.Center"/> data labels.
        /// </summary>
        public string[] Titles
        {
            get { return _titles; }
            set
            {
                if (_titles != value)
                {
                    _titles = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Returns the point that is displayed at the specified point.
        /// </summary>
        /// <param name="pt">The point to check.</param>
        /// <returns>The <see cref="T:C1.Chart.HitTestInfo" /> object that represents the point.</returns>
        public override HitTestInfo HitTest(Point pt)
        {
            return _renderer.HitTest(new _Point(pt.X, pt.Y));
        }

        #region IPieChart

        IPieDataLabel IPieChart.DataLabel
        {
            get { return _dataLabel; }
        }

        /// <summary>
        /// Invalidates the chart so that it is rebound and redrawn.
        /// </summary>
        public override void Invalidate()
        {
            if (_updating == 0 && _canvas != null)
            {
                bool play = _animationHelper.Enabled &&
                     _animationHelper.Position == 1 && _dataChanged;

                if (play && (_animationTimer == null || !_animationTimer.IsEnabled))
                {
                    if (!IsDesignMode)
                    {
                        StartAnimation();
                        return;
                    }
                }

                Bind();

                _canvas.Dirty = true;
                _canvas.InvalidateArrange();
            }
        }

        private List<double[]> listValues = new List<double[]>();
        private List<string> groupNames = new List<string>();

        private void HandleSelection(Point pt)
        {
            HitTestInfo hti = HitTest(pt);
            if (SelectionMode == ChartSelectionMode.Point)
            {
                if (hti.PointIndex >= 0 && hti.Distance < 2)
                    this.SelectedIndex = hti.PointIndex;
                else this.SelectedIndex = -1;
            }
        }
        #endregion

        #region Data Binding

        /// <summary>
        /// Called when the <see cref="Chart.FlexChartBase.ItemsSource"/> property changes.
        /// </summary>
        /// <param name="oldValue"></param>
        protected override void OnItemsSourceChanged(object oldValue)
        {
            if (_collectionHelper != null)
            {
                _collectionHelper.Dispose();
                _collectionHelper.ItemsSource = ItemsSource;
            }
            else
            {
                _collectionHelper = new CollectionHelper(ItemsSource);
                _collectionHelper.CollectionChanged += new EventHandler(HandleCollectionChanged);
            }
            NotifyPropertyChanged(ItemsSource);
            base.OnItemsSourceChanged(oldValue);
        }

        private void NotifyPropertyChanged(object obj)
        {
            IEnumerable<INotifyPropertyChanged> ipcs = obj as IEnumerable<INotifyPropertyChanged>;
            if (ipcs != null)
            {
                NotifyPropertyChanged(ipcs);
            }
        }

        private void NotifyPropertyChanged(IEnumerable<INotifyPropertyChanged> ipcs)
        {
            foreach (INotifyPropertyChanged ipc in ipcs)
                _collectionHelper.AttachPropertyChangedEvent(ipc);
        }

        private void HandleCollectionChanged(object sender, EventArgs e)
        {
            _dataChanged = true;
            Invalidate();
        }

        /// <summary>
        /// Called before the <see cref="E:System.Windows.UIElement.MouseDown" /> event occurs.
        /// </summary>
        /// <param name="e">The <see cref="T:System.Windows.Input.MouseButtonEventArgs" /> that contains the event data.</param>
        protected override void OnMouseDown(MouseButtonEventArgs e)
        {
            base.OnMouseDown(e);

            if (SelectionMode == ChartSelectionMode.Point)
            {
                Point pt = e.GetPosition(this);
                int ii = _legend.HitTest(pt.X, pt.Y);
                if (ii > -1)
                {
                    SelectedIndex = ii;
                }
                else HandleSelection(pt);
            }
        }

        /// <summary>
        /// Performs the binding to ItemsSource.
        /// </summary>
        protected override void Bind()
        {
            if (!_dataChanged) return;

            _names = null;
            _values = null;
            listValues.Clear();
            groupNames.Clear();
            ngr = 0;
            string binding = Binding;
            if (binding != null && binding.IndexOf(',') >= 0)
            {
                var strList = binding.Split(',');
                foreach (var item in strList)
                {
                    if (!string.IsNullOrEmpty(item))
                    {
                        ngr++;
                        listValues.Add(PerformBind(item, listValues.Count == 0 ? BindingName : null));
                        groupNames.Add(item);
                    }
                }
                if (listValues.Count > 0 && listValues[0] != null)
                    _values = listValues[0];
            }
            else
            {
                _values = PerformBind(binding, BindingName);
                listValues.Add(_values);
                ngr = 1;
            }
            _dataChanged = false;
        }

        private double[] PerformBind(string binding, string bindingName)
        {
            double[] result = null;
            IEnumerable itemsSource = ItemsSource as IEnumerable;
            if (itemsSource != null && !string.IsNullOrEmpty(binding))
            {
                var values = new List<double>();
                List<string> names = null;
                foreach (object item in itemsSource)
                {
                    if (item != null)
                    {
                        double v = DataUtils.ToDouble(DataUtils.GetValue(item, binding));
                        values.Add(v);
                        if (!string.IsNullOrEmpty(bindingName))
                        {
                            if (names == null) names = new List<string>();
                            var name = DataUtils.GetValue(item, bindingName);
                            names.Add(name != null ? name.ToString() : "");
                        }
                    }
                }
                result = values.ToArray();
                if (names != null) _names = names.ToArray();
            }
            else
            {
                _names = null;
                _values = null;
            }
            return result;
        }

        #endregion

        #region IPieChart

        double[] IPieChart.GetValues()
        {
            // Return the value array only, so the count can
            // be independent of the name array.

            if (DesignerProperties.GetIsInDesignMode(this) && ItemsSource == null)
                return designTimeValues;

            return _values;
        }

        string[] IPieChart.GetNames()
        {
            if (DesignerProperties.GetIsInDesignMode(this) && ItemsSource == null)
                return designTimeNames;

            return _names;
        }

        string[] IPieChart.GetLegendLabels()
        {
            if (DesignerProperties.GetIsInDesignMode(this) && ItemsSource == null)
                return designTimeNames;

            if (HasLegendItemFormat && _names != null)
            {
                string[] texts = new string[_names.Length];
                for (int i = 0; i < _names.Length; i++)
                {
                    var e = new LegendItemFormatEventArgs(((IPieChart)this).GetItem(i)) { Text = _names[i] };
                    OnLegendItemFormat(e);
                    texts[i] = e.Text;
                }
                return texts;
            }

            return _names;
        }

        object IPieChart.GetItem(int index)
        {
            object result = null;

            IList collection = ItemsSource as IList;
            if (collection != null && index >= 0 && index < collection.Count)
            {
                result = collection[index];
            }
            else
            {
                IEnumerable enumerable = ItemsSource as IEnumerable;
                if (enumerable != null)
                {
                    int i = 0;
                    foreach (object o in enumerable)
                    {
                        if (i == index)
                        {
                            result = o;
                            break;
                        }
                        i++;
                    }
                }
            }

            return result;
        }

        double IPieChart.GetSum()
        {
            return _renderer.GetSum(null);
        }

        internal virtual PieRenderer CreateChartRenderer()
        {
            return new PieRenderer(this);
        }


        /// <summary>
        /// Occurs before a slice is rendered.
        /// </summary>
        public event EventHandler<RenderSliceEventArgs> SliceRendering;

        /// <summary>
        /// Occurs after a slice has been rendered.
        /// </summary>
        public event EventHandler<RenderSliceEventArgs> SliceRendered;

        bool IPieChart.OnSliceRendering(IRenderEngine engine, double centerX, double centerY, int index, double radius, double innerRadius,
            double angle, double sweep)
        {
            if (this.SliceRendering != null)
            {
                RenderSliceEventArgs e = new RenderSliceEventArgs(engine, centerX, centerY, index, radius, innerRadius, angle, sweep);
                SliceRendering(this, e);
                return !e.Cancel;
            }
            return true;
        }
        /// <summary>
        /// Occurs before a data label item is rendered.
        /// </summary>
        public event EventHandler<RenderPieDataLabelEventArgs> LabelRendering;

        /// <summary>
        ///  Occurs after data label item has been rendered.
        /// </summary>
        public event EventHandler<RenderPieDataLabelEventArgs> LabelRendered;

        bool IPieChart.OnLabelRendering(IRenderEngine engine, ref string text, double centerX, double centerY, int index, double radius,
            double innerRadius, double angle, double sweep)
        {
            if (this.LabelRendering != null)
            {
                RenderPieDataLabelEventArgs e = new RenderPieDataLabelEventArgs(engine, text, (float)centerX, (float)centerY, index, (float)radius, (float)innerRadius, (float)angle, (float)sweep);
                LabelRendering(this, e);
                text = e.Text;
                return !e.Cancel;
            }
            return true;
        }

        void IPieChart.OnLabelRendered(IRenderEngine engine, string text, double centerX, double centerY, int index, double radius, double innerRadius,
            double angle, double sweep)
        {
            if (this.LabelRendered != null)
            {
                LabelRendered(this, new RenderPieDataLabelEventArgs(engine, text, (float)centerX, (float)centerY, index, (float)radius, (float)innerRadius, (float)angle, (float)sweep));
            }
        }

        void IPieChart.OnSliceRendered(IRenderEngine engine, double centerX, double centerY, int index, double radius,
            double innerRadius, double angle, double sweep)
        {
            if (this.SliceRendered != null)
            {
                SliceRendered(this, new RenderSliceEventArgs(engine, centerX, centerY, index, radius, innerRadius, angle, sweep));
            }
        }


        #endregion

        /// <summary>
        /// Gets ChartRendererBase object.
        /// </summary>
        /// <returns>The ChartRendererBase object.</returns>
        protected internal override ChartRendererBase GetRenderer()
        {
            return _renderer;
        }

        /// <summary>
        /// Gets the tooltip content for the specified hit test result.
        /// </summary>
        /// <param name="hti">The hit test result.</param>
        /// <param name="template">The tooltip template; for several groups it may hold one comma separated template per group.</param>
        /// <returns>The tooltip content.</returns>
        protected override string GetContent(HitTestInfo hti, string template)
        {
            if (ngr > 1 && !string.IsNullOrEmpty(template))
            {
                var templates = template.Split(',');
                if (templates.Length == ngr)
                    template = templates[hti.GroupIndex];
            }
            return base.GetContent(hti, template);
        }

        #region Animation 
        private PieAnimationHelper _animationHelper;
        /// <summary>
        /// Gets load animation settings.
        /// </summary>
        public PieAnimationOptions AnimationLoad
        {
            get { return _animationHelper.LoadOptions; }
        }

        /// <summary>
        /// Gets update animation settings.
        /// </summary>
        public AnimationOptions AnimationUpdate
        {
            get { return _animationHelper.UpdateOptions; }
        }

        /// <summary>
        /// Gets or sets animation settings.
        /// </summary>
        public AnimationSettings AnimationSettings
        {
            get { return _animationHelper.Settings; }
            set { _animationHelper.Settings = value; }
        }

        bool IAnimatedPieChart.IsAnimating
        {
            get { return _animationHelper.Position != 1; }
        }

        double IAnimatedPieChart.T
        {
            get { return _animationHelper.Position; }
        }

        object IAnimatedPieChart.DataSource
        {
            get { return ItemsSource; }
        }

        void IAnimatedPieChart.Transform(PieSlice slice)
        {
            _animationHelper.Transform(slice);
        }

        double[] IAnimatedPieChart.TransformValues(double[] values)
        {
            return _animationHelper.TransformValues(values);
        }

        private System.Windows.Threading.DispatcherTimer _animationTimer;

        private void StartAnimation()
        {
            if (ToolTip != null)
                ToolTip.IsOpen = false;

            if (_animationTimer == null)
            {
                _animationTimer = new System.Windows.Threading.DispatcherTimer();
                _animationTimer.Tick += new EventHandler(_animationTimer_Tick);
            }

            _animationHelper.StartAnimation();
            Invalidate();

            _animationTimer.Interval = TimeSpan.FromMilliseconds(AnimationOptions.Interval);
            _animationTimer.Start();

        }

        private void StopAnimation()
        {
            _animationHelper.StopAnimation();
        }

        private void _animationTimer_Tick(object sender, EventArgs e)
        {
            if (!_animationHelper.Tick())
            {
                _animationTimer.Stop();
                StopAnimation();
            }

            Invalidate();

        }

        /// <summary>
        /// Gets whether the Tooltip can be active.
        /// </summary>
        protected override bool CanShowTooltip
        {
            get
            {
                return base.CanShowTooltip && _animationHelper.Position == 1;
            }
        }


        double[] IMultiPieChart.GetValues(int k)
        {
            if (k >= listValues.Count)
                return null;
            return listValues[k];
        }
        int IMultiPieChart.NGroups
        {
            get { return ngr; }
        }
        string IMultiPieChart.GetGroupName(int i)
        {
            if (Titles != null)
            {
                if (i >= Titles.Length)
                    return null;
                return Titles[i];
            }
            if (i >= groupNames.Count)
                return null;
            return groupNames[i];
        }

        #endregion
    }

    /// <summary>
    /// Provides data for <b>FlexPie.SliceRendering</b> and <b>FlexPie.SliceRendered</b> events.
    /// </summary>
    public class RenderSliceEventArgs : BaseRenderEventArgs
    {
        /// <summary>
        /// Gets the index of the slice.
        /// </summary>
        public int Index { get; private set; }

        /// <summary>
        /// Gets the x location of center of the slice.
        /// </summary>
        public double CenterX { get; private set; }

        /// <summary>
        /// Gets the y location of center of the slice.
        /// </summary>
        public double CenterY { get; private set; }

        /// <summary>
        /// Gets the size of the pie radius in pixels.
        /// </summary>
        public double Radius { get; private set; }

        /// <summary>
        /// Gets the size of the inner radius in pixels.
        /// </summary>
        public double InnerRadius { get; private set; }

        /// <summary>
        /// Gets the value of the angle at which rendering begins.
        /// </summary>
        public double Angle { get; private set; }

        /// <summary>
        /// Gets the value of the angle spanned by the slice.
        /// </summary>
        public double Sweep { get; private set; }

        internal RenderSliceEventArgs(IRenderEngine engine,
            double centerX, double centerY, int index, double radius,
            double innerRadius, double angle, double sweep)
            : base(engine)
        {
            Index = index;
            CenterX = centerX;
            CenterY = centerY;
            Radius = radius;
            InnerRadius = innerRadius;
            Angle = angle;
            Sweep = sweep;
        }
    }

    /// <summary>
    /// Provides data for <b>FlexPie.LabelRendering</b> and <b>FlexPie.LabelRendered</b> events.
    /// </summary>
    public class RenderPieDataLabelEventArgs : RenderSliceEventArgs
    {
        /// <summary>
        /// The text to display.
        /// </summary>
        public string Text { get; set; }

        /// <summary>
        /// Creates an instance of the <see cref="RenderPieDataLabelEventArgs"/> class.
        /// </summary>
        /// <param name="engine"></param>
        /// <param name="text"></param>
        /// <param name="centerX"></param>
        /// <param name="centerY"></param>
        /// <param name="index"></param>
        /// <param name="radius"></param>
        /// <param name="innerRadius"></param>
        /// <param name="angle"></param>
        /// <param name="sweep"></param>
        internal RenderPieDataLabelEventArgs(IRenderEngine engine, string text,
            float centerX, float centerY, int index, float radius,
            float innerRadius, float angle, float sweep)
            : base(engine, centerX, centerY, index, radius, innerRadius, angle, sweep)
        {
            Text = text;
        }
    }
}
