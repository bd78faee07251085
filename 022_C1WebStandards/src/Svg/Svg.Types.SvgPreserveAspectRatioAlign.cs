namespace C1.WebStandards.Svg
{
    /// <summary>
    /// Each Is* predicate tests one axis of the nine combined alignments. A value outside those
    /// nine, such as none, makes all six return false.
    /// </summary>
    public static class SvgPreserveAspectRatioAlignExtensions
    {
        /// <summary>
        /// Returns a value indicating whether the align value and horizontally mid..
        /// </summary>
        public static bool IsHorizontallyMid(this SvgPreserveAspectRatioAlign align) => align == SvgPreserveAspectRatioAlign.XMidYMin
        || align == SvgPreserveAspectRatioAlign.XMidYMid
        || align == SvgPreserveAspectRatioAlign.XMidYMax;

        /// <summary>
        /// Returns a value indicating whether the align value and vertically mid..
        /// </summary>
        public static bool IsVerticallyMid(this SvgPreserveAspectRatioAlign align) => align == SvgPreserveAspectRatioAlign.XMinYMid
        || align == SvgPreserveAspectRatioAlign.XMidYMid
        || align == SvgPreserveAspectRatioAlign.XMaxYMid;

        /// <summary>
        /// Returns a value indicating whether the align value and horizontally max..
        /// </summary>
        public static bool IsHorizontallyMax(this SvgPreserveAspectRatioAlign align) => align == SvgPreserveAspectRatioAlign.XMaxYMin
        || align == SvgPreserveAspectRatioAlign.XMaxYMid
        || align == SvgPreserveAspectRatioAlign.XMaxYMax;

        /// <summary>
        /// Returns a value indicating whether the align value and vertically max..
        /// </summary>
        public static bool IsVerticallyMax(this SvgPreserveAspectRatioAlign align) => align == SvgPreserveAspectRatioAlign.XMinYMax
        || align == SvgPreserveAspectRatioAlign.XMidYMax
        || align == SvgPreserveAspectRatioAlign.XMaxYMax;

        /// <summary>
        /// Returns a value indicating whether the align value and horizontally min..
        /// </summary>
        public static bool IsHorizontallyMin(this SvgPreserveAspectRatioAlign align) => align == SvgPreserveAspectRatioAlign.XMinYMin
        || align == SvgPreserveAspectRatioAlign.XMinYMid
        || align == SvgPreserveAspectRatioAlign.XMinYMax;

        /// <summary>
        /// Returns a value indicating whether the align value and vertically min..
        /// </summary>
        public static bool IsVerticallyMin(this SvgPreserveAspectRatioAlign align) => align == SvgPreserveAspectRatioAlign.XMinYMin
        || align == SvgPreserveAspectRatioAlign.XMidYMin
        || align == SvgPreserveAspectRatioAlign.XMaxYMin;

        /// <summary>
        /// Returns the string representation of the supplied value.
        /// </summary>
        public static string ToString(this SvgPreserveAspectRatioAlign align)
        {
            // These strings are the camel-cased attribute keywords, so they cannot come from
            // Enum.ToString. Any value outside the nine cases, including none, maps to "none".
            switch (align)
            {
                case SvgPreserveAspectRatioAlign.XMinYMin:
                    return "xMinYMin";
                case SvgPreserveAspectRatioAlign.XMidYMin:
                    return "xMidYMin";
                case SvgPreserveAspectRatioAlign.XMaxYMin:
                    return "xMaxYMin";
                case SvgPreserveAspectRatioAlign.XMinYMid:
                    return "xMinYMid";
                case SvgPreserveAspectRatioAlign.XMidYMid:
                    return "xMidYMid";
                case SvgPreserveAspectRatioAlign.XMaxYMid:
                    return "xMaxYMid";
                case SvgPreserveAspectRatioAlign.XMinYMax:
                    return "xMinYMax";
                case SvgPreserveAspectRatioAlign.XMidYMax:
                    return "xMidYMax";
                case SvgPreserveAspectRatioAlign.XMaxYMax:
                    return "xMaxYMax";
                default:
                    return "none";
            }
        }
    }
}
