// Stand-in for C1.WPF.Core's PropertyChangedEventArgs<T>: the old and the new value of a changed
// property, as the suite's controls raise it and the application's handlers read it.
using System;

namespace C1.WPF.Core
{
    public class PropertyChangedEventArgs<T> : EventArgs
    {
        public T OldValue { get; set; }

        public T NewValue { get; set; }
    }
}
