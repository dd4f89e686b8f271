/*
 * Adds a listener-object channel for IIsReadyChangedListener beside the base Action event.
 */
using Common.Domain.Application.Events;

namespace Common.Domain.Application.Ready
{
    public interface IReadyStatusProvider : IReadyStatusProviderBase
    {
        IEvent<IIsReadyChangedListener> IsReadyChangedEvent { get; }
    }
}
