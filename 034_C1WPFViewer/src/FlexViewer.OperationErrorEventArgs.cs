using System;
using RC = C1.WPF.Viewer.Resources.Resources;

namespace C1.WPF.Viewer
{
    /// <summary>
    /// Provides data for the <see cref="FlexViewer.OperationError"/> event.
    /// </summary>
    public class OperationErrorEventArgs : EventArgs
    {
        #region privates
        Exception _ex;
        FlexViewerErrorOperation _operation;
        string _statusText;
        bool _throwException;
        bool _handled;
        #endregion

        #region ctors
        /// <summary>
        /// Initializes a new instance of the <see cref="OperationErrorEventArgs" />.
        /// </summary>
        /// <param name="fvp">A calling <see cref="FlexViewerPane"/> instance reference.</param>
        /// <param name="ex">An error <see cref="Exception"/>.</param>
        /// <param name="operation">An <see cref="FlexViewerErrorOperation"/> instance the error occured in.</param>
        public OperationErrorEventArgs(FlexViewerPane fvp, Exception ex, FlexViewerErrorOperation operation)
        {
            _ex = ex;
            _operation = operation;
            // The inner exception message is preferred, since wrapper exceptions often hide the
            // real cause.
            if (ex.InnerException != null)
            {
                _statusText = ex.InnerException.Message;
            }
            else
            {
                _statusText = ex.Message;
            }
            // The message is wrapped in the localized error format. Handlers may replace it
            // through StatusText.
            _statusText = string.Format(RC.ErrorFmt, _statusText);
        } 
        #endregion

        /// <summary>
        /// Gets <see cref="Exception"/> that occured.
        /// </summary>
        public Exception Exception
        {
            get
            {
                return _ex;
            }
        }

        /// <summary>
        /// Gets <see cref="FlexViewerErrorOperation"/> the error occured in.
        /// </summary>
        public FlexViewerErrorOperation Operation
        {
            get
            {
                return _operation;
            }
        }

        /// <summary>
        /// Gets or sets a text to show in the status bar area.
        /// </summary>
        public string StatusText
        {
            get
            {
                return _statusText;
            }
            set
            {
                _statusText = value;
            }
        }
        
        /// <summary>
        /// Gets or sets value determining whether the throw the exception or not.
        /// </summary>
        public bool ThrowException
        {
            get
            {
                return _throwException;
            }
            set
            {
                _throwException = value;
            }
        }

        /// <summary>
        /// Gets or sets a value that determines whether the error has been handled.
        /// </summary>
        public bool Handled
        {
            get
            {
                return _handled;
            }
            set
            {
                _handled = value;
            }
        }
    }
}
