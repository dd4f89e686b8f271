/*
 * Listener notified, without details, when a repository collection changes.
 */
namespace Common.Domain.Repositories.Collections
{
    public interface IRepositoryItemsChangedEventListener
    {
        void OnCollectionChanged();
    }
}
