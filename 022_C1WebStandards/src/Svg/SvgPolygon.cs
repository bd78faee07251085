/*
 * Polygon, line, polyline, ellipse and circle shapes, each describing one figure in three matching
 * forms. GetCommands returns absolute move, line, arc and close command objects. Path returns the
 * same figure as path data text. ToXml adds the shape's own attributes to the element built by the
 * base class. Every number goes through FormattableString.Invariant, so decimals are written with
 * a dot in every culture. Ellipse and circle are traced as four quarter arcs. The trace starts at
 * the rightmost point and passes through the points at CY plus the y-radius, at CX minus the
 * x-radius, and at CY minus the y-radius.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Numerics;

namespace C1.WebStandards.Svg
{
    /// <summary>
    /// Represent the svg polygon.
    /// </summary>
    public class SvgPolygon : SvgBasicShape
    {
        /// <summary>
        /// Gets list of polygon points.
        /// List may contains NaN if it contains invalid numbers.
        /// </summary>
        public IReadOnlyList<Vector2> Points { get; internal set; }

        /// <inheritdoc/>
        protected override IReadOnlyList<SvgCommand> GetCommands()
        {
            // The first point becomes a moveto, and each later point becomes a lineto from the
            // point before it. An empty Points list skips the loop.
            List<SvgCommand> commands = new List<SvgCommand>();
            bool first = true;

            foreach (Vector2 point in Points)
            {
                if (first)
                {
                    commands.Add(new SvgMoveCommand(SvgCommandCoordinates.Absolute, (float)point.X, (float)point.Y));
                    first = false;
                    continue;
                }

                commands.Add(new SvgLineCommand(SvgCommandCoordinates.Absolute, (float)point.X, (float)point.Y));
            }

            // The close command is always appended, even when Points is empty, and it joins the
            // last point back to the first. Points (0,0), (10,0), (0,10) give M, L, L, Z.
            commands.Add(new SvgCloseCommand(SvgCommandCoordinates.Absolute));

            return commands;
        }

        /// <inheritdoc/>
        public override string Path => "M " + string.Join(" L ", Points.Select(p => FormattableString.Invariant($"{p.X} {p.Y}"))) + "Z";

        internal override System.Xml.Linq.XElement ToXml()
        {
            System.Xml.Linq.XElement element = base.ToXml();
            // The points attribute puts a comma inside each pair and a space between pairs, as in
            // "0,0 10,0 0,10". Path instead separates coordinates with spaces and joins pairs with
            // L.
            element.SetAttributeValue("points", string.Join(" ", Points.Select(point => FormattableString.Invariant($"{point.X},{point.Y}")).ToArray()));

            return element;
        }

        internal override string GetXmlName()
        {
            return "polygon";
        }
    }

    /// <summary>
    /// Represent the svg line.
    /// </summary>
    public class SvgLine : SvgBasicShape
    {
        /// <summary>
        /// Gets the x-axis coordinate of the first end point.
        /// </summary>
        public double X1 { get; internal set; }

        /// <summary>
        /// Gets the y-axis coordinate of the first end point.
        /// </summary>
        public double Y1 { get; internal set; }

        /// <summary>
        /// Gets the x-axis coordinate of the second end point.
        /// </summary>
        public double X2 { get; internal set; }

        /// <summary>
        /// Gets the y-axis coordinate of the second end point.
        /// </summary>
        public double Y2 { get; internal set; }

        /// <inheritdoc/>
        protected override IReadOnlyList<SvgCommand> GetCommands()
        {
            // One moveto and one lineto with no close command, so the figure is a single open
            // segment between the two end points.
            return new List<SvgCommand>(2)
            {
                new SvgMoveCommand(SvgCommandCoordinates.Absolute, (float)X1, (float)Y1),
                new SvgLineCommand(SvgCommandCoordinates.Absolute, (float)X2, (float)Y2)
            };
        }

        /// <inheritdoc/>
        public override string Path => FormattableString.Invariant($"M {X1} {Y1} L {X2} {Y2}");

        internal override System.Xml.Linq.XElement ToXml()
        {
            System.Xml.Linq.XElement element = base.ToXml();
            // Each coordinate is written as its own attribute in invariant form, so 0.5 is stored
            // as "0.5" regardless of the current culture.
            element.SetAttributeValue("x1", FormattableString.Invariant($"{X1}"));
            element.SetAttributeValue("x2", FormattableString.Invariant($"{X2}"));
            element.SetAttributeValue("y1", FormattableString.Invariant($"{Y1}"));
            element.SetAttributeValue("y2", FormattableString.Invariant($"{Y2}"));

            return element;
        }

        internal override string GetXmlName()
        {
            return "line";
        }
    }

    /// <summary>
    /// Represent the svg polyline.
    /// </summary>
    public class SvgPolyLine : SvgBasicShape
    {
        /// <summary>
        /// Gets list of polyline points.
        /// List may contains NaN if it contains invalid numbers.
        /// </summary>
        public IReadOnlyList<Vector2> Points { get; internal set; }

        /// <inheritdoc/>
        protected override IReadOnlyList<SvgCommand> GetCommands()
        {
            // Same walk as the polygon but without a close command, so the figure stays open. An
            // empty Points list yields an empty command list.
            List<SvgCommand> commands = new List<SvgCommand>();
            bool first = true;

            foreach (Vector2 point in Points)
            {
                if (first)
                {
                    commands.Add(new SvgMoveCommand(SvgCommandCoordinates.Absolute, (float)point.X, (float)point.Y));
                    first = false;
                    continue;
                }

                commands.Add(new SvgLineCommand(SvgCommandCoordinates.Absolute, (float)point.X, (float)point.Y));
            }

            return commands;
        }

        /// <inheritdoc/>
        public override string Path => "M " + string.Join(" L ", Points.Select(p => FormattableString.Invariant($"{p.X} {p.Y}")));

        internal override System.Xml.Linq.XElement ToXml()
        {
            System.Xml.Linq.XElement element = base.ToXml();
            // Uses the same comma-and-space points format as the polygon. The two shapes differ
            // only in whether the figure is closed.
            element.SetAttributeValue("points", string.Join(" ", Points.Select(point => FormattableString.Invariant($"{point.X},{point.Y}")).ToArray()));

            return element;
        }

        internal override string GetXmlName()
        {
            return "polyline";
        }
    }

    /// <summary>
    /// Represent the svg ellipse.
    /// </summary>
    public class SvgEllipse : SvgBasicShape
    {
        /// <summary>
        /// Gets center coordinate in x-axis.
        /// </summary>
        public double CX { get; internal set; }

        /// <summary>
        /// Gets center coordinate in y-axis.
        /// </summary>
        public double CY { get; internal set; }

        /// <summary>
        /// Gets radius of ellipse in x-axis.
        /// </summary>
        public double RX { get; internal set; }

        /// <summary>
        /// Gets radius of ellipse in y-axis.
        /// </summary>
        public double RY { get; internal set; }

        /// <inheritdoc/>
        protected override IReadOnlyList<SvgCommand> GetCommands()
        {
            // Each arc uses rotation 0, large-arc false and sweep true, and covers a quarter turn.
            // For CX=10, CY=20, RX=5, RY=3 the points run (15,20), (10,23), (5,20), (10,17) and
            // back to (15,20).
            return new List<SvgCommand>(6)
            {
                new SvgMoveCommand(SvgCommandCoordinates.Absolute, (float)(CX + RX), (float)(CY)),
                new SvgArcCommand(SvgCommandCoordinates.Absolute, (float)RX, (float)RY, 0, false, true, (float)CX, (float)(CY + RY)),
                new SvgArcCommand(SvgCommandCoordinates.Absolute, (float)RX, (float)RY, 0, false, true, (float)(CX - RX), (float)(CY)),
                new SvgArcCommand(SvgCommandCoordinates.Absolute, (float)RX, (float)RY, 0, false, true, (float)CX, (float)(CY - RY)),
                new SvgArcCommand(SvgCommandCoordinates.Absolute, (float)RX, (float)RY, 0, false, true, (float)(CX + RX), (float)(CY)),
                new SvgCloseCommand(SvgCommandCoordinates.Absolute)
            };
        }

        /// <inheritdoc/>
        public override string Path => FormattableString.Invariant($"M {CX + RX} {CY} A {RX} {RY} 0 0 1 {CX} {CY + RY} ") +
                    FormattableString.Invariant($"A {RX} {RY} 0 0 1 {CX - RX} {CY} A {RX} {RY} 0 0 1 {CX} {CY - RY} A {RX} {RY} 0 0 1 {CX + RX} {CY} Z");

        internal override System.Xml.Linq.XElement ToXml()
        {
            System.Xml.Linq.XElement element = base.ToXml();
            // Only the center and radii are stored as attributes. The arc form exists only in
            // GetCommands and Path.
            element.SetAttributeValue("cx", FormattableString.Invariant($"{CX}"));
            element.SetAttributeValue("cy", FormattableString.Invariant($"{CY}"));
            element.SetAttributeValue("rx", FormattableString.Invariant($"{RX}"));
            element.SetAttributeValue("ry", FormattableString.Invariant($"{RY}"));

            return element;
        }

        internal override string GetXmlName()
        {
            return "ellipse";
        }
    }

    /// <summary>
    /// Represent the svg circle.
    /// </summary>
    public class SvgCircle : SvgBasicShape
    {
        /// <summary>
        /// Gets center coordinate in x-axis.
        /// </summary>
        public double CX { get; internal set; }

        /// <summary>
        /// Gets center coordinate in y-axis.
        /// </summary>
        public double CY { get; internal set; }

        /// <summary>
        /// Gets radius of circle.
        /// </summary>
        public double R { get; internal set; }

        /// <inheritdoc/>
        protected override IReadOnlyList<SvgCommand> GetCommands()
        {
            // Same quarter-arc trace as the ellipse, with R used as both radii. For CX=0, CY=0,
            // R=2 the points run (2,0), (0,2), (-2,0), (0,-2) and back to (2,0).
            return new List<SvgCommand>(6)
            {
                new SvgMoveCommand(SvgCommandCoordinates.Absolute, (float)(CX + R), (float)(CY)),
                new SvgArcCommand(SvgCommandCoordinates.Absolute, (float)R, (float)R, 0, false, true, (float)CX, (float)(CY + R)),
                new SvgArcCommand(SvgCommandCoordinates.Absolute, (float)R, (float)R, 0, false, true, (float)(CX - R), (float)(CY)),
                new SvgArcCommand(SvgCommandCoordinates.Absolute, (float)R, (float)R, 0, false, true, (float)CX, (float)(CY - R)),
                new SvgArcCommand(SvgCommandCoordinates.Absolute, (float)R, (float)R, 0, false, true, (float)(CX + R), (float)(CY)),
                new SvgCloseCommand(SvgCommandCoordinates.Absolute)
            };
        }

        /// <inheritdoc/>
        public override string Path => FormattableString.Invariant($"M {CX + R} {CY} A {R} {R} 0 0 1 {CX} {CY + R} ") +
            FormattableString.Invariant($"A {R} {R} 0 0 1 {CX - R} {CY} A {R} {R} 0 0 1 {CX} {CY - R} A {R} {R} 0 0 1 {CX + R} {CY} Z");

        internal override System.Xml.Linq.XElement ToXml()
        {
            System.Xml.Linq.XElement element = base.ToXml();
            // A single r attribute holds the radius, unlike the ellipse, which writes rx and ry
            // separately.
            element.SetAttributeValue("cx", FormattableString.Invariant($"{CX}"));
            element.SetAttributeValue("cy", FormattableString.Invariant($"{CY}"));
            element.SetAttributeValue("r", FormattableString.Invariant($"{R}"));

            return element;
        }

        internal override string GetXmlName()
        {
            return "circle";
        }
    }
}
