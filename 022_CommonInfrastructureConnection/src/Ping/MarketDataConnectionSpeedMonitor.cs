/*
 * Classifies the market-data connection as Normal or Slow, with a gap between the two thresholds
 * so the state does not flip back and forth. A ping at or above NormalToSlowThreshold, or a ping
 * timeout, makes it Slow; a ping at or below SlowToNormalThreshold makes it Normal again, and so
 * does the server communicator becoming ready. Ping and timeout events come from a monitor built
 * by a factory from NormalToSlowThreshold, so changing that threshold rebuilds the monitor.
 * ConnectionSpeedChanged fires only when the value actually changes.
 */
using System;
using Common.Domain.Application.Ready;
using Common.Domain.Connection;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;

namespace Common.Infrastructure.Connection.Ping
{
    [Export(InstanceKind.Single, typeof(IMarketDataConnectionSpeedMonitor), typeof (IConnectionSpeedPingThresholdManager))]
    public class MarketDataConnectionSpeedMonitor : IMarketDataConnectionSpeedMonitor, IConnectionSpeedPingThresholdManager
    {
        public TimeSpan NormalToSlowThreshold { get; private set; }

        public TimeSpan SlowToNormalThreshold { get; private set; }

        private readonly IFactory<TimeSpan, IMarketDataConnectionPingTimeoutMonitor> _pingTimeoutMonitorFactory;
        /// <summary>
        /// The defaults are 3 s to turn Slow and 1 s to turn Normal. A 2 s ping falls between them
        /// and changes nothing, whichever state is current.
        /// </summary>
        private readonly TimeSpan _defaultNormalToSlowPingThreshold = 3.Seconds();
        private readonly TimeSpan _defaultSlowToNormalPingThreshold = 1.Seconds();
        private readonly IServerCommunicator _serverCommunicator;
        private ConnectionSpeed _connectionSpeed;
        private IMarketDataConnectionPingTimeoutMonitor _pingTimeoutMonitor;

        public MarketDataConnectionSpeedMonitor(IServerCommunicator serverCommunicator ,IFactory<TimeSpan, IMarketDataConnectionPingTimeoutMonitor> pingTimeoutMonitorFactory)
        {
            _serverCommunicator = serverCommunicator;
            _pingTimeoutMonitorFactory = pingTimeoutMonitorFactory;

            NormalToSlowThreshold = _defaultNormalToSlowPingThreshold;
            SlowToNormalThreshold = _defaultSlowToNormalPingThreshold;
            _connectionSpeed = ConnectionSpeed.Normal;
            _serverCommunicator.IsReadyChanged += OnServerCommunicatorIsReadyChanged;

            CreatePingTimeoutMonitor();
        }

        public event Action ConnectionSpeedChanged;

        public ConnectionSpeed ConnectionSpeed
        {
            get
            {
                return _connectionSpeed;
            }
            private set
            {
                // Assigning the current value returns early, so listeners hear only real
                // transitions.
                if (_connectionSpeed == value)
                    return;

                _connectionSpeed = value;
                ConnectionSpeedChanged.Raise();
            }
        }

        private void OnServerCommunicatorIsReadyChanged()
        {
            // Only the change to ready resets the speed; losing readiness leaves the speed as it
            // was.
            if (_serverCommunicator.IsReady)
            {
                ConnectionSpeed = ConnectionSpeed.Normal;
            }
        }

        private void OnPingTimeoutElapsed()
        {
            ConnectionSpeed = ConnectionSpeed.Slow;
        }

        private void OnPingReceived(TimeSpan pingTime)
        {
            // Example: in Slow, a 0.8 s ping sets Normal and returns. The return stops the second
            // check from seeing the new Normal state, which matters if SlowToNormalThreshold is
            // ever set at or above NormalToSlowThreshold.
            if (ConnectionSpeed == ConnectionSpeed.Slow && pingTime <= SlowToNormalThreshold)
            {
                ConnectionSpeed = ConnectionSpeed.Normal;
                return;
            }

            if (ConnectionSpeed == ConnectionSpeed.Normal && pingTime >= NormalToSlowThreshold)
            {
                ConnectionSpeed = ConnectionSpeed.Slow;
            }
        }

        private void CreatePingTimeoutMonitor()
        {
            // The monitor gets NormalToSlowThreshold as its argument, so one value governs both
            // slow-ping detection here and the monitor's timeout.
            _pingTimeoutMonitor = _pingTimeoutMonitorFactory.Create(NormalToSlowThreshold);
            _pingTimeoutMonitor.PingTimeout += OnPingTimeoutElapsed;
            _pingTimeoutMonitor.PingReceived += OnPingReceived;
        }

        private void DisposePingTimeoutMonitor()
        {
            // Handlers are detached before the monitor is disposed. This runs both in Dispose and
            // when the threshold is replaced.
            _pingTimeoutMonitor.PingTimeout -= OnPingTimeoutElapsed;
            _pingTimeoutMonitor.PingReceived -= OnPingReceived;
            _pingTimeoutMonitor.Dispose();
        }

        public void Dispose()
        {
            DisposePingTimeoutMonitor();
            _serverCommunicator.IsReadyChanged -= OnServerCommunicatorIsReadyChanged;
        }

        public void SetNormalToSlowThreshold(TimeSpan threshold)
        {
            NormalToSlowThreshold = threshold;
            // The threshold reaches the monitor only through the factory at creation, so the old
            // monitor is disposed and a new one is built for the value to take effect.
            DisposePingTimeoutMonitor();
            CreatePingTimeoutMonitor();
        }

        public void SetSlowToNormalThreshold(TimeSpan threshold)
        {
            // Only OnPingReceived reads this value, so no monitor rebuild is needed.
            SlowToNormalThreshold = threshold;
        }

        public void Reset()
        {
            // Restores the 3 s and 1 s defaults and leaves the current ConnectionSpeed unchanged.
            NormalToSlowThreshold = _defaultNormalToSlowPingThreshold;
            SlowToNormalThreshold = _defaultSlowToNormalPingThreshold;
        }
    }
}
