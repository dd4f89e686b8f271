/*
 * Builds the connectivity troubleshooting state on demand. It resolves the network state provider,
 * the connectivity info provider and the ping monitor from the container at call time, then reads
 * each of them once.
 */
using Common.Domain.Application;
using Core.Container;
using Mobile.Infrastructure.Network;
using Mobile.Infrastructure.Network.Ping;

namespace Mobile.Droid.miriNex.Infrastructure.Network
{
    public class DroidConnectivityTroubleshootingStateProvider : ITroubleshootingServiceStateProvider
    {
        private readonly IComponentContext _componentContext;

        public DroidConnectivityTroubleshootingStateProvider(IComponentContext componentContext)
        {
            _componentContext = componentContext;
        }

        /// <inheritdoc />
        public virtual IServiceState GetState()
        {
            // Because resolving happens here and not in the constructor, each GetState call looks
            // the services up again from the container as it stands at that moment.
            INetworkStateProvider networkStateProvider = _componentContext.Resolve<INetworkStateProvider>();
            IDroidConnectivityInfoProvider connectivityInfoProvider = _componentContext.Resolve<IDroidConnectivityInfoProvider>();
            IKnownServersPingMonitor knownServersPingMonitor = _componentContext.Resolve<IKnownServersPingMonitor>();

            NetworkState networkState = networkStateProvider.NetworkState;
            DroidConnectivityInfo connectivityInfo = connectivityInfoProvider.TryGetConnectivityInfo();
            // The ping results and the last exception are read by separate calls, so the two are
            // not taken together as one consistent pair.
            KnownServersPingResult? knownServersPingResult = knownServersPingMonitor.TryGetLastResults();

            DroidConnectivityTroubleshootingState state = new DroidConnectivityTroubleshootingState
            {
                NetworkState = networkState,
                Info = connectivityInfo,
                KnownServersPingResult = knownServersPingResult,
                KnownServersPingLastError = knownServersPingMonitor.TryGetLastException()?.Message,
            };
            return state;
        }
    }
}
