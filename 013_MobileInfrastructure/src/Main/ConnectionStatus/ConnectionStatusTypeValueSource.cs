/*
 * Derives one connection status from the network state provider and two connection managers,
 * working on the main thread. Each Ready, NotReady or network Changed event either recalculates
 * the status at once or starts a grace timer. While that timer is pending, partial changes are
 * held back; the tick or a full recovery stops it and recalculates. Value returns the last
 * calculated status, not a live reading.
 */
using System;
using Core.Container.Attributes;
using Common.Domain.Application.Ready;
using Common.Domain.CId.Authentication;
using Common.Domain.Exceptions;
using Common.Domain.Timers;
using Common.Domain.ValueSources;
using Common.Infrastructure.Connection.Managers;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Implementation.Threading.Timers;
using Core.Framework.Extension.Threading;
using Mobile.Infrastructure.Network;
using Mobile.ViewModels.Main.ConnectionStatus;

namespace Mobile.Infrastructure.Main.ConnectionStatus
{
    /// <summary>
    /// Reports WaitingForNetwork, Connecting or Connected. A loss of connection while something is
    /// still up is published only after a 5-second grace period. Full recovery is published at
    /// once.
    /// </summary>
    [Export(InstanceKind.Single, typeof(IConnectionStatusTypeValueSource))]
    public class ConnectionStatusTypeValueSource : AbstractValueSource<ConnectionStatusType>,
        IConnectionStatusTypeValueSource
    {
        private static readonly TimeSpan _connectionTimeoutInterval = 5.Seconds();
        private readonly ICIdMainConnectionManager _cIdMainConnectionManager;
        private readonly IActiveStateMainThreadTimer _connectionAbsentTimer;
        private readonly INetworkStateProvider _networkStateProvider;
        private readonly IServerConnectionManager _serverConnectionManager;
        /// <summary>
        /// Set from StartConnectionAbsentTimer until the tick or a full recovery; while it is set,
        /// partial changes do not recalculate.
        /// </summary>
        private bool _connectionAbsentTimerStarted;
        private ConnectionStatusType _value;

        public ConnectionStatusTypeValueSource(IServerConnectionManager serverConnectionManager,
            ICIdMainConnectionManager cIdMainConnectionManager,
            INetworkStateProvider networkStateProvider, IActiveStateMainThreadTimerFactory activeStateTimerFactory) :
            base(ThreadKind.Main)
        {
            _serverConnectionManager = serverConnectionManager;
            _cIdMainConnectionManager = cIdMainConnectionManager;
            _networkStateProvider = networkStateProvider;

            _serverConnectionManager.Ready += OnServerOrCidConnectionManagerReady;
            _serverConnectionManager.NotReady += OnServerOrCidConnectionManagerNotReady;
            _networkStateProvider.Changed += OnNetworkStateProviderChanged;

            _cIdMainConnectionManager.Ready += OnServerOrCidConnectionManagerReady;
            _cIdMainConnectionManager.NotReady += OnServerOrCidConnectionManagerNotReady;

            // Created with the tick handler and the 5-second interval, but not started here.
            _connectionAbsentTimer = activeStateTimerFactory.CreateActiveStateMainThreadTimer(OnTimerTick, _connectionTimeoutInterval);
            _value = CalculateValue();
        }

        public override ConnectionStatusType Value => _value;

        private bool IsNetworkPresented()
        {
            return _networkStateProvider.NetworkState != NetworkState.Disconnected;
        }

        private bool HasConnectionToServers()
        {
            return _serverConnectionManager.IsReady && _cIdMainConnectionManager.IsReady;
        }

        protected override void Invalidate()
        {
            // The field is updated before base.Invalidate, so Value already holds the new status
            // when the base runs.
            _value = CalculateValue();

            base.Invalidate();
        }

        private void OnServerOrCidConnectionManagerNotReady()
        {
            TryToStartConnectionAbsentTimerOrInvalidateIfPossible();
        }

        private void TryToStartConnectionAbsentTimerOrInvalidateIfPossible()
        {
            // Something is still up when the network is present or both managers are ready. For
            // example, if a manager drops while the network is up, the timer starts and Value
            // stays Connected for up to five seconds. A network loss seen before the managers drop
            // also starts the timer, which delays WaitingForNetwork.
            if (HasConnectionToServers() || IsNetworkPresented())
            {
                StartConnectionAbsentTimer();
                return;
            }

            // Everything is down, so the status drops at once unless a grace period is already
            // running.
            InvalidateIfConnectionAbsentTimerNotStarted();
        }

        private void InvalidateIfConnectionAbsentTimerNotStarted()
        {
            if (!_connectionAbsentTimerStarted)
            {
                Invalidate();
            }
        }

        private void StartConnectionAbsentTimer()
        {
            _connectionAbsentTimerStarted = true;
            _connectionAbsentTimer.Start();
        }

        private void OnNetworkStateProviderChanged()
        {
            if (IsNetworkPresented())
            {
                TryToStopConnectionAbsentTimerAndInvalidateIfPossible();
            }
            else
            {
                TryToStartConnectionAbsentTimerOrInvalidateIfPossible();
            }
        }

        private void TryToStopConnectionAbsentTimerAndInvalidateIfPossible()
        {
            // Only full recovery stops the timer, meaning the network is present and both managers
            // are ready, and it gives Connected at once.
            if (HasConnectionToServers() && IsNetworkPresented())
            {
                StopConnectionAbsentTimerAndInvalidate();
                return;
            }

            // Partial recovery recalculates only when no grace period is pending. For example,
            // network back with a manager still not ready gives Connecting.
            InvalidateIfConnectionAbsentTimerNotStarted();
        }

        private void StopConnectionAbsentTimerAndInvalidate()
        {
            _connectionAbsentTimer.Stop();
            _connectionAbsentTimerStarted = false;
            Invalidate();
        }

        private void OnServerOrCidConnectionManagerReady()
        {
            TryToStopConnectionAbsentTimerAndInvalidateIfPossible();
        }

        private void OnTimerTick()
        {
            // The tick stops the timer, so each start yields at most one tick, and the status then
            // catches up with the current state.
            StopConnectionAbsentTimerAndInvalidate();
        }

        /// <summary>
        /// No network wins over server state. The status is WaitingForNetwork even if both managers
        /// still report ready.
        /// </summary>
        private ConnectionStatusType CalculateValue()
        {
            if (!IsNetworkPresented())
                return ConnectionStatusType.WaitingForNetwork;

            return HasConnectionToServers() ? ConnectionStatusType.Connected : ConnectionStatusType.Connecting;
        }

        public void Dispose()
        {
            _serverConnectionManager.Ready -= OnServerOrCidConnectionManagerReady;
            _serverConnectionManager.NotReady -= OnServerOrCidConnectionManagerNotReady;
            _networkStateProvider.Changed -= OnNetworkStateProviderChanged;
            _cIdMainConnectionManager.Ready -= OnServerOrCidConnectionManagerReady;
            _cIdMainConnectionManager.NotReady -= OnServerOrCidConnectionManagerNotReady;
            _connectionAbsentTimer.Tick -= OnTimerTick;
        }
    }
}
