/*
 * Updatable object that can also apply changes from another instance.
 */
namespace Common.Domain.Equality
{
    public interface IChangesUpdatable<in T> : IUpdatable<T>, INotifyUpdated
    {
        void ApplyChanges(T instance);
    }
}
