// Stand-in for C1.WPF.Core's LabelEx and LineBreakModeEx: setting the text, margin, wrapping,
// alignment and brush of a TextBlock used as a label, as the grid's cells do.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace C1.WPF.Core
{
    internal static class LineBreakModeEx
    {
        public static TextWrapping WordWrap => TextWrapping.Wrap;

        public static TextWrapping NoWrap => TextWrapping.NoWrap;
    }

    internal static class LabelEx
    {
        public static void SetText(TextBlock label, string text) => label.Text = text;

        public static void SetMargin(TextBlock label, Thickness margin) => label.Margin = margin;

        public static void SetLineBreakMode(TextBlock label, TextWrapping wrapping) => label.TextWrapping = wrapping;

        /// <summary>
        /// Aligns the label in its cell and its text in the label.
        /// </summary>
        public static void SetAlignments(TextBlock label, HorizontalAlignment horizontal, VerticalAlignment vertical)
        {
            label.HorizontalAlignment = horizontal;
            label.VerticalAlignment = vertical;
            label.TextAlignment = horizontal.ToTextAlignment();
        }

        /// <summary>
        /// Sets the label's brush; null gives the label back the brush it inherits.
        /// </summary>
        public static void SetForeground(TextBlock label, Brush brush)
        {
            if (brush != null)
                label.Foreground = brush;
            else
                label.ClearValue(TextBlock.ForegroundProperty);
        }
    }
}
