/*
 * Draws one routed MSAGL layout edge onto the render engine. RenderEdge reads the curve and
 * arrowhead tips from the layout, resolves a style from the edge's own style and two supplied
 * styles, draws the curve, then the arrows and finally an optional label. It expects each layout
 * edge's UserData to be the diagram IEdge it was built from.
 */
using System.ComponentModel;
using C1.Chart;
using Microsoft.Msagl.Core.Geometry;
using Microsoft.Msagl.Core.Geometry.Curves;
using Microsoft.Msagl.Core.Layout;

namespace C1.Diagram
{
    /// <summary>
    /// Contains information about edge rendering process.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    internal class EdgeRenderer
    {
        /// <summary>
        /// The edge's own style is combined with s2, or replaced by s2 when it is null, and the
        /// result is then combined with s1. When both the edge style and s2 are null, s1 is
        /// returned unchanged.
        /// </summary>
        public static _Style ResolveEdgeStyle(IEdge edge, _Style s1, _Style s2)
        {
            _Style style = edge.GetStyle();
            if (style == null)
            {
                style = s2;
            }
            else
            {
                if (s2 != null)
                    style = style.Combine(s2, true);
            }
            if (style == null)
            {
                return s1;
            }
            return style.Combine(s1, false);
        }

        /// <summary>
        /// Renders an edge with its arrows and label.
        /// </summary>
        /// <param name="engine">Render engine.</param>
        /// <param name="edge">Layout edge.</param>
        /// <param name="s1">Base style.</param>
        /// <param name="s2">Edge style.</param>
        public static void RenderEdge(IRenderEngine engine, Microsoft.Msagl.Core.Layout.Edge edge, _Style s1, _Style s2)
        {
            // A layout edge without a routed curve draws nothing at all, label included.
            if (edge.EdgeGeometry.Curve == null) return;

            // The curve ends are the bases of the arrows; each arrowhead tip is read only when the
            // layout placed an arrowhead at that end.
            Point srcPoint = edge.EdgeGeometry.Curve.Start;
            Point tgtPoint = edge.EdgeGeometry.Curve.End;

            Point? srcArrow = null;
            Point? tgtArrow = null;

            if (edge.ArrowheadAtSource)
                srcArrow = edge.EdgeGeometry.SourceArrowhead.TipPosition;
            if (edge.ArrowheadAtTarget)
                tgtArrow = edge.EdgeGeometry.TargetArrowhead.TipPosition;

            // The cast throws if UserData holds anything other than an IEdge.
            var dedge = (IEdge)edge.UserData;
            var style = ResolveEdgeStyle(dedge, s1, s2);

            engine.SetStroke(style.Stroke);
            engine.SetStrokeThickness(style.StrokeThickness);
            engine.SetStrokePattern(style.StrokePattern);
            engine.SetFill(style.Fill);

            CurveDrawer.DrawCurve(engine, edge.Curve, true);

            // Clears the dash pattern after the curve so the arrowheads and the label background
            // are drawn with a plain stroke.
            engine.SetStrokePattern(null);

            // The arrow runs from the curve end to the arrowhead tip, and its look comes from the
            // resolved ActualSourceArrow or ActualTargetArrow.
            if (srcArrow != null)
                ArrowRenderer.Draw(engine, PointExtensions.ToChartPoint(srcPoint), PointExtensions.ToChartPoint(srcArrow.Value), 1, dedge.ActualSourceArrow);
            if (tgtArrow != null)
                ArrowRenderer.Draw(engine, PointExtensions.ToChartPoint(tgtPoint), PointExtensions.ToChartPoint(tgtArrow.Value), 1, dedge.ActualTargetArrow);

            // A label is drawn only when the layout reserved a box for it and the edge text is
            // non-empty.
            if (edge.Label != null && !string.IsNullOrEmpty(dedge.Text))
            {
                Rectangle bounds = edge.Label.BoundingBox;
                // With a fill set, the label box is painted first without an outline so the text
                // sits on a solid background over the curve.
                if (style.Fill != null)
                {
                    engine.SetStroke(null);
                    engine.SetFill(style.Fill);
                    engine.DrawRect(bounds.Left, bounds.Bottom, bounds.Width, bounds.Height);
                }
                // The text is painted with the stroke colour, so it matches the line colour.
                engine.SetFill(style.Stroke);
                engine.SetFont(style.Font);
                RenderUtils.RenderText(engine, dedge.Text, new _Point(bounds.Center.X, bounds.Center.Y), 1, 1);
            }
        }
    }
}
