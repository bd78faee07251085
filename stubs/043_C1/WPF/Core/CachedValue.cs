// Stand-in for C1.WPF.Core's CachedValue<T>: a value built on first read by a factory and kept
// until invalidated, as C1ItemsControl uses it.
using System;

namespace C1.WPF.Core
{
    internal partial class CachedValue<T>
    {
        private readonly Func<T> _factory;
        private T _value;
        private bool _hasValue;

        public CachedValue(Func<T> factory)
        {
            _factory = factory;
        }

        public T Value
        {
            get
            {
                if (!_hasValue)
                {
                    _value = _factory();
                    _hasValue = true;
                }
                return _value;
            }
        }

        /// <summary>
        /// Drops the kept value; the next read builds it again.
        /// </summary>
        public void Invalidate()
        {
            _value = default;
            _hasValue = false;
        }
    }
}
