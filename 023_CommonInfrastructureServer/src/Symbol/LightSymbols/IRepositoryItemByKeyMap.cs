/*
 * Disposable map from a key to a repository item, offering try-get and contains queries.
 */
using System;

namespace Common.Infrastructure.Server.Symbol.LightSymbols;

public interface IRepositoryItemByKeyMap<TItem, TKey> : IDisposable
{
    bool TryGetItemByKey(TKey key, out TItem foundItem);

    bool ContainsKey(TKey key);
}
