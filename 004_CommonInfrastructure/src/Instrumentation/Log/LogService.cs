/*
 * Collects log events from any thread, drops those below the current level, then renders the rest
 * and forwards them to registered targets on a thread-pool task. Error-level events are reported
 * synchronously, together with a tail of recently rendered events. Events enter a concurrent
 * queue, and a single flag keeps at most one processing task scheduled at a time. One lock
 * serialises draining, rendering, the recent-events ring and the target list, because the renderer
 * is not thread-safe.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Tasks;

namespace Common.Infrastructure.Instrumentation.Log
{
    public class LogService : ILogService
    {
        /// <summary>
        /// Capacity of the recent-events ring, whose contents become the tail of a critical report.
        /// </summary>
        private readonly int _maxEventsInMemory;
        private readonly INotThreadSafeLogEventRenderer _notThreadSafeLogEventRenderer;
        private readonly ITaskFactory _taskFactory;
        private readonly ITaskSchedulersProvider _taskSchedulersProvider;
        private readonly ILogExceptionsFallbackReporter _logExceptionsFallbackReporter;
        private readonly ICriticalEventsReporter _criticalEventsReporter;
        /// <summary>
        /// Holds 1 while a processing task is scheduled or running and 0 otherwise. It is set
        /// through Interlocked and cleared after each drain.
        /// </summary>
        private volatile int _processingScheduled;
        private readonly Queue<RenderedLogEvent> _lastEvents;
        private readonly ConcurrentQueue<ILogEvent> _pendingEvents = new ConcurrentQueue<ILogEvent>();
        private readonly List<ILogEventsTarget> _targets = new List<ILogEventsTarget>();
        private readonly object _pendingEventsProcessingLock = new object();
        private readonly Stopwatch _stopwatch = new Stopwatch();
        private LogLevel _logLevel;

        public LogService(
            int maxEventsInMemory,
            LogLevel defaultLogLevel,
            INotThreadSafeLogEventRenderer notThreadSafeLogEventRenderer,
            ITaskFactory taskFactory,
            ITaskSchedulersProvider taskSchedulersProvider,
            ILogExceptionsFallbackReporter logExceptionsFallbackReporter,
            ICriticalEventsReporter criticalEventsReporter)
        {
            _maxEventsInMemory = maxEventsInMemory;
            _notThreadSafeLogEventRenderer = notThreadSafeLogEventRenderer;
            _taskFactory = taskFactory;
            _taskSchedulersProvider = taskSchedulersProvider;
            _logExceptionsFallbackReporter = logExceptionsFallbackReporter;
            _criticalEventsReporter = criticalEventsReporter;
            _logLevel = defaultLogLevel;
            _lastEvents = new Queue<RenderedLogEvent>(maxEventsInMemory);
        }

        public void AddEvent(ILogEvent logEvent)
        {
            // Filtering happens before queuing, so a suppressed event costs only its creation by
            // the caller.
            if (logEvent.Level < LogLevel)
            {
                return;
            }

            // The event is queued before it is classified, so a critical report can drain the
            // queue up to and including this event.
            _pendingEvents.Enqueue(logEvent);

            switch (_criticalEventsReporter.GetEventType(logEvent))
            {
                case LogEventType.Critical:
                    ReportCriticalEvent(logEvent, formatAllPendingMessages: true);
                    break;
                case LogEventType.MemoryCritical:
                    // Memory-critical events render only themselves. The event stays in the
                    // pending queue until a later drain processes it.
                    ReportCriticalEvent(logEvent, formatAllPendingMessages: false);
                    break;
                default:
                    ScheduleEventProcessingIfNeeded();
                    break;
            }
        }

        private void ReportCriticalEvent(ILogEvent logEvent, bool formatAllPendingMessages)
        {
            try
            {
                RenderedLogEvent[] logTail;
                RenderedLogEvent criticalEvent;
                // Rendering and reading the ring happen under the lock, while the report call
                // below runs outside it, so other threads can keep processing in the meantime.
                lock (_pendingEventsProcessingLock)
                {
                    if (formatAllPendingMessages)
                    {
                        // Drains the older queued events and this one into the ring, so the tail
                        // ends with the critical event itself. Events queued after it stay for the
                        // background task.
                        ProcessPendingEvents(untilEvent: logEvent);
                    }
                    criticalEvent = _notThreadSafeLogEventRenderer.Render(logEvent);
                    logTail = _lastEvents.ToArray();
                }

                _criticalEventsReporter.ReportCriticalEvent(criticalEvent, logTail);
            }
            catch (Exception exception)
            {
                // Exceptions the fallback reporter flags propagate. Anything else is reported and
                // swallowed, so logging does not throw into the caller.
                if (_logExceptionsFallbackReporter.MustBeRethrownImmediately(exception))
                {
                    throw;
                }
                _logExceptionsFallbackReporter.Report(exception);
            }
        }

        /// <summary>
        /// Must run under the processing lock, because it uses the non-thread-safe renderer, the
        /// ring and the target list.
        /// </summary>
        private void ProcessEvent(ILogEvent logEvent)
        {
            try
            {
                var formattedEvent = _notThreadSafeLogEventRenderer.Render(logEvent);
                // Keeps the ring at the configured size: with a maximum of 3, the fourth event
                // evicts the first.
                if (_lastEvents.Count >= _maxEventsInMemory)
                {
                    _lastEvents.Dequeue();
                }
                _lastEvents.Enqueue(formattedEvent);

                // A target that throws stops delivery of this event to the targets after it. The
                // error goes to the fallback reporter and the next event proceeds normally.
                foreach (var target in _targets)
                {
                    target.OnLogEvent(formattedEvent);
                }
            }
            catch (Exception exception)
            {
                if (_logExceptionsFallbackReporter.MustBeRethrownImmediately(exception))
                {
                    throw;
                }
                _logExceptionsFallbackReporter.Report(exception);
            }
        }

        private void ScheduleEventProcessingIfNeeded()
        {
            // Only the caller that flips the flag from 0 to 1 starts a task. Other callers rely on
            // that task to drain their events too.
            if (Interlocked.CompareExchange(ref _processingScheduled, 1, 0) == 1)
            {
                return;
            }

            _taskFactory.StartNew(() => ProcessPendingEvents(), _taskSchedulersProvider.ThreadPool);
        }

        private void ProcessPendingEvents(ILogEvent untilEvent = null)
        {
            try
            {
                // The stopwatch starts before the lock is taken, so time spent waiting for the
                // lock counts as processing time.
                _stopwatch.Start();
                lock (_pendingEventsProcessingLock)
                {
                    while (true)
                    {
                        if (!_pendingEvents.TryDequeue(out var logEvent))
                        {
                            break;
                        }

                        ProcessEvent(logEvent);

                        // Stops right after the event that triggered a critical report, leaving
                        // newer events queued.
                        if (ReferenceEquals(logEvent , untilEvent))
                        {
                            break;
                        }
                    }
                }
            }
            finally
            {
                _stopwatch.Stop();
                // Cleared in finally so that a failing drain cannot leave the flag stuck at 1,
                // which would stop all later scheduling.
                _processingScheduled = 0;
            }

            // Picks up events enqueued after the loop ended but before the flag was cleared. Their
            // own scheduling attempt saw the flag still set and returned.
            if (_pendingEvents.Count > 0)
            {
                ScheduleEventProcessingIfNeeded();
            }
        }

        public void AddTarget(ILogEventsTarget logEventsTarget)
        {
            // Takes the processing lock because ProcessEvent enumerates this list while holding
            // it.
            lock (_pendingEventsProcessingLock)
            {
                _targets.Add(logEventsTarget);
            }
        }

        public T FindTarget<T>() where T : class, ILogEventsTarget
        {
            lock (_pendingEventsProcessingLock)
            {
                return _targets.OfType<T>().FirstOrDefault();
            }
        }

        public LogLevel LogLevel
        {
            get { return _logLevel; }
            set
            {
                // Setting the same level again raises no event. The comparison goes through
                // LogLevel's ordinal.
                if (_logLevel == value)
                {
                    return;
                }

                _logLevel = value;
                LogLevelChanged.Raise();
            }
        }

        public event Action LogLevelChanged;

        public TimeSpan GetTimeSpentOnProcessingLogMessages()
        {
            return _stopwatch.Elapsed;
        }
    }
}
