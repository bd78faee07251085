using System;

namespace C1.WPF.Viewer
{
    /// <summary>
    /// Provides data for see <see cref="FlexViewer"/> context menu pop-up event.
    /// </summary>
    public class ContextMenuPopupEventArgs : EventArgs
    {
        #region privates
        double _x;
        double _y;
        bool _fromKeyboard;
        #endregion

        #region ctors
        /// <summary>
        /// Initializes a new instance of the <see cref="ContextMenuPopupEventArgs" />.
        /// A FromKeyboard property is set to true.
        /// </summary>
        public ContextMenuPopupEventArgs()
        {
            _fromKeyboard = true;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ContextMenuPopupEventArgs"/> class
        /// using specified coordinates of the context-click point.
        /// </summary>
        /// <param name="x">An x-coordinate of the context-click point.</param>
        /// <param name="y">An y-coordinate of the context-click point.</param>
        public ContextMenuPopupEventArgs(double x, double y)
        {
            _x = x;
            _y = y;
        }
        #endregion

        #region public properties
        /// <summary>
        /// Gets a value that determines whether a context menu is shown from keyboard.
        /// </summary>
        public bool FromKeyboard
        {
            get { return _fromKeyboard; }
        }

        /// <summary>
        /// Gets an x-coordinate of the context-click point.
        /// </summary>
        public double X
        {
            get { return _x; }
        }

        /// <summary>
        /// Gets an y-coordinate of the context-click point.
        /// </summary>
        public double Y
        {
            get { return _y; }
        }
        #endregion
    }
}
