/*
 * Pings addresses one after another through the ping API wrapper and returns one result per
 * address, in input order. The token is checked before each address and passed into each ping.
 * Cancellation throws TaskCanceledException, and the results gathered so far are discarded.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Core.Framework.Extension.Cancellation;

namespace Mobile.Infrastructure.Network.Ping
{
    public class CustomPingService : ICustomPingService
    {
        private readonly IPingApiWrapper _pingApiWrapper;

        public CustomPingService(IPingApiWrapper pingApiWrapper)
        {
            _pingApiWrapper = pingApiWrapper;
        }

        public async Task<IReadOnlyCollection<CustomPingResult>> PingEachAsync(IEnumerable<string> addresses,
            int times, TimeSpan eachAttemptTimeout, IPublicCancellationToken publicCancellationToken)
        {
            var result = new List<CustomPingResult>();

            // The pings run one after another, so 5 addresses with 3 attempts and a 2 s timeout
            // could take about 30 s if every attempt runs out its timeout.
            foreach (var address in addresses)
            {
                if(publicCancellationToken.IsCanceled)
                    throw new TaskCanceledException();
                
                var pingResult = await _pingApiWrapper.PingAddressAsync(address, times, eachAttemptTimeout, publicCancellationToken);

                result.Add(pingResult);
            }

            return result;
        }
    }
}
