/*
 * Stores each value under two keys computed from the value itself, with one dictionary per key, so
 * a lookup by either key is a single hash lookup. Add and Remove derive both keys through the
 * getters supplied at construction, so a value's keys must not change while it is stored. A lookup
 * through one key never touches the other dictionary.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using JetBrains.Annotations;
using NotNullAttribute = JetBrains.Annotations.NotNullAttribute;

namespace Core.Framework.Extension.Collections
{
    [SuppressMessage("ReSharper", "ConvertNullableToShortForm")]
    public class TwoKeyDictionary<TKey1, TKey2, TValue>
    {
        private readonly Func<TValue, TKey1> _key1Getter;
        private readonly Func<TValue, TKey2> _key2Getter;

        private readonly Dictionary<TKey1, TValue> _key1Dictionary = new Dictionary<TKey1, TValue>();
        private readonly Dictionary<TKey2, TValue> _key2Dictionary = new Dictionary<TKey2, TValue>();

        public TwoKeyDictionary([NotNull]Func<TValue, TKey1> key1Getter, [NotNull]Func<TValue, TKey2> key2Getter)
        {
            _key1Getter = key1Getter;
            _key2Getter = key2Getter;
        }

        public void Add([NotNull]TValue value)
        {
            // Dictionary.Add throws ArgumentException when either key is already present.
            _key1Dictionary.Add(_key1Getter(value), value);
            _key2Dictionary.Add(_key2Getter(value), value);
        }

        public void Remove([NotNull]TValue value)
        {
            // Removes whatever entries sit under the keys computed from this value, even if those
            // entries were added with a different value.
            _key1Dictionary.Remove(_key1Getter(value));
            _key2Dictionary.Remove(_key2Getter(value));
        }

        public bool TryGetValue(TKey1 key1, out TValue value)
        {
            return _key1Dictionary.TryGetValue(key1, out value);
        }

        public bool TryGetValue(TKey2 key2, out TValue value)
        {
            return _key2Dictionary.TryGetValue(key2, out value);
        }

        public bool Contains(TValue value)
        {
            // Checks only the first dictionary and then compares with Equals, so a different value
            // that shares the first key gives false.
            var key = _key1Getter(value);

            return _key1Dictionary.TryGetValue(key, out var valueFromCollection)
                   && valueFromCollection.Equals(value);
        }

        public void Clear()
        {
            _key1Dictionary.Clear();
            _key2Dictionary.Clear();
        }

        public bool ContainsKey(TKey1 key1)
        {
            return _key1Dictionary.ContainsKey(key1);
        }

        public bool ContainsKey(TKey2 key2)
        {
            return _key2Dictionary.ContainsKey(key2);
        }
    }
}
