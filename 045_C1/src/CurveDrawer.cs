/*
 * Static helpers that draw MSAGL curves through the render engine and convert layout points to
 * chart points.
 */
using C1.Chart;
using Microsoft.Msagl.Core.Geometry;
using Microsoft.Msagl.Core.Geometry.Curves;
using Microsoft.Msagl.Core.Layout;
using System.Collections.Generic;
using System.Linq;
using _Point = C1.Chart._Point;

internal class CurveDrawer
{
    public static void DrawCurve(IRenderEngine engine, ICurve curve, bool isLine = false)
    {
        var line = curve as LineSegment;

        // A straight segment is drawn as a single line.
        if (line != null)
        {
            engine.DrawLine(line.Start.X, line.Start.Y, line.End.X, line.End.Y);
            return;
        }

        // In line mode a composite Curve is drawn segment by segment, so its straight parts stay
        // exact.
        if (isLine)
        {
            var cur = curve as Curve;
            if (cur != null)
            {
                foreach (var item in cur.Segments)
                {
                    DrawCurve(engine, item, isLine);
                }
                return;
            }
        }

        var X = new List<double>();
        var Y = new List<double>();
        // Other curves are sampled at about 100 equal parameter steps from ParStart; ParEnd itself
        // is excluded, so an open curve stops just short of its end.
        for (double pos = curve.ParStart; pos < curve.ParEnd; pos += 0.01 * (curve.ParEnd - curve.ParStart))
        {
            var pt = curve[pos];
            X.Add(pt.X);
            Y.Add(pt.Y);
        }

        if (isLine)
        {
            engine.DrawLines(X.ToArray(), Y.ToArray());
        }
        else
        {
            engine.DrawPolygon(X.ToArray(), Y.ToArray());
        }
    }

    /// <summary>
    /// Shifts x by rect.Left and flips y about rect.Top; e.g. (5, 20) with Left 10 and Top 100
    /// becomes (15, 80).
    /// </summary>
    public static _Point ToScreenPoint(_Rect rect, Point pt)
    {
        return new _Point()
        {
            X = pt.X + rect.Left,
            Y = rect.Top - pt.Y
        };
    }
}
