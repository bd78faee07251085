// Stand-in for the chart objects of the suite's document engine (C1.Document.FlexChart) that the
// first commit's Chart, Axis, FlexRadar and DiagramChart and the report engine's chart fields use:
// the chart base (titles, legend, plot style, palette), series and their collection, data labels,
// options and styles, written from their callers. The values are held as set; layout and drawing
// go through the chart core's renderers (C1.Chart), which draw onto a C1Graphics.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using C1.Chart;
using C1.Document.Util;

namespace C1.Document.FlexChart
{
    /// <summary>
    /// A chart or diagram that a document draws and hit-tests.
    /// </summary>
    public interface IDrawAndHitTest
    {
        void Draw(C1Graphics g, double width, double height);
        HitTestInfo HitTest(double x, double y);
    }

    public enum HorizontalAlignment
    {
        Left,
        Center,
        Right,
    }

    /// <summary>
    /// The look of a chart element: fill, stroke and font.
    /// </summary>
    public class ChartStyle
    {
        public Color? FillColor { get; set; }
        public Color? StrokeColor { get; set; }
        public double StrokeWidth { get; set; } = double.NaN;
        public double[] StrokePattern { get; set; }
        public C1.Util.Font Font { get; set; }

        public void AssignFrom(ChartStyle source)
        {
            if (source == null)
                return;
            FillColor = source.FillColor;
            StrokeColor = source.StrokeColor;
            StrokeWidth = source.StrokeWidth;
            StrokePattern = (double[])source.StrokePattern?.Clone();
            Font = source.Font;
        }

        /// <summary>
        /// The style as the chart core's renderers read it.
        /// </summary>
        public _Style _ToStyle() => new _Style
        {
            Fill = FillColor?.ToArgb(),
            Stroke = StrokeColor?.ToArgb(),
            StrokeThickness = StrokeWidth,
            StrokePattern = StrokePattern,
            Font = Font,
        };
    }

    public class ChartTitle
    {
        public string Content { get; set; }
        public bool Border { get; set; }
        public ChartStyle BorderStyle { get; } = new ChartStyle();
        public ChartStyle Style { get; } = new ChartStyle();
        public HorizontalAlignment HorizontalAlignment { get; set; } = HorizontalAlignment.Center;
    }

    public class Legend
    {
        public Orientation Orientation { get; set; }
        public Position Position { get; set; } = Position.Right;
        public string Title { get; set; }
        public ChartStyle Style { get; } = new ChartStyle();
        public ChartStyle TitleStyle { get; } = new ChartStyle();
    }

    public abstract class DataLabelBase : OwnedObject, IStyleProvider
    {
        public string Content { get; set; }
        public bool Border { get; set; }
        public bool ConnectingLine { get; set; }
        public double Offset { get; set; }
        public ChartStyle Style { get; } = new ChartStyle();
        public ChartStyle BorderStyle { get; } = new ChartStyle();

        public _Style GetStyle(string name = null) => name == "Border" ? BorderStyle._ToStyle() : Style._ToStyle();

        public void SetStyle(_Style style, string name = null)
        {
        }
    }

    public class DataLabel : DataLabelBase, IDataLabel
    {
        public LabelPosition Position { get; set; }

        int IDataLabel.Offset { get => (int)Offset; set => Offset = value; }
        LabelOverlapping IDataLabel.Overlapping { get; set; }
        LabelOverlappingOptions IDataLabel.OverlappingOptions { get; set; }
        ContentOptions IDataLabel.ContentOptions { get; set; }
        int IDataLabel.Angle { get; set; }
        int IDataLabel.MaxWidth { get; set; }
        int IDataLabel.MaxLines { get; set; }
        int IDataLabel.MaxAutoLabels { get; set; }
    }

    public class ChartOptions
    {
        public double BubbleMinSize { get; set; }
        public double BubbleMaxSize { get; set; }
        public ElementSize ClusterSize { get; } = new ElementSize();
        public bool InterpolateNulls { get; set; }
        public bool HistogramNormalCurve { get; set; }
        public double HistogramBinWidth { get; set; }
        public HistogramAppearance HistogramAppearance { get; set; }
        public bool HistogramCumulativeMode { get; set; }
    }

    /// <summary>
    /// A series of a chart: its look; its values are given as an array or a data source.
    /// </summary>
    public class Series : NamedObject, ISeries
    {
        public ChartType? ChartType { get; set; }
        public ChartStyle Style { get; } = new ChartStyle();
        public ChartStyle AltStyle { get; } = new ChartStyle();
        public ChartStyle SymbolStyle { get; } = new ChartStyle();
        public SymbolMarker SymbolMarker { get; set; }
        public double SymbolSize { get; set; }
        public SeriesVisibility Visibility { get; set; }
        public object DataSource { get; set; }
        public string Binding { get; set; }
        public string BindingX { get; set; }

        /// <summary>
        /// The values of the series (dimension 0: y, 1: x), when they are given as arrays.
        /// </summary>
        public List<SeriesColumn> Columns { get; } = new List<SeriesColumn>();

        /// <summary>
        /// The text of the series in the legend.
        /// </summary>
        public string Text { get; set; }
        public C1Hyperlink Hyperlink { get; set; }
        public TrendLineCalculator TrendLineCalculator { get; set; }

        Chart ChartOwner => (Owner as SeriesCollection)?.Owner as Chart;

        string ISeries.Name { get => Name; set => Name = value; }
        ChartType? ISeries.ChartType { get => ChartType; set => ChartType = value; }
        IAxis ISeries.AxisX => null;
        IAxis ISeries.AxisY => null;
        IChart ISeries.Chart { get => ChartOwner; set { } }
        IDataLabel ISeries.DataLabel => null;
        int ISeries.SymbolSize { get => (int)SymbolSize; set => SymbolSize = value; }
        int ISeries.StackingGroup { get; set; } = -1;
        string ISeries.LegendGroup { get; set; }
        bool ISeries.HasCustomSymbol => false;

        double[] ISeries.GetValues(int dim) => dim < Columns.Count ? Columns[dim].Values : null;
        DataType ISeries.GetDataType(int dim) => dim < Columns.Count ? Columns[dim].DataType : DataType.Number;
        object ISeries.GetItem(int index) => null;
        _Rect? ISeries.GetDataRect(_Rect currentRect) => null;
        int ISeries.GetLegendItemLength() => 1;
        string ISeries.GetLegendItemName(int index) => Text ?? Name;
        string ISeries.GetLegendItemGroup(int index) => null;
        object ISeries.GetLegendItemImageSource(int index, ref _Size imageSize) => null;
        _Style ISeries.GetLegendItemStyle(int index) => Style._ToStyle();
        bool ISeries.OnRendering(IRenderEngine engine) => false;
        void ISeries.OnRendered(IRenderEngine engine)
        {
        }
        bool ISeries.OnSymbolRendering(IRenderEngine engine, int index, double x, double y) => false;
        void ISeries.OnSymbolRendered(IRenderEngine engine, int index, double x, double y)
        {
        }

        public _Style GetStyle(string name = null) => name == "Symbol" ? SymbolStyle._ToStyle() : name == "Alt" ? AltStyle._ToStyle() : Style._ToStyle();

        public void SetStyle(_Style style, string name = null)
        {
        }
    }

    /// <summary>
    /// The values of one dimension of a series (0: the first Y values, 1: X ...).
    /// </summary>
    public class SeriesColumn
    {
        public DataType DataType { get; set; }
        public double[] Values { get; set; }
    }

    /// <summary>
    /// The series of a chart; the chart core reads them as its series.
    /// </summary>
    public class SeriesCollection : NamedCollection<Series>, IList<ISeries>
    {
        ISeries IList<ISeries>.this[int index] { get => this[index]; set => this[index] = (Series)value; }
        bool ICollection<ISeries>.IsReadOnly => false;
        void ICollection<ISeries>.Add(ISeries item) => Add((Series)item);
        bool ICollection<ISeries>.Contains(ISeries item) => item is Series s && Contains(s);
        void ICollection<ISeries>.CopyTo(ISeries[] array, int arrayIndex)
        {
            for (int i = 0; i < Count; i++)
                array[arrayIndex + i] = this[i];
        }
        int IList<ISeries>.IndexOf(ISeries item) => item is Series s ? IndexOf(s) : -1;
        void IList<ISeries>.Insert(int index, ISeries item) => Insert(index, (Series)item);
        bool ICollection<ISeries>.Remove(ISeries item) => item is Series s && Remove(s);
        IEnumerator<ISeries> IEnumerable<ISeries>.GetEnumerator()
        {
            for (int i = 0; i < Count; i++)
                yield return this[i];
        }
    }

    /// <summary>
    /// The base of the charts of a document: titles, legend, plot style and palette.
    /// </summary>
    public abstract class ChartBase : OwnedObject, IChartBase, IDrawAndHitTest
    {
        public ChartTitle Header { get; } = new ChartTitle();
        public ChartTitle Footer { get; } = new ChartTitle();
        public Legend Legend { get; } = new Legend();
        public ChartStyle PlotStyle { get; } = new ChartStyle();
        public Palette Palette { get; set; }

        internal abstract HitTestInfo HitTest(double x, double y);

        internal abstract void _Render(GraphicsRenderEngine engine, double x, double y);

        /// <summary>
        /// A length (twips) in the chart's pixels; NaN stays NaN.
        /// </summary>
        protected static double DoubleValue(double value) => double.IsNaN(value) ? value : value / 15.0;

        void IDrawAndHitTest.Draw(C1Graphics g, double width, double height)
        {
            using (var engine = new GraphicsRenderEngine(g, true))
                _Render(engine, width, height);
        }

        HitTestInfo IDrawAndHitTest.HitTest(double x, double y) => HitTest(x, y);

        string IChartBase.Header { get => Header.Content; set => Header.Content = value; }
        string IChartBase.Footer => Footer.Content;
        ILegend IChartBase.Legend => null;
        int IChartBase.SelectedIndex => -1;

        /// <summary>
        /// The colour of the series at <paramref name="index"/>: hues spread around the colour
        /// circle, one step of about 137.5 degrees per series, at medium saturation.
        /// </summary>
        object IChartBase.GetColor(int index)
        {
            double h = (index * 137.508) % 360 / 60.0;
            const double s = 0.45, v = 0.9;
            double c = v * s, x = c * (1 - Math.Abs(h % 2 - 1)), m = v - c;
            double r = 0, g = 0, b = 0;
            switch ((int)h)
            {
                case 0: r = c; g = x; break;
                case 1: r = x; g = c; break;
                case 2: g = c; b = x; break;
                case 3: g = x; b = c; break;
                case 4: r = x; b = c; break;
                default: r = c; b = x; break;
            }
            return Color.FromArgb((int)((r + m) * 255), (int)((g + m) * 255), (int)((b + m) * 255)).ToArgb();
        }

        _Margin IChartBase.GetMargin() => new _Margin();

        void IChartBase.Paint(IRenderEngine engine, double x, double y, double width, double height)
        {
        }

        void IChartBase.OnRendering(IRenderEngine engine, double width, double height)
        {
        }

        void IChartBase.OnRendered(IRenderEngine engine, double width, double height)
        {
        }

        public _Style GetStyle(string name = null) => PlotStyle._ToStyle();

        public void SetStyle(_Style style, string name = null)
        {
        }
    }
}
