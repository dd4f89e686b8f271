/*
 * Limits the known-server refreshes that login errors on the main connection trigger. The first
 * error refreshes at once and starts a one-minute timer. Errors that arrive while the timer runs
 * only set a flag. Each tick refreshes and clears the flag if it was set, and stops the timer
 * after a minute with no errors.
 */
using System;
using Common.Domain.Connection;
using Common.Domain.Timers;
using Core.Framework.Extension.Extensions;

namespace Mobile.Infrastructure.Network.Ping
{
    public class ConnectionErrorsPingService : IConnectionErrorsPingService
    {
        public static readonly TimeSpan PingInterval = 1.Minute();
        
        private readonly ICIdMainConnectionStatusProvider _cIdMainConnectionStatusProvider;
        private readonly IKnownServersPingMonitor _knownServersPingMonitor;
        private readonly IActiveStateMainThreadTimer _timer;

        /// <summary>
        /// Set by errors that arrive while the timer is running and cleared on the next tick.
        /// Several errors within one minute therefore cause only one refresh.
        /// </summary>
        private bool _receivedConnectionError;

        public ConnectionErrorsPingService(ICIdMainConnectionStatusProvider cIdMainConnectionStatusProvider, IKnownServersPingMonitor knownServersPingMonitor, IActiveStateMainThreadTimerFactory timerFactory)
        {
            _cIdMainConnectionStatusProvider = cIdMainConnectionStatusProvider;
            _knownServersPingMonitor = knownServersPingMonitor;
            _timer = timerFactory.Create();
            _timer.Interval = PingInterval;
            _timer.Tick += OnTimerTick;
            _cIdMainConnectionStatusProvider.LoginError += OnCidLoginError;
        }

        private void OnCidLoginError(Error obj)
        {
            if (_timer.IsStarted)
                _receivedConnectionError = true;
            else
            {
                _knownServersPingMonitor.ForceRefresh();
                _timer.Start();
            }
        }

        private void OnTimerTick()
        {
            if (_receivedConnectionError)
            {
                _knownServersPingMonitor.ForceRefresh();
                _receivedConnectionError = false;
            }
            else
                _timer.Stop();
        }

        public void Dispose()
        {
            _timer.Tick -= OnTimerTick;
            _cIdMainConnectionStatusProvider.LoginError -= OnCidLoginError;
            _timer.Dispose();
        }
    }
}
