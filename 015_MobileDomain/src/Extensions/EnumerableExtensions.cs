/*
 * LINQ helpers: lookups that return null for reference types, a lazy filter that keeps distinct
 * keys, and a pairing of each item with its zero-based position.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Mobile.Domain.Extensions
{
    public static class EnumerableExtensions
    {
        /// <summary>
        /// SingleOrDefault still throws InvalidOperationException when more than one element
        /// matches. The class constraint makes a miss come back as null.
        /// </summary>
        public static T SingleOrNull<T>(this IEnumerable<T> enumerable, Func<T, bool> predicate)
            where T : class =>
            enumerable.SingleOrDefault(predicate);


        public static T FirstOrNull<T>(this IEnumerable<T> enumerable, Func<T, bool> predicate)
            where T : class =>
            enumerable.FirstOrDefault(predicate);

        /// <summary>
        /// Lazily yields the first element seen for each key, in source order. With the first
        /// letter as key, apple, avocado, banana gives apple and banana.
        /// </summary>
        public static IEnumerable<TSource> DistinctBy<TSource, TKey>(this IEnumerable<TSource> source, Func<TSource, TKey> keySelector)
        {
            HashSet<TKey> seenKeys = new HashSet<TKey>();
            
            foreach (TSource element in source)
            {
                if (seenKeys.Add(keySelector(element)))
                {
                    yield return element;
                }
            }
        }

        public static IEnumerable<(T item, int index)> WithIndex<T>(this IEnumerable<T> self)
            => self.Select((item, index) => (item, index));
    }
}
