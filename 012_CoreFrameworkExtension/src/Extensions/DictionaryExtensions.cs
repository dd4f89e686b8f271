using System;
using System.Collections.Generic;

namespace Core.Framework.Extension.Extensions
{
    public static class DictionaryExtensions
    {
        /// <summary>
        /// The stored value, or defaultValue when the key is absent; the dictionary is not changed.
        /// </summary>
        public static TValue GetItemOrDefault<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key, TValue defaultValue = default)
        {
            return dictionary.TryGetValue(key, out var value) ? value : defaultValue;
        }

        /// <summary>
        /// The stored value; when the key is absent a new TValue is stored first and returned.
        /// </summary>
        public static TValue GetOrCreateItem<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key) where TValue : new()
        {
            return dictionary.GetOrCreateItem(key, () => new TValue());
        }

        /// <summary>
        /// The factory runs only when the key is absent, and its result is stored under the key.
        /// </summary>
        public static TValue GetOrCreateItem<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key, Func<TValue> create)
        {
            if (!dictionary.TryGetValue(key, out var value))
            {
                value = create();
                dictionary.Add(key, value);
            }

            return value;
        }

        public static TValue GetOrCreateItem<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key, Func<TKey, TValue> create)
        {
            if (!dictionary.TryGetValue(key, out var value))
            {
                value = create(key);
                dictionary.Add(key, value);
            }

            return value;
        }

        /// <summary>
        /// A new dictionary with the same pairs, so later changes to either one leave the other
        /// as it was. The values themselves are not copied.
        /// </summary>
        public static Dictionary<TKey, TValue> CopyDictionary<TKey, TValue>(this IReadOnlyDictionary<TKey, TValue> dictionary)
        {
            var copy = new Dictionary<TKey, TValue>(dictionary.Count);
            foreach (var pair in dictionary)
            {
                copy.Add(pair.Key, pair.Value);
            }

            return copy;
        }
    }
}
