/*
 * Kinds of change to a listener collection; Clear is implicitly 0.
 */
namespace Common.Domain.Application.Events
{
    public enum EventListenerCollectionActionKind
    {
        Clear,
        Add,
        Remove
    }
}
