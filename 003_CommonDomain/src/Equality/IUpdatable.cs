/*
 * UpdateFrom takes another instance, and the Updated event comes from INotifyUpdated.
 */
namespace Common.Domain.Equality
{
    public interface IUpdatable<in T> : INotifyUpdated
    {
        void UpdateFrom(T other);
    }
}
