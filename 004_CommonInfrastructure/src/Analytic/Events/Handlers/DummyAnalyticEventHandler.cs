/*
 * Implements a handler that swallows every analytics event by returning no internal events.
 */
using Common.Domain.Analytic.Events;
using Common.Infrastructure.Analytic.Events.Handlers.InternalEvents;

namespace Common.Infrastructure.Analytic.Events.Handlers
{
    public class DummyAnalyticEventHandler : IAnalyticEventHandler
    {
        public IInternalAnalyticEvent[] Handle(IAnalyticEvent analyticEvent)
        {
            return _emptyEvents;
        }

        /// <summary>
        /// This one zero-length array is shared across calls, so an empty result costs no
        /// allocation.
        /// </summary>
        private readonly IInternalAnalyticEvent[] _emptyEvents = new IInternalAnalyticEvent[0];
    }
}
