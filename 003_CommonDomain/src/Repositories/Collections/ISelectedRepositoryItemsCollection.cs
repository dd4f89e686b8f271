/*
 * Disposable collection of properties projected from items, invalidated per source item.
 */
using Common.Domain.Equality;

namespace Common.Domain.Repositories.Collections
{
    public interface ISelectedRepositoryItemsCollection<in T, out TProperty> : IDisposableRepositoryItems<TProperty>
    {
        void Invalidate(T item);
    }
}
