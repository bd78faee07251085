/*
 * Brush factory entry points for drawing code. Solid, radial gradient and linear gradient brushes
 * are each made by forwarding every argument unchanged to the matching BrushEx method, including
 * the default of false for absoluteMappingMode. The nullable brush is returned just as BrushEx
 * gives it.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace C1.WPF.Core
{
    internal static class DrawingContextBrushEx
    {
        #region Brushes
        internal static Brush? CreateSolidBrush(Color color, double opacity)
        {
            return BrushEx.CreateSolidBrush(color, opacity);
        }

        /// <summary>
        /// stops pairs each colour with its offset. The list, transform and spreadMethod reach
        /// BrushEx as they are, with no sorting or checking here.
        /// </summary>
        internal static Brush? CreateRadialGradientBrush(Point center,
            double radius,
            Point? focusCenter,
            double focusRadius,
            List<(Color color, double offset)> stops,
            Transform? transform,
            GradientSpreadMethod spreadMethod,
            bool absoluteMappingMode = false)
        {
            return BrushEx.CreateRadialGradientBrush(center, radius, focusCenter, focusRadius, stops, transform, spreadMethod, absoluteMappingMode);
        }

        internal static Brush? CreateLinearGradientBrush(Point? startPoint,
            Point? endPoint,
            List<(Color color, double offset)> stops,
            Transform? transform,
            GradientSpreadMethod spreadMethod,
            bool absoluteMappingMode = false)
        {
            return BrushEx.CreateLinearGradientBrush(startPoint, endPoint, stops, transform, spreadMethod, absoluteMappingMode);
        }
        #endregion Brushes
    }
}
