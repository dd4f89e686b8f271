/*
 * Defines a base handler that converts an analytics event into internal events, forwarding the
 * general event to a strongly typed overload.
 */
using Common.Domain.Analytic.Events;
using Common.Infrastructure.Analytic.Events.Handlers.InternalEvents;
using System;

namespace Common.Infrastructure.Analytic.Events.Handlers
{
    public abstract class AnalyticEventHandlerBase<TEvent> : IAnalyticEventHandler
        where TEvent : IAnalyticEvent
    {
        public Type EventType => typeof(TEvent);

        public IInternalAnalyticEvent[] Handle(IAnalyticEvent analyticEvent)
        {
            // The cast throws InvalidCastException when the event is not a TEvent, so callers must
            // route each event to the handler whose EventType matches it.
            return HandleTypedEvent((TEvent)analyticEvent);
        }

        protected abstract IInternalAnalyticEvent[] HandleTypedEvent(TEvent analyticEvent);
    }
}
