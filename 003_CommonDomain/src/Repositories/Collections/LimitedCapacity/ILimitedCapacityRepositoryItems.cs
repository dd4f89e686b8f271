/*
 * A disposable repository items collection with no further members.
 */
namespace Common.Domain.Repositories.Collections.LimitedCapacity
{
    public interface ILimitedCapacityRepositoryItems<out T> : IDisposableRepositoryItems<T>
    {
    }
}
