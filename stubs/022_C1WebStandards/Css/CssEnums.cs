// Stand-ins for the kind and unit enumerations of C1.WebStandards.Css missing from the first commit,
// written from their callers in 022_C1WebStandards/src/Css (and 044 FlexGrid.DO for CssLengthUnit's
// Pixel, Point and Percentage names).
using System;

namespace C1.WebStandards.Css
{
    /// <summary>Units of a <see cref="CssLength"/>.</summary>
    public enum CssLengthUnit
    {
        Px,
        Cm,
        Mm,
        In,
        Pt,
        Pc,
        Em,
        Ex,
        Ch,
        Rem,
        Vw,
        Vh,
        VMin,
        VMax,
        Percent,
        Pixel = Px,
        Point = Pt,
        Percentage = Percent,
    }

    /// <summary>Kinds of a <see cref="CssColor"/>.</summary>
    public enum CssColorKind
    {
        Keyword,
        SpecialKeyword,
        Global,
        Rgba,
        Hexadecimal,
        Hsla,
    }

    /// <summary>Kinds of a <see cref="CssBackgroundImage"/>.</summary>
    public enum CssBackgroundImageKind
    {
        Keyword,
        Global,
        Url,
        LinearGradient,
        RepeatingLinearGradient,
        RadialGradient,
        RepeatingRadialGradient,
    }

    /// <summary>Kinds of a <see cref="CssClipPath"/>; a box with a shape sets both flags.</summary>
    [Flags]
    public enum CssClipPathKind
    {
        None = 0,
        Global = 1,
        Url = 2,
        GeometryBox = 4,
        Shape = 8,
    }

    /// <summary>Kinds of a <see cref="CssFilter"/>.</summary>
    public enum CssFilterKind
    {
        None,
        Global,
        Url,
        Functions,
    }

    /// <summary>Kinds of a <see cref="CssFontSize"/>.</summary>
    public enum CssFontSizeKind
    {
        Absolute,
        Relative,
        Length,
        Global,
    }

    /// <summary>Kinds of a <see cref="CssFontWeight"/>.</summary>
    public enum CssFontWeightKind
    {
        Absolute,
        Relative,
        Numeric,
        Global,
    }

    /// <summary>Kinds of a <see cref="CssLinearGradientDirection"/>.</summary>
    public enum CssLinearGradientDirectionKind
    {
        Degrees,
        Top,
        TopRight,
        Right,
        BottomRight,
        Bottom,
        BottomLeft,
        Left,
        TopLeft,
    }

    /// <summary>Kinds of a <see cref="CssPaint"/>.</summary>
    public enum CssPaintKind
    {
        Keyword,
        Global,
        Color,
        Url,
    }

    /// <summary>Shapes of a radial gradient.</summary>
    public enum CssRadialGradientShape
    {
        Ellipse,
        Circle,
    }

    /// <summary>Sizes of a radial gradient.</summary>
    public enum CssRadialGradientSize
    {
        FarthestCorner,
        ClosestSide,
        ClosestCorner,
        FarthestSide,
    }
}
