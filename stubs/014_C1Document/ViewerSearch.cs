// Stand-in for the text search, selection, highlighting and hit-test types of the suite's document
// engine (C1.Document) that its viewer (C1.WPF.Viewer's FlexViewerPane) calls. The text of a
// document is the text of the text fragments (RenderTextBase objects) laid out on its loaded
// pages, in page and fragment order; positions are a fragment and a character offset in it, and
// bounds are the fragment's bounds on its page (no glyph metrics are measured).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using C1.Interop;

namespace C1.Document.Search
{
    /// <summary>
    /// The text fragments of a document's loaded pages, in order.
    /// </summary>
    internal static class DocumentText
    {
        internal static string TextOf(RenderFragment f) => (f.RenderObject as RenderTextBase)?.Text ?? string.Empty;

        internal static List<RenderFragment> Fragments(C1DocumentSource source, int pageIndex = -1)
        {
            var list = new List<RenderFragment>();
            int from = pageIndex < 0 ? 0 : pageIndex, to = pageIndex < 0 ? source.PageCount - 1 : pageIndex;
            for (int i = from; i <= to; i++)
            {
                var page = source.GetLoadedPage(i);
                if (page != null)
                    Collect(page.Fragments, page, list);
            }
            return list;
        }

        internal static List<RenderFragment> Fragments(C1Page page)
        {
            var list = new List<RenderFragment>();
            Collect(page.Fragments, page, list);
            return list;
        }

        static void Collect(List<RenderFragment> fragments, C1Page page, List<RenderFragment> list)
        {
            foreach (var f in fragments)
            {
                if (f.Page == null)
                    f.Page = page;
                if (f is RenderTextFragment && TextOf(f).Length > 0)
                    list.Add(f);
                Collect(f.ChildFragments, page, list);
            }
        }

        internal static C1DocumentRange Whole(List<RenderFragment> list)
        {
            if (list.Count == 0)
                return null;
            var last = list[list.Count - 1];
            return new C1DocumentRange(list, new C1TextPosition(list[0], 0), new C1TextPosition(last, TextOf(last).Length));
        }
    }
}

namespace C1.Document
{
    using C1.Document.Search;

    /// <summary>
    /// What a text search runs over: the whole paginated document, the flowing content of a
    /// non-paginated one, or one page.
    /// </summary>
    public enum SearchScope
    {
        Doc,
        FlowContent,
        Page,
    }

    /// <summary>
    /// The text to find and how to match it.
    /// </summary>
    public class C1FindTextParams
    {
        public C1FindTextParams(string text, bool wholeWord, bool matchCase)
        {
            Text = text;
            WholeWord = wholeWord;
            MatchCase = matchCase;
        }

        public string Text { get; }
        public bool WholeWord { get; }
        public bool MatchCase { get; }
    }

    /// <summary>
    /// The part of one fragment's text that a range covers: Length characters from Start.
    /// </summary>
    public class C1FragmentRange
    {
        protected C1FragmentRange()
        {
        }

        public C1FragmentRange(RenderFragment fragment, int start, int length)
        {
            Fragment = fragment;
            Start = start;
            Length = length;
        }

        public RenderFragment Fragment { get; }
        public int Start { get; }
        public int Length { get; }
    }

    /// <summary>
    /// Handed to a page when it is drawn: gives the highlighted parts of each fragment.
    /// </summary>
    public interface IC1HighlightingManager
    {
        IList<C1FragmentHighlight> GetFragmentHighlight(RenderFragment fragment);
    }

    /// <summary>
    /// Where a position stands on its page.
    /// </summary>
    public class C1PageCoords
    {
        readonly Rect _bounds;

        public C1PageCoords(Rect bounds)
        {
            _bounds = bounds;
        }

        public Rect GetBounds() => _bounds;
    }

    /// <summary>
    /// A position in the text of a document: a character offset in a text fragment.
    /// </summary>
    public class C1TextPosition
    {
        public C1TextPosition(RenderFragment fragment, int offset)
        {
            Fragment = fragment;
            Offset = offset;
        }

        public RenderFragment Fragment { get; }
        public int Offset { get; }
        public C1Page Page => Fragment.Page;
        public C1PageCoords PageCoords => new C1PageCoords(Fragment.GetPageBounds());
    }

    /// <summary>
    /// A run of the document's text from Start to End (End exclusive).
    /// </summary>
    public class C1DocumentRange
    {
        readonly List<RenderFragment> _fragments;

        internal C1DocumentRange(List<RenderFragment> fragments, C1TextPosition start, C1TextPosition end)
        {
            _fragments = fragments;
            Start = start;
            End = end;
        }

        public C1TextPosition Start { get; }
        public C1TextPosition End { get; }

        /// <summary>
        /// The part of <paramref name="fragment"/> inside the range, or null.
        /// </summary>
        public C1FragmentRange GetFragmentRange(RenderFragment fragment)
        {
            int i = _fragments.IndexOf(fragment);
            int first = _fragments.IndexOf(Start.Fragment), last = _fragments.IndexOf(End.Fragment);
            if (i < 0 || i < first || i > last)
                return null;
            int from = i == first ? Start.Offset : 0;
            int to = i == last ? End.Offset : DocumentText.TextOf(fragment).Length;
            return to > from ? new C1TextBlockRange(fragment, from, to - from) : null;
        }

        public string GetText()
        {
            var sb = new StringBuilder();
            int first = _fragments.IndexOf(Start.Fragment), last = _fragments.IndexOf(End.Fragment);
            for (int i = first; i >= 0 && i <= last; i++)
            {
                var r = GetFragmentRange(_fragments[i]);
                if (r != null)
                {
                    if (sb.Length > 0)
                        sb.AppendLine();
                    sb.Append(DocumentText.TextOf(r.Fragment), r.Start, r.Length);
                }
            }
            return sb.ToString();
        }
    }

    /// <summary>
    /// A match of a text search.
    /// </summary>
    public class C1FoundPosition
    {
        internal C1FoundPosition(C1DocumentRange range, int index)
        {
            Range = range;
            Index = index;
        }

        internal C1DocumentRange Range { get; }

        /// <summary>
        /// The number of the match in the search's list of matches.
        /// </summary>
        internal int Index { get; }

        public C1Page GetPage() => Range.Start.Page;
        public C1TextPosition GetStart() => Range.Start;
        public C1TextPosition GetEnd() => Range.End;
    }

    /// <summary>
    /// The end of a search step; Position is the match found, or null when there is none.
    /// </summary>
    public class FindActionCompletedEventArgs : AsyncCompletedEventArgs
    {
        public FindActionCompletedEventArgs(C1FoundPosition position, Exception error, bool cancelled)
            : base(error, cancelled, null)
        {
            Position = position;
        }

        public C1FoundPosition Position { get; }
    }

    /// <summary>
    /// The end of a document action run asynchronously; Error holds the exception if it failed.
    /// </summary>
    public class ExecuteActionCompletedEventArgs : AsyncCompletedEventArgs
    {
        public ExecuteActionCompletedEventArgs(Exception error, bool cancelled, object userState)
            : base(error, cancelled, userState)
        {
        }
    }

    /// <summary>
    /// An access to a resource was refused.
    /// </summary>
    public class SecurityException : Exception
    {
        public SecurityException(string message, Exception inner) : base(message, inner)
        {
        }
    }

    /// <summary>
    /// Finds text in a document source: FindStartAsync lists the matches of the scope and reports
    /// the first, FindNextAsync and FindPreviousAsync step through them. Each step ends with
    /// FindActionCompleted (raised on a worker thread).
    /// </summary>
    public class C1TextSearchManager : IDisposable
    {
        readonly C1DocumentSource _source;
        List<C1FoundPosition> _found = new List<C1FoundPosition>();
        CancellationTokenSource _cts;
        volatile bool _searching;

        public C1TextSearchManager(C1DocumentSource source)
        {
            _source = source;
        }

        public event EventHandler<FindActionCompletedEventArgs> FindActionCompleted;

        /// <summary>
        /// The match shown as the current one (highlighted in its own colour).
        /// </summary>
        public C1FoundPosition ActiveFoundPosition { get; set; }

        public bool IsSearching() => _searching;

        public bool HasFoundPositions() => _found.Count > 0;

        public void Reset()
        {
            _cts?.Cancel();
            _found = new List<C1FoundPosition>();
            ActiveFoundPosition = null;
        }

        public void FindStartAsync(int startPageIndex, SearchScope scope, C1FindTextParams findParams, bool searchUp)
        {
            Reset();
            Run(ct =>
            {
                var list = DocumentText.Fragments(_source, scope == SearchScope.Page ? startPageIndex : -1);
                var found = new List<C1FoundPosition>();
                foreach (var f in list)
                {
                    ct.ThrowIfCancellationRequested();
                    string text = DocumentText.TextOf(f);
                    var cmp = findParams.MatchCase ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
                    for (int i = text.IndexOf(findParams.Text, cmp); i >= 0 && findParams.Text.Length > 0; i = text.IndexOf(findParams.Text, i + 1, cmp))
                    {
                        int end = i + findParams.Text.Length;
                        if (findParams.WholeWord && ((i > 0 && char.IsLetterOrDigit(text[i - 1])) || (end < text.Length && char.IsLetterOrDigit(text[end]))))
                            continue;
                        var range = new C1DocumentRange(list, new C1TextPosition(f, i), new C1TextPosition(f, end));
                        found.Add(new C1FoundPosition(range, found.Count));
                    }
                }
                _found = found;
                if (found.Count == 0)
                    return null;
                // The first match on or after the start page (the first match of all when none).
                return found.Find(p => p.GetPage().PageIndex >= startPageIndex) ?? found[0];
            });
        }

        public void FindNextAsync(C1FoundPosition from, bool wrap)
        {
            Run(ct => Step(from, 1, wrap));
        }

        public void FindPreviousAsync(C1FoundPosition from, bool wrap)
        {
            Run(ct => Step(from, -1, wrap));
        }

        C1FoundPosition Step(C1FoundPosition from, int delta, bool wrap)
        {
            var found = _found;
            if (found.Count == 0)
                return null;
            int i = (from == null ? (delta > 0 ? -1 : found.Count) : from.Index) + delta;
            if (i < 0 || i >= found.Count)
            {
                if (!wrap)
                    return null;
                i = (i + found.Count) % found.Count;
            }
            return found[i];
        }

        void Run(Func<CancellationToken, C1FoundPosition> search)
        {
            var cts = new CancellationTokenSource();
            _cts = cts;
            _searching = true;
            Task.Run(() =>
            {
                C1FoundPosition result = null;
                Exception error = null;
                try
                {
                    result = search(cts.Token);
                }
                catch (Exception ex)
                {
                    error = ex;
                }
                _searching = false;
                FindActionCompleted?.Invoke(this, new FindActionCompletedEventArgs(result, error is OperationCanceledException ? null : error, cts.IsCancellationRequested));
            });
        }

        /// <summary>
        /// Adds the highlights of the matches in <paramref name="fragment"/>: the active match with
        /// <paramref name="activeAttrs"/>, the others with <paramref name="attrs"/>.
        /// </summary>
        public void GetFragmentHighligh(List<C1FragmentHighlight> highlights, RenderFragment fragment, C1HighlightAttrs attrs, C1HighlightAttrs activeAttrs)
        {
            foreach (var fp in _found)
            {
                var range = fp.Range.GetFragmentRange(fragment);
                if (range != null)
                    highlights.Add(new C1FragmentHighlight(range, fp == ActiveFoundPosition ? activeAttrs : attrs));
            }
        }

        public void Dispose()
        {
            _cts?.Cancel();
            FindActionCompleted = null;
        }
    }

    /// <summary>
    /// An entry of a document's outline (table of contents) and where it leads.
    /// </summary>
    public class OutlineNode
    {
        public string Caption { get; set; }
        public C1LinkTargetBase LinkTarget { get; set; }
        public OutlineNodeCollection Children { get; } = new OutlineNodeCollection();
        public bool HasChildren => Children.Count > 0;
    }
}
