using System.ComponentModel;
using C1.Document;

namespace C1.WPF.Viewer
{
    /// <summary>
    /// Provides data for the <see cref="FlexViewer.OutlineClicked"/> event.
    /// </summary>
    public class OutlineClickedEventArgs : CancelEventArgs
    {
        #region privates
        C1LinkTargetBase _linkTarget;
        #endregion

        #region ctors
        /// <summary>
        /// Initializes a new instance of the <see cref="OutlineClickedEventArgs" />.
        /// </summary>
        /// <param name="linkTarget">A clicked document's <see cref="C1Link.Target"/> instance.</param>
        public OutlineClickedEventArgs(C1LinkTargetBase linkTarget)
        {
            _linkTarget = linkTarget;
        } 
        #endregion

        #region public properties
        /// <summary>
        /// Gets a value indicating the targeted item of the outline clicked.
        /// </summary>
        public C1LinkTargetBase LinkTarget
        {
            get
            {
                return _linkTarget;
            }
            set
            {
                _linkTarget = value;
            }
        }
        #endregion
    }
}
