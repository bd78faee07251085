// Stand-in for C1.WPF.Core's DockEx: the axis a dock edge lies across and the opposite edge, as
// the docking controls call them.
using System.Windows.Controls;

namespace C1.WPF.Core
{
    internal static class DockEx
    {
        /// <summary>
        /// Left and Right dock along the horizontal axis, Top and Bottom along the vertical one.
        /// </summary>
        internal static Orientation GetOrientation(this Dock dock)
        {
            return dock == Dock.Left || dock == Dock.Right ? Orientation.Horizontal : Orientation.Vertical;
        }

        internal static Dock GetOpposite(Dock dock)
        {
            switch (dock)
            {
                case Dock.Left:
                    return Dock.Right;
                case Dock.Right:
                    return Dock.Left;
                case Dock.Top:
                    return Dock.Bottom;
                default:
                    return Dock.Top;
            }
        }
    }
}
