/*
 * Immutable record of one ping round: the local UTC times at which it started and ended, and the
 * per-server results gathered in between. KnownServersPingMonitor builds it and hands it out
 * through TryGetLastResults, which is null until a round succeeds.
 */
using System;
using System.Collections.Generic;
using JetBrains.Annotations;

namespace Mobile.Infrastructure.Network.Ping
{
    public readonly struct KnownServersPingResult
    {
        public KnownServersPingResult(
            DateTime startTimeLocalUtc,
            DateTime endTimeLocalUtc,
            IReadOnlyCollection<CustomPingResult> serversPingResults)
        {
            StartTimeLocalUtc = startTimeLocalUtc;
            EndTimeLocalUtc = endTimeLocalUtc;
            ServersPingResults = serversPingResults;
        }

        [UsedImplicitly]
        public DateTime StartTimeLocalUtc { get; }
        
        [UsedImplicitly]
        public DateTime EndTimeLocalUtc { get; }

        [UsedImplicitly]
        public IReadOnlyCollection<CustomPingResult> ServersPingResults { get; }
    }
}
