// Stand-in for C1.WPF.Chart's DataLabelBase, DataLabel and PieDataLabel: the settings of the
// labels drawn at data points (FlexChart, its series, C1TreeMap) and at pie slices (FlexPie), as
// the renderers read them through IDataLabel and IPieDataLabel.
using System.Windows;
using C1.Chart;

namespace C1.WPF.Chart
{
    /// <summary>
    /// Keeps label settings as dependency properties, and every change calls OnChanged, which asks
    /// the owning Chart, if one is set, to redraw. GetStyle lays the label's own Style, or
    /// BorderStyle for the name "Border", over the chart's null-named style. The explicit SetStyle
    /// stores a core style back into the same slot as a ChartStyle, and a null clears that slot.
    /// DataLabel and PieDataLabel add only their own position and overlap settings on top.
    /// </summary>
    public abstract class DataLabelBase : DependencyObject, IStyleProvider
    {
        public static readonly DependencyProperty ContentProperty =
            PropertyHelper.Register("Content", typeof(string), typeof(DataLabelBase), null, OnChanged);

        public static readonly DependencyProperty BorderProperty =
            PropertyHelper.Register("Border", typeof(bool), typeof(DataLabelBase), false, OnChanged);

        public static readonly DependencyProperty ConnectingLineProperty =
            PropertyHelper.Register("ConnectingLine", typeof(bool), typeof(DataLabelBase), false, OnChanged);

        public static readonly DependencyProperty OffsetProperty =
            PropertyHelper.Register("Offset", typeof(int), typeof(DataLabelBase), 0, OnChanged);

        public static readonly DependencyProperty StyleProperty =
            PropertyHelper.Register("Style", typeof(ChartStyle), typeof(DataLabelBase), null, OnChanged);

        public static readonly DependencyProperty BorderStyleProperty =
            PropertyHelper.Register("BorderStyle", typeof(ChartStyle), typeof(DataLabelBase), null, OnChanged);

        /// <summary>
        /// The chart the labels are drawn on.
        /// </summary>
        internal FlexChartBase Chart { get; set; }

        /// <summary>
        /// The template of the label text, e.g. "{y}"; none draws no labels.
        /// </summary>
        public string Content
        {
            get { return (string)GetValue(ContentProperty); }
            set { SetValue(ContentProperty, value); }
        }

        public bool Border
        {
            get { return (bool)GetValue(BorderProperty); }
            set { SetValue(BorderProperty, value); }
        }

        public bool ConnectingLine
        {
            get { return (bool)GetValue(ConnectingLineProperty); }
            set { SetValue(ConnectingLineProperty, value); }
        }

        /// <summary>
        /// The distance of the label from its point, in pixels.
        /// </summary>
        public int Offset
        {
            get { return (int)GetValue(OffsetProperty); }
            set { SetValue(OffsetProperty, value); }
        }

        public ChartStyle Style
        {
            get { return (ChartStyle)GetValue(StyleProperty); }
            set { SetValue(StyleProperty, value); }
        }

        public ChartStyle BorderStyle
        {
            get { return (ChartStyle)GetValue(BorderStyleProperty); }
            set { SetValue(BorderStyleProperty, value); }
        }

        protected static void OnChanged(DependencyObject obj, string propertyName, object oldValue, object newValue)
        {
            (obj as DataLabelBase)?.Chart?.Invalidate();
        }

        /// <summary>
        /// The style of the text (null name) or of the border ("Border"), over the chart's style.
        /// </summary>
        public _Style GetStyle(string name = null)
        {
            var chartStyle = (Chart as IStyleProvider)?.GetStyle(null);
            var style = name == "Border" ? BorderStyle : Style;
            return (style?.ToStyle() ?? new _Style()).Combine(chartStyle);
        }

        void IStyleProvider.SetStyle(_Style style, string name)
        {
            var cs = style == null ? null : new ChartStyle(style);
            if (name == "Border")
                BorderStyle = cs;
            else
                Style = cs;
        }
    }

    public class DataLabel : DataLabelBase, IDataLabel
    {
        public static readonly DependencyProperty PositionProperty =
            PropertyHelper.Register("Position", typeof(LabelPosition), typeof(DataLabel), LabelPosition.None, OnChanged);

        public static readonly DependencyProperty AngleProperty =
            PropertyHelper.Register("Angle", typeof(int), typeof(DataLabel), 0, OnChanged);

        public static readonly DependencyProperty OverlappingProperty =
            PropertyHelper.Register("Overlapping", typeof(LabelOverlapping), typeof(DataLabel), default(LabelOverlapping), OnChanged);

        public static readonly DependencyProperty OverlappingOptionsProperty =
            PropertyHelper.Register("OverlappingOptions", typeof(LabelOverlappingOptions), typeof(DataLabel), LabelOverlappingOptions.None, OnChanged);

        public static readonly DependencyProperty ContentOptionsProperty =
            PropertyHelper.Register("ContentOptions", typeof(ContentOptions), typeof(DataLabel), default(ContentOptions), OnChanged);

        public static readonly DependencyProperty MaxWidthProperty =
            PropertyHelper.Register("MaxWidth", typeof(int), typeof(DataLabel), 0, OnChanged);

        public static readonly DependencyProperty MaxLinesProperty =
            PropertyHelper.Register("MaxLines", typeof(int), typeof(DataLabel), 0, OnChanged);

        public static readonly DependencyProperty MaxAutoLabelsProperty =
            PropertyHelper.Register("MaxAutoLabels", typeof(int), typeof(DataLabel), 0, OnChanged);

        public LabelPosition Position
        {
            get { return (LabelPosition)GetValue(PositionProperty); }
            set { SetValue(PositionProperty, value); }
        }

        public int Angle
        {
            get { return (int)GetValue(AngleProperty); }
            set { SetValue(AngleProperty, value); }
        }

        public LabelOverlapping Overlapping
        {
            get { return (LabelOverlapping)GetValue(OverlappingProperty); }
            set { SetValue(OverlappingProperty, value); }
        }

        public LabelOverlappingOptions OverlappingOptions
        {
            get { return (LabelOverlappingOptions)GetValue(OverlappingOptionsProperty); }
            set { SetValue(OverlappingOptionsProperty, value); }
        }

        public ContentOptions ContentOptions
        {
            get { return (ContentOptions)GetValue(ContentOptionsProperty); }
            set { SetValue(ContentOptionsProperty, value); }
        }

        public int MaxWidth
        {
            get { return (int)GetValue(MaxWidthProperty); }
            set { SetValue(MaxWidthProperty, value); }
        }

        public int MaxLines
        {
            get { return (int)GetValue(MaxLinesProperty); }
            set { SetValue(MaxLinesProperty, value); }
        }

        public int MaxAutoLabels
        {
            get { return (int)GetValue(MaxAutoLabelsProperty); }
            set { SetValue(MaxAutoLabelsProperty, value); }
        }
    }

    public class PieDataLabel : DataLabelBase, IPieDataLabel
    {
        public static readonly DependencyProperty PositionProperty =
            PropertyHelper.Register("Position", typeof(PieLabelPosition), typeof(PieDataLabel), PieLabelPosition.None, OnChanged);

        public static readonly DependencyProperty OverlappingProperty =
            PropertyHelper.Register("Overlapping", typeof(PieLabelOverlapping), typeof(PieDataLabel), PieLabelOverlapping.Allow, OnChanged);

        public PieLabelPosition Position
        {
            get { return (PieLabelPosition)GetValue(PositionProperty); }
            set { SetValue(PositionProperty, value); }
        }

        public PieLabelOverlapping Overlapping
        {
            get { return (PieLabelOverlapping)GetValue(OverlappingProperty); }
            set { SetValue(OverlappingProperty, value); }
        }
    }
}
