/*
 * An event whose listeners are ISimpleEventListener<T>; it adds no members.
 */
namespace Common.Domain.Application.Events.Simple
{
    public interface ISimpleEvent<T> : IEvent<ISimpleEventListener<T>>
    {
    }
}
