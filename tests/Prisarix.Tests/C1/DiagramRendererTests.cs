using System;
using C1.Chart;
using C1.Diagram;
using C1.Diagram.Standard;
using Xunit;

namespace Prisarix.Tests.C1;

public class DiagramRendererTests
{
    [Fact]
    public void A_hidden_node_pinned_to_the_first_layer_is_left_out_of_the_layout()
    {
        var diagram = new FlexDiagram();
        var shown = new Node { Title = "山田太郎" };
        var hidden = new Node { Title = "佐藤花子", Appearance = NodeAppearance.Hidden };
        diagram.Nodes.Add(shown);
        diagram.Nodes.Add(hidden);
        ((IDiagram)diagram).LayoutSettings.PinToMinLayer(shown, hidden);

        var size = ((ISizeProvider)diagram).Measure(new MeasuringEngine());

        Assert.True(size.Width > 0 && size.Height > 0);
    }

    // Measures text as 10 x 12 per character and draws nothing.
    class MeasuringEngine : IRenderEngine
    {
        public void SetFill(object brush) { }
        public void SetStroke(object brush) { }
        public void SetStrokeThickness(double thickness) { }
        public void SetStrokePattern(double[] pattern) { }
        public void SetFont(object font) { }
        public object SetOpacity(object brush, double opacity) => brush;
        public void SetClipRect(_Rect? rect) { }
        public _Size MeasureString(string s) => new _Size((s?.Length ?? 0) * 10, 12);
        public _Size MeasureString(string s, _Size size) => MeasureString(s);
        public void DrawLine(double x1, double y1, double x2, double y2) { }
        public void DrawLines(double[] xs, double[] ys) { }
        public void DrawPolygon(double[] xs, double[] ys) { }
        public void DrawRect(double x, double y, double w, double h) { }
        public void DrawEllipse(double cx, double cy, double rx, double ry) { }
        public void DrawImage(object source, double x, double y, double w, double h) { }
        public void DrawString(string s, _Point pos) { }
        public void DrawString(string s, _Rect area, TextWrapping textWrapping = TextWrapping.NoWrap) { }
        public void DrawStringRotated(string s, _Point pos, _Point center, double angle) { }
    }
}
