namespace Prisarix.Blank
{
    /// <summary>
    /// Home shows history only when the general setting enables it. Calendar shows only the
    /// calendar.
    /// </summary>
    public enum BlankViewTypes
    {
        Home,
        Calendar
    }

    public class BlankMain : Core.NotifyBase, IDisposable
    {
        public BlankViewTypes BlankViewType { get; }
        /// <summary>
        /// Passed on to the history or calendar model that BlankView creates.
        /// </summary>
        public string OwnerWindowGuid { get; }
        public BlankMain(BlankViewTypes blankViewType, string ownerWindowGuid)
        {
            this.BlankViewType = blankViewType;
            this.OwnerWindowGuid = ownerWindowGuid;
        }


        #region Dispose
        // To detect redundant calls
        private bool disposedValue;

        // This code added to correctly implement the disposable pattern.
        protected virtual void Dispose(bool disposing)
        {
            // Nothing is held, so disposing only sets the flag.
            if (!disposedValue)
            {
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
