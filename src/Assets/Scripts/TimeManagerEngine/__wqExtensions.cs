/*
 * Adds two LINQ-style helpers: an eager for-each and a sort driven by a before-predicate.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace TimeManagerEngine
{
    public static class __wqExtensions
    {
        public static void Do<T>(this IEnumerable<T> source, Action<T> action)
        {
            foreach (T item in source)
            {
                action(item);
            }
        }

        public static IEnumerable<T> SortBy<T>(this IEnumerable<T> source, Func<T, T, bool> isBefore)
        {
            // Turns isBefore into a three-way comparison: -1 if a goes first, 1 if b does, 0 if
            // neither. OrderBy is stable, so tied items keep their source order.
            Comparer<T> comparer = Comparer<T>.Create((a, b) =>
            {
                if (isBefore(a, b))
                {
                    return -1;
                }
                return isBefore(b, a) ? 1 : 0;
            });
            // ToList sorts at once, so later changes to source do not appear in the result.
            return source.OrderBy(item => item, comparer).ToList();
        }
    }
}
