/*
 * Monitors pings to known servers; the last results and the last exception may both be absent.
 */
using System;

namespace Mobile.Infrastructure.Network.Ping
{
	public interface IKnownServersPingMonitor
    {
        void ForceRefresh();
        KnownServersPingResult? TryGetLastResults();
        Exception TryGetLastException();
    }
}
