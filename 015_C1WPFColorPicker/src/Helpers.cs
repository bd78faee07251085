/*
 * Extension methods give a Point's coordinates as integers.
 */
using System.Windows;

namespace C1.WPF.ColorPicker
{
    static class Helpers
    {
        internal static int X(this Point p)
        {
            // The cast truncates toward zero, so 2.7 gives 2 and -2.7 gives -2.
            return (int)p.X;
        }

        internal static int Y(this Point p)
        {
            return (int)p.Y;
        }
    }
}
