using C1.Chart;
using C1.Chart.Standard;
using Drawing = System.Drawing;

#nullable disable

namespace C1.Diagram.Standard
{
  /// <summary>
  /// Defines a link (line) between two node items.
  /// </summary>
  public class Edge : EdgeBase
  {
    /// <summary>
    /// The style used for drawing the edge.
    /// </summary>
    protected ChartStyle style;

    /// <summary>
    /// Gets or sets the style used for drawing the edge.
    /// </summary>
    public ChartStyle Style
    {
      get { return style; }
      set
      {
        if (style != value)
        {
          style = value;
          NotifyPropertyChanged(nameof(Style));
        }
      }
    }
    protected override _Style GetStyle(string name)
    {
      return Style?.ToStyle();
    }

    /// <summary>
    /// Only the style parts that are set are copied. An empty color or a negative thickness leaves
    /// the existing value alone, so several calls add up.
    /// </summary>
    protected override void SetStyle(_Style style, string name)
    {
      if (style == null)
        return;

      if (Style == null)
        Style = new ChartStyle();

      if (style.Stroke is int)
      {
        int c = (int)style.Stroke;
        var color = Drawing.Color.FromArgb(c);
        // A color of value 0, such as from an unknown color name, counts as empty and is ignored.
        if( !color.IsEmpty )
          Style.Stroke = color;

      }

      if (style.Fill is int)
      {
        int c = (int)style.Fill;
        var color = Drawing.Color.FromArgb(c);
        if (!color.IsEmpty)
          Style.Fill = color;
      }

      // The pattern is always copied, so a style without a dash pattern clears any earlier one.
      Style.StrokePattern = style.StrokePattern;

      if (style.StrokeThickness >= 0)
        Style.StrokeThickness = style.StrokeThickness;
    }
  }
}
