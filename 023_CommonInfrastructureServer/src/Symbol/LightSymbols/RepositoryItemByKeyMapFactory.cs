/*
 * Singleton factory that builds a new RepositoryItemByKeyMap on each call; each map subscribes to
 * the given collection's events until its Dispose is called.
 */
using System;
using Core.Container.Attributes;
using Common.Domain.Repositories.Collections;

namespace Common.Infrastructure.Server.Symbol.LightSymbols
{
    [Export(InstanceKind.Single, typeof(IRepositoryItemByKeyMapFactory))]
    public class RepositoryItemByKeyMapFactory : IRepositoryItemByKeyMapFactory
    {
        public IRepositoryItemByKeyMap<TItem, TKey> CreateMap<TItem, TKey>(IRepositoryItems<TItem> repositoryItems, Func<TItem, TKey> keyGetter)
        {
            return new RepositoryItemByKeyMap<TItem, TKey>(repositoryItems, keyGetter);
        }
    }
}
