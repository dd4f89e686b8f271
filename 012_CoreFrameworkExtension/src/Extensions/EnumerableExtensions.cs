using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Core.Framework.Extension.Extensions
{
    public static class EnumerableExtensions
    {
        /// <summary>
        /// Copies the items first, so the result is a snapshot: a lazy query is run once and later
        /// changes of the source do not show through, and the result cannot be cast back to the
        /// source to change it.
        /// </summary>
        public static IReadOnlyCollection<T> AsReadOnlyCollection<T>(this IEnumerable<T> source)
        {
            return new ReadOnlyCollection<T>(source.ToArray());
        }

        public static void ForEach<T>(this IEnumerable<T> source, Action<T> action)
        {
            foreach (var item in source)
            {
                action(item);
            }
        }

        public static bool IsEmpty<T>(this IEnumerable<T> source)
        {
            return !source.Any();
        }

        public static bool IsNullOrEmpty<T>(this IEnumerable<T> source)
        {
            return source == null || !source.Any();
        }

        /// <summary>
        /// Each item is written by its ToString, a null item as an empty string: [1, 2] with ", "
        /// gives "1, 2".
        /// </summary>
        public static string JoinToString<T>(this IEnumerable<T> source, string separator)
        {
            return string.Join(separator, source);
        }

        /// <summary>
        /// Null items are skipped.
        /// </summary>
        public static void DisposeAll<T>(this IEnumerable<T> source) where T : IDisposable
        {
            foreach (var item in source)
            {
                item?.Dispose();
            }
        }

        public static IEnumerable<T> ExceptNull<T>(this IEnumerable<T> source) where T : class
        {
            return source.Where(item => item != null);
        }

        /// <summary>
        /// The values of the items that have one.
        /// </summary>
        public static IEnumerable<T> ExceptNull<T>(this IEnumerable<T?> source) where T : struct
        {
            return source.Where(item => item.HasValue).Select(item => item.Value);
        }

        /// <summary>
        /// The items, without every one equal to the given item.
        /// </summary>
        public static IEnumerable<T> Except<T>(this IEnumerable<T> source, T item)
        {
            return source.Where(sourceItem => !EqualityComparer<T>.Default.Equals(sourceItem, item));
        }

        /// <summary>
        /// Disposes the items that implement IDisposable and leaves the others.
        /// </summary>
        public static void DisposeAllDisposable<T>(this IEnumerable<T> source)
        {
            foreach (var item in source)
            {
                item.DisposeIfDisposable();
            }
        }

        /// <summary>
        /// The source followed by the item when the condition holds, else the source alone.
        /// </summary>
        public static IEnumerable<T> AppendIf<T>(this IEnumerable<T> source, bool condition, T item)
        {
            return condition ? source.Append(item) : source;
        }

        /// <summary>
        /// Position of the first item equal to the given one (default equality), or -1 when there
        /// is none.
        /// </summary>
        public static int IndexOf<T>(this IEnumerable<T> source, T item)
        {
            var comparer = EqualityComparer<T>.Default;
            var index = 0;
            foreach (var current in source)
            {
                if (comparer.Equals(current, item))
                {
                    return index;
                }

                index++;
            }

            return -1;
        }

        /// <summary>
        /// Like Enumerable.ToDictionary, but a repeated key takes the value that resolveCollision
        /// returns for (key, value so far, new value) instead of throwing.
        /// </summary>
        public static Dictionary<TKey, TValue> ToDictionary<TSource, TKey, TValue>(this IEnumerable<TSource> source, Func<TSource, TKey> keySelector, Func<TSource, TValue> valueSelector, Func<TKey, TValue, TValue, TValue> resolveCollision)
        {
            var dictionary = new Dictionary<TKey, TValue>();
            foreach (var item in source)
            {
                var key = keySelector(item);
                var value = valueSelector(item);
                dictionary[key] = dictionary.TryGetValue(key, out var existing) ? resolveCollision(key, existing, value) : value;
            }

            return dictionary;
        }

        /// <summary>
        /// True when both hold the same items the same number of times, in any order: [1, 2, 2]
        /// and [2, 1, 2] are equivalent, [1, 2] and [1, 2, 2] are not.
        /// </summary>
        public static bool AreEquivalent<T>(this IEnumerable<T> first, IEnumerable<T> second)
        {
            var counts = new Dictionary<T, int>();
            foreach (var item in first)
            {
                counts.TryGetValue(item, out var count);
                counts[item] = count + 1;
            }

            foreach (var item in second)
            {
                if (!counts.TryGetValue(item, out var count) || count == 0)
                {
                    return false;
                }

                counts[item] = count - 1;
            }

            return counts.Values.All(count => count == 0);
        }
    }
}
