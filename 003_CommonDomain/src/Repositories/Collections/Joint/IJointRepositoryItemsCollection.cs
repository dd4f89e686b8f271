/*
 * A disposable repository items collection with no further members.
 */
namespace Common.Domain.Repositories.Collections.Joint
{
	public interface IJointRepositoryItemsCollection<out T> : IDisposableRepositoryItems<T>
	{
	}
}
