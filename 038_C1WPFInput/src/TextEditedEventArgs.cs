using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using C1.WPF.Core;
using C1.WPF.ListView;
using DataColl = C1.DataCollection;

namespace C1.WPF.Input
{
    /// <summary>
    /// Textchanged event args
    /// </summary>
    public class TextEditedEventArgs : EventArgs
    {
        /// <summary>
        /// Gets or sets the last key pressed.
        /// </summary>
        public Key LastKey { get; set; }
        /// <summary>
        /// Gets the text in the text box before the change (the original).
        /// </summary>
        public string CurrentText { get; set; }
        /// <summary>
        /// Gets the position of the current selection start before the change.
        /// </summary>
        public int CurrentSelectionStart { get; set; }
        /// <summary>
        /// Gets or sets the text in the text box after the change.
        /// </summary>
        public string NewText { get; set; }
        /// <summary>
        /// Gets or sets the position of the current selection start.
        /// </summary>
        public int NewSelectionStart { get; set; }
        /// <summary>
        /// Gets or sets a value indicating if the change should be canceled.
        /// </summary>
        public bool Cancel { get; set; }
    }
}
