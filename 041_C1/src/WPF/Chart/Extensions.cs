/*
 * Converts the chart's own point, rect and size types to WPF's Point, Rect and Size, and reads
 * axis bounds through the IAxis interface.
 */
using C1.Chart;
using SmartAssembly.Attributes;
using System.Windows;

namespace C1.WPF.Chart
{
    [DoNotObfuscateType]
    internal static class Extensions
    {
        public static double GetMin(this Axis axis)
        {
            // The cast sends the call to the interface member, because an uncast axis.GetMin()
            // could bind back to this same extension and recurse.
            return ((C1.Chart.IAxis)axis).GetMin();
        }

        public static double GetMax(this Axis axis)
        {
            return ((C1.Chart.IAxis)axis).GetMax();
        }

        public static Point ToPoint(this _Point p)
        {
            return new Point(p.X, p.Y);
        }

        public static Rect ToRect(this _Rect r)
        {
            return new Rect(r.Left, r.Top, r.Width, r.Height);
        }

        public static Size ToSize(this _Size size)
        {
            return new Size(size.Width, size.Height);
        }
    }
}
