/*
 * Tracks whether reconnection should be held back because the proxy repository holds no proxies,
 * and raises IsSuspendedChanged only when that flag actually flips. The constructor subscribes to
 * the repository's download event and then computes the initial state. Each later download
 * recomputes the state only while suspended, so a download never moves a non-suspended provider
 * back into suspension. Dispose cancels the private token and detaches the handler.
 */
using System;
using Common.Connection.Connection;
using Common.Infrastructure.Connection.Connections.BestProxy;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;

namespace Common.Infrastructure.Connection.AutoConnect
{
    /// <summary>
    /// Suspends reconnection while the proxy list is empty; while suspended, it re-checks whenever a
    /// new list is downloaded.
    /// </summary>
    [Export(InstanceKind.Single, typeof(ISuspendReconnectionProvider))]
    public class SuspendReconnectionProvider : ISuspendReconnectionProvider, IDisposable
    {
        private readonly IProxyListRepository _proxyListRepository;
        private readonly IPrivateCancellationToken _privateCancellationToken;
        private bool _isSuspended;

        public SuspendReconnectionProvider(
            IProxyListRepository proxyListRepository,
            IPrivateCancellationTokenFactory privateCancellationTokenFactory
        )
        {
            _proxyListRepository = proxyListRepository;
            _privateCancellationToken = privateCancellationTokenFactory.Create();

            // The handler is attached before the first evaluation; Dispose must run to detach it,
            // because the repository's event otherwise keeps this instance referenced.
            _proxyListRepository.NewProxyListDownloaded += SetupIsSuspended;
            InitializeIsSuspended();
        }

        public void Dispose()
        {
            _privateCancellationToken.TryCancel();
            _proxyListRepository.NewProxyListDownloaded -= SetupIsSuspended;
        }

        public event Action IsSuspendedChanged;

        public bool IsSuspended
        {
            get => _isSuspended;
            private set
            {
                // Equal writes return early, so a download that leaves the list empty while
                // already suspended raises no event.
                if (_isSuspended == value)
                {
                    return;
                }

                _isSuspended = value;
                IsSuspendedChanged.Raise();
            }
        }

        /// <summary>
        /// Only a suspended state is re-evaluated, so a download that brings proxies clears it.
        /// </summary>
        private void SetupIsSuspended()
        {
            if (!IsSuspended)
            {
                return;
            }

            InitializeIsSuspended();
        }

        private void InitializeIsSuspended()
        {
            // An empty proxy array sets true and any length of one or more sets false; the
            // property setter decides whether an event is raised.
            IsSuspended = _proxyListRepository.AllProxies.Length == 0;
        }
    }
}
