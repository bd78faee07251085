// The rest of the suite's C1.WPF.C1Colors helper that C1.WPF.Document's graphics call: the
// transparent colour (as C1.Interop.C1Colors makes it).
using DrawingColor = System.Drawing.Color;

namespace C1.WPF
{
    internal static partial class C1Colors
    {
        internal static DrawingColor Transparent => C1.Interop.C1Colors.Transparent;
    }
}
