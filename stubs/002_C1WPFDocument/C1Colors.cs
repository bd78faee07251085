// Stand-in for the suite's C1.WPF.C1Colors helper, with the call C1.WPF.Document makes: a WPF
// colour packed as an ARGB integer.
using System.Windows.Media;

namespace C1.WPF
{
    internal static partial class C1Colors
    {
        internal static int ToArgb(Color color) => (color.A << 24) | (color.R << 16) | (color.G << 8) | color.B;
    }
}
