using System.Reactive.Disposables;

namespace Prisarix.InfoGrid
{
    /// <summary>
    /// Owns nothing but its composite. The model is only referenced, not disposed.
    /// </summary>
    public class ListTotalViewModel : Core.NotifyBase, IDisposable
    {
        public InfoGridModel Model { get; set; }
        private CompositeDisposable Disposable { get; } = new();
        #region Constructor
        public ListTotalViewModel(InfoGridModel model)
        {
            this.Model = model;
        }
        #endregion

        #region Dispose
        // To detect redundant calls
        private bool disposedValue;

        // This code added to correctly implement the disposable pattern.
        protected virtual void Dispose(bool disposing)
        {
            // The flag turns repeated Dispose calls into no-ops, so the composite is disposed
            // once.
            if (!disposedValue)
            {
                if (disposing)
                {
                    // Model is null from here on, so any binding still reading it sees null.
                    this.Model = null;
                    this.Disposable.Dispose();
                }

                disposedValue = true;
            }
        }

        // Code added to implement the Dispose method of the disposable pattern correctly.
        public void Dispose()
        {
            // Do not change this code. Put the cleaning code in Dispose (bool disposing) above.
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
