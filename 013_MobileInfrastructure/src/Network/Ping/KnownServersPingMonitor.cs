/*
 * Pings every known server address on a timer and keeps the latest result and latest exception for
 * callers to read. The timer starts only once the app is in the foreground, and the first ping
 * comes after 15 seconds. After that, each tick pings every 30 minutes. ForceRefresh pings at once
 * and restarts the timer, at most once per 5 minutes unless a timer tick has run in between.
 */
using System;
using System.Collections.Generic;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Exceptions;
using JetBrains.Annotations;
using Common.Domain.Application.Ready;
using Common.Domain.Time;
using Common.Domain.Timers;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Implementation.Threading.Timers;
using Mobile.Infrastructure.Application.States;

namespace Mobile.Infrastructure.Network.Ping
{
    public class KnownServersPingMonitor : IKnownServersPingMonitor
    {
        public static readonly TimeSpan PingPeriod = 30.Minutes();
        public static readonly TimeSpan InitialPingDelay = 15.Seconds();
        public static readonly TimeSpan MaxForceRefreshRepeatTimeSpan = 5.Minutes();
        public const int PingAttempts = 5;
        public static readonly TimeSpan PingAttemptTimeout = 5.Seconds();

        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("KnownServersPingMonitor");

        private readonly ICustomPingService _customPingService;
        private readonly IForegroundApplicationState _foregroundApplicationState;
        /// <summary>
        /// The address list is fetched once, at construction.
        /// </summary>
        private readonly IReadOnlyCollection<string> _ipAddresses;
        private readonly ILocalTimeService _localTimeService;
        private readonly INetworkStateProvider _networkStateProvider;
        private readonly IPrivateCancellationToken _privateCancellationToken;
        private readonly IActiveStateMainThreadTimer _timer;

        /// <summary>
        /// Time of the last accepted forced refresh. Each tick clears it, so the 5-minute limit
        /// counts only forced refreshes since the last tick.
        /// </summary>
        private DateTime? _forceRefreshTime;
        /// <summary>
        /// Prevents overlapping pings; it is set before the first await and cleared in finally.
        /// </summary>
        private bool _isRefreshing;
        private Exception _lastException;
        private KnownServersPingResult? _lastResults;

        public KnownServersPingMonitor(
            ICustomPingService customPingService,
            IKnownServersListProvider knownServersListProvider,
            IForegroundApplicationState foregroundApplicationState,
            IActiveStateMainThreadTimerFactory activeStateMainThreadTimerFactory,
            ILocalTimeService localTimeService,
            IPrivateCancellationTokenFactory cancellationTokenFactory,
            INetworkStateProvider networkStateProvider)
        {
            _customPingService = customPingService;
            _foregroundApplicationState = foregroundApplicationState;
            _localTimeService = localTimeService;
            _networkStateProvider = networkStateProvider;
            _ipAddresses = knownServersListProvider.GetList();
            _privateCancellationToken = cancellationTokenFactory.Create();
            // The first interval is the initial delay; OnTimerTick switches it to PingPeriod.
            _timer = activeStateMainThreadTimerFactory.Create(ScheduleMode.WaitForHandlerCompletionGuarantiesMinIntervalBetweenTicks);
            _timer.Tick += OnTimerTick;
            _timer.Interval = InitialPingDelay;

            if (_foregroundApplicationState.IsActive)
            {
                Activate();
            }
            else
            {
                _foregroundApplicationState.Activated += OnForegroundApplicationStateActivated;
            }
        }
        
        public void ForceRefresh()
        {
            if (_isRefreshing)
            {
                _logger.Info("Force refreshed skipped. Already refreshing.");
                return;
            }
            
            if (_forceRefreshTime != null)
            {
                // A repeat within five minutes is refused. Forced at t and again at t+3 min gives
                // t+5 min > t+3 min, so the second is skipped; at t+6 min it runs.
                if (_forceRefreshTime.Value.Add(MaxForceRefreshRepeatTimeSpan) > _localTimeService.LocalUtcNow)
                {
                    _logger.Info("Force refreshed skipped. Too many attempts.");
                    return;
                }
            }
            
            _timer.Stop();
            _timer.Start();
            _forceRefreshTime = _localTimeService.LocalUtcNow;
            Refresh();
        }

        public KnownServersPingResult? TryGetLastResults()
        {
            return _lastResults;
        }
        
        public Exception TryGetLastException()
        {
            return _lastException;
        }

        private void OnTimerTick()
        {
            _timer.Interval = PingPeriod;
            _forceRefreshTime = null;
            Refresh();
        }

        private async void Refresh()
        {
            // With no network the ping is skipped, and the results, the busy flag and the last
            // exception are left untouched.
            if (_networkStateProvider.NetworkState == NetworkState.Disconnected)
            {
                _logger.Info("Disconnected from network. Skip ping");
                return;
            }
            
            // This check is needed here too, because a timer tick can call Refresh while a forced
            // ping is still awaiting.
            if (_isRefreshing)
            {
                return;
            }
            
            _isRefreshing = true;
            var startTime = _localTimeService.LocalUtcNow;
            
            try
            {
                var customPingResults =
                    await _customPingService.PingEachAsync(_ipAddresses, PingAttempts, PingAttemptTimeout,
                        _privateCancellationToken.PublicToken);
                
                // Both times are local UTC readings, taken before and after the whole ping round.
                _lastResults = new KnownServersPingResult(startTime, _localTimeService.LocalUtcNow, customPingResults);
            }
            catch (OperationCanceledException)
            {
            }
            catch (Exception e)
            {
                // Cancellation, as when Dispose cancels the token, is ignored. Any other failure
                // is kept in _lastException, and the previous result stays as it was.
                _lastException = e;
                _logger.Warn("Exception during ping", e);
            }
            finally
            {
                _isRefreshing = false;
            }
        }

        private void OnForegroundApplicationStateActivated()
        {
            Activate();
        }

        /// <summary>
        /// Unsubscribing first means the Activated event starts the timer only once, even if the
        /// app is activated again later.
        /// </summary>
        private void Activate()
        {
            UnsubscribeFromActiveState();
            _timer.Start();
        }

        private void UnsubscribeFromActiveState()
        {
            _foregroundApplicationState.Activated -= OnForegroundApplicationStateActivated;
        }

        public void Dispose()
        {
            _timer.Tick -= OnTimerTick;
            _privateCancellationToken.TryCancel();
            UnsubscribeFromActiveState();
            _timer.Dispose();
        }
    }
}
