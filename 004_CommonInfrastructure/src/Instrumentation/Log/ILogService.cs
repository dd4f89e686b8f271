/*
 * Collects log events and exposes a settable level with a change event. It also accepts targets,
 * finds one by type, and reports the time spent processing.
 */
namespace Common.Infrastructure.Instrumentation.Log
{
    using System;

    public interface ILogService
    {
        void AddEvent(ILogEvent logEvent);

        LogLevel LogLevel { get; set; }

        event Action LogLevelChanged;

        TimeSpan GetTimeSpentOnProcessingLogMessages();

        void AddTarget(ILogEventsTarget logEventsTarget);

        T FindTarget<T>() where T : class, ILogEventsTarget;
    }
}
