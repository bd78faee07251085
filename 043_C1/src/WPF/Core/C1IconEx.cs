using System.Windows;
using System.Windows.Media;

namespace C1.WPF.Core
{
    internal static class C1IconEx
    {
        #region C1VectorIcon members
        /// <summary>Gets the foreground brush of the icon.</summary>
        /// <param name="icon">Represents the icon control.</param>
        /// <returns>Returns brush.</returns>
        public static Brush GetForeground(this C1Icon icon)
        {
            return icon.Foreground;
        }
        /// <summary>Sets the foreground brush of the icon, or clears it when the brush is null.</summary>
        /// <param name="icon">Represents the icon control.</param>
        /// <param name="brush">Represents the brush.</param>
        public static void SetForeground(this C1Icon icon, Brush brush)
        {
            if (brush != null)
                icon.Foreground = brush;
            else
                icon.ClearValue(C1Icon.ForegroundProperty);
        }

        /// <summary>
        /// A null brush clears the local value instead of storing null. This lets StrokeBrush fall
        /// back to a style value or its default.
        /// </summary>
        public static void SetStrokeColor(this C1VectorIcon icon, Brush brush)
        {
            if (brush != null)
                icon.StrokeBrush = brush;
            else
                icon.ClearValue(C1VectorIcon.StrokeBrushProperty);
        }
        #endregion C1VectorIcon members
    }
}
