/*
 * Callback interfaces for events with no payload or with one typed value.
 */
namespace Common.Domain.Application.Events.Simple
{
    public interface ISimpleEventListener
    {
        void OnEvent();
    }

    public interface ISimpleEventListener<T>
    {
        void OnEvent(T value);
    }
}
