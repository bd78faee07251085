/*
 * Base for a cancellable background operation that takes a sequential id, tracks its status and
 * last error, and owns a cancellation source. Subclasses supply Run and OnLongOperation.
 * ReportProgress passes progress to OnLongOperation and throws OperationCanceledException when it
 * returns false. Disposing releases the source, after which IsDisposed is true and
 * CancellationToken throws.
 */
using System;
using System.Threading;
using System.Windows;
using C1.WPF.Document;

namespace C1.WPF.Document
{
    internal abstract class AsyncOperation : IDisposable, IExecutionContext, IAsyncInfo
    {
        private static uint _current;

        private readonly uint _id;

        protected CancellationTokenSource cancellationSource;

        /// <summary>
        /// Volatile so that threads polling status or error see the latest written value.
        /// </summary>
        public volatile AsyncStatus CurrentStatus;
        public volatile Exception LastError;

        public abstract void Run();
        public abstract bool OnLongOperation(double percentCompleted, bool canCancel);

        // ctor
        public AsyncOperation()
        {
            // The id is read before the shared counter is incremented, so the first operation gets
            // 0 and the next gets 1.
            _id = _current;
            _current++;
            this.CurrentStatus = AsyncStatus.Started;
            cancellationSource = new CancellationTokenSource();
        }

        // dtor
        ~AsyncOperation()
        {
            Dispose(false);
        }

        // IDispose
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        // template dtor
        protected virtual void Dispose(bool disposing)
        {
            // The finalizer passes false and leaves the source alone, because other managed
            // objects may already have been finalized.
            if (disposing)
            {
                if (cancellationSource != null)
                {
                    cancellationSource.Dispose();
                    // Setting the source to null is what marks the operation as disposed.
                    cancellationSource = null;
                }
            }
        }

        public virtual void Cancel()
        {
            if (cancellationSource != null)
            {
                cancellationSource.Cancel();
            }
        }

        public void ReportProgress(double percentCompleted)
        {
            if (!this.OnLongOperation(percentCompleted, true))
            {
                throw new OperationCanceledException();
            }
        }

        public bool IsDisposed
        {
            get { return cancellationSource == null; }
        }

        public CancellationToken CancellationToken
        {
            get
            {
                if (cancellationSource == null)
                {
                    throw new InvalidOperationException();
                }
                return cancellationSource.Token;
            }
        }

        void IAsyncInfo.Close()
        {
            // Cancelling first signals the token before its source is disposed.
            Cancel();
            Dispose();
        }

        AsyncStatus IAsyncInfo.Status
        {
            get { return this.CurrentStatus; }
        }

        Exception IAsyncInfo.ErrorCode
        {
            get { return this.LastError; }
        }

        uint IAsyncInfo.Id
        {
            get { return this._id; }
        }
    }
}
