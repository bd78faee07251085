using System.Printing;
using System.ComponentModel;
using C1.Util.DX;
using C1.Util.DX.Direct2D;

namespace C1.WPF.Document
{
    /// <summary>
    /// C1PrintManager class.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public abstract class C1PrintManager
    {
        private C1DocumentSource _source;
        private C1PrintOptions _options;
        /// <summary>
        /// Print the <see cref="C1DocumentSource"/>.
        /// </summary>
        /// <param name="options">the <see cref="C1PrintOptions"/>.</param>
        protected abstract void InternalPrint(C1PrintOptions options);

        /// <summary>
        /// On LongOperation.
        /// </summary>
        /// <param name="complete">The complete percentage.</param>
        /// <param name="canCancel">If true, allow the user to cancel the operation.</param>
        /// <returns>If requested cancel the operation, return false.</returns>
        protected bool OnLongOperation(double complete, bool canCancel)
        {
            // DocumentSource must be set before printing starts, because progress is reported
            // through it.
            return _source.OnLongOperation(complete, canCancel);
        }

        /// <summary>
        /// Gets or sets the <see cref="C1DocumentSource"/>.
        /// </summary>
        public C1DocumentSource DocumentSource
        {
            get { return _source; }
            set { _source = value; }
        }
        /// <summary>
        /// Gets or sets the <see cref="C1PrintOptions"/>.
        /// </summary>
        public C1PrintOptions Options
        {
            get { return _options; }
            set { _options = value; }
        }

        /// <summary>
        /// Invokes the printing process asynchronously using options defined by <see cref="Options"/>.
        /// </summary>
        public void Print()
        {
            // Defaults go onto a copy, so the caller's Options object is never changed.
            C1PrintOptions popts = new C1PrintOptions();
            try
            {
                if (_options != null)
                {
                    popts.AssignFrom(_options);
                }
                // apply defaults
                if (popts.PrintQueue == null)
                {
                    // A queue the code fetches itself always brings its own default ticket, and
                    // any ticket from the caller is replaced.
                    popts.PrintQueue = LocalPrintServer.GetDefaultPrintQueue();
                    popts.PrintTicket = popts.PrintQueue.DefaultPrintTicket;
                }
                else if (popts.PrintTicket == null)
                {
                    popts.PrintTicket = popts.PrintQueue.DefaultPrintTicket;
                }
                // default job name
                if (string.IsNullOrEmpty(popts.PrintJobName))
                {
                    // The job name falls back first to the document name and then to a built-in
                    // string.
                    popts.PrintJobName = _source.DocumentName;
                    if (string.IsNullOrEmpty(popts.PrintJobName))
                    {
                        popts.PrintJobName = Strings.DefaultPrintJobName;
                    }
                }
                InternalPrint(popts);
            }
            finally
            {
                // A queue is disposed here only when this method created it; a queue passed in
                // through Options stays with the caller.
                if (popts.PrintQueue != null && (_options == null || popts.PrintQueue != _options.PrintQueue))
                {
                    popts.PrintQueue.Dispose();
                }
            }
        }
    }
}
