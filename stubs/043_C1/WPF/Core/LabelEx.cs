// Stand-in for C1.WPF.Core's LabelEx and LineBreakModeEx: text, margin, wrapping, alignment and
// brush of a TextBlock used as a label, and the names of the wrapping values, as the controls and
// the grid's cells call them.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace C1.WPF.Core
{
    internal static class LabelEx
    {
        internal static void SetText(this TextBlock label, string text)
        {
            label.Text = text;
        }

        internal static void SetMargin(this TextBlock label, Thickness margin)
        {
            label.Margin = margin;
        }

        internal static void SetLineBreakMode(this TextBlock label, TextWrapping lineBreakMode)
        {
            label.TextWrapping = lineBreakMode;
        }

        /// <summary>
        /// Aligns the label in its cell and its text in the label.
        /// </summary>
        internal static void SetAlignments(this TextBlock label, HorizontalAlignment horizontal, VerticalAlignment vertical)
        {
            label.HorizontalAlignment = horizontal;
            label.VerticalAlignment = vertical;
            label.TextAlignment = horizontal.ToTextAlignment();
        }

        /// <summary>
        /// Sets the label's brush; null gives the label back the brush it inherits.
        /// </summary>
        internal static void SetForeground(this TextBlock label, Brush brush)
        {
            if (brush != null)
                label.Foreground = brush;
            else
                label.ClearValue(TextBlock.ForegroundProperty);
        }
    }

    internal static class LineBreakModeEx
    {
        internal const TextWrapping NoWrap = TextWrapping.NoWrap;
        internal const TextWrapping WordWrap = TextWrapping.Wrap;
    }
}
