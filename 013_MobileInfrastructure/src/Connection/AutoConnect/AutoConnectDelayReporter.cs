/*
 * Reports when the app is stuck without a server connection it should have: if that state lasts
 * 120 s, it calls the dev-fail service. Every relevant change (connection readiness, foreground
 * activation or deactivation, connection duty invalidation, maintenance mode) runs
 * UpdateTimerState. That method recomputes a single condition and starts or stops the timer to
 * match it. When the network comes back, a running timer is restarted. The constructor calls
 * UpdateTimerState once to apply the initial state, and Dispose removes the subscriptions and
 * disposes the timer.
 */
using System;
using System.Diagnostics;
using Common.Domain.Application.Ready;
using Common.Domain.Connection;
using Common.Domain.MaintenanceMode;
using Common.Domain.Timers;
using Core.Container.Attributes;
using Core.Framework.Extension.Application;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Implementation.Threading.Timers;
using Mobile.Infrastructure.Application.States;
using Mobile.Infrastructure.Network;
using Mobile.Infrastructure.Connection.ValueSources;

namespace Mobile.Infrastructure.Connection.AutoConnect
{
    [Export(InstanceKind.Single, typeof(AutoConnectDelayReporter))]
    public class AutoConnectDelayReporter : IDisposable
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("AutoConnectDelayReporter");

        private readonly IServerConnectionStatusProvider _serverConnectionStatusProvider;

        private readonly IDevFailService _devFailService;

        private readonly IConnectionDutyValueSource _serverConnectionDutyValueSource;

        private readonly IForegroundApplicationState _foregroundApplicationState;

        private readonly IMaintenanceModeInfoService _maintenanceModeInfoService;

        private readonly INetworkStateProvider _networkStateProvider;

        private readonly IActiveStateMainThreadTimer _timer;

        /// <summary>
        /// Used both as the timer interval and in the failure message, so the two always agree.
        /// </summary>
        private readonly TimeSpan _threshold = TimeSpan.FromSeconds(120);

        public AutoConnectDelayReporter(IServerConnectionStatusProvider serverConnectionStatusProvider,
            IActiveStateMainThreadTimerFactory activeStateTimerFactory,
            IDevFailService devFailService,
            IConnectionDutyValueSource serverConnectionDutyValueSource,
            IForegroundApplicationState foregroundApplicationState,
            IMaintenanceModeInfoService maintenanceModeInfoService,
            INetworkStateProvider networkStateProvider)
        {
            _devFailService = devFailService;
            _serverConnectionDutyValueSource = serverConnectionDutyValueSource;
            _foregroundApplicationState = foregroundApplicationState;
            _maintenanceModeInfoService = maintenanceModeInfoService;
            _networkStateProvider = networkStateProvider;
            _serverConnectionStatusProvider = serverConnectionStatusProvider;

            _serverConnectionDutyValueSource.Invalidated += OnConnectionDutyInvalidated;
            _serverConnectionStatusProvider.IsReadyChanged += UpdateTimerState;
            _foregroundApplicationState.Activated += UpdateTimerState;
            _foregroundApplicationState.Deactivated += UpdateTimerState;
            _maintenanceModeInfoService.MaintenanceModeChanged += OnMaintenanceModeChanged;
            _networkStateProvider.Changed += OnNetworkStateChanged;

            // OnTimer is the tick handler and _threshold the interval, so a tick means the
            // condition has held for 120 s without a stop or restart.
            _timer = activeStateTimerFactory.CreateActiveStateMainThreadTimer(OnTimer, _threshold, false, ScheduleMode.WaitForHandlerCompletionGuarantiesMinIntervalBetweenTicks);

            UpdateTimerState();
        }

        private void OnNetworkStateChanged()
        {
            var networkStateValue = _networkStateProvider.NetworkState;
            // A network coming back (any state other than Disconnected) restarts the 120 s count,
            // so time spent without a network isn't counted as reconnection delay. Losing the
            // network doesn't stop the timer.
            if(networkStateValue != NetworkState.Disconnected)    
                RestartTimerIfStarted();
        }

        /// <summary>
        /// Stop followed by Start resets the count to zero. When the timer is not running nothing
        /// happens, so a network change never starts it; only UpdateTimerState does.
        /// </summary>
        private void RestartTimerIfStarted()
        {
            if (!_timer.IsStarted)
                return;
            _logger.Info("Restart timer");
            _timer.Stop();
            _timer.Start();
        }

        private void OnMaintenanceModeChanged(MaintenanceMode obj)
        {
            UpdateTimerState();
        }

        private void OnConnectionDutyInvalidated()
        {
            UpdateTimerState();
        }

        private void UpdateTimerState()
        {
            var isInForeground = _foregroundApplicationState.IsActive;
            var isConnected = _serverConnectionStatusProvider.IsReady;
            var duty = _serverConnectionDutyValueSource.Value;
            var isMaintenanceModeActive = _maintenanceModeInfoService.MaintenanceMode.IsMaintenanceMode;
            // All four must hold. Example: foreground, duty MustBeConnected, not ready, no
            // maintenance gives true; moving to background makes isInForeground false, so the
            // timer stops and time in background is not counted.
            var timerMustBeStarted = !isConnected && duty == ConnectionDuty.MustBeConnected && isInForeground && !isMaintenanceModeActive;

            _logger.Info($"{nameof(UpdateTimerState)} " +
                            $"timerMustBeStarted: {timerMustBeStarted}, " +
                            $"isConnected: {isConnected}, " +
                            $"isInForeground: {isInForeground}, " +
                            $"Duty: {duty}, " +
                            $"isMaintenanceModeActive: {isMaintenanceModeActive}");

            // Acting only on a mismatch makes repeated events with an unchanged condition
            // harmless: a running timer is not restarted, so the 120 s count keeps accumulating.
            if (!timerMustBeStarted && _timer.IsStarted) 
            {
                _logger.Info("Stop timer");
                _timer.Stop();
            }

            if (timerMustBeStarted && !_timer.IsStarted)
            {
                _logger.Info("Start timer");
                _timer.Start();
            }
        }

        private void OnTimer()
        {
            _logger.Info("Timer tick");
			// Stopping makes the report fire once per stretch; the timer runs again at the next
			// UpdateTimerState call that still finds the condition true.
			_timer.Stop();

            // Time spent paused in a debugger counts toward the 120 s, so no report is made while
            // one is attached.
            if (!Debugger.IsAttached)
            {
                _devFailService.FailIfNeeded($"Reconnection from background exceeds {_threshold.TotalSeconds} seconds");
            }
        }

        /// <summary>
        /// Unsubscribes exactly the handlers attached in the constructor, so none of the providers
        /// call back after disposal.
        /// </summary>
        public void Dispose()
        {
            _serverConnectionStatusProvider.IsReadyChanged -= UpdateTimerState;
            _serverConnectionDutyValueSource.Invalidated -= OnConnectionDutyInvalidated;
            _foregroundApplicationState.Activated -= UpdateTimerState;
            _foregroundApplicationState.Deactivated -= UpdateTimerState;
            _maintenanceModeInfoService.MaintenanceModeChanged -= OnMaintenanceModeChanged;
            _networkStateProvider.Changed -= OnNetworkStateChanged;

			_timer.Tick -= OnTimer;
		    _timer.Dispose();
            _logger.Info("Disposed");
        }
    }
}
