// Stand-in for C1.WPF.Core's LabelEx, LineBreakModeEx, HorizontalAlignmentEx and
// VerticalAlignmentEx: text and wrapping of a TextBlock, and the names of the wrapping and
// alignment values, as the controls call them.
using System.Windows;
using System.Windows.Controls;

namespace C1.WPF.Core
{
    internal static class LabelEx
    {
        internal static void SetText(this TextBlock label, string text)
        {
            label.Text = text;
        }

        internal static void SetLineBreakMode(this TextBlock label, TextWrapping lineBreakMode)
        {
            label.TextWrapping = lineBreakMode;
        }
    }

    internal static class LineBreakModeEx
    {
        internal const TextWrapping NoWrap = TextWrapping.NoWrap;
        internal const TextWrapping WordWrap = TextWrapping.Wrap;
    }

    internal static class HorizontalAlignmentEx
    {
        internal const HorizontalAlignment Left = HorizontalAlignment.Left;
        internal const HorizontalAlignment Center = HorizontalAlignment.Center;
        internal const HorizontalAlignment Right = HorizontalAlignment.Right;
    }

    internal static class VerticalAlignmentEx
    {
        internal const VerticalAlignment Top = VerticalAlignment.Top;
        internal const VerticalAlignment Center = VerticalAlignment.Center;
        internal const VerticalAlignment Bottom = VerticalAlignment.Bottom;
        internal const VerticalAlignment Stretch = VerticalAlignment.Stretch;
    }
}
