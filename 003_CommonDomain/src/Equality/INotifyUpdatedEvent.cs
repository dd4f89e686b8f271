/*
 * Exposes updates as an IEvent of listener objects rather than a delegate event.
 */
using Common.Domain.Application.Events;
using Common.Domain.Listeners;

namespace Common.Domain.Equality
{
	public interface INotifyUpdatedEvent
	{
		IEvent<IUpdatedEventListener> UpdatedEvent { get; }
	}
}
