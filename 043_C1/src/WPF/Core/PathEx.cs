/*
 * Switches a StreamGeometry to the even-odd fill rule; WPF allows this only while the geometry is
 * unfrozen.
 */
using System.Windows.Media;

namespace C1.WPF.Core
{
    internal static class PathEx
    {
        #region Path
        public static void SetFillEvenOdd(this StreamGeometry path)
        {
            path.FillRule = FillRule.EvenOdd;
        }
        #endregion Path
    }
}
