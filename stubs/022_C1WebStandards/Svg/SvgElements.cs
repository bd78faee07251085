// Stand-ins for the svg element classes of C1.WebStandards missing from the first commit (SvgGroup,
// SvgImage, SvgImageSource, SvgGradient and its kinds and stops, SvgFilter and its effects),
// written from their caller, 022_C1WebStandards/src/Svg/SvgParser.cs.
using System.Xml.Linq;
using C1.WebStandards.Css;

namespace C1.WebStandards.Svg
{
    /// <summary>
    /// An svg group (g).
    /// </summary>
    public class SvgGroup : SvgParent
    {
        protected override IReadOnlyList<SvgCommand> GetCommands()
        {
            var result = new List<SvgCommand>();
            foreach (var child in Children)
            {
                result.AddRange(child.Commands);
            }

            return result;
        }

        internal override string GetXmlName() => "g";
    }

    /// <summary>
    /// An svg image whose source is embedded as base64 data.
    /// </summary>
    public class SvgImage : SvgElement
    {
        public SvgImageSource ImageSource { get; internal set; }

        public SvgPreserveAspectRatio? PreserveAspectRatio { get; internal set; }

        internal override XElement ToXml()
        {
            var result = base.ToXml();
            if (ImageSource.Data != null)
                result.SetAttributeValue("href", $"data:{ImageSource.MimeType};base64,{ImageSource.Data}");
            if (PreserveAspectRatio.HasValue)
                result.SetAttributeValue("preserveAspectRatio", PreserveAspectRatio.ToString());
            return result;
        }

        internal override string GetXmlName() => "image";
    }

    /// <summary>
    /// The embedded data of an svg image: its mime type and its base64 text.
    /// </summary>
    public struct SvgImageSource
    {
        public SvgImageSource(string mimeType, string data)
        {
            MimeType = mimeType;
            Data = data;
        }

        public string MimeType { get; }

        public string Data { get; }
    }

    /// <summary>
    /// Base class of the svg gradients.
    /// </summary>
    public abstract class SvgGradient : SvgElement
    {
        public string? Href { get; internal set; }

        public SvgUnits? GradientUnits { get; internal set; }

        public SvgGradientSpreadMethod SpreadMethod { get; internal set; }

        public SvgMatrixTransform? GradientTransform { get; internal set; }

        public IReadOnlyList<SvgGradientStop>? GradientStops { get; internal set; }
    }

    public class SvgLinearGradient : SvgGradient
    {
        public CssLength? X1 { get; internal set; }

        public CssLength? Y1 { get; internal set; }

        public CssLength? X2 { get; internal set; }

        public CssLength? Y2 { get; internal set; }

        internal override string GetXmlName() => "linearGradient";
    }

    public class SvgRadialGradient : SvgGradient
    {
        public CssLength? CX { get; internal set; }

        public CssLength? CY { get; internal set; }

        public CssLength? R { get; internal set; }

        public CssLength? FX { get; internal set; }

        public CssLength? FY { get; internal set; }

        public CssLength? FR { get; internal set; }

        internal override string GetXmlName() => "radialGradient";
    }

    /// <summary>
    /// A stop of an svg gradient; Offset is a fraction (0..1).
    /// </summary>
    public class SvgGradientStop : SvgElement
    {
        public double Offset { get; internal set; }

        public CssColor? StopColor { get; internal set; }

        public CssOpacity? StopOpacity { get; internal set; }

        internal override string GetXmlName() => "stop";
    }

    /// <summary>
    /// An svg filter and its effects.
    /// </summary>
    public class SvgFilter : SvgElement
    {
        public IReadOnlyList<SvgEffect> Effects { get; internal set; }

        internal override string GetXmlName() => "filter";
    }

    /// <summary>
    /// Base class of the effects of an svg filter.
    /// </summary>
    public abstract class SvgEffect
    {
        public SvgFilter Parent { get; internal set; }
    }

    /// <summary>
    /// The feGaussianBlur effect.
    /// </summary>
    public class SvgGaussianBlurEffect : SvgEffect
    {
        public double StdDeviation { get; internal set; }
    }
}
