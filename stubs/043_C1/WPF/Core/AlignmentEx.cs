// Stand-in for C1.WPF.Core's HorizontalAlignmentEx and VerticalAlignmentEx: the alignment values
// by the names the suite's cross-platform code gives them, and the text alignment of a horizontal
// alignment.
using System.Windows;

namespace C1.WPF.Core
{
    internal static class HorizontalAlignmentEx
    {
        public static HorizontalAlignment Left => HorizontalAlignment.Left;

        public static HorizontalAlignment Center => HorizontalAlignment.Center;

        public static HorizontalAlignment Right => HorizontalAlignment.Right;

        public static HorizontalAlignment Stretch => HorizontalAlignment.Stretch;

        public static TextAlignment ToTextAlignment(this HorizontalAlignment alignment)
        {
            switch (alignment)
            {
                case HorizontalAlignment.Center:
                    return TextAlignment.Center;
                case HorizontalAlignment.Right:
                    return TextAlignment.Right;
                case HorizontalAlignment.Stretch:
                    return TextAlignment.Justify;
                default:
                    return TextAlignment.Left;
            }
        }
    }

    internal static class VerticalAlignmentEx
    {
        public static VerticalAlignment Top => VerticalAlignment.Top;

        public static VerticalAlignment Center => VerticalAlignment.Center;

        public static VerticalAlignment Bottom => VerticalAlignment.Bottom;

        public static VerticalAlignment Stretch => VerticalAlignment.Stretch;
    }
}
