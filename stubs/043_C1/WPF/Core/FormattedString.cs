// Stand-in for C1.WPF.Core's FormattedString and its TextBlock helper: text made of spans, each
// with its own brushes, shown in a text block as runs (the auto-complete text box draws its
// suggestion after the typed text this way).
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;

namespace C1.WPF.Core
{
    internal class FormattedString
    {
        internal readonly List<(string Text, Brush Foreground, Brush Background)> Spans = new List<(string, Brush, Brush)>();

        /// <summary>
        /// Adds a span; a null brush keeps the text block's own.
        /// </summary>
        public void AddSpan(string text, Brush foreground, Brush background)
        {
            Spans.Add((text ?? string.Empty, foreground, background));
        }
    }

    internal static class TextBlockEx
    {
        public static void SetFormattedText(this TextBlock textBlock, FormattedString formattedString)
        {
            textBlock.Inlines.Clear();
            foreach (var span in formattedString.Spans)
            {
                var run = new Run(span.Text);
                if (span.Foreground != null)
                    run.Foreground = span.Foreground;
                if (span.Background != null)
                    run.Background = span.Background;
                textBlock.Inlines.Add(run);
            }
        }
    }
}
