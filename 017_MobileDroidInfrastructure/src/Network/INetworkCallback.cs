using System;

namespace Mobile.Droid.Infrastructure.Network
{
    /// <summary>
    /// Raised whenever the platform reports a change of the network.
    /// </summary>
    public interface INetworkCallback
    {
        event Action Invalidated;
    }
}
