using System;
using System.Numerics;

namespace C1.WebStandards.Svg
{
    /// <summary>
    /// Abstract class for the path commands.
    /// <see cref="SvgMoveCommand"/>, <see cref="SvgLineCommand"/>, <see cref="SvgArcCommand"/>,
    /// <see cref="SvgCloseCommand"/>, <see cref="SvgCubicCurveCommand"/>,
    /// <see cref="SvgQuadraticCurveCommand"/>
    /// </summary>
    public abstract class SvgCommand
    {
        /// <summary>
        /// Extends bounding box to fit that SvgCommand.
        /// </summary>
        /// <param name="current">Last point before this command.</param>
        /// <param name="bbox">Bounding box to extend.</param>
        public abstract void ExtendBounds(ref Vector2 current, SvgPathBoundingBox bbox);

        /// <summary>
        /// Initialize the <see cref="SvgCommand"/> class.
        /// </summary>
        /// <param name="kind">Gets the type directive of path data string.</param>
        /// <param name="coordinates">Gets the flag whether all coordinates are absolute 
        /// or relative to current point.</param>
        public SvgCommand(SvgCommandKind kind, SvgCommandCoordinates coordinates)
        {
            Kind = kind;
            Coordinates = coordinates;
        }

        /// <summary>
        /// Gets the type directive of path data string.
        /// </summary>
        public SvgCommandKind Kind { get; }

        /// <summary>
        /// Gets the flag whether all coordinates are absolute 
        /// or relative to current point.
        /// </summary>
        public SvgCommandCoordinates Coordinates { get; }
    }

    /// <summary>
    /// SVG close path command. Draw a Z command to join the last point 
    /// with the first point in the sub-path.
    /// </summary>
    public class SvgCloseCommand : SvgCommand
    {
        /// <summary>
        /// Initialize SvgCloseCommand with specified parameters.
        /// </summary>
        /// <param name="coordinates">Gets the flag whether all coordinates are absolute 
        /// or relative to current point.</param>
        public SvgCloseCommand(SvgCommandCoordinates coordinates) :
            base(SvgCommandKind.Close, coordinates)
        { }

        /// <inheritdoc/>
        public override string ToString()
        {
            if (Coordinates == SvgCommandCoordinates.Absolute)
            {
                return "Z";
            }
            else
            {
                return "z";
            }
        }

        /// <inheritdoc/>
        public override void ExtendBounds(ref Vector2 current, SvgPathBoundingBox bbox)
        {
        }
    }

    /// <summary>
    /// SVG move command. Draw move command from a moveto command.
    /// </summary>
    public class SvgMoveCommand : SvgCommand
    {
        /// <summary>
        /// Initialize SvgMoveCommand with specified parameters.
        /// </summary>
        /// <param name="coordinates">Gets the flag whether all coordinates are absolute 
        /// or relative to current point.</param>
        /// <param name="x">The x-axis coordinate of the end point of this path segment.</param>
        /// <param name="y">The y-axis coordinate of the end point of this path segment.</param>
        public SvgMoveCommand(SvgCommandCoordinates coordinates, float x, float y) :
            base(SvgCommandKind.Move, coordinates)
        {
            X = x;
            Y = y;
        }

        /// <summary>
        /// Gets the x-axis coordinate of the end point of this path segment.
        /// </summary>
        public float X { get; }

        /// <summary>
        /// Gets the y-axis coordinate of the end point of this path segment.
        /// </summary>
        public float Y { get; }

        /// <inheritdoc/>
        public override string ToString()
        {
            if (Coordinates == SvgCommandCoordinates.Absolute)
            {
                return FormattableString.Invariant($"M{X} {Y}");
            }
            else
            {
                return FormattableString.Invariant($"m{X} {Y}");
            }
        }

        /// <inheritdoc/>
        public override void ExtendBounds(ref Vector2 current, SvgPathBoundingBox bbox)
        {
            if (Coordinates == SvgCommandCoordinates.Absolute)
            {
                current = new Vector2(X, Y);
            }
            else
            {
                current = new Vector2(current.X + X, current.Y + Y);
            }
            bbox.Include(current);
        }
    }
}
