// Stand-in for C1.WPF.Core's text highlighting: marks in a TextBlock each occurrence (or the first)
// of a set of search texts with a brush and a font weight, as the grid's full-text filter shows
// what matched.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;

namespace C1.WPF.Core
{
    /// <summary>
    /// Which occurrences of a search text are highlighted.
    /// </summary>
    internal enum HighLightMode
    {
        First,
        All
    }

    internal static class TextBlockHighlightEx
    {
        /// <summary>
        /// Rebuilds the text of <paramref name="textBlock"/> with the occurrences of
        /// <paramref name="queries"/> in runs of the highlight brush (as their background) and the
        /// font's weight; with <paramref name="matchWholeWord"/> only occurrences that are whole
        /// words count.
        /// </summary>
        public static void Highlight(this TextBlock textBlock, IEnumerable<string> queries, Brush highlightBrush, C1Font font, HighLightMode mode, bool matchCase, bool matchWholeWord)
        {
            var text = textBlock.Text ?? string.Empty;
            var comparison = matchCase ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
            var marks = new List<(int start, int length)>();
            foreach (var query in queries.Where(q => !string.IsNullOrEmpty(q)))
            {
                int index = 0;
                while ((index = text.IndexOf(query, index, comparison)) >= 0)
                {
                    bool whole = !matchWholeWord
                        || (index == 0 || !char.IsLetterOrDigit(text[index - 1])) && (index + query.Length == text.Length || !char.IsLetterOrDigit(text[index + query.Length]));
                    if (whole && !marks.Any(m => index < m.start + m.length && m.start < index + query.Length))
                    {
                        marks.Add((index, query.Length));
                        if (mode == HighLightMode.First)
                            break;
                    }
                    index += query.Length;
                }
            }
            if (marks.Count == 0)
                return;
            textBlock.Inlines.Clear();
            int position = 0;
            foreach (var mark in marks.OrderBy(m => m.start))
            {
                if (mark.start > position)
                    textBlock.Inlines.Add(new Run(text.Substring(position, mark.start - position)));
                var run = new Run(text.Substring(mark.start, mark.length)) { Background = highlightBrush };
                if (font != null)
                    run.FontWeight = font.FontWeight;
                textBlock.Inlines.Add(run);
                position = mark.start + mark.length;
            }
            if (position < text.Length)
                textBlock.Inlines.Add(new Run(text.Substring(position)));
        }
    }
}
