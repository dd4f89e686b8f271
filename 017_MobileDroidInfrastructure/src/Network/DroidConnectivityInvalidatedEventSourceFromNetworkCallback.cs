/*
 * Turns platform network callbacks and returns to the foreground into connectivity-change
 * notifications raised on the main thread. Each trigger takes a fresh snapshot of network access
 * and connection profiles and logs it. It then queues the raise through the main thread dispatcher
 * at high priority. Both subscriptions are made in the constructor and removed in Dispose, so the
 * instance must be disposed to stop reacting.
 */
using System;
using System.Linq;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;
using Mobile.Infrastructure.Application.States;
using Mobile.Infrastructure.Network;
using Xamarin.Essentials;

namespace Mobile.Droid.Infrastructure.Network
{
    public class DroidConnectivityInvalidatedEventSourceFromNetworkCallback : IConnectivityInvalidatedEventSource
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(DroidConnectivityInvalidatedEventSourceFromNetworkCallback));
        private readonly IConnectivity _connectivity;
        private readonly IForegroundApplicationState _foregroundApplicationState;
        private readonly IMainThreadDispatcher _mainThreadDispatcher;
        private readonly INetworkCallback _networkCallback;

        public DroidConnectivityInvalidatedEventSourceFromNetworkCallback(IConnectivity connectivity, INetworkCallback networkCallback, IMainThreadDispatcher mainThreadDispatcher, IForegroundApplicationState foregroundApplicationState)
        {
            _connectivity = connectivity;
            _networkCallback = networkCallback;
            _mainThreadDispatcher = mainThreadDispatcher;
            _foregroundApplicationState = foregroundApplicationState;
            _networkCallback.Invalidated += OnNetworkInvalidated;
            _foregroundApplicationState.Activated += OnForegroundApplicationStateActivated;
        }

        public event Action<ConnectivityChangedEventArgs> Invalidated;

        /// <summary>
        /// Coming back to the foreground is handled like a network invalidation, so subscribers get
        /// the current state even if it changed while the app was in the background.
        /// </summary>
        private void OnForegroundApplicationStateActivated()
        {
            OnNetworkInvalidated();
        }

        private void OnNetworkInvalidated()
        {
            // The snapshot is taken on the calling thread before dispatching, so the raised
            // arguments show the state when the trigger fired, not when the event is delivered;
            // the profiles are copied into an array.
            var connectivityChangedEventArgs = new ConnectivityChangedEventArgs(_connectivity.NetworkAccess, _connectivity.ConnectionProfiles.ToArray());
            _logger.Info($"Schedule raise changed: [{connectivityChangedEventArgs}]");
            _mainThreadDispatcher.ExecuteAsync(() => { Invalidated.Raise(connectivityChangedEventArgs); }, DispatcherPriority.High, PublicCancellationToken.None);
        }

        public void Dispose()
        {
            _networkCallback.Invalidated -= OnNetworkInvalidated;
            _foregroundApplicationState.Activated -= OnForegroundApplicationStateActivated;
        }
    }
}
