using System;
using System.Collections.Generic;

namespace C1.WebStandards.Svg
{
    /// <summary>
    /// Represent SVG basic shape.
    /// </summary>
    public abstract class SvgBasicShape : SvgElement
    {
        /// <summary>
        /// Get the path for specific shape.
        /// </summary>
        /// <remarks>
        /// For example, 
        /// For circle, the path is: M(Cx + R), CY, A(R, R, 0, 0, 1, CX, CY + R)...
        /// For rectangle, the path is: Mx, y, H(x + width), V (y + height), H x, V y.
        /// </remarks>
        public virtual string Path => string.Empty;

        /// <inheritdoc/>
        protected override IReadOnlyList<SvgCommand> GetCommands()
        {
            string path = Path;
            if (string.IsNullOrWhiteSpace(path))
            {
                return Array.Empty<SvgCommand>();
            }

            return SvgParser.ParsePathData(path.AsSpan());
        }
    }

    /// <summary>
    /// Represent the svg path definition.
    /// </summary>
    public class SvgPath : SvgBasicShape
    {
        /// <summary>
        /// Gets path data string.
        /// </summary>
        /// <value>
        /// Path data string.
        /// </value>
        /// <remarks>
        /// The path data contains a series of commands that are used to draw a shape. 
        /// The commands consist of both a single character and 
        /// a list of coordinates.The coordinates can either be absolute 
        /// (uppercase, relative to the top-left corner of the SVG) 
        /// or relative(lowercase, relative to the previous coordinate).
        /// There are six different types of path commands: "Moveto" ([M] or [m]), 
        /// "Clossepath" ([Z] or [z]), "Lineto" ([L], [l], [H], [h], [V], [v]), 
        /// "Curveto" ([C], [c], [S], [s], [Q], [q], [T], [t]) and 
        /// "Elliptical Arc"[[A], [a]].
        /// </remarks>
        public string Data { get; internal set; }

        /// <inheritdoc/>
        public override string Path => Data;

        internal override System.Xml.Linq.XElement ToXml()
        {
            System.Xml.Linq.XElement element = base.ToXml();
            // The d attribute is written from Path, which for this class is Data unchanged.
            element.SetAttributeValue("d", Path);

            return element;
        }

        internal override string GetXmlName()
        {
            return "path";
        }
    }

    /// <summary>
    /// Represent the svg rect.
    /// </summary>
    public class SvgRect : SvgBasicShape
    {
        /// <summary>
        /// Gets x-axis radius for creating a circular rectangle.
        /// </summary>
        public double RX { get; internal set; }

        /// <summary>
        /// Gets y-axis radius for creating a circular rectangle.
        /// </summary>
        public double RY { get; internal set; }

        /// <inheritdoc/>
        protected override IReadOnlyList<SvgCommand> GetCommands()
        {
            double x = GetAbsoluteX(X);
            double y = GetAbsoluteY(Y);
            double width = GetAbsoluteX(Width);
            double height = GetAbsoluteY(Height);

            // A radius is used only when nonzero; if just one of RX or RY is zero the rounded
            // outline is still built with that zero radius.
            if (RX == 0 && RY == 0)
            {
                return new List<SvgCommand>(6)
                {
                    new SvgMoveCommand(SvgCommandCoordinates.Absolute, (float)x, (float)y),
                    new SvgLineCommand(SvgCommandCoordinates.Absolute, (float)(x + width), (float)y),
                    new SvgLineCommand(SvgCommandCoordinates.Absolute, (float)(x + width), (float)(y + height)),
                    new SvgLineCommand(SvgCommandCoordinates.Absolute, (float)(x), (float)(y + height)),
                    new SvgLineCommand(SvgCommandCoordinates.Absolute, (float)x, (float)(y)),
                    new SvgCloseCommand(SvgCommandCoordinates.Absolute)
                };
            }

            // Goes clockwise from the top edge: each side stops RX or RY short of the corner and a
            // quarter arc with the sweep flag set turns it, for example x=0, width=10, RX=2 gives
            // a top edge from 2 to 8.
            return new List<SvgCommand>(10)
            {
                new SvgMoveCommand(SvgCommandCoordinates.Absolute, (float)(x + RX), (float)y),
                new SvgLineCommand(SvgCommandCoordinates.Absolute, (float)(x + width - RX), (float)y),
                new SvgArcCommand(SvgCommandCoordinates.Absolute, (float)RX, (float)RY, 0, false, true, (float)(x + width), (float)(y + RY)),
                new SvgLineCommand(SvgCommandCoordinates.Absolute, (float)(x + width), (float)(y + height - RY)),
                new SvgArcCommand(SvgCommandCoordinates.Absolute, (float)RX, (float)RY, 0, false, true, (float)(x + width - RX), (float)(y + height)),
                new SvgLineCommand(SvgCommandCoordinates.Absolute, (float)(x + RX), (float)(y + height)),
                new SvgArcCommand(SvgCommandCoordinates.Absolute, (float)RX, (float)RY, 0, false, true, (float)x, (float)(y + height - RY)),
                new SvgLineCommand(SvgCommandCoordinates.Absolute, (float)x, (float)(y + RY)),
                new SvgArcCommand(SvgCommandCoordinates.Absolute, (float)RX, (float)RY, 0, false, true, (float)(x + RX), (float)(y)),
                new SvgCloseCommand(SvgCommandCoordinates.Absolute)
            };
        }

        /// <inheritdoc/>
        public override string Path
        {
            // Builds the same outline as GetCommands, as text with invariant culture so decimals
            // always use a dot.
            get
            {
                double x = GetAbsoluteX(X);
                double y = GetAbsoluteY(Y);
                double width = GetAbsoluteX(Width);
                double height = GetAbsoluteY(Height);

                if (RX == 0 && RY == 0)
                {
                    return FormattableString.Invariant($"M {x} {y} H {x + width} V {y + height} H {x} V {y} Z");
                }

                return FormattableString.Invariant($"M {x + RX} {y} H {x + width - RX} ") +
                    FormattableString.Invariant($"A {RX} {RY} 0 0 1 {x + width} {y + RY} ") +
                    FormattableString.Invariant($"V {y + height - RY} A {RX} {RY} 0 0 1 {x + width - RX} {y + height} ") +
                    FormattableString.Invariant($"H {x + RX} A {RX} {RY} 0 0 1 {x} {y + height - RY} ") +
                    FormattableString.Invariant($"V {y + RY} A {RX} {RY} 0 0 1 {x + RX} {y} Z");
            }
        }

        internal override System.Xml.Linq.XElement ToXml()
        {
            System.Xml.Linq.XElement element = base.ToXml();
            // rx and ry are always written, so zero radii are also serialized as 0.
            element.SetAttributeValue("rx", FormattableString.Invariant($"{RX}"));
            element.SetAttributeValue("ry", FormattableString.Invariant($"{RY}"));

            return element;
        }

        internal override string GetXmlName()
        {
            return "rect";
        }
    }
}
