// Stand-in for the chart core's platform-neutral chart base (C1.Chart.Standard FlexChartBase,
// ChartTitle, Legend, ChartStyle, Font), written from its callers: the diagram (045 FlexDiagram,
// Node, Edge, NodeStyle, EdgeStyle, the Mermaid parser) and C1.Document's diagram chart and render
// engine. Colors are System.Drawing colors, fonts a name and a size; the renderers get them as ARGB
// ints and Font objects through _Style.
using System;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;

namespace C1.Chart.Standard
{
    /// <summary>
    /// A font given by its family name and size.
    /// </summary>
    public class Font
    {
        public string FontName { get; set; }

        public double FontSize { get; set; } = 12;

        /// <summary>
        /// A font from a CSS font value ("bold 12px Arial"): the size and the family that follows it.
        /// </summary>
        public static Font Parse(string value)
        {
            var font = new Font();
            if (string.IsNullOrEmpty(value))
                return font;
            var m = Regex.Match(value, @"(\d+(?:\.\d+)?)(px|pt)?\s*(?:/\S+)?\s+(.+)$");
            if (m.Success)
            {
                font.ParseFontSize(m.Groups[1].Value + m.Groups[2].Value);
                font.FontName = m.Groups[3].Value.Trim().Trim('"', '\'');
            }
            else
            {
                font.FontName = value.Trim().Trim('"', '\'');
            }
            return font;
        }

        /// <summary>
        /// Sets the size from a CSS size ("12px", "9pt" or a number of pixels); leaves it for an
        /// unreadable value.
        /// </summary>
        public void ParseFontSize(string value)
        {
            if (string.IsNullOrEmpty(value))
                return;
            value = value.Trim();
            double factor = 1;
            if (value.EndsWith("px", StringComparison.OrdinalIgnoreCase))
            {
                value = value.Substring(0, value.Length - 2);
            }
            else if (value.EndsWith("pt", StringComparison.OrdinalIgnoreCase))
            {
                value = value.Substring(0, value.Length - 2);
                factor = 96.0 / 72.0;
            }
            double size;
            if (double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out size))
                FontSize = size * factor;
        }
    }

    /// <summary>
    /// The style of an element of a chart; empty colors, a NaN thickness and no font are not set.
    /// </summary>
    public class ChartStyle
    {
        public Color Fill { get; set; }

        public Color Stroke { get; set; }

        public double StrokeThickness { get; set; } = double.NaN;

        public double[] StrokePattern { get; set; }

        public Font Font { get; set; }

        /// <summary>
        /// The style for the renderers: colors as ARGB ints.
        /// </summary>
        public _Style ToStyle()
        {
            return new _Style
            {
                Fill = Fill.IsEmpty ? null : (object)Fill.ToArgb(),
                Stroke = Stroke.IsEmpty ? null : (object)Stroke.ToArgb(),
                StrokeThickness = StrokeThickness,
                StrokePattern = StrokePattern,
                Font = Font,
            };
        }
    }

    /// <summary>
    /// A header or footer: its text and style.
    /// </summary>
    public class ChartTitle
    {
        public string Text { get; set; }

        public ChartStyle Style { get; } = new ChartStyle();
    }

    /// <summary>
    /// The legend of a chart, drawn by LegendRenderer.
    /// </summary>
    public class Legend : ILegend
    {
        readonly FlexChartBase _chart;
        readonly LegendRenderer _renderer;

        internal Legend(FlexChartBase chart)
        {
            _chart = chart;
            _renderer = new LegendRenderer(chart, this);
        }

        public Position Position { get; set; } = Position.Auto;

        public string Title { get; set; }

        public Orientation Orientation { get; set; }

        public bool Reversed { get; set; }

        public int ItemMaxWidth { get; set; }

        public TextWrapping TextWrapping { get; set; }

        public ChartStyle Style { get; } = new ChartStyle();

        public ChartStyle TitleStyle { get; } = new ChartStyle();

        public Position GetPosition(double width, double height)
        {
            return _renderer.GetPosition(width, height);
        }

        public _Size GetDesiredSize(IRenderEngine engine, double width, double height)
        {
            if (GetPosition(width, height) == Position.None)
                return new _Size();
            return _renderer.GetDesiredSize(engine, width, height);
        }

        public void Render(IRenderEngine engine, Position position, _Rect rect)
        {
            if (position != Position.None)
                _renderer.Render(engine, position, rect);
        }

        public int HitTest(double x, double y)
        {
            return _renderer.HitTest(new _Point(x, y));
        }

        /// <summary>
        /// The legend's style (the title's for "Title") over the chart's; no border.
        /// </summary>
        public _Style GetStyle(string name = null)
        {
            if (name == "Border")
                return null;
            var style = Style.ToStyle().Combine(((IStyleProvider)_chart).GetStyle(null));
            return name == "Title" ? TitleStyle.ToStyle().Combine(style) : style;
        }

        void IStyleProvider.SetStyle(_Style style, string name)
        {
            throw new NotSupportedException();
        }
    }

    /// <summary>
    /// The base of the platform-neutral charts: titles, legend, colors and styles.
    /// </summary>
    public class FlexChartBase : IChartBase
    {
        public FlexChartBase()
        {
            Legend = new Legend(this);
        }

        public ChartTitle Header { get; } = new ChartTitle();

        public ChartTitle Footer { get; } = new ChartTitle();

        public Legend Legend { get; }

        /// <summary>
        /// The selected item; -1 for none.
        /// </summary>
        public int SelectedIndex { get; set; } = -1;

        /// <summary>
        /// The chart's style (null name): the text in black; the header's and footer's styles.
        /// </summary>
        protected virtual _Style GetStyle(string name)
        {
            switch (name)
            {
                case null:
                    return new _Style { Stroke = Color.Black.ToArgb(), StrokeThickness = 1, Font = new Font { FontName = "Segoe UI", FontSize = 12 } };
                case "Header":
                    return Header.Style.ToStyle();
                case "Footer":
                    return Footer.Style.ToStyle();
                default:
                    return null;
            }
        }

        string IChartBase.Header
        {
            get { return Header.Text; }
            set { Header.Text = value; }
        }

        string IChartBase.Footer
        {
            get { return Footer.Text; }
        }

        ILegend IChartBase.Legend
        {
            get { return Legend; }
        }

        /// <summary>
        /// The colors of the items in turn (the Set1 palette), as ARGB ints.
        /// </summary>
        object IChartBase.GetColor(int index)
        {
            var brushes = C1.WPF.Chart.Palettes.Qualitative.Set1;
            var brush = brushes[Math.Abs(index) % brushes.Count] as System.Windows.Media.SolidColorBrush;
            var c = brush.Color;
            return Color.FromArgb(c.A, c.R, c.G, c.B).ToArgb();
        }

        _Margin IChartBase.GetMargin()
        {
            return new _Margin();
        }

        /// <summary>
        /// Draws the chart with the renderer it provides.
        /// </summary>
        void IChartBase.Paint(IRenderEngine engine, double x, double y, double width, double height)
        {
            (this as IRendererProvider)?.CreateRenderer()?.RenderChart(this, engine, x, y, width, height);
        }

        void IChartBase.OnRendering(IRenderEngine engine, double width, double height)
        {
        }

        void IChartBase.OnRendered(IRenderEngine engine, double width, double height)
        {
        }

        _Style IStyleProvider.GetStyle(string name)
        {
            return GetStyle(name);
        }

        void IStyleProvider.SetStyle(_Style style, string name)
        {
            throw new NotSupportedException();
        }
    }
}
