/*
 * An event whose listeners are the non-generic ISimpleEventListener; it adds no members.
 */
namespace Common.Domain.Application.Events.Simple
{
    public interface ISimpleEvent : IEvent<ISimpleEventListener>
    {
    }
}
