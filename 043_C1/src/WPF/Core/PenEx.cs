/*
 * Creates a WPF Pen from stroke settings. It returns null when there is no stroke brush or the
 * width is zero or negative, so callers then draw fill only. A dash style with its offset is set
 * only when a dash array is given.
 */
using System.Windows;
using System.Windows.Media;

namespace C1.WPF.Core
{
    internal static class PenEx
    {
        #region Pen
        internal static Pen? Create(double strokeWidth, Brush? stroke, double[]? strokeDashArray = null, double strokeDashOffset = 0)
        {
            if (stroke == null || strokeWidth <= 0)
            {
                return null;
            }
            var pen = new Pen(stroke, strokeWidth);
            if (strokeDashArray != null)
            {
                pen.DashStyle = new DashStyle(strokeDashArray, strokeDashOffset);
            }
            return pen;
        }
        #endregion Pen
    }
}
