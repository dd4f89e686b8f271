/*
 * Builds a key map over a repository item collection, working out each item's key with the
 * supplied keyGetter delegate.
 */
using Common.Domain.Repositories.Collections;

namespace Common.Infrastructure.Server.Symbol.LightSymbols;

public interface IRepositoryItemByKeyMapFactory
{
    IRepositoryItemByKeyMap<TItem, TKey> CreateMap<TItem, TKey>(IRepositoryItems<TItem> repositoryItems, System.Func<TItem, TKey> keyGetter);
}
