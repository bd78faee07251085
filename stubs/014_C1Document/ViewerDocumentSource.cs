// Stand-in for the members of the suite's document engine (C1.Document) that its viewer
// (C1.WPF.Viewer's FlexViewerPane) calls on a document source and link targets: busy state and
// action events, asynchronous page loading, text ranges for selection and link targets. Text ranges use the text fragments of the loaded pages (see ViewerSearch.cs).
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading.Tasks;
using C1.Document.Search;
using C1.Document.Util;
using C1.Interop;

namespace C1.Document
{
    public abstract partial class C1DocumentSource
    {
        /// <summary>
        /// The print settings the source offers when nothing else is chosen: pages fit the paper,
        /// images keep their scale.
        /// </summary>
        public C1DocumentPrintOptions DefaultPrintOptions { get; } = new C1DocumentPrintOptions();

        /// <summary>
        /// Raised (on the thread that changed it) when BusyState changes.
        /// </summary>
        public event EventHandler BusyStateChanged;

        /// <summary>
        /// Raised when a document action run asynchronously has ended.
        /// </summary>
        public event EventHandler<ExecuteActionCompletedEventArgs> ExecuteActionCompleted;

        /// <summary>
        /// Whether an asynchronous generation or export is running.
        /// </summary>
        public bool IsAsyncOperationActive() => IsBusy;

        /// <summary>
        /// Asks the running long operation to stop: the next progress report is refused.
        /// </summary>
        public void CancelAsync()
        {
            if (IsBusy)
                LongOperation += CancelOnce;
        }

        void CancelOnce(object sender, LongOperationEventArgs e)
        {
            e.Cancel = true;
            LongOperation -= CancelOnce;
        }

        public virtual bool IsGenerateAllowed() => !IsBusy;

        /// <summary>
        /// The state (such as the drill-through report shown) to restore later through SetContext;
        /// a source without such state has none (null).
        /// </summary>
        public virtual C1DocumentSourceContext GetContext() => null;

        public virtual void SetContext(C1DocumentSourceContext context)
        {
        }

        /// <summary>
        /// Loads the page on a worker thread.
        /// </summary>
        public Task<C1Page> GetPageAsync(int pageIndex) => Task.Run(() => InternalGetPage(pageIndex, null));

        public C1BookmarkPosition ExecuteAction(C1DocumentAction action)
        {
            Exception error = null;
            try
            {
                return InternalExecuteAction(action, null);
            }
            catch (Exception ex)
            {
                error = ex;
                throw;
            }
            finally
            {
                ExecuteActionCompleted?.Invoke(this, new ExecuteActionCompletedEventArgs(error, false, null));
            }
        }

        /// <summary>
        /// Where a link leads: the top of the page for a page link, else what the source finds.
        /// </summary>
        public C1BookmarkPosition GetLinkTargetPosition(C1LinkTargetBase linkTarget)
        {
            if (linkTarget is C1LinkTargetPage lp)
            {
                var page = InternalGetPage(lp.PageIndex, null);
                return page == null ? null : new C1BookmarkPosition(lp.PageIndex, new Rect(0, 0, page.FullWidth, page.FullHeight));
            }
            return InternalGetLinkTargetPosition(linkTarget, null);
        }

        public C1DocumentRange GetWholeDocumentRange(C1Graphics graphics) => DocumentText.Whole(DocumentText.Fragments(this));

        public C1DocumentRange GetPageDocumentRange(C1Page page, C1Graphics graphics) => DocumentText.Whole(DocumentText.Fragments(page));

        /// <summary>
        /// The text from <paramref name="start"/> to <paramref name="end"/>, in document order
        /// whichever comes first.
        /// </summary>
        public C1DocumentRange GetDocumentRange(C1TextPosition start, C1TextPosition end, C1Graphics graphics)
        {
            var list = DocumentText.Fragments(this);
            int i = list.IndexOf(start.Fragment), j = list.IndexOf(end.Fragment);
            if (i < 0 || j < 0)
                return null;
            if (i > j || (i == j && start.Offset > end.Offset))
                (start, end) = (end, start);
            return new C1DocumentRange(list, start, end);
        }

        /// <summary>
        /// The word (letters and digits) around <paramref name="position"/>.
        /// </summary>
        public C1DocumentRange GetWordDocumentRange(C1TextPosition position, C1Graphics graphics)
        {
            string text = DocumentText.TextOf(position.Fragment);
            int from = Math.Min(position.Offset, text.Length), to = from;
            while (from > 0 && char.IsLetterOrDigit(text[from - 1]))
                from--;
            while (to < text.Length && char.IsLetterOrDigit(text[to]))
                to++;
            var list = DocumentText.Fragments(this);
            return new C1DocumentRange(list, new C1TextPosition(position.Fragment, from), new C1TextPosition(position.Fragment, to));
        }
    }

    public abstract partial class C1LinkTargetBase
    {
        /// <summary>
        /// The document action the link runs (a bookmark link's action), or null.
        /// </summary>
        public C1DocumentAction DocumentAction => (this as C1LinkTarget)?.Action;
    }

    public partial class C1LinkTargetFile
    {
        /// <summary>
        /// Opens the file or URL with the program the system associates with it (with the shell
        /// verb Command, in Directory).
        /// </summary>
        public void Open()
        {
            Process.Start(new ProcessStartInfo(FileName) { UseShellExecute = true, WorkingDirectory = Directory ?? string.Empty, Verb = Command });
        }
    }

    public static class ParameterCollectionExtensions
    {
        /// <summary>
        /// Whether any parameter is shown to the user (not Hidden).
        /// </summary>
        public static bool ContainsVisibleParameters(this ParameterCollection parameters)
        {
            foreach (Parameter p in parameters)
                if (!p.Hidden)
                    return true;
            return false;
        }
    }

    /// <summary>
    /// How pages are scaled on the sheet when printed.
    /// </summary>
    public enum PageScaling
    {
        FitToPaper,
        FitToPrintableArea,
        None,
    }

    /// <summary>
    /// The print settings of a document source.
    /// </summary>
    public class C1DocumentPrintOptions
    {
        public PageScaling PageScaling { get; set; } = PageScaling.FitToPaper;
        public float ImagesScaleFactor { get; set; } = 1.0f;
    }
}
