/*
 * Times the stages of connecting and reports an error whenever a stage runs longer than its
 * allowed time. ConnectionDiagnosticSchedule lists the stages as periods, each with a begin event,
 * end events and a timeout. On a begin event the daemon replaces its current stopwatch with a new
 * one for that period, and on one of the current period's end events it disposes that stopwatch,
 * so at most one period is timed at a time. The timeout timer runs only while
 * IsConnectionDiagnosticActiveValueSource is true, that is while connections are allowed and the
 * app is in the foreground.
 */
using Common.Domain.Connection;
using Common.Domain.Connection.Diagnostic;
using Common.Domain.ValueSources;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading.Timers.PowerConsuming;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace Mobile.Infrastructure.Connection.Diagnostic
{
    /// <summary>
    /// Note: This daemon must not be run for production, it is only for diagnostics purpose.
    /// It needs in <see cref="IIsConnectionDiagnosticActiveValueSource"/> to be aware when diagnostic should start or end
    /// </summary>
    [Export(InstanceKind.Single, typeof(ConnectionDiagnosticDaemon))]
    public class ConnectionDiagnosticDaemon : IDisposable
    {
        private readonly IConnectionDiagnosticEvents _events;
        /// <summary>
        /// Eager wrapper around the active flag; the daemon owns it and disposes it in Dispose.
        /// </summary>
        private readonly IEagerValueSource<bool> _isConnectionDiagnosticActiveValueSource;
        /// <summary>
        /// Periods keyed by their begin event. ToDictionary throws if two periods share a begin
        /// event, so every begin event must be unique in the schedule.
        /// </summary>
        private readonly Dictionary<DiagnosticEvent, IDiagnosticPeriod> _startEventsMap;
        private readonly IConnectionDiagnosticStopwatchFactory _stopwatchFactory;
        /// <summary>
        /// Stopwatch for the period currently being timed, or null when no period is open.
        /// </summary>
        private IConnectionDiagnosticStopwatch _currentStopwatch;

        public ConnectionDiagnosticDaemon(IConnectionDiagnosticEvents events, IConnectionDiagnosticSchedule schedule, IConnectionDiagnosticStopwatchFactory stopwatchFactory, IIsConnectionDiagnosticActiveValueSource isConnectionDiagnosticActiveValueSource)
        {
            _events = events;
            _stopwatchFactory = stopwatchFactory;
            _isConnectionDiagnosticActiveValueSource = isConnectionDiagnosticActiveValueSource.AsEager();
            _events.Raised += OnEventRaised;
            _isConnectionDiagnosticActiveValueSource.Invalidated += OnIsActiveValueSourceInvalidated;
            _startEventsMap = schedule.Periods.ToDictionary(p => p.BeginEvent);

            // Applies the active flag once at construction; no stopwatch exists yet, so this only
            // evaluates the value.
            OnIsActiveValueSourceInvalidated();
        }

        /// <summary>
        /// Pauses or resumes the open period's timer when the active flag changes. The stopwatch is
        /// kept rather than disposed.
        /// </summary>
        private void OnIsActiveValueSourceInvalidated()
        {
            if (_isConnectionDiagnosticActiveValueSource.Value)
            {
                StartCurrentStopwatch();
            }
            else
            {
                StopCurrentStopwatch();
            }
        }

        private void StartCurrentStopwatch() => _currentStopwatch?.Start();

        private void StopCurrentStopwatch() => _currentStopwatch?.Stop();

        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(ConnectionDiagnosticDaemon));

        private void OnEventRaised(DiagnosticEvent @event)
        {
            _logger.Info($"{nameof(OnEventRaised)} {@event}");
            // A begin event always starts a fresh period and discards any period still open, even
            // one for a different stage.
            if (_startEventsMap.TryGetValue(@event, out var startMarkedPeriod))
            {
                DisposeCurrentStopwatch();
                _currentStopwatch = _stopwatchFactory.Create(startMarkedPeriod);
                // A period that begins while diagnostics are inactive is created stopped and
                // starts only when the active flag turns true.
                if (_isConnectionDiagnosticActiveValueSource.Value)
                {
                    _currentStopwatch.Start();
                }
            }

            // Checked after the begin branch, so an event that is both the begin event and an end
            // event of the new period closes it at once. An event that ends no open period is only
            // logged.
            if (_currentStopwatch != null && _currentStopwatch.Period.EndEvents.Contains(@event))
            {
                DisposeCurrentStopwatch();
            }
        }

        private void DisposeCurrentStopwatch()
        {
            _currentStopwatch?.Dispose();
            _currentStopwatch = null;
        }

        public void Dispose()
        {
            _events.Raised -= OnEventRaised;
            _isConnectionDiagnosticActiveValueSource.Invalidated -= OnIsActiveValueSourceInvalidated;
            _isConnectionDiagnosticActiveValueSource.Dispose();
            DisposeCurrentStopwatch();
        }
    }

    [Export(InstanceKind.Single, typeof(IConnectionDiagnosticSchedule))]
    public class ConnectionDiagnosticSchedule : IConnectionDiagnosticSchedule
    {
        /// <summary>
        /// Periods are independent. The GUI settings, linked accounts and auth token periods also
        /// end on CIdConnectionDisconnected, while the two proxy connection periods end only on
        /// their own end event.
        /// </summary>
        public IReadOnlyCollection<IDiagnosticPeriod> Periods { get; } = new[]
        {
            new DiagnosticPeriod
            {
                Name = "connect to CID proxy",
                Timeout = TimeSpan.FromSeconds(30),
                BeginEvent = DiagnosticEvent.BeginConnectingToCIdProxy,
                EndEvents = DiagnosticEvent.EndConnectingToCIdProxy.AsArray()
            },
            new DiagnosticPeriod
            {
                Name = "obtain GUI settings",
                Timeout = TimeSpan.FromSeconds(8),
                BeginEvent = DiagnosticEvent.BeginObtainingGuiSettings,
                EndEvents = new [] { DiagnosticEvent.EndObtainingGuiSettings, DiagnosticEvent.CIdConnectionDisconnected }
            },
            new DiagnosticPeriod
            {
                Name = "download linked accounts",
                Timeout = TimeSpan.FromSeconds(8),
                BeginEvent = DiagnosticEvent.BeginDownloadingLinkedAccounts,
                EndEvents = new [] { DiagnosticEvent.EndDownloadingLinkedAccounts, DiagnosticEvent.CIdConnectionDisconnected }
            },
            new DiagnosticPeriod
            {
                Name = "request auth token from CID for cServer",
                Timeout = TimeSpan.FromSeconds(3),
                BeginEvent = DiagnosticEvent.BeginRequestAuthToken,
                EndEvents = new [] { DiagnosticEvent.EndRequestAuthToken, DiagnosticEvent.CIdConnectionDisconnected }
            },
            new DiagnosticPeriod
            {
                Name = "connect and authenticate to cServer proxy",
                Timeout = TimeSpan.FromSeconds(30),
                BeginEvent = DiagnosticEvent.BeginConnectingToCServerProxy,
                EndEvents = DiagnosticEvent.EndConnectingToCServerProxy.AsArray()
            }
        };
    }

    public class ConnectionDiagnosticStopwatch : IConnectionDiagnosticStopwatch
    {
        /// <summary>
        /// Max reports per one stopwatch.
        /// </summary>
        public const int MaximumReportCount = 10;
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(ConnectionDiagnosticStopwatch));
        private readonly IErrorReporter _errorReporter;
        private readonly IPowerConsumingMainThreadTimer _timer;
        /// <summary>
        /// Measures the time from construction to Dispose regardless of Start and Stop, so it
        /// includes any time spent paused.
        /// </summary>
        private readonly Stopwatch _totalStopwatch;
        /// <summary>
        /// Starts at 1 and is incremented before each report, so the value is always one more than
        /// the number of ticks. The timer stops on the tenth report.
        /// </summary>
        private int _reportsCounter = 1;

        public ConnectionDiagnosticStopwatch(IDiagnosticPeriod period, IErrorReporter errorReporter, IPowerConsumingMainThreadTimerFactory timerFactory)
        {
            _errorReporter = errorReporter;
            Period = period;
            _totalStopwatch = new Stopwatch();
            _totalStopwatch.Start();
            _timer = timerFactory.Create();
            _timer.Tick += OnTimeoutTimerTick;
            _timer.Interval = period.Timeout;
        }

        public IDiagnosticPeriod Period { get; }

        public void Start()
        {
            _logger.Info($"\"{Period.Name}\" started");
            _timer?.Start();
        }

        public void Stop()
        {
            _logger.Info($"\"{Period.Name}\" stopped");
            _timer?.Stop();
        }

        /// <summary>
        /// Each timeout report lengthens the next interval by one timeout. With an 8 second
        /// timeout, the first tick reports 8 sec and sets 16 s, and the second reports 16 sec and
        /// sets 24 s. The tenth tick reports 80 sec, the counter reaches 11, and the timer stops.
        /// </summary>
        private void OnTimeoutTimerTick()
        {
            _reportsCounter++;
            _errorReporter.Error($"Timeout \"{Period.Name}\" [{_timer.Interval.TotalSeconds} sec]");
            var extension = Period.Timeout.TotalSeconds;

            _timer.Interval = TimeSpan.FromSeconds(extension * _reportsCounter);
            if (_reportsCounter == MaximumReportCount + 1)
            {
                _timer.Stop();
            }
        }

        /// <summary>
        /// Detaches the tick handler before disposing the timer, then logs the total elapsed time,
        /// which includes time before Start and time spent stopped.
        /// </summary>
        public void Dispose()
        {
            if (_timer != null)
            {
                _timer.Tick -= OnTimeoutTimerTick;
                _timer.Dispose();
            }

            _logger.Info($"\"{Period.Name}\" finished. Total spent time: {_totalStopwatch.ElapsedMilliseconds} ms");
        }
    }

    [Export(InstanceKind.Single, typeof(IConnectionDiagnosticStopwatchFactory))]
    public class ConnectionDiagnosticStopwatchFactory : IConnectionDiagnosticStopwatchFactory
    {
        private readonly IErrorReporter _errorReporter;
        private readonly IPowerConsumingMainThreadTimerFactory _timerFactory;

        public ConnectionDiagnosticStopwatchFactory(IErrorReporter errorReporter, IPowerConsumingMainThreadTimerFactory timerFactory)
        {
            _errorReporter = errorReporter;
            _timerFactory = timerFactory;
        }

        /// <summary>
        /// Each call builds a new stopwatch that shares the factory's error reporter and timer
        /// factory. Its total time starts at once, but its timeout timer starts only on Start.
        /// </summary>
        public IConnectionDiagnosticStopwatch Create(IDiagnosticPeriod period) => new ConnectionDiagnosticStopwatch(period, _errorReporter, _timerFactory);
    }

    /// <summary>
    /// Plain data holder for a schedule entry; a timed period ends on any one of its EndEvents.
    /// </summary>
    public class DiagnosticPeriod : IDiagnosticPeriod
    {
        public string Name { get; set; }
        public DiagnosticEvent BeginEvent { get; set; }
        public IReadOnlyList<DiagnosticEvent> EndEvents { get; set; }
        public TimeSpan Timeout { get; set; }
    }

    [Export(InstanceKind.Single, typeof(IIsConnectionDiagnosticActiveValueSource))]
    public class IsConnectionDiagnosticActiveValueSource : ValueSource<bool>, IIsConnectionDiagnosticActiveValueSource
    {
        private readonly Common.Infrastructure.Connection.Connections.IConnectionAllowanceService _connectionAllowanceService;
        private readonly Mobile.Infrastructure.Application.States.IForegroundApplicationState _foregroundApplicationState;

        public IsConnectionDiagnosticActiveValueSource(Common.Infrastructure.Connection.Connections.IConnectionAllowanceService connectionAllowanceService,
            Mobile.Infrastructure.Application.States.IForegroundApplicationState foregroundApplicationState)
        {
            _connectionAllowanceService = connectionAllowanceService;
            _foregroundApplicationState = foregroundApplicationState;
            _connectionAllowanceService.AllowanceChanged += Invalidate;
            _foregroundApplicationState.Activated += Invalidate;
            _foregroundApplicationState.Deactivated += Invalidate;
        }

        /// <summary>
        /// Diagnostics are active only while connections are allowed and the app is in the
        /// foreground. Each allowance change, activation or deactivation invalidates the value so
        /// that it is recalculated.
        /// </summary>
        protected override bool CalculateValue() => _connectionAllowanceService.IsConnectionAllowed && _foregroundApplicationState.IsActive;
    }
}
