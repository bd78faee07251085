/*
 * Adapts the WPF Direct2D rendering base to the chart's render-engine interfaces: chart geometry
 * values (_Point, _Rect, _Size) are converted to WPF types, passed to the matching base drawing or
 * measuring method, and measured sizes come back as _Size.
 */
using System.Windows;
using C1.WPF.Rendering;
using C1.Chart;

namespace C1.WPF.Chart
{
    internal class Direct2DRenderEngine : Direct2DRenderingEngine, IRenderEngine, IRenderEngine2
    {
        public Direct2DRenderEngine(bool export = false) : base(export) { }
        public void DrawString(string s, _Point pos)
        {
            base.DrawString(s, pos.ToPoint());
        }

        public void DrawString(string s, _Rect area, C1.Chart.TextWrapping textWrapping = C1.Chart.TextWrapping.NoWrap)
        {
            // The chart wrapping value is cast by number to C1TextWrapping, so both enums must
            // keep matching underlying values.
            base.DrawString(s, area.ToRect(), (C1TextWrapping)textWrapping);
        }

        public void DrawStringRotated(string s, _Point pos, _Point center, double angle)
        {
            base.DrawStringRotated(s, pos.ToPoint(), center.ToPoint(), angle);
        }

        public _Size MeasureString(string s, _Size sz)
        {
            var size = base.MeasureString(s, sz.ToSize());
            return new _Size(size.Width, size.Height);
        }
            public void SetClipRect(_Rect? rect)
        {
            // A null chart rect becomes a null WPF Rect; only a present value is converted.
            base.SetClipRect(rect.HasValue ? rect.Value.ToRect() : (Rect?)null);
        }
        /// <summary>
        /// Explicit implementation, so only callers holding an IRenderEngine reference reach this
        /// overload, which uses the base one-argument MeasureString.
        /// </summary>
        _Size IRenderEngine.MeasureString(string s)
        {
            var size = base.MeasureString(s);
            return new _Size(size.Width, size.Height);
        }
    }
}
