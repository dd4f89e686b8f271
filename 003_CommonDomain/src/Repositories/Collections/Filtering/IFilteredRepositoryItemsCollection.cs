/*
 * Disposable filtered view of source items, refreshable as a whole or per item.
 */
namespace Common.Domain.Repositories.Collections.Filtering
{
    public interface IFilteredRepositoryItemsCollection<T> : IDisposableRepositoryItems<T>
    {
        void Refresh();

        bool Contains(T value);

        void Refresh(T item);
    }
}
