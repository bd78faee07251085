/*
 * Defers list attachment while the component is being initialized. BeginInit sets a flag that
 * makes AttachList only record a pending reset, and EndInit clears it, attaches once if a reset
 * was requested, then raises Initialized. IsInitialized reads the same flag, so filter and sort
 * are also held back until EndInit.
 */
#region Import
using System;
using System.ComponentModel;
#endregion

namespace C1.Schedule
{
    partial class C1BindingSource : ISupportInitializeNotification
    {
        #region ISupportInitialize
        private bool _isUpdating;
        private EventHandler _initialized;

        void ISupportInitialize.BeginInit()
        {
            _isUpdating = true;
        }
        void ISupportInitialize.EndInit()
        {
            // An EndInit with no matching BeginInit, or a second one, does nothing and raises no
            // event.
            if (_isUpdating)
            {
                _isUpdating = false;
                if (_isResetPending)
                {
                    // IsInitialized is already true at this point, so AttachList goes straight to
                    // the core attach.
                    _isResetPending = false;
                    AttachList();
                }
                if (_initialized != null)
                {
                    _initialized(this, EventArgs.Empty);
                }
            }
        }
        #endregion
        #region ISupportInitializeNotification
        event EventHandler ISupportInitializeNotification.Initialized
        {
            add { _initialized += value; }
            remove { _initialized -= value; }
        }

        private bool IsInitialized
        {
            get { return !_isUpdating; }
        }
        bool ISupportInitializeNotification.IsInitialized
        {
            get { return IsInitialized; }
        }
        #endregion
    }
}
