// Stand-in for C1.WPF.Core's CursorEx: the mouse cursors that the grid shows over resizable
// column and row edges, and setting an element's cursor.
using System.Windows;
using System.Windows.Input;

namespace C1.WPF.Core
{
    internal static class CursorEx
    {
        /// <summary>
        /// No cursor of its own: the element shows the cursor it inherits.
        /// </summary>
        internal static readonly Cursor None = null;

        internal static Cursor SizeWestEast => Cursors.SizeWE;

        internal static Cursor SizeNorthSouth => Cursors.SizeNS;

        internal static void SetCursor(this FrameworkElement view, Cursor cursor)
        {
            view.Cursor = cursor;
        }
    }
}
