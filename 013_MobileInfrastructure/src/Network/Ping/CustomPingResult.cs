/*
 * Immutable result of pinging one address repeatedly: the echo requests sent, the successful
 * replies, the average round trip in milliseconds and the error texts returned. UsedImplicitly
 * tells JetBrains analysis to treat the getters as used even without direct reads.
 */
using System.Collections.Generic;
using JetBrains.Annotations;

namespace Mobile.Infrastructure.Network.Ping
{
    public readonly struct CustomPingResult
    {
        public CustomPingResult(string address, int messagesSent, int successfulRepliesReceived, long averageRoundTripMs, IReadOnlyCollection<string> returnedErrors)
        {
            MessagesSent = messagesSent;
            SuccessfulRepliesReceived = successfulRepliesReceived;
            AverageRoundTripMs = averageRoundTripMs;
            ReturnedErrors = returnedErrors;
            Address = address;
        }

        [UsedImplicitly]
        public string Address { get; }

        [UsedImplicitly]
        public int MessagesSent { get; }
        
        [UsedImplicitly]
        public int SuccessfulRepliesReceived { get; }
        
        [UsedImplicitly]
        public long AverageRoundTripMs { get; }
        
        [UsedImplicitly]
        public IReadOnlyCollection<string> ReturnedErrors { get; }
    }
}
