/*
 * Data bag named "Connectivity" that gathers the network state, the connectivity snapshot and the
 * last known-servers ping outcome for troubleshooting output; Info, the ping result and the error
 * text can each be null.
 */
using Common.Domain.Application;
using JetBrains.Annotations;
using Mobile.Infrastructure.Network;
using Mobile.Infrastructure.Network.Ping;

namespace Mobile.Droid.miriNex.Infrastructure.Network
{
    public class DroidConnectivityTroubleshootingState : IServiceState
    {
        public string Name => "Connectivity";

        [UsedImplicitly] public NetworkState NetworkState { get; set; }

        [UsedImplicitly] public DroidConnectivityInfo Info { get; set; }

        [UsedImplicitly] public KnownServersPingResult? KnownServersPingResult { get; set; }

        [UsedImplicitly] public string KnownServersPingLastError { get; set; }
    }
}
