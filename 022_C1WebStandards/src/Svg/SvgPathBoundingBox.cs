using System;
using System.Numerics;
using System.Runtime.CompilerServices;

namespace C1.WebStandards.Svg
{
    /// <summary>
    /// Structure representing minimal axis-aligned bounding box of points
    /// in continuous coordinate space. Treats all points as if they
    /// belong to centers of columns. Can be easily converted to a rectangle
    /// of columns or pixels.
    /// </summary>
    public class SvgPathBoundingBox
    {
        /// <summary>
        /// Minimal X value among all inserted points. Initially is positive infinity.
        /// </summary>
        public double MinX = double.PositiveInfinity;

        /// <summary>
        /// Minimal Y value among all inserted points. Initially is positive infinity.
        /// </summary>
        public double MinY = double.PositiveInfinity;

        /// <summary>
        /// Maximal X value among all inserted points. Initially is negative infinity.
        /// </summary>
        public double MaxX = double.NegativeInfinity;

        /// <summary>
        /// Maximal Y value among all inserted points. Initially is negative infinity.
        /// </summary>
        public double MaxY = double.NegativeInfinity;

        /// <summary>
        /// Extends current bounding box to include given point.
        /// </summary>
        /// <param name="p">Point to include.</param>
        public void Include(Vector2 p)
        {
            MinX = Math.Min(MinX, p.X);
            MinY = Math.Min(MinY, p.Y);
            MaxX = Math.Max(MaxX, p.X);
            MaxY = Math.Max(MaxY, p.Y);
        }

        /// <summary>
        /// Extends current bounding box to include another given bounding box.
        /// </summary>
        /// <param name="boundingBox">Bounding box to include.</param>
        public void Include(SvgPathBoundingBox boundingBox)
        {
            MinX = Math.Min(MinX, boundingBox.MinX);
            MinY = Math.Min(MinY, boundingBox.MinY);
            MaxX = Math.Max(MaxX, boundingBox.MaxX);
            MaxY = Math.Max(MaxY, boundingBox.MaxY);
        }

        /// <summary>
        /// Extends current bounding box to include given points.
        /// </summary>
        /// <remarks>
        /// It is more effective to include them one by one using <see cref="Include(Vector2)"/>.
        /// </remarks>
        /// <param name="points">Array of points.</param>
        public void Include(params Vector2[] points)
        {
            foreach (var p in points)
            {
                Include(p);
            }
        }

        /// <summary>
        /// Returns a human-readable description of the bounding box for debugging purposes.
        /// </summary>
        /// <returns>Human-readable string describing the bounding box.</returns>
        public override string ToString()
        {
            return FormattableString.Invariant($"BoundingBox: Min({MinX},{MinY}) Max({MaxX},{MaxY})");
        }

        /// <summary>
        /// Converts the bounding box to a rectangle. If the box is empty or not finite,
        /// returns all-zero rectangle.
        /// </summary>
        /// <returns>Tuple containing left, top, width and height of a bounding rectangle.</returns>
        public (double Left, double Top, double Width, double Height) ToRect()
        {
            // A box that never received a point still has infinite sides and is reported as all
            // zeros.
            if (!MinX.IsFinite() || !MinY.IsFinite() || !MaxX.IsFinite() || !MaxY.IsFinite())
            {
                return (0, 0, 0, 0);
            }

            return (MinX, MinY, (MaxX - MinX), MaxY - MinY);
        }
    }
}
