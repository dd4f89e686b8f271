/*
 * Creates keyed item dictionaries, empty or seeded, where keyGetter derives each item's key from
 * the item itself.
 */
using System;
using System.Collections.Generic;

namespace Common.Domain.Repositories.Collections.Dictionary
{
    public interface IRepositoryItemsDictionaryFactory
    {
        IRepositoryItemsDictionary<TKey, TItem> Create<TKey, TItem>(IEnumerable<TItem> items, Func<TItem, TKey> keyGetter);

        IRepositoryItemsDictionary<TKey, TItem> Create<TKey, TItem>(Func<TItem, TKey> keyGetter);
    }
}
