/*
 * Contract that picks an analytic event handler from an event's runtime Type.
 */
namespace Common.Infrastructure.Analytic.Events.Handlers
{
    using System;

    public interface IAnalyticEventHandlersFactory
    {
        IAnalyticEventHandler Create(Type eventType);
    }
}
