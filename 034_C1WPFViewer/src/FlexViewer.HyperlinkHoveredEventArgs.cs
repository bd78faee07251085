using System;
using C1.Document;

namespace C1.WPF.Viewer
{
    /// <summary>
    /// Provides data for the <see cref="FlexViewer.HyperlinkHovered"/> event.
    /// </summary>
    public class HyperlinkHoveredEventArgs : EventArgs
    {
        #region privates
        C1Hyperlink _hyperlink;
        #endregion

        #region ctors
        /// <summary>
        /// Initializes a new instance of the <see cref="HyperlinkHoveredEventArgs" />.
        /// </summary>
        /// <param name="hyperlink">A document's <see cref="C1Hyperlink"/> instance hovered.</param>
        public HyperlinkHoveredEventArgs(C1Hyperlink hyperlink)
        {
            _hyperlink = hyperlink;
        }
        #endregion

        #region public properties
        /// <summary>
        /// Gets a value indicating the hyperlink hovered.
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
