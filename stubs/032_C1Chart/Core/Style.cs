// Stand-in for the chart core's style types (C1.Chart _Style, IStyleProvider, HAlign, ChartPart)
// and two small types that C1.Document names (Palette, Extensions.Render): the drawing attributes
// that the renderers read and combine, written from their callers.
namespace C1.Chart
{
    /// <summary>
    /// The horizontal alignments of a style (the values RenderUtils.RenderText takes).
    /// </summary>
    public static class HAlign
    {
        public const int Left = 0;
        public const int Center = 1;
        public const int Right = 2;
    }

    /// <summary>
    /// Drawing attributes of a chart element. A null member (NaN for the thickness) is not set and
    /// is taken from the style it is combined with.
    /// </summary>
    public class _Style
    {
        public object Fill { get; set; }
        public object Stroke { get; set; }
        public double StrokeThickness { get; set; } = double.NaN;
        public double[] StrokePattern { get; set; }
        public object Font { get; set; }
        public int HAlign { get; set; } = C1.Chart.HAlign.Center;
        public bool VerticalText { get; set; }

        /// <summary>
        /// A new style with this style's members, and the other's where this one sets none.
        /// </summary>
        public _Style Combine(_Style other)
        {
            var s = Clone();
            if (other != null)
            {
                if (s.Fill == null)
                    s.Fill = other.Fill;
                if (s.Stroke == null)
                    s.Stroke = other.Stroke;
                if (double.IsNaN(s.StrokeThickness))
                    s.StrokeThickness = other.StrokeThickness;
                if (s.StrokePattern == null)
                    s.StrokePattern = other.StrokePattern;
                if (s.Font == null)
                    s.Font = other.Font;
            }
            return s;
        }

        /// <summary>
        /// Sets the engine's stroke, thickness and dash pattern to this style's.
        /// </summary>
        public void SetStroke(IRenderEngine engine)
        {
            engine.SetStroke(Stroke);
            engine.SetStrokeThickness(StrokeThickness);
            engine.SetStrokePattern(StrokePattern);
        }

        /// <summary>
        /// The same as Combine(other): this style's members win, the other's fill those this one
        /// leaves unset; the flag changes nothing.
        /// </summary>
        public _Style Combine(_Style other, bool flag)
        {
            return Combine(other);
        }

        public _Style Clone()
        {
            return (_Style)MemberwiseClone();
        }
    }

    /// <summary>
    /// Gives the styles of a chart element and its parts by name (null for the element itself).
    /// </summary>
    public interface IStyleProvider
    {
        _Style GetStyle(string name = null);
        void SetStyle(_Style style, string name = null);
    }

    /// <summary>
    /// The names of the parts of an axis whose styles are asked for.
    /// </summary>
    public static class ChartPart
    {
        public const string MajorGrid = "MajorGrid";
        public const string MinorGrid = "MinorGrid";
        public const string Title = "Title";
    }

    /// <summary>
    /// The palettes of chart colors.
    /// </summary>
    public enum Palette
    {
    }

    public static class Extensions
    {
        /// <summary>
        /// Draws a chart into an area.
        /// </summary>
        public static void Render(IChartBase chart, IRenderEngine engine, double x, double y, double width, double height)
        {
            chart.Paint(engine, x, y, width, height);
        }
    }
}
