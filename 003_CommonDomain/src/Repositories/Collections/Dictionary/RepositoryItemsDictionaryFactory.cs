/*
 * Builds hash-indexed repository dictionaries for any key type from a caller-supplied key getter,
 * with or without starting items. The thread kind is left at the dictionary's default, Main.
 */
using System;
using System.Collections.Generic;
using Core.Container.Attributes;
using Core.Framework.Extension.Threading;

namespace Common.Domain.Repositories.Collections.Dictionary
{
    [Export(InstanceKind.Single, typeof(IRepositoryItemsDictionaryFactory))]
    public class RepositoryItemsDictionaryFactory : IRepositoryItemsDictionaryFactory
    {
        public IRepositoryItemsDictionary<TKey, TItem> Create<TKey, TItem>(IEnumerable<TItem> items, Func<TItem, TKey> keyGetter)
        {
            return new RepositoryItemsDictionary<TKey, TItem>(items, keyGetter);
        }

        public IRepositoryItemsDictionary<TKey, TItem> Create<TKey, TItem>(Func<TItem, TKey> keyGetter)
        {
            return new RepositoryItemsDictionary<TKey, TItem>(keyGetter);
        }
    }
}
