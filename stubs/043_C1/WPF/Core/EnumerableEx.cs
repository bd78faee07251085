// Stand-in for C1.WPF.Core's helpers over sequences and read-only lists that the property grid
// calls: an action on each item, and the position of an item in a read-only list.
using System;
using System.Collections.Generic;

namespace C1.WPF.Core
{
    internal static class EnumerableEx
    {
        public static void ForEach<T>(this IEnumerable<T> source, Action<T> action)
        {
            foreach (var item in source)
            {
                action(item);
            }
        }

        public static int IndexOf<T>(this IReadOnlyList<T> list, T item)
        {
            var comparer = EqualityComparer<T>.Default;
            for (int i = 0; i < list.Count; i++)
            {
                if (comparer.Equals(list[i], item))
                    return i;
            }
            return -1;
        }
    }
}
