using System;
using C1.WPF.Core;

namespace C1.WPF.Input
{
    /// <summary>
    /// Provides data for changed events of <see cref="C1MaskedTextBox"/>.
    /// </summary>
    public class MaskedTextChangedEventArgs : EventArgs
    {
        #region ** fields
        /// <summary>
        /// Both texts are stored as given, including null.
        /// </summary>
        private readonly string _oldText;
        private readonly string _newText;
        #endregion

        #region ** ctor
        /// <summary>
        /// Creates new instance of MaskedTextChngedEventArgs class.
        /// </summary>
        /// <param name="newText"></param>
        /// <param name="oldText"></param>
        public MaskedTextChangedEventArgs(string newText, string oldText)
        {
            // Note the constructor takes the new text first, then the old.
            _newText = newText;
            _oldText = oldText;
        }
        #endregion ctor

        #region Object Model
        /// <summary>
        /// Gets a value that contains old text value.
        /// </summary>
        public string OldText
        {
            get { return _oldText; }
        }

        /// <summary>
        /// Gets a value that contains new text data.
        /// </summary>
        public string NewText
        {
            get { return _newText; }
        }
        #endregion Object Model
    }
}
