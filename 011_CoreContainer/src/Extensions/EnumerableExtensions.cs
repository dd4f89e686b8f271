/*
 * Wraps string.Join as an extension so any sequence can be joined with a separator.
 */
using System.Collections.Generic;

namespace Core.Container.Extensions
{
    internal static class EnumerableExtensions
    {
        public static string JoinToString<T>(this IEnumerable<T> items, string separator)
        {
            return string.Join(separator, items);
        }
    }
}
