/*
 * Contract that turns one domain analytic event into an array of internal events, so a single
 * event can yield several events or none.
 */
namespace Common.Infrastructure.Analytic.Events.Handlers
{
    using Common.Domain.Analytic.Events;
    using Common.Infrastructure.Analytic.Events.Handlers.InternalEvents;

    public interface IAnalyticEventHandler
    {
        IInternalAnalyticEvent[] Handle(IAnalyticEvent analyticEvent);
    }
}
