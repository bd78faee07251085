/*
 * Holds fixed values for scroll bar sizes, the smooth scroll step, double-click time and distance,
 * the auto-search reset delay and link colours, used in place of values read from the system.
 */
using System;
using System.Windows;
using System.Windows.Media;
using C1.Util.DX;

namespace C1.WPF.Viewer
{
    class SystemInformation // SystemInformation class is not included in Silverlight 
    {
        public const int VerticalScrollBarWidth = 18;
        public const int HorizontalScrollBarHeight = 18;
        public const double SmoothScrollStep = 0.15d;
        public const Int32 DoubleClickTime = 400;
        public const Double DoubleClickDistance = 4;
        public const Int32 AutoSearchResetDelay = 400;
        public static readonly Color LinkColor = Colors.Blue;
        public static readonly Color VisitedLinkColor = Colors.Purple;
    }
}
