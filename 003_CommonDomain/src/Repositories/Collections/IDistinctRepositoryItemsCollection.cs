/*
 * A disposable repository items collection with no further members.
 */
namespace Common.Domain.Repositories.Collections
{
    public interface IDistinctRepositoryItemsCollection<out T> : IDisposableRepositoryItems<T>
    {
    }
}
