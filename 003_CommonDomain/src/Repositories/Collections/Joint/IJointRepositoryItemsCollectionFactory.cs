/*
 * Joins any number of item collections into one joint collection.
 */
namespace Common.Domain.Repositories.Collections.Joint
{
	public interface IJointRepositoryItemsCollectionFactory
	{
		IJointRepositoryItemsCollection<T> Create<T>(params IRepositoryItems<T>[] itemsCollections);
	}
}
