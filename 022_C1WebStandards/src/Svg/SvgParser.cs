/*
 * Builds a C1SvgDoc object tree from SVG markup. Parse loads the XML, and ParseElement walks it
 * recursively: each recognized SVG-namespace element becomes a typed node, its attributes are read
 * through the TryParse helpers, and RegisterElement attaches it, linking the node to its parent
 * and document and recording any id as a definition. The document reference is passed down through
 * every recursive call, and the root svg element is what creates that document. Style sheets,
 * gradients and filters go to the document rather than into a parent's child list. ParsePathData
 * is a separate entry point: it scans path data text with the ParserHelper ref struct into move,
 * line, curve, arc and close commands, tracking the current point and last control point between
 * commands.
 */
using C1.WebStandards.Css;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Numerics;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Linq;
using System.Xml.XPath;

namespace C1.WebStandards.Svg
{
    /// <summary>
    /// Loads an SVG image from the specified stream into a <see cref="C1.WebStandards.Svg.C1SvgDoc" /> instance.
    /// </summary>
    public static partial class SvgParser
    {
        /// <summary>
        /// Elements are matched by namespace-qualified name, so an element written without this
        /// namespace matches none of the branches in ParseElement and is skipped with its whole
        /// subtree.
        /// </summary>
        internal const string SVG_NAMESPACE = "http://www.w3.org/2000/svg";
        /// <summary>
        /// Fallback namespace for href: image, use and gradient elements read a plain href
        /// attribute first and only try the xlink-qualified one when the plain one is absent.
        /// </summary>
        const string XLINK_NAMESPACE = "http://www.w3.org/1999/xlink";

        /// <summary>
        /// Matches each 'selector{block}' pair in style element text. Braces cannot nest, because
        /// the selector stops at the first '{' and the block stops at the first '}', so a block
        /// that contains further braces is split differently from its nesting.
        /// </summary>
        [GeneratedRegex(@"(?<selector>[^{]+)\{(?<block>[^}]+)\}", RegexOptions.IgnoreCase, "en-US")]
        public static partial Regex GetStyleRegex();

        /// <summary>
        /// Finds each transform function and its raw argument text. The arguments may contain only
        /// whitespace, signs, digits, periods, commas and the exponent letter, so a function whose
        /// parentheses hold any other character does not match and contributes nothing.
        /// </summary>
        [GeneratedRegex(@"(?<transform>translate|scale|rotate|skewX|skewY|matrix)\((?<params>(\s|\+|\-|\d|\.|,|e)*)\)", RegexOptions.IgnoreCase, "en-US")]
        public static partial Regex GetTransformRegex();

        /// <summary>
        /// Anchored match of a whole preserveAspectRatio value. Group 1 is the optional defer
        /// keyword with its trailing whitespace, group 2 the alignment, groups 3 and 4 the inner
        /// Min/Mid/Max parts, and group 5 the optional meet or slice keyword.
        /// </summary>
        [GeneratedRegex(@"^\s*(defer\s+)?(none|x(Min|Mid|Max)Y(Min|Mid|Max))\s*(meet|slice)?\s*$", RegexOptions.IgnoreCase, "en-US")]
        public static partial Regex GetPreserveAspectRatioRegex();

        [GeneratedRegex(@"data:(?<mime>image\/[a-zA-Z0-9\+\.-]+);base64,(?<data>[a-zA-Z0-9+/=\s]+)", RegexOptions.IgnoreCase, "en-US")]
        public static partial Regex GetBase64HrefRegex();

        /// <summary>
        /// Shorthand accessors over the generated regex methods; the parsing helpers below use
        /// these rather than calling the generated methods directly.
        /// </summary>
        static Regex StyleRegex => GetStyleRegex();
        static Regex TransformRegex => GetTransformRegex();
        static Regex PreserveAspectRatioRegex => GetPreserveAspectRatioRegex();
        static Regex Base64HrefRegex => GetBase64HrefRegex();

        /// <summary>
        /// Returns null when the root element is not svg in the SVG namespace, since ParseElement
        /// then receives null and never creates a document. Malformed XML makes XDocument.Load
        /// throw instead.
        /// </summary>
        public static C1SvgDoc? Parse(Stream stream)
        {
            var xdoc = XDocument.Load(stream);
            // XDocument.Element looks only at the root element, so an svg element nested under
            // some other root is not found here.
            XElement? svgElement = xdoc.Element(XName.Get("svg", SVG_NAMESPACE));
            C1SvgDoc? svgDoc = null;
            // ParseElement assigns svgDoc through the ref parameter when it reaches the svg
            // element with no parent; every element below the root receives the document created
            // there.
            ParseElement(ref svgDoc, svgElement, null);
            return svgDoc;
        }

        /// <summary>
        /// Dispatches on the element's qualified name. No branch handles unrecognized elements, so
        /// they and everything below them are skipped. Most branches create a node, fill it from
        /// attributes and then register it under parent. The same branches run at every depth of
        /// the tree.
        /// </summary>
        static void ParseElement(ref C1SvgDoc? svgDoc, XElement? element, SvgParent? parent)
        {
            if (element == null)
                return;

            if (element.Name == XName.Get("rect", SVG_NAMESPACE))
            {
                SvgRect rect = new SvgRect();
                // rx and ry are applied only when present and numeric. TryParseDouble uses
                // NumberStyles.Number, which rejects exponent notation, so a value like '1e2'
                // leaves the radius unset.
                if (TryParseDouble(element.Attribute("rx")?.Value, out double rx))
                    rect.RX = rx;
                if (TryParseDouble(element.Attribute("ry")?.Value, out double ry))
                    rect.RY = ry;
                ParseCommonAttributes(rect, element);
                RegisterElement(svgDoc, parent, rect);
            }
            else if (element.Name == XName.Get("path", SVG_NAMESPACE))
            {
                SvgPath path = new SvgPath();
                // The path data is stored as the raw attribute text. Nothing in this branch turns
                // it into commands.
                path.Data = element.Attribute("d")?.Value;
                ParseCommonAttributes(path, element);
                RegisterElement(svgDoc, parent, path);
            }
            else if (element.Name == XName.Get("polygon", SVG_NAMESPACE))
            {
                SvgPolygon polygon = new SvgPolygon();
                // If any token of points is not a number, Points stays unset. A trailing unpaired
                // number is dropped rather than rejected (see TryParsePoints).
                if (TryParsePoints(element.Attribute("points")?.Value, out List<Vector2>? points))
                    polygon.Points = points.AsReadOnly();
                ParseCommonAttributes(polygon, element);
                RegisterElement(svgDoc, parent, polygon);
            }
            else if (element.Name == XName.Get("line", SVG_NAMESPACE))
            {
                SvgLine line = new SvgLine();
                // Each endpoint coordinate is set independently, so a line with only some of x1,
                // y1, x2 and y2 keeps the defaults of the missing ones.
                if (TryParseDouble(element.Attribute("x1")?.Value, out double x1))
                    line.X1 = x1;
                if (TryParseDouble(element.Attribute("y1")?.Value, out double y1))
                    line.Y1 = y1;
                if (TryParseDouble(element.Attribute("x2")?.Value, out double x2))
                    line.X2 = x2;
                if (TryParseDouble(element.Attribute("y2")?.Value, out double y2))
                    line.Y2 = y2;
                ParseCommonAttributes(line, element);
                RegisterElement(svgDoc, parent, line);
            }
            else if (element.Name == XName.Get("polyline", SVG_NAMESPACE))
            {
                SvgPolyLine polyLine = new SvgPolyLine();
                if (TryParsePoints(element.Attribute("points")?.Value, out List<Vector2>? points))
                    polyLine.Points = points;
                ParseCommonAttributes(polyLine, element);
                RegisterElement(svgDoc, parent, polyLine);
            }
            else if (element.Name == XName.Get("ellipse", SVG_NAMESPACE))
            {
                SvgEllipse ellipse = new SvgEllipse();
                // Centre and radii are applied one by one and only when they parse as plain
                // numbers.
                if (TryParseDouble(element.Attribute("cx")?.Value, out double cx))
                    ellipse.CX = cx;
                if (TryParseDouble(element.Attribute("cy")?.Value, out double cy))
                    ellipse.CY = cy;
                if (TryParseDouble(element.Attribute("rx")?.Value, out double rx))
                    ellipse.RX = rx;
                if (TryParseDouble(element.Attribute("ry")?.Value, out double ry))
                    ellipse.RY = ry;
                ParseCommonAttributes(ellipse, element);
                RegisterElement(svgDoc, parent, ellipse);
            }
            else if (element.Name == XName.Get("circle", SVG_NAMESPACE))
            {
                SvgCircle circle = new SvgCircle();
                // As with the ellipse, each of cx, cy and r is set only when it parses.
                if (TryParseDouble(element.Attribute("cx")?.Value, out double cx))
                    circle.CX = cx;
                if (TryParseDouble(element.Attribute("cy")?.Value, out double cy))
                    circle.CY = cy;
                if (TryParseDouble(element.Attribute("r")?.Value, out double r))
                    circle.R = r;
                ParseCommonAttributes(circle, element);
                RegisterElement(svgDoc, parent, circle);
            }
            else if (element.Name == XName.Get("g", SVG_NAMESPACE))
            {
                SvgGroup group = new SvgGroup();
                // Children are parsed and attached before the group's own attributes are read and
                // before the group is registered. The group's subtree is therefore complete by the
                // time it is added to its parent.
                ParseChildren(svgDoc, element, group);
                ParseCommonAttributes(group, element);
                RegisterElement(svgDoc, parent, group);
            }
            else if (element.Name == XName.Get("svg", SVG_NAMESPACE))
            {
                var nestedSvg = new C1SvgDoc();
                // Only the outermost svg has no parent, and it becomes the document. This
                // assignment has to come before ParseChildren: children need a non-null document
                // for registration and for storing style sheets and definitions. A nested svg
                // stays an ordinary node of the outer document.
                if (parent == null)
                    svgDoc = nestedSvg;
                ParseCommonAttributes(nestedSvg, element);
                // ViewBox and preserveAspectRatio are read after the common attributes, so those
                // two properties are set here rather than by ParseCommonAttributes.
                ParseViewBox(element, nestedSvg);
                ParseChildren(svgDoc, element, nestedSvg);
                // For the root, svgDoc and nestedSvg are the same object, so its Root points to
                // itself and it is added to no parent.
                RegisterElement(svgDoc, parent, nestedSvg);
            }
            else if (element.Name == XName.Get("text", SVG_NAMESPACE))
            {
                SvgText text = new SvgText();
                // Text content is read from the child nodes before the text element's own
                // attributes. Each piece becomes a span registered under the text element.
                ParseText(svgDoc, element.Nodes(), text);
                text.TextAnchor = GetAttribute(element, "text-anchor");
                text.DominantBaseline = GetAttribute(element, "dominant-baseline");
                text.FontFamily = GetAttribute(element, "font-family");
                // Font style, weight and size are assigned only when their CSS parsers accept the
                // attribute. The other font and spacing properties below are copied as raw
                // strings, which are null when the attribute is absent.
                if (CssFontStyle.TryParse(GetAttribute(element, "font-style").AsSpan(), out var cssFontStyle))
                    text.FontStyle = cssFontStyle;
                if (CssFontWeight.TryParse(GetAttribute(element, "font-weight").AsSpan(), out var fontWeight))
                    text.FontWeight = (CssFontWeight)GetAttribute(element, "font-weight");
                text.FontVariant = GetAttribute(element, "font-variant");
                text.FontStretch = GetAttribute(element, "font-stretch");
                if (CssFontSize.TryParse(GetAttribute(element, "font-size").AsSpan(), out var fontSize))
                    text.FontSize = fontSize;
                text.FontSizeAdjust = GetAttribute(element, "font-size-adjust");
                text.LetterSpacing = GetAttribute(element, "letter-spacing");
                text.WordSpacing = GetAttribute(element, "word-spacing");
                text.TextDecoration = GetAttribute(element, "text-decoration");
                ParseCommonAttributes(text, element);
                RegisterElement(svgDoc, parent, text);
            }
            else if (element.Name == XName.Get("image", SVG_NAMESPACE))
            {
                SvgImage image = new SvgImage();
                // A plain href takes precedence over xlink:href. Only a base64 image data URI
                // yields an ImageSource, so an external URL leaves ImageSource unset.
                if (TryParseImageSource(element.Attribute("href")?.Value ?? element.Attribute(XName.Get("href", XLINK_NAMESPACE))?.Value, out SvgImageSource imageSource))
                    image.ImageSource = imageSource;
                // preserveAspectRatio is applied only when the whole value matches its pattern;
                // otherwise the image keeps its default.
                if (TryParsePreserveAspectRatio(GetAttribute(element, "preserveAspectRatio"), out var preserveAspectRatio))
                    image.PreserveAspectRatio = preserveAspectRatio;
                ParseCommonAttributes(image, element);
                RegisterElement(svgDoc, parent, image);
            }
            else if (element.Name == XName.Get("clipPath", SVG_NAMESPACE))
            {
                SvgClipPath clipPath = new SvgClipPath();
                ParseCommonAttributes(clipPath, element);
                // clipPathUnits accepts userSpaceOnUse or objectBoundingBox in any letter case.
                // Any other value, including an absent attribute, leaves ClipPathUnits at its
                // default.
                if(TryParseUnits((element.Attribute("clipPathUnits")?.Value).AsSpan(), out var clipPathUnits))
                    clipPath.ClipPathUnits = clipPathUnits;
                ParseChildren(svgDoc, element, clipPath);
                RegisterElement(svgDoc, parent, clipPath);
            }
            else if (element.Name == XName.Get("symbol", SVG_NAMESPACE))
            {
                SvgSymbol symbol = new SvgSymbol();
                ParseCommonAttributes(symbol, element);
                // A symbol takes a viewBox like svg and pattern do, and its children are attached
                // beneath it.
                ParseViewBox(element, symbol);
                ParseChildren(svgDoc, element, symbol);
                RegisterElement(svgDoc, parent, symbol);
            }
            else if (element.Name == XName.Get("use", SVG_NAMESPACE))
            {
                SvgUse use = new SvgUse();
                ParseCommonAttributes(use, element);
                // The href is stored as written; this branch does not look up the referenced
                // element.
                use.Href = element.Attribute("href")?.Value ?? element.Attribute(XName.Get("href", XLINK_NAMESPACE))?.Value;
                RegisterElement(svgDoc, parent, use);
            }
            else if (element.Name == XName.Get("style", SVG_NAMESPACE))
            {
                // A style element produces one style sheet added to the document, not a node in
                // the tree, and each regex match becomes one rule.
                CssStyleSheet styleSheet = new CssStyleSheet();
                var matches = StyleRegex.Matches(element.Value);
                foreach (Match match in matches)
                {
                    CssRule cssRule = new CssRule();
                    // The selector is trimmed of surrounding whitespace so it can be compared as
                    // text, for example ' rect.a ' becomes 'rect.a'.
                    cssRule.Selector = match.Groups["selector"].Value.Trim();

                    // Only trailing semicolons are trimmed before parsing. 'fill:red;' becomes
                    // 'fill:red', while a block that ends in whitespace after its last semicolon
                    // keeps that semicolon.
                    CssStyle style = CssStyle.Parse(match.Groups["block"].Value.TrimEnd(';'));
                    cssRule.Style = style;

                    styleSheet.AddRule(cssRule);
                }
                // The sheet is added to the document even when the style text produced no rules.
                svgDoc.AddStyleSheet(styleSheet);
            }
            else if (element.Name == XName.Get("linearGradient", SVG_NAMESPACE))
            {
                SvgLinearGradient gradient = new SvgLinearGradient();
                // Gradients read their id, href, units, spread method, transform and stops through
                // the shared helper, not through ParseCommonAttributes. Presentation attributes
                // such as fill or opacity are therefore not read for them.
                ParseCommonGradientAttributes(svgDoc, element, gradient);

                // Gradient coordinates are parsed as CSS lengths, so values with units or
                // percentages are accepted, and each one is set only when it parses.
                if (CssLength.TryParse((element.Attribute("x1")?.Value).AsSpan(), out var x1))
                    gradient.X1 = x1;

                if (CssLength.TryParse((element.Attribute("y1")?.Value).AsSpan(), out var y1))
                    gradient.Y1 = y1;

                if (CssLength.TryParse((element.Attribute("x2")?.Value).AsSpan(), out var x2))
                    gradient.X2 = x2;

                if (CssLength.TryParse((element.Attribute("y2")?.Value).AsSpan(), out var y2))
                    gradient.Y2 = y2;

                // Registered with a null parent, so the gradient can be reached only through the
                // document's definitions by id and never appears as a child of the enclosing
                // element.
                RegisterElement(svgDoc, null, gradient);
            }
            else if (element.Name == XName.Get("radialGradient", SVG_NAMESPACE))
            {
                SvgRadialGradient gradient = new SvgRadialGradient();
                ParseCommonGradientAttributes(svgDoc, element, gradient);
                // The focal point, centre, focal radius and radius are each parsed as CSS lengths
                // and assigned only when they parse.
                if (CssLength.TryParse((element.Attribute("fx")?.Value).AsSpan(), out var fx))
                    gradient.FX = fx;

                if (CssLength.TryParse((element.Attribute("fy")?.Value).AsSpan(), out var fy))
                    gradient.FY = fy;

                if (CssLength.TryParse((element.Attribute("cx")?.Value).AsSpan(), out var cx))
                    gradient.CX = cx;

                if (CssLength.TryParse((element.Attribute("cy")?.Value).AsSpan(), out var cy))
                    gradient.CY = cy;

                if (CssLength.TryParse((element.Attribute("fr")?.Value).AsSpan(), out var fr))
                    gradient.FR = fr;

                if (CssLength.TryParse((element.Attribute("r")?.Value).AsSpan(), out var r))
                    gradient.R = r;

                // Like the linear gradient, this one is stored only as an id definition and not in
                // any child list.
                RegisterElement(svgDoc, null, gradient);
            }
            else if (element.Name == XName.Get("pattern", SVG_NAMESPACE))
            {
                SvgPattern pattern = new SvgPattern();
                ParseCommonAttributes(pattern, element);
                ParseViewBox(element, pattern);

                // patternUnits and patternTransform are each applied only when they parse. The
                // transform uses the same function grammar as the transform attribute.
                if (TryParseUnits(GetAttribute(element, "patternUnits").AsSpan(), out var patternUnits))
                    pattern.PatternUnits = patternUnits;

                if (TryParseTransform(GetAttribute(element, "patternTransform").AsSpan(), out var patternTransform))
                    pattern.PatternTransform = patternTransform;

                // Pattern content is parsed as ordinary children beneath the pattern node.
                ParseChildren(svgDoc, element, pattern);
                RegisterElement(svgDoc, parent, pattern);
            }
            else if (element.Name == XName.Get("filter", SVG_NAMESPACE))
            {
                var effects = new List<SvgEffect>();
                // The read-only collection wraps the effects list, so effects added to the list in
                // the loop below show through Effects.
                var filter = new SvgFilter()
                {
                    Effects = new ReadOnlyCollection<SvgEffect>(effects)
                };
                ParseCommonAttributes(filter, element);

                // Only direct feGaussianBlur children become effects; other filter primitives are
                // skipped.
                foreach (var sub in element.Elements())
                {
                    if (sub.Name == XName.Get("feGaussianBlur", SVG_NAMESPACE))
                    {
                        var gb = new SvgGaussianBlurEffect()
                        {
                            Parent = filter
                        };

                        // When stdDeviation is missing or not a number, double.TryParse leaves the
                        // out value at 0, and the blur uses that 0.
                        double stdDeviation = 0;
                        TryParseDouble(sub.Attribute("stdDeviation")?.Value, out stdDeviation);
                        gb.StdDeviation = stdDeviation;
                        effects.Add(gb);
                    }
                }

                // The filter is stored as a definition under its id directly instead of through
                // RegisterElement. Its Parent and Root are not set here, and it joins no child
                // list.
                svgDoc.AddDefinition(filter.Id, filter);
            }
            else if (element.Name == XName.Get("defs", SVG_NAMESPACE))
            {
                // defs adds no node of its own: its children are parsed with the defs element's
                // parent. They are registered by id and attached to that same parent.
                ParseChildren(svgDoc, element, parent);
            }
        }

        /// <summary>
        /// Receives a copy of the document reference, so the ref assignment inside ParseElement
        /// cannot change the caller's document. Only the top-level call from Parse can set it.
        /// </summary>
        static void ParseChildren(C1SvgDoc? svgDoc, XElement element, SvgParent? group)
        {
            foreach (XElement child in element.Elements())
            {
                ParseElement(ref svgDoc, child, group);
            }
        }

        /// <summary>
        /// ViewBox is set only for a well-formed four-number value, and PreserveAspectRatio only
        /// for a value that matches its pattern. Otherwise each property keeps its existing value.
        /// </summary>
        static void ParseViewBox(XElement element, SvgViewboxElement viewBoxElement)
        {
            var viewBox = element.Attribute("viewBox");
            if (viewBox != null && TryParseRect(viewBox.Value, out (double, double, double, double) parsedRect))
            {
                viewBoxElement.ViewBox = parsedRect;
            }

            if (TryParsePreserveAspectRatio(GetAttribute(element, "preserveAspectRatio"), out var preserveAspectRatio))
            {
                viewBoxElement.PreserveAspectRatio = preserveAspectRatio;
            }
        }

        /// <summary>
        /// Splits on spaces and commas, so '0,0 100 50' gives (0, 0, 100, 50). Exactly four parts
        /// are required, and a negative width or height rejects the whole value, with rect set to
        /// default.
        /// </summary>
        static bool TryParseRect(string text, out (double, double, double, double) rect)
        {
            string[] parts = text.Split(new[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length != 4)
            {
                rect = default;
                return false;
            }

            // The parse results are not checked, so a part that is not a number reads as 0 instead
            // of failing. NumberStyles.Any here also accepts exponents.
            double.TryParse(parts[0], NumberStyles.Any, CultureInfo.InvariantCulture, out double minX);
            double.TryParse(parts[1], NumberStyles.Any, CultureInfo.InvariantCulture, out double minY);
            double.TryParse(parts[2], NumberStyles.Any, CultureInfo.InvariantCulture, out double width);
            double.TryParse(parts[3], NumberStyles.Any, CultureInfo.InvariantCulture, out double height);
            if (width < 0 || height < 0)
            {
                rect = default;
                return false;
            }
            else
            {
                rect = (minX, minY, width, height);
                return true;
            }
        }

        /// <summary>
        /// Returns false for null input or for any token that is not a number. Text with no tokens
        /// at all returns true with an empty list.
        /// </summary>
        static bool TryParsePoints(string? value, out List<Vector2>? points)
        {
            var pts = new List<float>();
            if (value is null)
            {
                points = null;
                return false;
            }

            foreach (var str in value.Split(new[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                // A single bad token, such as the 'x' in '1,2 x,4', rejects the whole list.
                if (!float.TryParse(str, NumberStyles.Number, CultureInfo.InvariantCulture, out var f))
                {
                    points = null;
                    return false;
                }
                pts.Add(f);
            }
            // Values are paired in order and an odd final value is dropped. '1,2 3,4 5' gives five
            // numbers, ptCount 2, and the points (1,2) and (3,4).
            var ptCount = (int)Math.Floor(pts.Count / 2d);
            var arr = new List<Vector2>(ptCount);
            for (int i = 0; i < ptCount; i++)
            {
                arr.Add(new Vector2(pts[i * 2], pts[i * 2 + 1]));
            }

            points = arr;
            return true;
        }

        /// <summary>
        /// Every node registered here gets its parent and document set, and a node with a non-blank
        /// id is also stored as a document definition. parent may be null; the node is then
        /// reachable only through that definition or, for the root, as the document itself.
        /// </summary>
        static void RegisterElement(C1SvgDoc? doc, SvgParent? parent, SvgElement element)
        {
            element.Parent = parent;
            element.Root = doc;

            if (!string.IsNullOrWhiteSpace(element.Id))
            {
                doc.AddDefinition(element.Id, element);
            }
            // Appending comes last, so nodes reach their parent in the order the elements appear
            // in the markup.
            parent?.Add(element);
        }

        /// <summary>
        /// Blank text yields false and a null style. Otherwise the parsed style is made read-only
        /// before it is handed to the element or gradient stop.
        /// </summary>
        static bool TryParseStyle(string? value, out CssStyle? style)
        {
            if (string.IsNullOrWhiteSpace(value))
            {
                style = null;
                return false;
            }
            style = CssStyle.Parse(value);
            style.MakeReadOnly();
            return true;
        }

        /// <summary>
        /// Returns false for null input or for text without a base64 image data URI. On success the
        /// media type and the still-encoded payload go to the image source unchanged.
        /// </summary>
        static bool TryParseImageSource(string? input, out SvgImageSource imageSource)
        {
            var m = Base64HrefRegex.Match(input ?? string.Empty);
            // Group1 = mime, group2 = base64 data
            if (m.Success)
            {
                string mime = m.Groups["mime"].Value;
                string data = m.Groups["data"].Value;
                imageSource = new SvgImageSource(mime, data);
                return true;
            }

            imageSource = default;
            return false;
        }

        /// <summary>
        /// Null or non-matching input returns false. Missing parts take defaults: 'xMaxYMin slice'
        /// gives defer false, XMaxYMin and Slice, while 'none' gives None with Meet.
        /// </summary>
        static bool TryParsePreserveAspectRatio(string? input, out SvgPreserveAspectRatio preserveAspectRatio)
        {
            if (input is not null)
            {
                // Group 1 includes the whitespace after defer, which is why it is trimmed before
                // being compared with the keyword.
                var m = PreserveAspectRatioRegex.Match(input);
                if (m.Success)
                {
                    // Match.Groups[1] => defer
                    bool isDefer = m.Groups[1].Value.Trim() == "defer";
                    // Match.Groups[5] = meet|slice
                    if (!TryParsePreserveAspectRatioMeetOrSlice(m.Groups[5].Value.AsSpan(), out var meetOrSlice))
                        meetOrSlice = SvgPreserveAspectRatioMeetOrSlice.Meet;

                    // Match.Groups[2] => none|xMinYMin|xMidYMin...
                    if (!TryParsePreserveAspectRatioAlign(m.Groups[2].Value.AsSpan(), out var alignment))
                        alignment = SvgPreserveAspectRatioAlign.XMidYMid;

                    // The alignment group is never empty when the pattern matched, so the XMidYMid
                    // fallback is reached only if an alignment spelling fails the comparison
                    // below.
                    preserveAspectRatio = new SvgPreserveAspectRatio(isDefer, alignment, meetOrSlice);
                    return true;
                }
            }

            preserveAspectRatio = default;
            return false;
        }

        /// <summary>
        /// Compared case-insensitively. The empty group from a value without meet or slice returns
        /// false, and the caller turns that into Meet.
        /// </summary>
        static bool TryParsePreserveAspectRatioMeetOrSlice(ReadOnlySpan<char> input, out SvgPreserveAspectRatioMeetOrSlice value)
        {
            if (input.Equals("meet".AsSpan(), StringComparison.OrdinalIgnoreCase))
            {
                value = SvgPreserveAspectRatioMeetOrSlice.Meet;
                return true;
            }
            if (input.Equals("slice".AsSpan(), StringComparison.OrdinalIgnoreCase))
            {
                value = SvgPreserveAspectRatioMeetOrSlice.Slice;
                return true;
            }

            value = default;
            return false;
        }

        /// <summary>
        /// Empty input returns false before any comparison; otherwise the value is compared
        /// case-insensitively with each of the ten keywords in turn.
        /// </summary>
        static bool TryParsePreserveAspectRatioAlign(ReadOnlySpan<char> input, out SvgPreserveAspectRatioAlign value)
        {
            if (input.Length == 0)
            {
                value = default;
                return false;
            }

            if (input.Equals("none".AsSpan(), StringComparison.OrdinalIgnoreCase))
            {
                value = SvgPreserveAspectRatioAlign.None;
                return true;
            }
            if (input.Equals("xMinYMin".AsSpan(), StringComparison.OrdinalIgnoreCase))
            {
                value = SvgPreserveAspectRatioAlign.XMinYMin;
                return true;
            }
            if (input.Equals("xMidYMin".AsSpan(), StringComparison.OrdinalIgnoreCase))
            {
                value = SvgPreserveAspectRatioAlign.XMidYMin;
                return true;
            }
            if (input.Equals("xMaxYMin".AsSpan(), StringComparison.OrdinalIgnoreCase))
            {
                value = SvgPreserveAspectRatioAlign.XMaxYMin;
                return true;
            }
            if (input.Equals("xMinYMid".AsSpan(), StringComparison.OrdinalIgnoreCase))
            {
                value = SvgPreserveAspectRatioAlign.XMinYMid;
                return true;
            }
            if (input.Equals("xMidYMid".AsSpan(), StringComparison.OrdinalIgnoreCase))
            {
                value = SvgPreserveAspectRatioAlign.XMidYMid;
                return true;
            }
            if (input.Equals("xMaxYMid".AsSpan(), StringComparison.OrdinalIgnoreCase))
            {
                value = SvgPreserveAspectRatioAlign.XMaxYMid;
                return true;
            }
            if (input.Equals("xMinYMax".AsSpan(), StringComparison.OrdinalIgnoreCase))
            {
                value = SvgPreserveAspectRatioAlign.XMinYMax;
                return true;
            }
            if (input.Equals("xMidYMax".AsSpan(), StringComparison.OrdinalIgnoreCase))
            {
                value = SvgPreserveAspectRatioAlign.XMidYMax;
                return true;
            }
            if (input.Equals("xMaxYMax".AsSpan(), StringComparison.OrdinalIgnoreCase))
            {
                value = SvgPreserveAspectRatioAlign.XMaxYMax;
                return true;
            }

            value = default;
            return false;
        }

        /// <summary>
        /// Walks the direct child nodes in order. Each text node, tspan or textPath becomes a span
        /// under the text element, and any other node is ignored. Text is trimmed, so
        /// whitespace-only text between elements still yields a span, with empty text.
        /// </summary>
        static void ParseText(C1SvgDoc svgDoc, IEnumerable<XNode> nodes, SvgText text)
        {
            foreach (var node in nodes)
            {
                if (node.NodeType == XmlNodeType.Text)
                {
                    var textSpan = new SvgTextSpan();
                    textSpan.Text = ((XText)node).Value.Trim();
                    RegisterElement(svgDoc, text, textSpan);
                }
                else if (node.NodeType == XmlNodeType.Element && node is XElement element && 
                    element.Name.LocalName == "tspan" && element.Name.NamespaceName == SVG_NAMESPACE)
                {
                    SvgTextSpan textSpan = new SvgTextSpan();
                    ParseCommonAttributes(textSpan, element);
                    // element.Value concatenates all descendant text, so nested markup inside a
                    // tspan is flattened into one string.
                    textSpan.Text = element.Value.Trim();
                    // Stroke is read again after ParseCommonAttributes has already handled it.
                    // Apart from the common set, it is the only attribute spans take.
                    if (CssPaint.TryParse(GetAttribute(element, "stroke").AsSpan(), out var stroke))
                        textSpan.Stroke = stroke;
                    RegisterElement(svgDoc, text, textSpan);
                }
                else if (node.NodeType == XmlNodeType.Element && node is XElement element2 && 
                    element2.Name.LocalName == "textPath" && element2.Name.NamespaceName == SVG_NAMESPACE)
                {
                    // textPath is handled exactly like tspan. Its href is not read, because
                    // ParseCommonAttributes does not look at href.
                    SvgTextSpan textSpan = new SvgTextSpan();
                    ParseCommonAttributes(textSpan, element2);
                    textSpan.Text = element2.Value.Trim();
                    if (CssPaint.TryParse(GetAttribute(element2, "stroke").AsSpan(), out var stroke))
                        textSpan.Stroke = stroke;
                    RegisterElement(svgDoc, text, textSpan);
                }
            }
        }

        /// <summary>
        /// Reads id, class, inline style and the presentation attributes shared by all node types.
        /// Each typed property is assigned only when its parser accepts the attribute, so a missing
        /// or invalid value leaves the property as it was. A missing attribute reaches the parsers
        /// as an empty span, because AsSpan on a null string returns an empty span.
        /// </summary>
        static void ParseCommonAttributes(SvgElement svgElement, XElement element)
        {
            svgElement.Id = element.Attribute("id")?.Value;
            // The class list is trimmed of surrounding whitespace, while id is stored exactly as
            // written.
            svgElement.Class = element.Attribute("class")?.Value.Trim();
            if (TryParseStyle(element.Attribute("style")?.Value, out var style))
                svgElement.Style = style;
            if (CssPaint.TryParse(GetAttribute(element, "fill").AsSpan(), out var fill))
                svgElement.Fill = fill;
            if (CssDisplay.TryParse(GetAttribute(element, "display").AsSpan(), out var display))
                svgElement.Display = display;

            if (CssPaint.TryParse(GetAttribute(element, "stroke").AsSpan(), out var stroke))
                svgElement.Stroke = stroke;
            if (CssLength.TryParse(GetAttribute(element, "stroke-width").AsSpan(), out var strokeWidth))
                svgElement.StrokeWidth = strokeWidth;
            if (CssStrokeLineCap.TryParse(GetAttribute(element, "stroke-linecap").AsSpan(), out var strokeLineCap))
                svgElement.StrokeLineCap = strokeLineCap;
            if (CssStrokeLineJoin.TryParse(GetAttribute(element, "stroke-linejoin").AsSpan(), out var strokeLineJoin))
                svgElement.StrokeLineJoin = strokeLineJoin;
            if (CssStrokeDashArray.TryParse(GetAttribute(element, "stroke-dasharray").AsSpan(), out var cssStrokeDashArray))
                svgElement.StrokeDashArray = cssStrokeDashArray;
            if (CssStrokeDashOffset.TryParse(GetAttribute(element, "stroke-dashoffset").AsSpan(), out var cssStrokeDashOffset))
                svgElement.StrokeDashOffset = cssStrokeDashOffset;
            if (CssStrokeMiterLimit.TryParse(GetAttribute(element, "stroke-miterlimit").AsSpan(), out var cssStrokeMiterLimit))
                svgElement.StrokeMiterLimit = cssStrokeMiterLimit;

            if (CssOpacity.TryParse(GetAttribute(element, "opacity").AsSpan(), out var opacity))
                svgElement.Opacity = opacity;
            if (CssOpacity.TryParse(GetAttribute(element, "fill-opacity").AsSpan(), out var fillOpacity))
                svgElement.FillOpacity = fillOpacity;
            if (CssOpacity.TryParse(GetAttribute(element, "stroke-opacity").AsSpan(), out var strokeOpacity))
                svgElement.StrokeOpacity = strokeOpacity;

            if (CssLength.TryParse(GetAttribute(element, "width").AsSpan(), out var width))
                svgElement.Width = width;
            if (CssLength.TryParse(GetAttribute(element, "height").AsSpan(), out var height))
                svgElement.Height = height;
            if (CssLength.TryParse(GetAttribute(element, "x").AsSpan(), out var x))
                svgElement.X = x;
            if (CssLength.TryParse(GetAttribute(element, "y").AsSpan(), out var y))
                svgElement.Y = y;

            // Uses the same function grammar as gradientTransform and patternTransform; see
            // TryParseTransform.
            if (TryParseTransform(GetAttribute(element, "transform").AsSpan(), out var transform))
                svgElement.Transform = transform;

            if (CssFilter.TryParse(GetAttribute(element, "filter").AsSpan(), out var filter))
                svgElement.Filter = filter;
            if (CssClipPath.TryParse(GetAttribute(element, "clip-path").AsSpan(), out var clipPath))
                svgElement.ClipPath = clipPath;
        }

        /// <summary>
        /// Returns null when the attribute is absent. Names are looked up without a namespace, so
        /// namespace-qualified attributes are not found.
        /// </summary>
        static string GetAttribute(XElement element, string attributeName)
        {
            return element.Attribute(attributeName)?.Value;
        }

        /// <summary>
        /// Strings passed here convert implicitly to spans, and a null string becomes an empty span
        /// that fails to parse. NumberStyles.Number allows surrounding whitespace, a sign, a
        /// decimal point and thousands separators but not exponents, so '1e3' fails. On failure
        /// valueD is 0.
        /// </summary>
        static bool TryParseDouble(ReadOnlySpan<char> value, out double valueD)
        {
            return double.TryParse(value, NumberStyles.Number, CultureInfo.InvariantCulture, out valueD);
        }

        /// <summary>
        /// Splits on the given separators and fails as a whole if any piece is not a number. '10
        /// 20' gives [10, 20], while '10 x' gives false and null. Blank input also fails.
        /// </summary>
        static bool TryParseDoubleArray(string str, char[] separators, out double[]? doubles)
        {
            if (string.IsNullOrWhiteSpace(str))
            {
                doubles = null;
                return false;
            }

            var splitted = str.Split(separators.ToArray(), StringSplitOptions.RemoveEmptyEntries).ToList();
            List<double> result = new List<double>();
            while (splitted.Count > 0)
            {
                if (!double.TryParse(splitted[0], NumberStyles.Any, CultureInfo.InvariantCulture, out var d))
                {
                    doubles = null;
                    return false;
                }
                result.Add(d);
                // Items are consumed from the front of the list until it is empty, so the result
                // keeps the order in which the values were written.
                splitted.RemoveAt(0);
            }
            doubles = result.ToArray();
            return true;
        }

        /// <summary>
        /// Fills the gradient from its own attributes and its stop children. It sets Root on each
        /// stop but does not register the stops as nodes.
        /// </summary>
        static void ParseCommonGradientAttributes(C1SvgDoc doc, XElement element, SvgGradient gradient)
        {
            gradient.Id = element.Attribute("id")?.Value;
            // A plain href wins over xlink:href; the reference is stored but not resolved here.
            gradient.Href = element.Attribute("href")?.Value ?? element.Attribute(XName.Get("href", XLINK_NAMESPACE))?.Value;
            if (TryParseUnits((element.Attribute("gradientUnits")?.Value).AsSpan(), out var units))
                gradient.GradientUnits = units;
            if (TryParseSpreadMethod((element.Attribute("spreadMethod")?.Value).AsSpan(), out var spreadMethod))
                gradient.SpreadMethod = spreadMethod;
            if (TryParseTransform((element.Attribute("gradientTransform")?.Value).AsSpan(), out var transform))
                gradient.GradientTransform = transform;

            List<SvgGradientStop> stops = new List<SvgGradientStop>();
            // Only direct stop children in the SVG namespace are read, in document order.
            foreach (var child in element.Elements(XName.Get("stop", SVG_NAMESPACE)))
            {
                double offset;
                // A missing or invalid offset becomes 0. '50%' becomes 0.5 and '0.25' stays 0.25.
                if (!TryParseOffset(child.Attribute("offset")?.Value, out offset))
                    offset = 0;
                // Stop colour and opacity stay null when the attribute is absent or does not
                // parse.
                CssColor stopColor = null;
                if (CssColor.TryParse(GetAttribute(child, "stop-color").AsSpan(), out var color))
                    stopColor = color;
                CssOpacity stopOpacity = null;
                if (CssOpacity.TryParse(GetAttribute(child, "stop-opacity").AsSpan(), out var opacity))
                    stopOpacity = opacity;
                var stop = new SvgGradientStop()
                {
                    Root = doc,
                    StopColor = stopColor,
                    StopOpacity = stopOpacity,
                    Offset = offset
                };
                if (TryParseStyle(child.Attribute("style")?.Value, out var style))
                    stop.Style = style;
                stop.Class = child.Attribute("class")?.Value;

                stops.Add(stop);
            }
            // With no stops GradientStops is null rather than an empty list.
            gradient.GradientStops = stops.Count > 0 ?  stops.AsReadOnly() : null;
        }

        /// <summary>
        /// Matches the two unit keywords case-insensitively. Any other input, including empty,
        /// returns false with units left at default.
        /// </summary>
        static bool TryParseUnits(ReadOnlySpan<char> text, out SvgUnits units)
        {
            if (text.Equals("userSpaceOnUse".AsSpan(), StringComparison.OrdinalIgnoreCase))
            {
                units = SvgUnits.UserSpaceOnUse;
                return true;
            }

            if (text.Equals("objectBoundingBox".AsSpan(), StringComparison.OrdinalIgnoreCase))
            {
                units = SvgUnits.ObjectBoundingBox;
                return true;
            }

            units = default;
            return false;
        }

        /// <summary>
        /// Percentages are scaled to a fraction and plain numbers pass through. Neither is clamped,
        /// so '150%' gives 1.5.
        /// </summary>
        static bool TryParseOffset(ReadOnlySpan<char> value, out double offset)
        {
            value = value.Trim();
            if (value.EndsWith("%".AsSpan()) && TryParseDouble(value.Slice(0, value.Length - 1), out double result))
            {
                offset = result / 100.0;
                return true;
            }

            return TryParseDouble(value, out offset);
        }

        /// <summary>
        /// Empty input, or text with no recognizable function, returns false. Otherwise every
        /// function with valid arguments is turned into a matrix and folded into one transform.
        /// </summary>
        static bool TryParseTransform(ReadOnlySpan<char> value, out SvgMatrixTransform transform)
        {
            if (value.IsEmpty)
            {
                transform = default;
                return false;
            }

            var matches = TransformRegex.Matches(value.ToString());
            if (matches.Count > 0)
            {
                SvgMatrixTransform? matrix = default;

                foreach (Match m in matches)
                {
                    // A function whose arguments are empty or contain a non-number is skipped; the
                    // other functions still apply.
                    if (TryParseDoubleArray(m.Groups["params"].Value, new[] { ',', ' ' }, out var ps))
                    {
                        // Argument defaults: translate(5) gives ty 0, scale(2) gives sy 2, and
                        // rotate without a centre passes NaN for both centre coordinates. The name
                        // comparison is exact, so only the spellings listed here produce a matrix.
                        SvgMatrixTransform? match = m.Groups["transform"].Value switch
                        {
                            "translate" => SvgMatrixTransform.CreateTranslateMatrix(ps[0], ps.Length == 2 ? ps[1] : 0),
                            "scale" => SvgMatrixTransform.CreateScaleMatrix(ps[0], ps.Length > 1 ? ps[1] : ps[0]),
                            "rotate" => SvgMatrixTransform.CreateRotationMatrix(ps[0], 1 < ps.Length ? ps[1] : double.NaN, 2 < ps.Length ? ps[2] : double.NaN),
                            "skewX" => SvgMatrixTransform.CreateSkewXMatrix(ps[0]),
                            "skewY" => SvgMatrixTransform.CreateSkewYMatrix(ps[0]),
                            "matrix" => SvgMatrixTransform.CreateMatrix(ps[0], ps[1], ps[2], ps[3], ps[4], ps[5]),
                            _ => null
                        };

                        // Matrices are combined as Multiply(accumulated, next) in the order the
                        // functions appear. For 'translate(10,20) scale(2)' this computes
                        // Multiply(translate, scale).
                        if (match.HasValue)
                        {
                            if (matrix.HasValue)
                                matrix = SvgMatrixTransform.Multiply(matrix.Value, match.Value);
                            else
                                matrix = match;
                        }
                    }
                }

                // When every function was skipped, transform is the identity matrix and the method
                // returns false.
                transform = matrix.HasValue ? matrix.Value : SvgMatrixTransform.Identity;
                return matrix.HasValue;
            }

            transform = default;
            return false;
        }

        /// <summary>
        /// Matches the three keywords case-insensitively. Unrecognized or empty input returns false
        /// but still sets Pad.
        /// </summary>
        static bool TryParseSpreadMethod(ReadOnlySpan<char> value, out SvgGradientSpreadMethod spreadMethod)
        {
            if (value.Equals("pad", StringComparison.OrdinalIgnoreCase))
            {
                spreadMethod = SvgGradientSpreadMethod.Pad;
                return true;
            }

            if (value.Equals("reflect", StringComparison.OrdinalIgnoreCase))
            {
                spreadMethod = SvgGradientSpreadMethod.Reflect;
                return true;
            }

            if (value.Equals("repeat", StringComparison.OrdinalIgnoreCase))
            {
                spreadMethod = SvgGradientSpreadMethod.Repeat;
                return true;
            }

            spreadMethod = SvgGradientSpreadMethod.Pad;
            return false;
        }
        /// <summary>
        /// Scans the path data once from left to right and emits one command per segment, keeping
        /// coordinates as written and using the letter's case for relative or absolute. px/py track
        /// the current point in absolute terms, and subX/subY hold the start of the current
        /// subpath. cpx2/cpy2 hold the last curve control point, which smooth S/s and T/t commands
        /// reflect.
        /// </summary>
        public static List<SvgCommand> ParsePathData(ReadOnlySpan<char> text)
        {
            int textLength = text.Length;
            // The helper keeps its own position and current character. It is a local mutable
            // struct, so its methods advance it in place.
            ParserHelper helper = new ParserHelper(text, 0);
            helper.SkipWhitespace();

            List<SvgCommand> result = new List<SvgCommand>();
            float px = 0;
            float py = 0;
            float cpx2 = 0;
            float cpy2 = 0;

            float subX = 0;
            float subY = 0;

            // Starts as '\0', which matches no command letter, so a number before any command has
            // nothing to repeat.
            char lastCommand = '\0';
            while (helper.pos < textLength)
            {
                // Read by index from pos; the helper's current character always holds this same
                // value.
                var cmd = text[helper.pos];
                switch (cmd)
                {
                    // A number in command position continues the previous command without
                    // consuming input. After M the repeat becomes L, and after m it becomes l,
                    // because 'M' - 1 is 'L'. 'M 0 0 10 10' therefore yields a move to (0,0) and a
                    // line to (10,10). lastCommand is not changed here, so further pairs keep
                    // repeating.
                    case '+':
                    case '-':
                    case '.':
                    case '0':
                    case '1':
                    case '2':
                    case '3':
                    case '4':
                    case '5':
                    case '6':
                    case '7':
                    case '8':
                    case '9':
                        // Implicit commands! Repeating for multiple values
                        // like polygons.
                        if (lastCommand == 'm' || lastCommand == 'M')
                            cmd = (char)(lastCommand - 1);
                        else if ("lhvcsqta".Contains(lastCommand, StringComparison.OrdinalIgnoreCase))
                            cmd = lastCommand;
                        else
                        {
                            // With no command to repeat, as at the start or after Z, the character
                            // is stepped over and remembered as the last command. The second
                            // switch then matches no case and steps on without emitting anything.
                            helper.Advance();
                            lastCommand = cmd;
                        }
                        break;

                    default:
                        // An explicit command letter is consumed here, so the second switch starts
                        // reading its arguments right after it.
                        helper.Advance();
                        lastCommand = cmd;
                        break;
                }

                // Curves and close set this so the reset at the end of the loop does not overwrite
                // the control point they stored.
                bool addMissingControlPoint = false;
                switch (cmd)
                {
                    case 'M':
                    case 'm':
                        {
                            float x = helper.NextFloat();
                            float y = helper.NextFloat();

                            // For a relative moveto, the subpath start is the current point moved
                            // by the command's offset. For an absolute one, it is set directly.
                            if (char.IsLower(cmd))
                            {
                                subX = px + x;
                                subY = py + y;
                                result.Add(new SvgMoveCommand(SvgCommandCoordinates.Relative, x, y));

                                px += x;
                                py += y;
                            }
                            else
                            {
                                subX = x;
                                subY = y;
                                result.Add(new SvgMoveCommand(SvgCommandCoordinates.Absolute, x, y));

                                px = x;
                                py = y;
                            }
                            break;
                        }
                    case 'Z': // closePath
                    case 'z':
                        result.Add(new SvgCloseCommand(char.IsLower(cmd) ? SvgCommandCoordinates.Relative : SvgCommandCoordinates.Absolute));
                        // Closing moves the current point and the stored control point back to the
                        // subpath start, so a following relative command is measured from there.
                        px = subX;
                        py = subY;
                        cpx2 = subX;
                        cpy2 = subY;
                        addMissingControlPoint = true;
                        break;

                    case 'L': // lineto
                    case 'l':
                        float linetoX = helper.NextFloat();
                        float linetoY = helper.NextFloat();
                        // Relative coordinates are emitted as written but added to the current
                        // point, which stays absolute.
                        if (char.IsLower(cmd))
                        {
                            result.Add(new SvgLineCommand(SvgCommandCoordinates.Relative, linetoX, linetoY));
                            px += linetoX;
                            py += linetoY;
                        }
                        else
                        {
                            result.Add(new SvgLineCommand(SvgCommandCoordinates.Absolute, linetoX, linetoY));
                            px = linetoX;
                            py = linetoY;
                        }
                        break;

                    case 'H': // horizontal lineto
                    case 'h':
                        {
                            var hx = helper.NextFloat();
                            if (char.IsLower(cmd))
                            {
                                // A relative horizontal line is emitted as a line with dy 0.
                                result.Add(new SvgLineCommand(SvgCommandCoordinates.Relative, hx, 0));
                                px += hx;
                            }
                            else
                            {
                                // An absolute horizontal line takes the current y, so from (5,7)
                                // 'H 20' emits an absolute line to (20,7).
                                result.Add(new SvgLineCommand(SvgCommandCoordinates.Absolute, hx, py));
                                px = hx;
                            }
                            break;
                        }
                    case 'V': // vertical lineto
                    case 'v':
                        {
                            var vy = helper.NextFloat();
                            if (char.IsLower(cmd))
                            {
                                // A relative vertical line is emitted with dx 0; the absolute form
                                // below takes the current x.
                                result.Add(new SvgLineCommand(SvgCommandCoordinates.Relative, 0, vy));
                                py += vy;
                            }
                            else
                            {
                                result.Add(new SvgLineCommand(SvgCommandCoordinates.Absolute, px, vy));
                                py = vy;
                            }
                            break;
                        }
                    case 'C': // cubic bezier
                    case 'S':
                    case 'c':
                    case 's':
                        {
                            {
                                addMissingControlPoint = true;

                                float x1, y1;
                                // Only C and c carry their first control point in the text; S and
                                // s derive it from the stored control point.
                                if (char.ToLower(cmd) == 'c')
                                {
                                    x1 = helper.NextFloat();
                                    y1 = helper.NextFloat();
                                }
                                else if (cmd == 's')
                                {
                                    // For smooth curves the first control point is the stored
                                    // control point reflected through the current point. With the
                                    // current point at (10,10) and the stored point at (6,8), S
                                    // gives (14,12) and s gives the offset (4,2). After a command
                                    // that is not a curve, the stored point equals the current
                                    // point, so the reflection is the current point itself.
                                    x1 = px - cpx2;
                                    y1 = py - cpy2;
                                }
                                else
                                {
                                    x1 = px - (cpx2 - px);
                                    y1 = py - (cpy2 - py);
                                }

                                // For lowercase commands the second control point and the end
                                // point are offsets from the current point.
                                float cx2 = helper.NextFloat();
                                float cy2 = helper.NextFloat();
                                float x = helper.NextFloat();
                                float y = helper.NextFloat();

                                if (char.IsLower(cmd))
                                {
                                    result.Add(new SvgCubicCommand(SvgCommandCoordinates.Relative, x1, y1, cx2, cy2, x, y));
                                    // The stored control point is kept in absolute coordinates,
                                    // ready for the next reflection.
                                    cpx2 = px + cx2;
                                    cpy2 = py + cy2;
                                    px += x;
                                    py += y;
                                }
                                else
                                {
                                    result.Add(new SvgCubicCommand(SvgCommandCoordinates.Absolute, x1, y1, cx2, cy2, x, y));
                                    cpx2 = cx2;
                                    cpy2 = cy2;
                                    px = x;
                                    py = y;
                                }
                                break;
                            }
                        }
                    case 'Q': // quadratic bezier
                    case 'T':
                    case 'q':
                    case 't':
                        {
                            addMissingControlPoint = true;

                            float x1, y1;
                            // The same reflection rule applies to T and t. cpx2/cpy2 are shared
                            // with the cubic case, so a T after a C reflects the cubic's second
                            // control point, and an S after a Q reflects the quadratic control
                            // point.
                            if (char.ToLower(cmd) == 'q')
                            {
                                x1 = helper.NextFloat();
                                y1 = helper.NextFloat();
                            }
                            else if (cmd == 't')
                            {
                                x1 = px - cpx2;
                                y1 = py - cpy2;
                            }
                            else
                            {
                                x1 = px - (cpx2 - px);
                                y1 = py - (cpy2 - py);
                            }

                            // Despite their names, these two values are the end point of the
                            // quadratic segment.
                            float quadCpx2 = helper.NextFloat();
                            float quadCpy2 = helper.NextFloat();

                            if (char.IsLower(cmd))
                            {
                                result.Add(new SvgQuadCommand(SvgCommandCoordinates.Relative, x1, y1, quadCpx2, quadCpy2));
                                // Stores the control point in absolute form; for t this adds the
                                // reflected offset to the current point.
                                cpx2 = px + x1;
                                cpy2 = py + y1;
                                px += quadCpx2;
                                py += quadCpy2;
                            }
                            else
                            {
                                result.Add(new SvgQuadCommand(SvgCommandCoordinates.Absolute, x1, y1, quadCpx2, quadCpy2));
                                cpx2 = x1;
                                cpy2 = y1;
                                px = quadCpx2;
                                py = quadCpy2;
                            }
                            break;
                        }
                    case 'A': // elliptical arc
                    case 'a':
                        // Reads the radii and rotation as numbers, then the two flags as single
                        // characters, then the end point.
                        float rx = helper.NextFloat();
                        float ry = helper.NextFloat();
                        float xAxisRotation = helper.NextFloat();
                        // Each flag is taken from exactly one character, so in 'A 5 5 0 10 20 20'
                        // the '10' gives flags 1 and 0 and the end point is (20,20).
                        int flag1 = helper.NextFlag();
                        int flag2 = helper.NextFlag();
                        float x3 = helper.NextFloat();
                        float y3 = helper.NextFloat();

                        if (char.IsLower(cmd))
                        {
                            result.Add(new SvgArcCommand(SvgCommandCoordinates.Relative, rx, ry, xAxisRotation, flag1, flag2, x3, y3));
                            px += x3;
                            py += y3;
                        }
                        else
                        {
                            result.Add(new SvgArcCommand(SvgCommandCoordinates.Absolute, rx, ry, xAxisRotation, flag1, flag2, x3, y3));
                            px = x3;
                            py = y3;
                        }
                        break;

                    default:
                        // Any other character is stepped over and emits no command.
                        helper.Advance();
                        break;
                }

                // Every command that is not a curve or close resets the stored control point to
                // the current point.
                if (!addMissingControlPoint)
                {
                    cpx2 = px;
                    cpy2 = py;
                }

                // Leaves pos on the next command letter or number, or at the end of the text,
                // which ends the loop.
                helper.SkipWhitespace();
            }
            return result;
        }

        /// <summary>
        /// A forward-only scanner over a span that keeps current equal to the character at pos, or
        /// '\0' at the end; every movement goes through Read so the two stay in step. As a ref
        /// struct it cannot outlive the span it reads.
        /// </summary>
        internal ref struct ParserHelper
        {
            /// <summary>
            /// Powers of ten from 10^0 to 10^127, computed once. BuildFloat indexes this table with
            /// the absolute decimal exponent.
            /// </summary>
            private static double[] pow10;

            static ParserHelper()
            {
                pow10 = new double[128];
                for (int i = 0; i < pow10.Length; i++)
                {
                    pow10[i] = Math.Pow(10, i);
                }
            }

            private readonly ReadOnlySpan<char> s;
            private readonly int n;
            private char current;
            public int pos;

            public ParserHelper(ReadOnlySpan<char> str, int pos)
            {
                this.s = str;
                this.pos = pos;
                this.n = s.Length;
                // An empty span, or a start at its end, begins with current set to '\0'.
                this.current = pos < n ? s[pos] : '\0';
            }

            /// <summary>
            /// Moves forward one character, never past the end, and returns the new current
            /// character, or '\0' once the end is reached.
            /// </summary>
            private char Read()
            {
                if (pos < n)
                {
                    pos++;
                }
                if (pos == n)
                {
                    return '\0';
                }

                return s[pos];
            }

            /// <summary>
            /// Uses char.IsWhiteSpace, so carriage returns and other Unicode spaces are skipped
            /// here as well.
            /// </summary>
            public void SkipWhitespace()
            {
                while (pos < n && char.IsWhiteSpace(s[pos]))
                {
                    Advance();
                }
            }

            /// <summary>
            /// Skips only spaces, tabs, newlines and commas between arguments. Any other whitespace
            /// is left for the SkipWhitespace call at the start of the next read.
            /// </summary>
            public void SkipNumberSeparator()
            {
                while (pos < n)
                {
                    switch (s[pos])
                    {
                        case ' ':
                        case '\t':
                        case '\n':
                        case ',':
                            Advance();
                            break;
                        default:
                            return;
                    }
                }
            }

            public void Advance()
            {
                this.current = Read();
            }

            /// <summary>
            /// Parses a decimal number at current into an integer mantissa of at most nine
            /// significant digits plus a base-ten exponent, then combines them with BuildFloat.
            /// Digits past the ninth shift the exponent in the integer part and are dropped in the
            /// fraction. Returns NaN, having consumed at most a sign, when no digit or period
            /// starts the number.
            /// </summary>
            public float ParseFloat()
            {
                // floatPos is the mantissa's decimal shift: +1 for each dropped integer digit, -1
                // for each kept fraction digit or leading fraction zero. mantPresent false marks a
                // minus sign, expPresent false marks a negative exponent, and period records that
                // integer digits were seen.
                int mant = 0, mantPos = 0;
                bool mantPresent = true;
                bool period = false;
                int exp = 0;
                int expPos = 0;
                int floatPos = 0;
                bool expPresent = true;
                if (current == '-')
                {
                    mantPresent = false;
                    current = Read();
                }
                else if (current == '+')
                {
                    current = Read();
                }

                if (char.IsAsciiDigit(current))
                {
                    period = true;
                    // Leading zeros are skipped, so '007' reads as 7. A run of zeros followed by
                    // anything other than a digit, period or exponent letter returns 0.
                    if (current == '0')
                    {
                        // Skip leading zeros.
                        do
                        {
                            current = Read();
                        }
                        while (current == '0');

                        if (!char.IsAsciiDigit(current) && current != '.' && current != 'E' && current != 'e')
                            return 0.0f;
                    }

                    // Integer part.
                    while (char.IsAsciiDigit(current))
                    {
                        // Keeping nine digits bounds mant by 999,999,999, which fits in an int.
                        if (mantPos < 9)
                        {
                            mantPos++;
                            mant = mant * 10 + (current - 48);
                        }
                        else
                        {
                            // A dropped integer digit still scales the value by ten: '1234567890'
                            // keeps 123456789 with floatPos 1.
                            floatPos++;
                        }

                        current = Read();
                    }
                }
                else if (current != '.')
                {
                    return float.NaN;
                }

                // Fractional part.
                if (current == '.')
                {
                    // '5.' is accepted as 5, but a period with no digit on either side throws an
                    // ArgumentException.
                    current = Read();
                    if (!char.IsAsciiDigit(current))
                    {
                        if (!period)
                        {
                            ReportUnexpectedCharacterError(current);
                            return 0.0f;
                        }
                    }
                    else
                    {
                        // Zeros right after the period, before any significant digit, only shift
                        // the exponent. '0.005' skips two zeros (floatPos -2), reads 5 (floatPos
                        // -3), and BuildFloat(5, -3) gives 0.005.
                        if (current == '0' && mantPos == 0)
                        {
                            do
                            {
                                current = Read();
                                floatPos--;
                            }
                            while (current == '0');

                            if (!char.IsAsciiDigit(current) && !period)
                                return 0.0f;
                        }

                        // '12.5' gives mant 125 and floatPos -1.
                        while (char.IsAsciiDigit(current))
                        {
                            if (mantPos < 9)
                            {
                                mantPos++;
                                mant = mant * 10 + (current - 48);
                                floatPos--;
                            }

                            current = Read();
                        }
                    }
                }

                // Exponent.
                if (current == 'E' || current == 'e')
                {
                    // An exponent letter must be followed by a digit, optionally after a sign, or
                    // an ArgumentException is thrown. Leading zeros are skipped and at most three
                    // digits are kept.
                    current = Read();
                    if (current == '+' || current == '-')
                    {
                        if (current == '-')
                        {
                            expPresent = false;
                        }

                        current = Read();
                    }

                    if (!char.IsAsciiDigit(current))
                    {
                        ReportUnexpectedCharacterError(current);
                        return 0.0f;
                    }

                    while (current == '0')
                    {
                        current = Read();
                    }

                    while (char.IsAsciiDigit(current))
                    {
                        if (expPos < 3)
                        {
                            expPos++;
                            exp = exp * 10 + (current - 48);
                        }

                        current = Read();
                    }
                }

                if (!expPresent)
                {
                    exp = -exp;
                }

                // The final decimal exponent combines the written exponent with the mantissa
                // shift. '1.5e2' gives mant 15, floatPos -1 and exp 2, so BuildFloat(15, 1)
                // returns 150.
                exp += floatPos;
                if (!mantPresent)
                {
                    mant = -mant;
                }

                return BuildFloat(mant, exp);
            }

            /// <summary>
            /// Always throws, so the return statements after its calls are never reached.
            /// </summary>
            private void ReportUnexpectedCharacterError(char c)
            {
                throw new ArgumentException("Unexpected char '" + c + "'.");
            }

            /// <summary>
            /// Computes mant × 10^exp in double and narrows the result to float. A zero mantissa or
            /// an exponent below -125 gives 0, and an exponent of 128 or more gives an infinity
            /// with the mantissa's sign. These bounds keep the pow10 index within 0..127.
            /// </summary>
            public static float BuildFloat(int mant, int exp)
            {
                if (exp < -125 || mant == 0)
                {
                    return 0.0f;
                }

                if (exp >= 128)
                {
                    if (mant <= 0)
                    {
                        return float.NegativeInfinity;
                    }

                    return float.PositiveInfinity;
                }

                if (exp == 0)
                {
                    return mant;
                }

                if (mant >= 67108864)
                {
                    mant++;
                }

                return (float)(exp > 0 ? mant * pow10[exp] : mant / pow10[-exp]);
            }

            /// <summary>
            /// Skips leading whitespace, reads one number, then skips the separators after it,
            /// leaving current on the next argument or command.
            /// </summary>
            public float NextFloat()
            {
                SkipWhitespace();
                float number = ParseFloat();
                SkipNumberSeparator();
                return number;
            }

            /// <summary>
            /// Takes exactly one character and returns its code minus 48, which is 0 or 1 for the
            /// flag digits. It then skips separators like NextFloat does.
            /// </summary>
            public int NextFlag()
            {
                SkipWhitespace();
                int number = current - 48;
                current = Read();
                SkipNumberSeparator();
                return number;
            }
        }
    }
}
