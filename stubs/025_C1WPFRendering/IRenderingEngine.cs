// Stand-in for C1.WPF.Rendering's IRenderingEngine: the members that the engines' users (the
// barcode DrawingDevice, the chart's RenderCanvas) call through it; each engine of this assembly
// implements them.
using System.Windows;

namespace C1.WPF.Rendering
{
    internal interface IRenderingEngine
    {
        /// <summary>
        /// Binds the engine to the element it draws into; returns the element it added there, if
        /// any.
        /// </summary>
        object SetCanvas(object canvas);
        void BeginDraw(bool redrawAll, object brush, Size arrangeSize);
        void EndDraw();

        void SetFont(object font);
        void SetFill(object brush);
        void SetStroke(object brush);
        void SetStrokeThickness(double thickness);

        Size MeasureString(string s);
        void DrawString(string s, Point pos);
        void DrawRect(double x, double y, double w, double h);
        void DrawEllipse(double cx, double cy, double rx, double ry);
        void DrawPolygon(double[] xs, double[] ys);
    }
}
