/*
 * Lets the chart core render to SVG by implementing its render-engine interfaces on top of the SVG
 * renderer. Each member converts the core's point, rect, size and text-wrapping types to WPF ones
 * and forwards them to the base overloads.
 */
using System.Windows;
using System.Windows.Media;
using Rect = C1.Chart._Rect;
using Point = C1.Chart._Point;
using _Size = C1.Chart._Size;
using TextWrapping = C1.Chart.TextWrapping;
using C1.WPF.Rendering;
using C1.Chart;
using C1.WPF.Chart;
using GeometryGroup = System.Windows.Media.GeometryGroup;
using Geometry = System.Windows.Media.Geometry;
using GuidelineSet = System.Windows.Media.GuidelineSet;

namespace C1.WPF.Chart
{
    internal class SvgRenderEngine : SvgRenderingEngine, C1.Chart.IRenderEngine, C1.Chart.IRenderEngine2
    {
        #region Conversion Code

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
            // A null clip rect is passed on as null rather than as an empty rect.
            SetClipRect(rect == null ? default(System.Windows.Rect?) : rect.Value.ToRect());
        }
        _Size C1.Chart.IRenderEngine.MeasureString(string s)
        {
            // Every string, empty or null included, goes straight to the base measurement, with no
            // zero-size shortcut.
            var ss = MeasureString(s);
            return new _Size(ss.Width, ss.Height);
        }
        /// <summary>
        /// The drawing width and height are handed unchanged to the base SVG renderer.
        /// </summary>
        public SvgRenderEngine(double w, double h) : base(w, h)
        {
        }

        #endregion conversion
    }
}
