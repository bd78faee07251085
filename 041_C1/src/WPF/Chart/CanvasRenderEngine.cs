/*
 * Lets the chart core draw on a WPF canvas by implementing its render-engine interfaces on top of
 * the canvas renderer. Each member converts the core's point, rect, size and text-wrapping values
 * to their WPF counterparts and forwards them to the base class overload.
 */
using System.Windows;
using Rect = C1.Chart._Rect;
using Point = C1.Chart._Point;
using _Size = C1.Chart._Size;
using TextWrapping = C1.Chart.TextWrapping;
using C1.WPF.Rendering;
using C1.Chart;
using C1.WPF.Chart;

namespace C1.WPF.Chart
{
    internal class CanvasRenderEngine : CanvasRenderingEngine, C1.Chart.IRenderEngine, C1.Chart.IRenderEngine2
    {
        #region Conversion

        public void DrawString(string s, Point pos)
        {
            DrawString(s, pos.ToPoint());
        }

        public void DrawString(string s, Rect area, TextWrapping textWrapping = default(TextWrapping))
        {
            DrawString(s, area.ToRect(), (C1TextWrapping)textWrapping);
        }

        public void DrawStringRotated(string s, Point pos, Point center, double angle)
        {
            DrawStringRotated(s, pos.ToPoint(), center.ToPoint(), angle);
        }

        public _Size MeasureString(string s, _Size sz)
        {
            var ss = MeasureString(s, sz.ToSize());
            return new _Size(ss.Width, ss.Height);
        }

        public void SetClipRect(Rect? rect)
        {
            // A null clip rect stays null after conversion rather than becoming an empty rect.
            SetClipRect(rect == null ? default(System.Windows.Rect?) : rect.Value.ToRect());
        }

        _Size C1.Chart.IRenderEngine.MeasureString(string s)
        {
            // Null or empty text measures as a zero size without calling the base measurement.
            if (string.IsNullOrEmpty(s)) return default(_Size);
            var ss = MeasureString(s);
            return new _Size(ss.Width, ss.Height);
        }

        #endregion Conversion
    }
}
