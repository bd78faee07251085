// Stand-in for C1.WPF.Core's NullablePropertyChangedEventArgs<T>: the old and the new value of a
// changed property that may be unset (the date and time editors raise it).
using System;

namespace C1.WPF.Core
{
    public class NullablePropertyChangedEventArgs<T> : EventArgs where T : struct
    {
        public T? OldValue { get; set; }

        public T? NewValue { get; set; }
    }
}
