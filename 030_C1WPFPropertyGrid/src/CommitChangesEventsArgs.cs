using System;
using System.Collections;
using System.Collections.Generic;

namespace C1.WPF.PropertyGrid
{
    /// <summary>
    /// Notifies that collection was committed.
    /// </summary>
    public class CommitChangesEventsArgs : EventArgs
    {
        /// <summary>
        /// Gets or sets collection before editing.
        /// </summary>
        public IList OldList { get; set; }
        /// <summary>
        /// Gets or sets collection after editing.
        /// </summary>
        public IList NewList { get; set; }
        /// <summary>
        /// Gets or sets value indicating whether the collection changes should be canceled.
        /// </summary>
        public bool Cancel { get; set; } 
    }
}
