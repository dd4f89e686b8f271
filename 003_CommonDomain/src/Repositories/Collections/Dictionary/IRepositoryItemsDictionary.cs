/*
 * Repository item collection that also indexes items by key, with lookup, removal by key and
 * retrieval with a fallback.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Common.Domain.Repositories.Collections.Dictionary
{
    public interface IRepositoryItemsDictionary<TKey, TItem> : IRepositoryItemsCollection<TItem>
    {
        TItem this[TKey index] { get; }

        IEnumerable<TKey> Keys { get; }

        /// <summary>
        /// On false, item may be null, which MaybeNullWhen(false) tells nullable analysis.
        /// </summary>
        bool TryGetValue(TKey key, [MaybeNullWhen(false)]out TItem item);

        bool ContainsKey(TKey key);

        void RemoveByKey(TKey key);

        [return: MaybeNull]
        TItem GetItemOrDefault(TKey key, TItem defaultItem);
    }
}
