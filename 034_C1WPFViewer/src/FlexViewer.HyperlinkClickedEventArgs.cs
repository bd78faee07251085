using System.ComponentModel;
using C1.Document;

namespace C1.WPF.Viewer
{
    /// <summary>
    /// Provides data for the <see cref="FlexViewer.HyperlinkClicked"/> event.
    /// </summary>
    public class HyperlinkClickedEventArgs : CancelEventArgs
    {
        #region privates
        C1Hyperlink _hyperlink;
        #endregion

        #region ctors
        /// <summary>
        /// Initializes a new instance of the <see cref="HyperlinkClickedEventArgs" />.
        /// </summary>
        /// <param name="hyperlink">A document's <see cref="C1Hyperlink"/> instance clicked.</param>
        public HyperlinkClickedEventArgs(C1Hyperlink hyperlink)
        {
            _hyperlink = hyperlink;
        }
        #endregion

        #region public properties
        /// <summary>
        /// Gets a value indicating the hyperlink clicked.
        /// </summary>
        public C1Hyperlink Hyperlink
        {
            get
            {
                return _hyperlink;
            }
        } 
        #endregion
    }
}
