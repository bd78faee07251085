// Stand-in for C1.WPF.Core's typed DelegateConverter.Create, as the property grid's grid-length
// editor binds its unit box with it: a one-way converter from a typed function.
using System;

namespace C1.WPF.Core
{
    public partial class DelegateConverter
    {
        public static DelegateConverter Create<TSource, TTarget>(Func<TSource, TTarget> convert)
        {
            return new DelegateConverter((value, targetType, parameter, culture) => convert((TSource)value), null);
        }
    }
}
