/*
 * Holds settable text styling values with no validation or defaults; the foreground is a WPF
 * color, while the background is a plain string.
 */
namespace Prisarix.Core.Entity;

public class Style
{
    public System.Windows.Media.Color Foreground { get; set; }
    public string Background { get; set; }
    public int Weight { get; set; }
    public string FontFamily { get; set; }
    public int FontSize { get; set; }
}
