/*
 * Keeps key-value pairs in memory and treats each entry as expired once the configured number of
 * minutes has passed since it was last put, judged by the local clock. Initialize must be called
 * once before Put or TryGet; otherwise those throw InvalidOperationException, and a second
 * Initialize throws too. Expired entries are dropped only when TryGet looks them up, not on a
 * schedule.
 */
using System;
using System.Collections.Generic;
using Common.Domain.Time;

namespace Common.Infrastructure.Services
{
    public class Cache<TKey, TValue> : ICache<TKey, TValue>
    {
        private readonly ILocalTimeService _localTimeService;
        private readonly Dictionary<TKey, CacheItem<TValue>> _data = new Dictionary<TKey, CacheItem<TValue>>();
        /// <summary>
        /// Null until Initialize runs, so this field also serves as the initialized flag.
        /// </summary>
        private int? _cacheLifetimeMinutes;

        public Cache(ILocalTimeService localTimeService)
        {
            _localTimeService = localTimeService;
        }

        public void Initialize(int minutes)
        {
            if (_cacheLifetimeMinutes != null)
            {
                throw new InvalidOperationException("Already initialized.");
            }

            _cacheLifetimeMinutes = minutes;
        }

        public void Put(TKey key, TValue value)
        {
            CheckIsInitialized();
            // Overwrites any existing entry for the key, which also restarts its lifetime.
            _data[key] = new CacheItem<TValue> { Value = value, Updated = _localTimeService.LocalNow };
        }

        private void CheckIsInitialized()
        {
            if (_cacheLifetimeMinutes == null)
            {
                throw new InvalidOperationException("Not initialized.");
            }
        }

        public Common.Domain.TryResult<TValue> TryGet(TKey key)
        {
            CheckIsInitialized();

            if (!Exists(key))
            {
                return Common.Domain.TryResult.Fail<TValue>();
            }

            return Common.Domain.TryResult.From(_data[key].Value);
        }

        private bool Exists(TKey key)
        {
            if (!_data.ContainsKey(key))
            {
                return false;
            }

            var itemData = _data[key];

            if (IsExpired(itemData.Updated))
            {
                // Removing the stale entry here means the next Put starts that key fresh.
                _data.Remove(key);
                return false;
            }

            return true;
        }

        private bool IsExpired(DateTime cacheItemUpdatedDateTime)
        {
            var differenceInMinutes = (_localTimeService.LocalNow - cacheItemUpdatedDateTime).TotalMinutes;
            // Expiry is inclusive: with a 5-minute lifetime, an item put exactly 5.0 minutes ago
            // is already expired, and a lifetime of 0 expires items at once. If the local clock
            // moves backwards the difference is negative and the item stays.
            return differenceInMinutes >= _cacheLifetimeMinutes;
        }

        private class CacheItem<T>
        {
            public DateTime Updated;
            public T Value;
        }
    }
}
