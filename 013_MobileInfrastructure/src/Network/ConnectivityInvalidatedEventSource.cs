/*
 * Merges connectivity changes and app activation into one Invalidated event that carries the
 * network access and connection profiles. The constructor subscribes to the connectivity wrapper's
 * change event and to the foreground state's Activated event. Activation builds a fresh snapshot
 * and raises it directly. Connectivity changes are re-posted through the main-thread dispatcher at
 * low priority. Dispose detaches both handlers but leaves Invalidated subscribers in place.
 */
using System;
using System.Linq;
using System.Threading;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;
using Mobile.Infrastructure.Application.States;
using Xamarin.Essentials;
using InstanceKind = Core.Container.Attributes.InstanceKind;

namespace Mobile.Infrastructure.Network
{
    public class ConnectivityInvalidatedEventSource : IConnectivityInvalidatedEventSource
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("ConnectivityInvalidatedEventSource");

        private readonly IConnectivity _connectivity;
        private readonly IForegroundApplicationState _foregroundApplicationState;
        private readonly IMainThreadDispatcher _mainThreadDispatcher;

        public ConnectivityInvalidatedEventSource(IConnectivity connectivity, IForegroundApplicationState foregroundApplicationState, IMainThreadDispatcher mainThreadDispatcher)
        {
            _connectivity = connectivity;
            _foregroundApplicationState = foregroundApplicationState;
            _mainThreadDispatcher = mainThreadDispatcher;

            _connectivity.ConnectivityChangedInUIThread += OnConnectivityChangedInUIThread;
            
            _foregroundApplicationState.Activated += OnForegroundApplicationStateActivated;
            
            // If the app is already active, one snapshot is queued on the dispatcher instead of
            // being raised here, so it arrives after the constructor returns and reaches
            // subscribers attached in the meantime.
            if (_foregroundApplicationState.IsActive)
                _mainThreadDispatcher.ExecuteAsync(OnForegroundApplicationStateActivated, DispatcherPriority.Low, CancellationToken.None);
        }

        public event Action<ConnectivityChangedEventArgs> Invalidated;

        private void OnForegroundApplicationStateActivated()
        {
            // The snapshot reads the live connectivity values, and ToArray copies the profiles so
            // the logged and raised list cannot change afterwards.
            var args = new ConnectivityChangedEventArgs(_connectivity.NetworkAccess, _connectivity.ConnectionProfiles.ToArray());
            _logger.Info($"{nameof(OnForegroundApplicationStateActivated)}: {args}");
            RaiseInvalidated(args);
        }

        /// <summary>
        /// Although this already runs on the UI thread, raising is deferred to a low-priority
        /// dispatch, so Invalidated runs after the current work item rather than inside the
        /// platform's change callback.
        /// </summary>
        private void OnConnectivityChangedInUIThread(object sender, ConnectivityChangedEventArgs args)
        {
            _logger.Info($"Schedule raise {nameof(Invalidated)}: {args}");
            _mainThreadDispatcher.ExecuteAsync(() => RaiseInvalidated(args), DispatcherPriority.Low, PublicCancellationToken.None);
        }

        private void RaiseInvalidated(ConnectivityChangedEventArgs args)
        {
            Invalidated.Raise(args);
        }

        /// <summary>
        /// A snapshot already queued on the dispatcher is not cancelled here, so Invalidated can
        /// still fire once after Dispose.
        /// </summary>
        public void Dispose()
        {
            _connectivity.ConnectivityChangedInUIThread -= OnConnectivityChangedInUIThread;
            _foregroundApplicationState.Activated -= OnForegroundApplicationStateActivated;
        }
    }
}
