/*
 * Provides a factory that creates handlers which drop every event.
 */
using Common.Domain.Analytic.Events;

namespace Common.Infrastructure.Analytic.Events.Handlers
{
    public class DummyAnalyticEventHandlerFactory : ISingleIAnalyticEventHandlerFactory
    {
        public IAnalyticEventHandler Create()
        {
            return new DummyAnalyticEventHandler();
        }
    }
}
