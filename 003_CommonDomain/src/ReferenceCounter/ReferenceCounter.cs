using System;
using System.Collections.Generic;
using System.Linq;

namespace Common.Domain.ReferenceCounter
{
    /// <summary>
    /// Shares one value per key among its users: the value is created on the first request and,
    /// when the last handle is disposed, dropped (and disposed if it is disposable).
    /// </summary>
    public class ReferenceCounter<TKey, TValue> : IReferenceCounter<TKey, TValue>
    {
        private readonly Dictionary<TKey, Entry> _entries = new Dictionary<TKey, Entry>();

        public IEnumerable<TValue> Values => _entries.Values.Select(entry => entry.Value).ToArray();

        public IRW<TValue> GetOrCreate(TKey key, Func<TKey, TValue> factory)
        {
            if (!_entries.TryGetValue(key, out var entry))
            {
                entry = new Entry(factory(key));
                _entries.Add(key, entry);
            }

            entry.Count++;
            return new Reference(this, key, entry.Value);
        }

        private void Release(TKey key)
        {
            if (!_entries.TryGetValue(key, out var entry))
            {
                return;
            }

            entry.Count--;
            if (entry.Count > 0)
            {
                return;
            }

            _entries.Remove(key);
            (entry.Value as IDisposable)?.Dispose();
        }

        private sealed class Entry
        {
            public Entry(TValue value)
            {
                Value = value;
            }

            public TValue Value { get; }

            public int Count { get; set; }
        }

        /// <summary>
        /// One user's handle; disposing it twice releases it once.
        /// </summary>
        private sealed class Reference : IRW<TValue>
        {
            private ReferenceCounter<TKey, TValue> _owner;
            private readonly TKey _key;

            public Reference(ReferenceCounter<TKey, TValue> owner, TKey key, TValue value)
            {
                _owner = owner;
                _key = key;
                Value = value;
            }

            public TValue Value { get; }

            public void Dispose()
            {
                var owner = _owner;
                _owner = null;
                owner?.Release(_key);
            }
        }
    }
}
