/*
 * Converts an MSAGL point into a chart point with the same coordinates.
 */
using C1.Chart;
using Microsoft.Msagl.Core.Geometry;
using _Point = C1.Chart._Point;

internal static class PointExtensions
{
    public static _Point ToChartPoint(this Microsoft.Msagl.Core.Geometry.Point point)
    {
        return new _Point(point.X, point.Y);
    }
}
