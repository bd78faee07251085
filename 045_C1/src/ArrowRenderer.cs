/*
 * Draws arrow heads for diagram edges on an IRenderEngine, given a segment from the arrow's base
 * point to its tip. Draw picks a routine by ArrowStyle. The Normal, Diamond and Generalization
 * routines build polygon vertices from the segment's direction and its perpendicular, then pass
 * them to RenderArrow. Tee draws two lines instead, and Normal may draw a circle first. The del
 * argument changes only the Normal and Tee shapes.
 */
using System;
using System.Linq;
using C1.Chart;

static class ChartPointExtensions
{
    /// <summary>
    /// Returns the Euclidean length of the point read as a vector; for example, (3, 4) gives 5.
    /// </summary>
    public static double Length(this C1.Chart._Point p)
    {
        return Math.Sqrt(p.X * p.X + p.Y * p.Y);
    }
}

class ArrowRenderer
{
    internal const double DefaultArrowSize = 25d;

    // 12.5 degrees in radians
    const double halfArrowAngle = 0.2181661564992912;

    /// <summary>
    /// Only Normal, Tee, Diamond and Generalization are drawn. Default, None and any other value
    /// throw InvalidOperationException, so callers must resolve or skip those styles first.
    /// </summary>
    internal static void Draw(IRenderEngine engine, C1.Chart._Point fromPoint, C1.Chart._Point toPoint, double del, ArrowStyle style)
    {
        switch (style)
        {
            case ArrowStyle.Normal:
                DrawNormalArrow(engine, ref fromPoint, ref toPoint, del); // a solid triangle
                break;
            case ArrowStyle.Tee:
                RenderTeeArrow(engine, ref fromPoint, ref toPoint, del); // a line
                break;
            case ArrowStyle.Diamond:
                DrawDiamondArrow(engine, ref fromPoint, ref toPoint, del);
                break;
            case ArrowStyle.Generalization:
                DrawGeneralizationArrow(engine, ref fromPoint, ref toPoint, del); // a triangle
                break;
            default:
                throw new InvalidOperationException();
        }
    }

    internal static void DrawNormalArrow(IRenderEngine engine, ref C1.Chart._Point fromPoint, ref C1.Chart._Point toPoint, double del)
    {
        C1.Chart._Point[] points;

        // When del is exactly 1 the head is a solid triangle. Its base half-width is the segment
        // length times tan(12.5°), which gives a 25° point at toPoint; a 20-unit segment gives a
        // half-width of about 4.43. If the two points coincide, the length is zero and the
        // coordinates come out as NaN.
        if (del == 1)
        {
            C1.Chart._Point dir1 =  new C1.Chart._Point(toPoint.X - fromPoint.X, toPoint.Y - fromPoint.Y);
            double height = ChartPointExtensions.Length(new C1.Chart._Point(dir1.X / ChartPointExtensions.Length(dir1), dir1.Y / ChartPointExtensions.Length(dir1))) * Math.Tan(halfArrowAngle);
            C1.Chart._Point off = new C1.Chart._Point(-dir1.Y * height, dir1.X * height);
            points = new C1.Chart._Point[] { new C1.Chart._Point(fromPoint.X + off.X, fromPoint.Y + off.Y),
                                         new C1.Chart._Point(toPoint.X, toPoint.Y),
                                         new C1.Chart._Point(fromPoint.X - off.X, fromPoint.Y - off.Y) };
        }
        else
        {
            // the segment, e.g.
                //    |
                //   / \
                //  f   \
                // /     \
            // *  \      \
            // t   \      t
            //
            // triangle f-t-t
            // circle of center c
            C1.Chart._Point dir = new C1.Chart._Point(toPoint.X - fromPoint.X, toPoint.Y - fromPoint.Y);
            C1.Chart._Point dirNormalized = new C1.Chart._Point(dir.X / ChartPointExtensions.Length(dir), dir.Y / ChartPointExtensions.Length(dir));
            C1.Chart._Point orth = new C1.Chart._Point(-dir.Y, dir.X);

            // Half of del is added to each side of the head. For example, del 4 gives x = 2, so
            // the tip becomes a flat end 4 units wide.
            double x = 0.5 * del;
            C1.Chart._Point top = new C1.Chart._Point(x * -dirNormalized.Y, x * dirNormalized.X);

            double alpha = halfArrowAngle;
            orth.X *= ChartPointExtensions.Length(dirNormalized) * Math.Tan(alpha);
            orth.Y *= ChartPointExtensions.Length(dirNormalized) * Math.Tan(alpha);

            // The base offset is the 12.5° half-width plus x, so each side runs parallel to the
            // triangle case but shifted outward by x.
            orth.X += top.X;
            orth.Y += top.Y;
            points = new C1.Chart._Point[4];

            points[0] = new C1.Chart._Point(fromPoint.X + orth.X, fromPoint.Y + orth.Y);
            points[1] = new C1.Chart._Point(fromPoint.X - orth.X, fromPoint.Y - orth.Y);
            points[2] = new C1.Chart._Point(toPoint.X - top.X, toPoint.Y - top.Y);
            points[3] = new C1.Chart._Point(toPoint.X + top.X, toPoint.Y + top.Y);
            // A circle rounds off the flat tip. Its radius is x/cos(12.5°) and its centre sits
            // x·tan(12.5°) back from toPoint; x = 2 gives a radius of about 2.05 and a shift of
            // about 0.44. The circle is drawn before the polygon, which paints over it.
            C1.Chart._Point arcCenter = new C1.Chart._Point(toPoint.X - dirNormalized.X * x * Math.Tan(alpha), toPoint.Y - dirNormalized.Y * x * Math.Tan(alpha));
            double r = x/Math.Cos(alpha);
            engine.DrawEllipse(arcCenter.X - r, arcCenter.Y - r, 2 * r, 2 * r);
        }

        RenderArrow(engine, points);
    }

    private static void RenderTeeArrow(IRenderEngine engine, ref C1.Chart._Point fromPoint, ref C1.Chart._Point toPoint, double del)
    {
        // A del of -1 is treated as 1; any other value, including 0, is used as given.
        var x = del == -1? 1: del;


        // The stem runs along the whole segment, and the crossbar is drawn across fromPoint.
        engine.DrawLine(fromPoint.X, fromPoint.Y, toPoint.X, toPoint.Y);

        var dir = toPoint - fromPoint;
        var dir1 = dir;
        dir /= dir.Length;
        var normal = new C1.Chart._Point(-dir.Y, dir.X);

        // The crossbar's half-length is twice the 12.5° half-width plus (1 + x) along its own
        // direction. For example, a 20-unit segment with del 1 gives about 8.87 + 2 = 10.87 on
        // each side.
        normal *= 2 * (dir1.Length) * Math.Tan(halfArrowAngle);
        normal += (1 + x) * normal.Normalize();

        engine.DrawLine(fromPoint.X + normal.X, fromPoint.Y + normal.Y, fromPoint.X - normal.X, fromPoint.Y - normal.Y);
    }


    internal static void DrawDiamondArrow(IRenderEngine engine, ref C1.Chart._Point fromPoint, ref C1.Chart._Point toPoint, double del)
    {
        //                      fromPoint
        //                     /         \
        //                    p           \
        //                    |            L
        //   START ---F-----> |             \
        //                    |              \
        //                     q              \
        //                      \              \
        //                       -----toPoint---

        var dir = toPoint - fromPoint;
        var dirLen = dir;
        dir /= dir.Length;
        var normal = new C1.Chart._Point(-dir.Y, dir.X);

        C1.Chart._Point[] points = new C1.Chart._Point[4];
        // The polygon starts one unit behind fromPoint because dir was divided by its length. The
        // side points sit at the midpoint, a third of the length out on each side, so a 30-unit
        // segment yields a diamond 20 units wide.
        points[0] = fromPoint - dir;
        points[1] = fromPoint + (dirLen/2) + normal * (dirLen.Length/3);
        points[2] = toPoint;
        points[3] = fromPoint + (dirLen / 2) - normal * (dirLen.Length/3);
        RenderArrow(engine, points);
    }

    internal static void DrawGeneralizationArrow(IRenderEngine engine, ref C1.Chart._Point fromPoint, ref C1.Chart._Point toPoint, double del) // del is ignored.
    {
        var dir = toPoint - fromPoint;
        var dirLen = dir;
        dir /= dir.Length;
        var normal = new C1.Chart._Point(-dir.Y, dir.X);

        // fromPoint lies on the base between the two side points, so the shape is a triangle with
        // its apex at toPoint and a base as long as the segment; a 20-unit segment puts the side
        // points 10 units either side.
        C1.Chart._Point[] points = new C1.Chart._Point[]
            {
                fromPoint,
                fromPoint + normal*(dirLen.Length/2),
                toPoint,
                fromPoint - normal*(dirLen.Length/2),
            };
        RenderArrow(engine, points);
    }

    private static void RenderArrow(IRenderEngine engine, C1.Chart._Point[] points)
    {
        // DrawPolygon takes parallel X and Y arrays in vertex order.
        engine.DrawPolygon(points.Select(p => p.X).ToArray(), points.Select(p => p.Y).ToArray());
    }
}
