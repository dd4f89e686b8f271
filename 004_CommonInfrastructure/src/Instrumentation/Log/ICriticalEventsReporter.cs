/*
 * Classifies a log event by type and reports a critical event together with a tail of rendered
 * events.
 */
namespace Common.Infrastructure.Instrumentation.Log
{
    public interface ICriticalEventsReporter
    {
        LogEventType GetEventType(ILogEvent logEvent);

        void ReportCriticalEvent(RenderedLogEvent criticalEvent, RenderedLogEvent[] logTail);
    }
}
