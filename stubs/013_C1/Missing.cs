// Stand-ins for classes and members of the suite's report engine (C1.Report) that the engine's
// files call and no file of the first commit holds, written from their callers: the rich-text
// field and brick (a renderer: the text is kept as RTF, laid out nowhere), document actions of
// report hyperlinks, the column layout of bricks, the data providers' registry, the licence
// features (none: no licence can be had), the report's log and default printer options.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using C1.Document;
using C1.Report.Rendering;

namespace C1.Report
{
    /// <summary>
    /// A field that shows rich text (RTF).
    /// </summary>
    public class RtfField : Field
    {
        /// <summary>
        /// The height (twips) that <paramref name="text"/> takes at <paramref name="width"/>: its lines
        /// at the font's line height; the text is not laid out here.
        /// </summary>
        public static double MeasureContentHeight(string text, double width, object context, bool isRtf, C1.Util.Font font, System.Drawing.Color color, FieldAlignEnum align)
        {
            if (string.IsNullOrEmpty(text))
                return 0;
            int lines = text.Split('\n').Length;
            double size = font?.Size ?? 9;
            return lines * size * 20 * 1.2;
        }

        /// <summary>
        /// Plain text as RTF in the given font, colour and alignment; RTF text is returned as it is.
        /// </summary>
        public static string ConvertToRtf(string text, C1.Util.Font font, System.Drawing.Color color, FieldAlignEnum align)
        {
            if (text == null)
                return null;
            if (text.TrimStart().StartsWith("{\\rtf", StringComparison.Ordinal))
                return text;
            var sb = new StringBuilder();
            sb.Append("{\\rtf1\\ansi{\\fonttbl{\\f0 ").Append(font?.Name ?? "Arial").Append(";}}");
            sb.Append("{\\colortbl;\\red").Append(color.R).Append("\\green").Append(color.G).Append("\\blue").Append(color.B).Append(";}");
            string a = align.ToString();
            sb.Append(a.StartsWith("Center") ? "\\qc" : a.StartsWith("Right") ? "\\qr" : a.StartsWith("Justify") ? "\\qj" : "\\ql");
            sb.Append("\\f0\\cf1\\fs").Append((int)Math.Round((font?.Size ?? 9) * 2)).Append(' ');
            foreach (char c in text)
            {
                if (c == '\\' || c == '{' || c == '}')
                    sb.Append('\\').Append(c);
                else if (c == '\n')
                    sb.Append("\\par ");
                else if (c == '\r')
                    continue;
                else if (c > 127)
                    sb.Append("\\u").Append((int)(short)c).Append('?');
                else
                    sb.Append(c);
            }
            sb.Append('}');
            return sb.ToString();
        }
    }

    /// <summary>
    /// The action of a script hyperlink: runs the script in the report.
    /// </summary>
    public class ExecuteScriptAction : C1DocumentAction
    {
        public ExecuteScriptAction(string script)
        {
            Script = script;
        }

        public string Script { get; }
    }

    /// <summary>
    /// The action of a report hyperlink: renders a report (the saved definition, if any) with the
    /// given parameter values.
    /// </summary>
    public class RenderReportAction : C1DocumentAction
    {
        public RenderReportAction(byte[] reportTemplate, Dictionary<string, object> parameterValues)
        {
            ReportTemplate = reportTemplate == null ? null : Encoding.UTF8.GetString(reportTemplate);
            ParameterValues = parameterValues;
        }

        public string ReportTemplate { get; }
        public Dictionary<string, object> ParameterValues { get; }
    }

    /// <summary>
    /// The database provider factories registered by invariant name (assembly-qualified type names).
    /// </summary>
    internal static class DbLink
    {
        internal static readonly Dictionary<string, string> m_serviceFactories = new Dictionary<string, string>();
    }

    /// <summary>
    /// The printer defaults of a report.
    /// </summary>
    internal class PrintOptions
    {
        /// <summary>
        /// The region of <paramref name="culture"/> (its two-letter code), which decides the default
        /// paper.
        /// </summary>
        public string GetDefaultPaperName(CultureInfo culture)
        {
            try
            {
                var c = culture ?? CultureInfo.CurrentCulture;
                if (c.IsNeutralCulture)
                    c = CultureInfo.CreateSpecificCulture(c.Name);
                return new RegionInfo(c.Name).TwoLetterISORegionName;
            }
            catch (ArgumentException)
            {
                return null;
            }
        }
    }

    public partial class FlexReport
    {
        /// <summary>
        /// Twips in an inch.
        /// </summary>
        public const double TwipInInch = 1440;

        static readonly PrintOptions s_defaultPrintOptions = new PrintOptions();

        internal PrintOptions DefaultPrintOptions => s_defaultPrintOptions;

        readonly List<KeyValuePair<LogEntrySeverity, string>> _log = new List<KeyValuePair<LogEntrySeverity, string>>();

        internal void AddToLog(LogEntrySeverity severity, string message)
        {
            _log.Add(new KeyValuePair<LogEntrySeverity, string>(severity, message));
        }
    }
}

namespace C1.Report.Rendering
{
    /// <summary>
    /// The brick of a rich-text field.
    /// </summary>
    public class RtfBrick : FieldBrickBase
    {
        public RtfBrick(FieldBase field) : base(field)
        {
        }

        public RenderRtf p_a
        {
            get => (RenderRtf)RenderObject;
            set => RenderObject = value;
        }

        public RenderRtfFragment p_b
        {
            get => (RenderRtfFragment)RenderFragment;
            set => RenderFragment = value;
        }
    }

    /// <summary>
    /// Lays bricks out in columns.
    /// </summary>
    internal static class BrickLayout
    {
        /// <summary>
        /// One brick holding <paramref name="bricks"/> side by side, each in a column
        /// <paramref name="columnWidth"/> wide; it is as tall as the tallest.
        /// </summary>
        public static BrickBase CombineColumns(BrickCollection<RenderedBrick> bricks, double columnWidth)
        {
            var row = new SectionContainer();
            double height = 0;
            for (int i = 0; i < bricks.Count; i++)
            {
                var b = bricks[i];
                b.Bounds = new C1.Interop.Rect(i * columnWidth, 0, b.Width, b.Height);
                b.Parent = row;
                row.Children.Add(b);
                row.r.Add(b);
                height = Math.Max(height, b.Height);
            }
            row.Bounds = new C1.Interop.Rect(0, 0, columnWidth * bricks.Count, height);
            return row;
        }
    }
}

/// <summary>
/// The features a licence of the report engine can grant; none can be had here.
/// </summary>
internal static class LicenseData
{
    internal static readonly LicenseFeature[] Features = new LicenseFeature[0];
}

namespace C1.Report.FlexChart
{
    /// <summary>
    /// An object that owns chart styles: it gives the chart field they belong to.
    /// </summary>
    public interface ChartStyleOwner
    {
        FlexChartFieldBase Field { get; }
    }

    /// <summary>
    /// A part of a chart field (axis, title, legend, labels, series) that owns styles.
    /// </summary>
    public interface IChartAxis : ChartStyleOwner
    {
    }
}

namespace C1.Report.FlexChart
{
    /// <summary>
    /// A series drawn as the trend line of its values, fitted as its calculator says.
    /// </summary>
    public class TrendLine : Series
    {
        public C1.Chart.TrendLineCalculator TrendLineCalculator { get; } = new C1.Chart.TrendLineCalculator();

        public override object CreateSame() => new TrendLine();

        public override void AssignFrom(object source)
        {
            base.AssignFrom(source);
            if (source is TrendLine t)
            {
                TrendLineCalculator.FitType = t.TrendLineCalculator.FitType;
                TrendLineCalculator.Order = t.TrendLineCalculator.Order;
                TrendLineCalculator.SampleCount = t.TrendLineCalculator.SampleCount;
            }
        }
    }

    /// <summary>
    /// A series of a radar chart.
    /// </summary>
    public class RadarSeries : Series
    {
        public override object CreateSame() => new RadarSeries();
    }
}
