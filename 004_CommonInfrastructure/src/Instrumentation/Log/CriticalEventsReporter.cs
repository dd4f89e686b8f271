/*
 * Sorts log events into regular, critical and memory-critical, and sends a critical event to the
 * intelligence service. The event goes with the recently rendered log tail and the application
 * debug state. LogService asks GetEventType about each accepted event. It calls
 * ReportCriticalEvent outside its processing lock, passing the tail it captured under that lock.
 */
using System;
using System.Text;
using Common.Infrastructure.Instrumentation.IntelligenceLogging;
using Common.Infrastructure.Instrumentation.IntelligenceLogging.ApplicationState;

namespace Common.Infrastructure.Instrumentation.Log
{
    public class CriticalEventsReporter : ICriticalEventsReporter
    {
        private readonly IIntelligenceService _intelligenceService;
        private readonly IApplicationDebugStateProvider _applicationDebugStateProvider;

        public CriticalEventsReporter(IIntelligenceService intelligenceService, IApplicationDebugStateProvider applicationDebugStateProvider)
        {
            _intelligenceService = intelligenceService;
            _applicationDebugStateProvider = applicationDebugStateProvider;
        }

        public LogEventType GetEventType(ILogEvent logEvent)
        {
            // Anything below Error is regular. Error, Fatal and Off all fall through to the checks
            // below.
            if (logEvent.Level < LogLevel.Error)
            {
                return LogEventType.Regular;
            }

            // An out-of-memory exception gets its own type, which makes the log service render
            // only this event instead of draining the whole pending queue first.
            if (logEvent.Exception is OutOfMemoryException)
            {
                return LogEventType.MemoryCritical;
            }

            return LogEventType.Critical;
        }

        public void ReportCriticalEvent(RenderedLogEvent criticalEvent, RenderedLogEvent[] logTail)
        {
            var tailStringBuilder = new StringBuilder();
            // Each tail event becomes one line, oldest first, in the order the queue handed them
            // over.
            foreach (var logEvent in logTail)
            {
                tailStringBuilder.AppendLine(logEvent.FormattedMessage);
            }
            var tail = tailStringBuilder.ToString();
            var applicationState = _applicationDebugStateProvider.GetApplicationState();
            // The exception overload is used only when the event carries an exception. Otherwise
            // only the description is sent.
            if (criticalEvent.LogEvent.Exception == null)
            {
                _intelligenceService.SendErrorAsync(criticalEvent.Description, tail, applicationState);
            }
            else
            {
                _intelligenceService.SendErrorAsync(criticalEvent.LogEvent.Exception, criticalEvent.Description, tail, applicationState);
            }
        }
    }
}
