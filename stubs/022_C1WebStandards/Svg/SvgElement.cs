// Stand-ins for C1.WebStandards.Svg.SvgElement, SvgParent and IReferencingElement (classes of
// C1.WebStandards missing from the first commit), written from their callers in
// 022_C1WebStandards/src/Svg (SvgParser, the element classes, C1SvgDoc).
using System.Globalization;
using System.Numerics;
using System.Xml.Linq;
using C1.WebStandards.Css;

namespace C1.WebStandards.Svg
{
    /// <summary>
    /// Base class of the elements of an svg document.
    /// </summary>
    public abstract class SvgElement
    {
        private IReadOnlyList<SvgCommand> _commands;
        private SvgPathBoundingBox _boundingBox;

        /// <summary>Gets the element that holds this one, or null for a top element or a definition.</summary>
        public SvgParent? Parent { get; internal set; }

        /// <summary>Gets the document this element belongs to.</summary>
        public C1SvgDoc? Root { get; internal set; }

        public string? Id { get; internal set; }

        public string? Class { get; internal set; }

        public CssStyle? Style { get; internal set; }

        public CssDisplay? Display { get; internal set; }

        public CssPaint? Fill { get; internal set; }

        public CssOpacity? FillOpacity { get; internal set; }

        public CssPaint? Stroke { get; internal set; }

        public CssLength? StrokeWidth { get; internal set; }

        public CssStrokeLineCap? StrokeLineCap { get; internal set; }

        public CssStrokeLineJoin? StrokeLineJoin { get; internal set; }

        public CssStrokeDashArray? StrokeDashArray { get; internal set; }

        public CssStrokeDashOffset? StrokeDashOffset { get; internal set; }

        public CssStrokeMiterLimit? StrokeMiterLimit { get; internal set; }

        public CssOpacity? StrokeOpacity { get; internal set; }

        public CssOpacity? Opacity { get; internal set; }

        public CssLength? X { get; internal set; }

        public CssLength? Y { get; internal set; }

        public CssLength? Width { get; internal set; }

        public CssLength? Height { get; internal set; }

        public SvgMatrixTransform? Transform { get; internal set; }

        public CssFilter? Filter { get; internal set; }

        public CssClipPath? ClipPath { get; internal set; }

        /// <summary>
        /// Gets the drawing commands of this element, in its own coordinates (computed once).
        /// </summary>
        public IReadOnlyList<SvgCommand> Commands => _commands ??= GetCommands();

        /// <summary>
        /// Gets the bounds of this element, in its own coordinates (computed once).
        /// </summary>
        public SvgPathBoundingBox BoundingBox => _boundingBox ??= ComputeBoundingBox();

        protected virtual IReadOnlyList<SvgCommand> GetCommands()
        {
            return Array.Empty<SvgCommand>();
        }

        protected virtual SvgPathBoundingBox ComputeBoundingBox()
        {
            var result = new SvgPathBoundingBox();
            var current = Vector2.Zero;
            foreach (var command in Commands)
            {
                command.ExtendBounds(ref current, result);
            }

            return result;
        }

        /// <summary>
        /// Converts a horizontal length to user units; percentages and viewport units take the
        /// document's width (its view box width first).
        /// </summary>
        protected double GetAbsoluteX(CssLength? length)
        {
            return ToUserUnits(length, GetViewport().Width);
        }

        /// <summary>
        /// Converts a vertical length to user units; percentages and viewport units take the
        /// document's height (its view box height first).
        /// </summary>
        protected double GetAbsoluteY(CssLength? length)
        {
            return ToUserUnits(length, GetViewport().Height);
        }

        private (double Width, double Height) GetViewport()
        {
            var doc = this as C1SvgDoc ?? Root;
            if (doc?.ViewBox is { } viewBox)
            {
                return (viewBox.Width, viewBox.Height);
            }

            var width = doc?.Width is { } w && w.HasValue && w.Unit != CssLengthUnit.Percent ? ToUserUnits(w, 0) : 0;
            var height = doc?.Height is { } h && h.HasValue && h.Unit != CssLengthUnit.Percent ? ToUserUnits(h, 0) : 0;
            return (width, height);
        }

        private static double ToUserUnits(CssLength? length, double reference)
        {
            if (length is null || !length.HasValue)
            {
                return 0;
            }

            const double fontSize = 16;
            var value = length.Value;
            switch (length.Unit)
            {
                case CssLengthUnit.Cm:
                    return value * 96 / 2.54;
                case CssLengthUnit.Mm:
                    return value * 96 / 25.4;
                case CssLengthUnit.In:
                    return value * 96;
                case CssLengthUnit.Pt:
                    return value * 96 / 72;
                case CssLengthUnit.Pc:
                    return value * 16;
                case CssLengthUnit.Em:
                case CssLengthUnit.Rem:
                    return value * fontSize;
                case CssLengthUnit.Ex:
                case CssLengthUnit.Ch:
                    return value * fontSize / 2;
                case CssLengthUnit.Percent:
                case CssLengthUnit.Vw:
                case CssLengthUnit.Vh:
                case CssLengthUnit.VMin:
                case CssLengthUnit.VMax:
                    return value * reference / 100;
                default:
                    return value;
            }
        }

        /// <summary>
        /// Gets the svg tag name of this element.
        /// </summary>
        internal abstract string GetXmlName();

        /// <summary>
        /// Writes this element and its common attributes as svg.
        /// </summary>
        internal virtual XElement ToXml()
        {
            var result = new XElement(XName.Get(GetXmlName(), SvgParser.SVG_NAMESPACE));
            result.SetAttributeValue("id", Id);
            result.SetAttributeValue("class", Class);
            result.SetAttributeValue("style", Style?.IsEmpty == false ? Style.ToString() : null);
            result.SetAttributeValue("display", Display?.ToString());
            result.SetAttributeValue("fill", Fill?.ToString());
            result.SetAttributeValue("fill-opacity", FormatOpacity(FillOpacity));
            result.SetAttributeValue("stroke", Stroke?.ToString());
            result.SetAttributeValue("stroke-width", StrokeWidth?.ToString());
            result.SetAttributeValue("stroke-linecap", StrokeLineCap?.ToString());
            result.SetAttributeValue("stroke-linejoin", StrokeLineJoin?.ToString());
            result.SetAttributeValue("stroke-dasharray", StrokeDashArray?.ToString());
            result.SetAttributeValue("stroke-dashoffset", StrokeDashOffset?.ToString());
            result.SetAttributeValue("stroke-miterlimit", StrokeMiterLimit?.ToString());
            result.SetAttributeValue("stroke-opacity", FormatOpacity(StrokeOpacity));
            result.SetAttributeValue("opacity", FormatOpacity(Opacity));
            result.SetAttributeValue("x", X?.ToString());
            result.SetAttributeValue("y", Y?.ToString());
            result.SetAttributeValue("width", Width?.ToString());
            result.SetAttributeValue("height", Height?.ToString());
            result.SetAttributeValue("transform", Transform?.ToString());
            result.SetAttributeValue("filter", Filter?.ToString());
            result.SetAttributeValue("clip-path", ClipPath?.ToString());
            return result;
        }

        private static string? FormatOpacity(CssOpacity? opacity)
        {
            if (opacity is null)
            {
                return null;
            }

            return opacity.HasValue ? opacity.Value.ToString(CultureInfo.InvariantCulture) : opacity.ToString();
        }
    }

    /// <summary>
    /// Base class of the elements that hold other elements.
    /// </summary>
    public abstract class SvgParent : SvgElement
    {
        private readonly List<SvgElement> _children = new List<SvgElement>();

        /// <summary>Gets the elements held by this one, in document order.</summary>
        public IReadOnlyList<SvgElement> Children => _children;

        internal void Add(SvgElement element)
        {
            _children.Add(element);
        }

        /// <summary>
        /// The bounds of a parent are those of its children.
        /// </summary>
        protected override SvgPathBoundingBox ComputeBoundingBox()
        {
            var result = new SvgPathBoundingBox();
            foreach (var child in _children)
            {
                result.Include(child.BoundingBox);
            }

            return result;
        }

        internal override XElement ToXml()
        {
            var result = base.ToXml();
            foreach (var child in _children)
            {
                result.Add(child.ToXml());
            }

            return result;
        }
    }

    /// <summary>
    /// An element that refers to other elements of its document through an href ("#id").
    /// </summary>
    public interface IReferencingElement
    {
        string? Href { get; }

        /// <summary>
        /// Gets the elements of the document whose id the href names.
        /// </summary>
        IReadOnlyList<SvgElement> GetReferences()
        {
            var href = Href?.Trim();
            var root = (this as SvgElement)?.Root;
            if (string.IsNullOrEmpty(href) || root == null)
            {
                return Array.Empty<SvgElement>();
            }

            var id = href.StartsWith('#') ? href.Substring(1) : href;
            return root.Definitions.TryGetValue(id, out var element) ? new[] { element } : Array.Empty<SvgElement>();
        }
    }
}
