/*
 * Holds viewer-wide constants; the maximum click offsets are read once, in the static constructor,
 * from the system double-click rectangle metrics.
 */
using C1.WPF.DxToolkit;

namespace C1.WPF.Viewer
{
    internal static class Const
    {
        private const int SM_CXDOUBLECLK = 36;
        private const int SM_CYDOUBLECLK = 37;

        internal const float AutoScrollDelta = 10f;
        internal static int MaxClickOffsetX;
        internal static int MaxClickOffsetY;

        static Const()
        {
            MaxClickOffsetX = DxWin32.GetSystemMetrics(SM_CXDOUBLECLK);
            MaxClickOffsetY = DxWin32.GetSystemMetrics(SM_CYDOUBLECLK);
        }
    }
}
