using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace C1.WPF.Input
{
    /// <summary>
    /// Provides data for Edited events of ML/AC Tag Box.
    /// </summary>
    /// <remarks>
    /// String value is used to pass text typed into Editbox
    /// </remarks>
    public class TagEditedEventArgs : EventArgs
    {

        //! This class is used to pass text typed into Editbox
        private readonly string _text;

        #region ** Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="TagEditedEventArgs"/> class.
        /// </summary>
        /// <param name="text">The new text.</param>
        public TagEditedEventArgs(string text)
        {
            // Holds the edit box text as given; no trimming or null check is applied.
            _text = text;
        }

        #endregion Constructor

        #region ** Object Model
        /// <summary>
        /// Gets a the new text.
        /// </summary>
        public string Text
        {
            get { return _text; }
        }

        #endregion Object Model
    }

}
