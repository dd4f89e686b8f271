/*
 * Mutable repository collection with single and bulk add and remove, clearing, membership checks
 * and access by index.
 */
using System.Collections.Generic;

namespace Common.Domain.Repositories.Collections
{
    public interface IRepositoryItemsCollection<T> : IRepositoryItems<T>
    {
        void AddRange(IEnumerable<T> items);

        void RemoveRange(IEnumerable<T> items);

        int IndexOf(T item);

        T GetByIndex(int index);

        void Clear();

        void Add(T item);

        void Remove(T item);

        bool Contains(T item);
    }
}
