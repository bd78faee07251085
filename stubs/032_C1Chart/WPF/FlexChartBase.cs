// Stand-in for C1.WPF.Chart's FlexChartBase: the base control of FlexChart, FlexPie and C1TreeMap,
// written from their callers: data source and binding, titles, legend and its styles, selection,
// batched updates, tooltips, legend item formatting, colors and styles for the renderers.
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using C1.Chart;

namespace C1.WPF.Chart
{
    public class FlexChartBase : Control, IChartBase
    {
        #region dependency properties

        public static readonly DependencyProperty ItemsSourceProperty =
            PropertyHelper.Register("ItemsSource", typeof(object), typeof(FlexChartBase), null, OnItemsSourcePropertyChanged);

        public static readonly DependencyProperty BindingProperty =
            PropertyHelper.Register("Binding", typeof(string), typeof(FlexChartBase), string.Empty, DataPropertyChanged);

        public static readonly DependencyProperty HeaderProperty =
            PropertyHelper.Register("Header", typeof(string), typeof(FlexChartBase), null, PropertyChanged);

        public static readonly DependencyProperty FooterProperty =
            PropertyHelper.Register("Footer", typeof(string), typeof(FlexChartBase), null, PropertyChanged);

        public static readonly DependencyProperty LegendStyleProperty =
            PropertyHelper.Register("LegendStyle", typeof(ChartStyle), typeof(FlexChartBase), null, PropertyChanged);

        public static readonly DependencyProperty LegendTitleStyleProperty =
            PropertyHelper.Register("LegendTitleStyle", typeof(ChartStyle), typeof(FlexChartBase), null, PropertyChanged);

        public static readonly DependencyProperty LegendGroupHeaderStyleProperty =
            PropertyHelper.Register("LegendGroupHeaderStyle", typeof(ChartStyle), typeof(FlexChartBase), null, PropertyChanged);

        public static readonly DependencyProperty LegendScrollBarStyleProperty =
            PropertyHelper.Register("LegendScrollBarStyle", typeof(Style), typeof(FlexChartBase), null, PropertyChanged);

        public static readonly DependencyProperty LegendToggleProperty =
            PropertyHelper.Register("LegendToggle", typeof(bool), typeof(FlexChartBase), false, null);

        public static readonly DependencyProperty SelectionModeProperty =
            PropertyHelper.Register("SelectionMode", typeof(ChartSelectionMode), typeof(FlexChartBase), ChartSelectionMode.None, OnSelectionChanged);

        public static readonly DependencyProperty SelectedIndexProperty =
            PropertyHelper.Register("SelectedIndex", typeof(int), typeof(FlexChartBase), -1, OnSelectionChanged);

        public static readonly DependencyProperty ToolTipContentProperty =
            PropertyHelper.Register("ToolTipContent", typeof(string), typeof(FlexChartBase), null, null);

        #endregion

        #region fields

        /// <summary>
        /// Nonzero while a batch of changes is made: the chart is not redrawn.
        /// </summary>
        internal int _updating;

        /// <summary>
        /// Set when the data changed since the last binding.
        /// </summary>
        internal bool _dataChanged = true;

        internal Legend _legend;

        int _selecting;
        bool _selectionChanged;
        ToolTip _toolTip;

        #endregion

        public FlexChartBase()
        {
            _legend = new Legend(this);
        }

        #region object model

        public object ItemsSource
        {
            get { return GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        /// <summary>
        /// The property of the items (comma-separated list for several values) that holds the
        /// values to plot.
        /// </summary>
        public string Binding
        {
            get { return (string)GetValue(BindingProperty); }
            set { SetValue(BindingProperty, value); }
        }

        public string Header
        {
            get { return (string)GetValue(HeaderProperty); }
            set { SetValue(HeaderProperty, value); }
        }

        public string Footer
        {
            get { return (string)GetValue(FooterProperty); }
            set { SetValue(FooterProperty, value); }
        }

        public ChartStyle LegendStyle
        {
            get { return (ChartStyle)GetValue(LegendStyleProperty); }
            set { SetValue(LegendStyleProperty, value); }
        }

        public ChartStyle LegendTitleStyle
        {
            get { return (ChartStyle)GetValue(LegendTitleStyleProperty); }
            set { SetValue(LegendTitleStyleProperty, value); }
        }

        public ChartStyle LegendGroupHeaderStyle
        {
            get { return (ChartStyle)GetValue(LegendGroupHeaderStyleProperty); }
            set { SetValue(LegendGroupHeaderStyleProperty, value); }
        }

        /// <summary>
        /// The style of the scrollbar of a legend that does not fit.
        /// </summary>
        public Style LegendScrollBarStyle
        {
            get { return (Style)GetValue(LegendScrollBarStyleProperty); }
            set { SetValue(LegendScrollBarStyleProperty, value); }
        }

        /// <summary>
        /// Whether a click on a legend item shows or hides its series.
        /// </summary>
        public bool LegendToggle
        {
            get { return (bool)GetValue(LegendToggleProperty); }
            set { SetValue(LegendToggleProperty, value); }
        }

        public ChartSelectionMode SelectionMode
        {
            get { return (ChartSelectionMode)GetValue(SelectionModeProperty); }
            set { SetValue(SelectionModeProperty, value); }
        }

        public int SelectedIndex
        {
            get { return (int)GetValue(SelectedIndexProperty); }
            set { SetValue(SelectedIndexProperty, value); }
        }

        /// <summary>
        /// The template of the tooltip text; none shows no tooltip.
        /// </summary>
        public string ToolTipContent
        {
            get { return (string)GetValue(ToolTipContentProperty); }
            set { SetValue(ToolTipContentProperty, value); }
        }

        /// <summary>
        /// The tooltip that shows the data under the mouse.
        /// </summary>
        public new ToolTip ToolTip
        {
            get
            {
                if (_toolTip == null)
                {
                    _toolTip = new ToolTip { PlacementTarget = this, Placement = System.Windows.Controls.Primitives.PlacementMode.Mouse };
                }
                return _toolTip;
            }
        }

        /// <summary>
        /// Occurs before the chart is drawn.
        /// </summary>
        public event EventHandler<RenderEventArgs> Rendering;

        /// <summary>
        /// Occurs after the chart is drawn.
        /// </summary>
        public event EventHandler<RenderEventArgs> Rendered;

        /// <summary>
        /// Occurs when the selected series or point changes.
        /// </summary>
        public event EventHandler SelectionChanged;

        /// <summary>
        /// Occurs when the text of a legend item is made; the handler may change it.
        /// </summary>
        public event EventHandler<LegendItemFormatEventArgs> LegendItemFormat;

        /// <summary>
        /// Redraws the chart.
        /// </summary>
        public virtual void Invalidate()
        {
            var canvas = RenderCanvas;
            if (_updating == 0 && canvas != null)
            {
                canvas.InvalidateArrange();
            }
        }

        /// <summary>
        /// The chart element, series and point at a point of the control.
        /// </summary>
        public virtual HitTestInfo HitTest(Point pt)
        {
            return new HitTestInfo(this, new _Point(pt.X, pt.Y), ChartElement.None);
        }

        #endregion

        #region for the derived charts

        /// <summary>
        /// The canvas that the chart draws on (from the template).
        /// </summary>
        protected virtual Canvas RenderCanvas
        {
            get { return null; }
        }

        internal Canvas RenderCanvasInternal
        {
            get { return RenderCanvas; }
        }

        protected internal virtual ChartRendererBase GetRenderer()
        {
            return null;
        }

        internal LegendRenderer CreateLegendRenderer(ILegend legend)
        {
            return new LegendRenderer(this, legend);
        }

        internal bool IsDesignMode
        {
            get { return DesignerProperties.GetIsInDesignMode(this); }
        }

        internal bool HasLegendItemFormat
        {
            get { return LegendItemFormat != null; }
        }

        internal void OnLegendItemFormat(LegendItemFormatEventArgs e)
        {
            LegendItemFormat?.Invoke(this, e);
        }

        protected virtual void OnItemsSourceChanged(object oldValue)
        {
        }

        /// <summary>
        /// Reads the data from ItemsSource.
        /// </summary>
        protected virtual void Bind()
        {
        }

        protected virtual bool CanShowTooltip
        {
            get { return !string.IsNullOrEmpty(ToolTipContent) && !IsDesignMode; }
        }

        protected virtual HitTestInfo HitTestTooltip(Point pt)
        {
            return HitTest(pt);
        }

        /// <summary>
        /// The tooltip text of a hit: the template with the values of the hit put in.
        /// </summary>
        protected virtual string GetContent(HitTestInfo hti, string template)
        {
            return new Keywords(hti).Replace(template);
        }

        /// <summary>
        /// Selection changes made between BeginSelection and EndSelection raise one
        /// SelectionChanged.
        /// </summary>
        internal void BeginSelection()
        {
            _selecting++;
        }

        internal void EndSelection()
        {
            if (_selecting > 0 && --_selecting == 0 && _selectionChanged)
            {
                _selectionChanged = false;
                SelectionChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        protected static void PropertyChanged(DependencyObject obj, string propertyName, object oldValue, object newValue)
        {
            (obj as FlexChartBase)?.Invalidate();
        }

        /// <summary>
        /// A change of the data or its binding: the data is read again at the next redraw.
        /// </summary>
        protected static void DataPropertyChanged(DependencyObject obj, string propertyName, object oldValue, object newValue)
        {
            var chart = obj as FlexChartBase;
            if (chart != null)
            {
                chart._dataChanged = true;
                chart.Invalidate();
            }
        }

        protected static void OnSelectionChanged(DependencyObject obj, string propertyName, object oldValue, object newValue)
        {
            var chart = obj as FlexChartBase;
            if (chart != null)
            {
                if (chart._selecting > 0)
                    chart._selectionChanged = true;
                else
                    chart.SelectionChanged?.Invoke(chart, EventArgs.Empty);
                chart.Invalidate();
            }
        }

        static void OnItemsSourcePropertyChanged(DependencyObject obj, string propertyName, object oldValue, object newValue)
        {
            var chart = obj as FlexChartBase;
            if (chart != null)
            {
                chart._dataChanged = true;
                chart.OnItemsSourceChanged(oldValue);
                chart.Invalidate();
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (!CanShowTooltip)
            {
                return;
            }
            var hti = HitTestTooltip(e.GetPosition(this));
            var content = hti != null && hti.Distance < 2 ? GetContent(hti, ToolTipContent) : null;
            if (string.IsNullOrEmpty(content))
            {
                ToolTip.IsOpen = false;
            }
            else
            {
                ToolTip.Content = content;
                ToolTip.IsOpen = true;
            }
        }

        protected override void OnMouseLeave(MouseEventArgs e)
        {
            base.OnMouseLeave(e);
            if (_toolTip != null)
                _toolTip.IsOpen = false;
        }

        protected override void OnMouseWheel(MouseWheelEventArgs e)
        {
            base.OnMouseWheel(e);
            _legend.OnMouseWheel(e.Delta);
        }

        #endregion

        #region IChartBase

        ILegend IChartBase.Legend
        {
            get { return _legend; }
        }

        /// <summary>
        /// The colors of the series and slices: the brushes of the Set1 palette, in turn.
        /// </summary>
        object IChartBase.GetColor(int index)
        {
            var brushes = Palettes.Qualitative.Set1;
            return brushes[Math.Abs(index) % brushes.Count];
        }

        _Margin IChartBase.GetMargin()
        {
            var p = Padding;
            return new _Margin { Left = p.Left, Top = p.Top, Right = p.Right, Bottom = p.Bottom };
        }

        void IChartBase.OnRendering(IRenderEngine engine, double width, double height)
        {
            Rendering?.Invoke(this, new RenderEventArgs(engine, width, height));
        }

        void IChartBase.OnRendered(IRenderEngine engine, double width, double height)
        {
            Rendered?.Invoke(this, new RenderEventArgs(engine, width, height));
        }

        void IChartBase.Paint(IRenderEngine engine, double x, double y, double width, double height)
        {
            GetRenderer()?.RenderChart(this, engine, x, y, width, height);
        }

        /// <summary>
        /// The chart's own style (null name): its foreground, background and font.
        /// </summary>
        _Style IStyleProvider.GetStyle(string name)
        {
            return GetStyle(name);
        }

        void IStyleProvider.SetStyle(_Style style, string name)
        {
            throw new NotSupportedException();
        }

        protected virtual _Style GetStyle(string name)
        {
            if (name != null)
            {
                return null;
            }
            return new _Style
            {
                Fill = Background,
                Stroke = Foreground,
                StrokeThickness = 1,
                Font = new XamlFont
                {
                    FontFamily = FontFamily,
                    FontSize = FontSize,
                    FontStyle = FontStyle,
                    FontWeight = FontWeight,
                    FontStretch = FontStretch,
                },
            };
        }

        #endregion
    }
}
