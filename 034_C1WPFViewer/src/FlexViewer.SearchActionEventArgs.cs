using System;

namespace C1.WPF.Viewer
{
    /// <summary>
    /// Provides data for a search action event.
    /// </summary>
    public class SearchActionEventArgs : EventArgs
    {
        #region privates
        FlexViewerSearchAction _action;
        bool _handled;
        #endregion

        #region ctors
        /// <summary>
        /// Initializes a new instance of the <see cref="SearchActionEventArgs" />.
        /// </summary>
        /// <param name="action">An <see cref="FlexViewerSearchAction"/> that specifies search action type.</param>
        public SearchActionEventArgs(FlexViewerSearchAction action)
        {
            _action = action;
        }
        #endregion

        #region public properties
        /// <summary>
        /// Gets an action to be or have been performed.
        /// </summary>
        public FlexViewerSearchAction Action
        {
            get
            {
                return _action;
            }
        }

        /// <summary>
        /// Gets or sets a value that determines whether the action has been performed.
        /// </summary>
        /// <remarks>
        /// If <see cref="Handled"/> is set to false, <see cref="FlexViewer"/> will attempt to search for the text.
        /// </remarks> 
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
        #endregion
    }
}
