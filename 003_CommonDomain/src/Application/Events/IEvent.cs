/*
 * A listener registry, contravariant in TListener; verifyListenerIsUnique defaults to true.
 */
namespace Common.Domain.Application.Events
{
    public interface IEvent<in TListener>
    {
        void AddListener(TListener listener, bool verifyListenerIsUnique = true);

        void RemoveListener(TListener listener);
    }
}
