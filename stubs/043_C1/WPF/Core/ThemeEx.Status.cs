// Stand-in for the status and divider colours of C1.WPF.Core's ThemeEx (the rest of the class is
// in src/WPF/Core/ThemeEx*.cs), in the style of its other brushes: light-theme colours, as the
// theme is always light (GetIsDark).
using System.Windows.Media;

namespace C1.WPF.Core
{
  partial class ThemeEx
  {
    private Brush GetCriticalBackground() => ColorEx.FromArgb(0xFF, 0xFD, 0xE7, 0xE9).ToSolidBrush(1);

    private Brush GetCriticalForeground() => ColorEx.FromArgb(0xFF, 0xC4, 0x2B, 0x1C).ToSolidBrush(1);

    private Brush GetCautionBackground() => ColorEx.FromArgb(0xFF, 0xFF, 0xF4, 0xCE).ToSolidBrush(1);

    private Brush GetCautionForeground() => ColorEx.FromArgb(0xFF, 0x9D, 0x5D, 0x00).ToSolidBrush(1);

    private Brush GetSuccessBackground() => ColorEx.FromArgb(0xFF, 0xDF, 0xF6, 0xDD).ToSolidBrush(1);

    private Brush GetSuccessForeground() => ColorEx.FromArgb(0xFF, 0x10, 0x7C, 0x10).ToSolidBrush(1);

    /// <summary>
    /// A line between items: the border colour.
    /// </summary>
    private Brush GetDividerBrush() => BorderBrush;
  }
}
