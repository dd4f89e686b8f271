/*
 * Keyed cache; Initialize takes minutes, and TryGet wraps lookups in TryResult.
 */
using Common.Domain;

namespace Common.Infrastructure.Services
{
    public interface ICache<TKey, TValue>
    {
        void Initialize(int minutes);

        void Put(TKey key, TValue value);

        TryResult<TValue> TryGet(TKey key);
    }
}
