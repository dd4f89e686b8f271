/*
 * Lets an event compare itself with another skippable event as the same one.
 */
namespace Mobile.CrossDomain.Messages.ToSmallDomain
{
    public interface ISkippableEvent
    {
        bool IsTheSameEvent(ISkippableEvent message);
    }
}
