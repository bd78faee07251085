// Stand-in for the document-source layer of the suite's document engine (C1.Document:
// C1DocumentSource and the types of its contract), written from the report engine (FlexReport
// derives from C1DocumentSource) and its callers. Generation runs the source's own
// InternalGenerate; the pages it makes are plain (nothing is drawn).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Net;
using System.Threading.Tasks;
using C1.Document.Export;

namespace C1.Document
{
    /// <summary>
    /// The progress and cancellation of a long operation.
    /// </summary>
    public interface IExecutionContext
    {
        System.Threading.CancellationToken CancellationToken { get; }

        /// <summary>
        /// Reports progress and throws when the operation was cancelled.
        /// </summary>
        void LongOperationThrowIfCancelled(double complete)
        {
            if (!OnLongOperation(complete, true))
                throw new OperationCanceledException();
            CancellationToken.ThrowIfCancellationRequested();
        }

        /// <summary>
        /// Reports the progress (0..1) of a long operation; false asks it to stop.
        /// </summary>
        bool OnLongOperation(double complete, bool canCancel);
    }

    public interface IAsyncActionWithProgress<TProgress>
    {
        Task AsTask();
    }

    public class C1DocumentSourceException : Exception
    {
        public C1DocumentSourceException(string message) : base(message)
        {
        }

        public C1DocumentSourceException(string message, Exception inner) : base(message, inner)
        {
        }
    }

    /// <summary>
    /// What a document source can do.
    /// </summary>
    public class C1DocumentSourceFeatures
    {
        public virtual bool SupportsPaginated => true;
        public virtual bool SupportsNonPaginated => false;
        public virtual bool SupportsTextSearchInPaginatedMode => true;
        public virtual bool SupportsTextSelectionInPaginatedMode => true;
    }

    public class ParameterValidationError
    {
        public ParameterValidationError(Parameter parameter, string message)
        {
            Parameter = parameter;
            ErrorMessage = message;
        }

        public ParameterValidationError(Parameter parameter, object value, string message) : this(parameter, message)
        {
            Value = value;
        }

        /// <summary>
        /// The value that was refused.
        /// </summary>
        public object Value { get; }

        public Parameter Parameter { get; }
        public string ErrorMessage { get; }
    }

    /// <summary>
    /// A position in a generated document: a page and an area of it.
    /// </summary>
    public class C1BookmarkPosition
    {
        public C1BookmarkPosition(int pageIndex, C1.Interop.Rect bounds)
        {
            PageIndex = pageIndex;
            PageBounds = bounds;
        }

        public int PageIndex { get; }
        public C1.Interop.Rect PageBounds { get; }
    }

    public abstract class C1DocumentAction
    {
    }

    public abstract partial class C1LinkTargetBase
    {
    }

    /// <summary>
    /// Document properties (title, author ...).
    /// </summary>
    public class DocumentInfo
    {
        public string Title { get; set; }
        public string Author { get; set; }
        public string Subject { get; set; }
        public string[] Keywords { get; set; }
        public string Creator { get; set; }
        public string Producer { get; set; }
        public string Manager { get; set; }
        public string Company { get; set; }
        public string Comment { get; set; }

        /// <summary>
        /// Sets the keywords from one text; the exporters split it at tabs and line breaks.
        /// </summary>
        public void SetKeywordsAsText(string keywords) => Keywords = keywords == null ? null : new[] { keywords };
        public DateTime CreationTime { get; set; }
        public DateTime RevisionTime { get; set; }
    }

    /// <summary>
    /// The base of the document sources: a report or a document that generates pages.
    /// </summary>
    public abstract partial class C1DocumentSource : Component, IC1PageOwner
    {
        ParameterCollection _parameters;

        protected C1DocumentSource()
        {
            Init();
        }

        protected virtual void Init()
        {
        }

        public ParameterCollection Parameters => _parameters ?? (_parameters = CreateParametersCollection());

        protected virtual ParameterCollection CreateParametersCollection() => new ParameterCollection(this);

        public bool IsBusy { get; protected set; }

        /// <summary>
        /// Whether the document is generated as pages.
        /// </summary>
        public bool Paginated { get; set; } = true;

        public event EventHandler PageCountChanged;

        protected void FirePageCountChanged() => PageCountChanged?.Invoke(this, EventArgs.Empty);

        /// <summary>
        /// An image from bytes, a stream or a file.
        /// </summary>
        public virtual GrapeCity.Documents.Drawing.IImage IImageFromObject(object value) => Utils.IImageFromObjectProc(value);

        public bool IsDisposed { get; private set; }

        public virtual string DocumentName => string.Empty;

        public virtual C1DocumentSourceFeatures Features => new C1DocumentSourceFeatures();

        public virtual ExportProvider[] SupportedExportProviders => new ExportProvider[0];

        public virtual NetworkCredential Credential { get; set; }

        public virtual C1PageSettings PageSettings { get; set; }

        public virtual C1Document Document => null;

        protected virtual List<C1Page> Pages => new List<C1Page>();

        int? _pageCount;

        /// <summary>
        /// The number of pages, as the source counts them while it generates; a document with no
        /// generated pages has none.
        /// </summary>
        public int PageCount
        {
            get => _pageCount ?? 0;
            protected set => _pageCount = value;
        }

        protected void ResetPageCount() => _pageCount = null;

        protected virtual void OnPageCountChanged() => FirePageCountChanged();

        /// <summary>
        /// Tells that pages from <paramref name="pageIndex"/> on (<paramref name="count"/> of them)
        /// were generated.
        /// </summary>
        protected virtual void OnPagesLoaded(int pageIndex, int count)
        {
            PagesLoaded?.Invoke(this, new PagesLoadedEventArgs(pageIndex, count));
        }

        /// <summary>
        /// Raised (on the generating thread) when pages were generated.
        /// </summary>
        public event EventHandler<PagesLoadedEventArgs> PagesLoaded;

        /// <summary>
        /// Whether the definition was changed since it was loaded or saved.
        /// </summary>
        public bool Dirty { get; set; }

        C1DocumentSourceBusyState _busyState;

        public C1DocumentSourceBusyState BusyState
        {
            get => _busyState;
            protected set
            {
                if (_busyState == value)
                    return;
                _busyState = value;
                BusyStateChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        protected virtual C1Document CreateDocument() => new C1Document();

        public event EventHandler<AsyncCompletedEventArgs> GenerateCompleted;

        public IAsyncActionWithProgress<double> GenerateAsyncEx() => new TaskAction(GenerateAsync());

        /// <summary>
        /// Raised when an export started by ExportAsync has ended, with the error if it failed.
        /// </summary>
        public event EventHandler<ExportCompletedEventArgs> ExportCompleted;

        public Task ExportAsync(ExportFilter exporter) => Task.Run(() =>
        {
            Exception error = null;
            try
            {
                Export(exporter);
            }
            catch (Exception ex)
            {
                error = ex;
                throw;
            }
            finally
            {
                ExportCompleted?.Invoke(this, new ExportCompletedEventArgs(error, false, null));
            }
        });

        public IAsyncActionWithProgress<double> ExportAsyncEx(ExportFilter exporter) => new TaskAction(ExportAsync(exporter));

        sealed class TaskAction : IAsyncActionWithProgress<double>
        {
            readonly Task _task;

            public TaskAction(Task task) => _task = task;

            public Task AsTask() => _task;
        }

        public virtual C1Page GetLoadedPage(int pageIndex) => pageIndex >= 0 && pageIndex < Pages.Count ? Pages[pageIndex] : null;

        /// <summary>
        /// Raised as a long operation (generation, export, printing) progresses; a handler may
        /// cancel a cancellable one.
        /// </summary>
        public event LongOperationEventHandler LongOperation;

        /// <summary>
        /// Reports progress to the LongOperation handlers; false when one of them cancelled.
        /// </summary>
        public virtual bool OnLongOperation(double complete, bool canCancel)
        {
            var handler = LongOperation;
            if (handler == null)
                return true;
            var e = new LongOperationEventArgs(complete, canCancel);
            handler(this, e);
            return !(canCancel && e.Cancel);
        }

        public virtual void BeginGenerate()
        {
        }

        protected abstract void InternalGenerate(IExecutionContext context);

        protected virtual void InternalClearContent()
        {
        }

        protected virtual void InternalValidateParameters(List<ParameterValidationError> errors, IExecutionContext context)
        {
        }

        protected virtual C1Page InternalGetPage(int pageIndex, IExecutionContext context) => GetLoadedPage(pageIndex);

        protected virtual C1BookmarkPosition InternalExecuteAction(C1DocumentAction action, IExecutionContext context) => null;

        protected virtual C1BookmarkPosition InternalGetLinkTargetPosition(C1LinkTargetBase linkTarget, IExecutionContext context) => null;

        protected virtual void InternalSetupExporter(ExportFilter exporter)
        {
        }

        protected virtual void InternalExport(ExportFilter exporter, IExecutionContext context)
        {
        }

        /// <summary>
        /// Validates the parameters; returns the errors found (empty when all are valid).
        /// </summary>
        public List<ParameterValidationError> ValidateParameters()
        {
            var errors = new List<ParameterValidationError>();
            InternalValidateParameters(errors, null);
            return errors;
        }

        /// <summary>
        /// Generates the document anew: validates the parameters, then runs InternalGenerate, which
        /// counts its pages from none and reports its progress to the LongOperation handlers.
        /// The source is no longer busy when its busy state returns to none, so a handler of that
        /// change may start the next generation.
        /// </summary>
        public void Generate()
        {
            IsBusy = true;
            try
            {
                var errors = new List<ParameterValidationError>();
                InternalValidateParameters(errors, null);
                if (errors.Count > 0)
                    throw new C1DocumentSourceException(errors[0].ErrorMessage);
                BusyState = C1DocumentSourceBusyState.Generating;
                ResetPageCount();
                InternalGenerate(new OperationContext(this));
            }
            finally
            {
                IsBusy = false;
                BusyState = C1DocumentSourceBusyState.None;
            }
        }

        /// <summary>
        /// Generates the document on a pool thread; the source is busy from this call on until
        /// that generation has ended (Generate clears it).
        /// </summary>
        public Task GenerateAsync()
        {
            IsBusy = true;
            return Task.Run(() =>
            {
                Exception error = null;
                try
                {
                    Generate();
                }
                catch (Exception ex)
                {
                    error = ex;
                    throw;
                }
                finally
                {
                    GenerateCompleted?.Invoke(this, new AsyncCompletedEventArgs(error, false, null));
                }
            });
        }

        public void ClearContent() => InternalClearContent();

        public void Export(ExportFilter exporter)
        {
            InternalSetupExporter(exporter);
            InternalExport(exporter, new OperationContext(this));
        }

        /// <summary>
        /// The execution context of a generation or export: its progress goes to the source's
        /// LongOperation handlers, which alone can cancel it.
        /// </summary>
        sealed class OperationContext : IExecutionContext
        {
            readonly C1DocumentSource _source;

            public OperationContext(C1DocumentSource source) => _source = source;

            public System.Threading.CancellationToken CancellationToken => System.Threading.CancellationToken.None;

            public bool OnLongOperation(double complete, bool canCancel) => _source.OnLongOperation(complete, canCancel);
        }

        protected override void Dispose(bool disposing)
        {
            IsDisposed = true;
            base.Dispose(disposing);
        }
    }
}
