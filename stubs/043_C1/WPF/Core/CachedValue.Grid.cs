// Stand-in for the member of C1.WPF.Core's CachedValue<T> that the grid calls when it is
// disposed (the rest is in CachedValue.cs): dropping the kept value and the factory's result.
using System;

namespace C1.WPF.Core
{
    internal partial class CachedValue<T> : IDisposable
    {
        /// <summary>
        /// Drops the kept value; a disposable value is disposed.
        /// </summary>
        public void Dispose()
        {
            if (_hasValue && _value is IDisposable disposable)
                disposable.Dispose();
            Invalidate();
        }
    }
}
