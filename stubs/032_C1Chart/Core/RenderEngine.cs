// Stand-in for the chart core's rendering contracts (C1.Chart IRenderEngine, IRenderEngine2,
// ICustomRenderEngine, ISupportCustomRenderEngine, IRenderer, TextWrapping): the members that the
// renderers call and that the engines (WPF canvas/Direct2D/SVG engines, SvgRenderEngineBase,
// C1.Document's GraphicsRenderEngine) implement.
using System;

namespace C1.Chart
{
    /// <summary>
    /// How text drawn in an area wraps.
    /// </summary>
    public enum TextWrapping
    {
        NoWrap,
        Wrap,
    }

    /// <summary>
    /// Draws the chart: colors are ARGB ints or brushes of the platform, fonts are the platform's.
    /// </summary>
    public interface IRenderEngine
    {
        void SetFill(object brush);
        void SetStroke(object brush);
        void SetStrokeThickness(double thickness);
        void SetStrokePattern(double[] pattern);
        void SetFont(object font);
        object SetOpacity(object brush, double opacity);
        void SetClipRect(_Rect? rect);

        _Size MeasureString(string s);
        _Size MeasureString(string s, _Size size);

        void DrawLine(double x1, double y1, double x2, double y2);
        void DrawLines(double[] xs, double[] ys);
        void DrawPolygon(double[] xs, double[] ys);
        void DrawRect(double x, double y, double w, double h);
        void DrawEllipse(double cx, double cy, double rx, double ry);
        void DrawImage(object source, double x, double y, double w, double h);
        void DrawString(string s, _Point pos);
        void DrawString(string s, _Rect area, TextWrapping textWrapping = TextWrapping.NoWrap);
        void DrawStringRotated(string s, _Point pos, _Point center, double angle);
    }

    /// <summary>
    /// An engine that also draws pie and donut segments (angles in degrees).
    /// </summary>
    public interface IRenderEngine2 : IRenderEngine
    {
        void DrawPieSegment(double cx, double cy, double radius, double angle, double sweep);
        void DrawDonutSegment(double cx, double cy, double radius, double innerRadius, double angle, double sweep);
    }

    /// <summary>
    /// An engine supplied from outside the chart, attached to it while it draws.
    /// </summary>
    public interface ICustomRenderEngine : IRenderEngine, IDisposable
    {
        void Attach(IChart chart);
        void Detach();
    }

    /// <summary>
    /// A chart that can draw itself with a custom engine.
    /// </summary>
    public interface ISupportCustomRenderEngine
    {
        void Attach(ICustomRenderEngine engine);
        void Render(IRenderEngine engine, int w, int h);
        void Detach();
    }

    /// <summary>
    /// Draws itself into an area of the given size.
    /// </summary>
    public interface IRenderer
    {
        void Render(IRenderEngine engine, int w, int h);
    }
}
