/*
 * Key-value cache for the UI thread only. Every call asserts the thread first, so no locking is
 * used. Add overwrites an existing key, and this class removes no entries.
 */
using System.Collections.Generic;
using Core.Framework.Extension.Threading.Asserts;

namespace Mobile.Droid.Infrastructure.Services
{
    public class CacheUIThreadService<TKey, TValue> : ICacheUIThreadService<TKey, TValue>
    {
        private readonly Dictionary<TKey, TValue> _values = new Dictionary<TKey, TValue>();

        public bool TryGetValue(TKey key, out TValue value)
        {
            ThreadAssert.IsUI();
            return _values.TryGetValue(key, out value);
        }

        public void Add(TKey key, TValue value)
        {
            ThreadAssert.IsUI();
            _values[key] = value;
        }
    }
}
